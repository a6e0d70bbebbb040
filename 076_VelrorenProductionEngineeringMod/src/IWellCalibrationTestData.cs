/*
 * Declares one dated test record with comments and an active flag, holding parameter factors and
 * scalar data points keyed by ParameterKey and linked back to its WellCalibrationOperation.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellCalibrationTestData {
    string Comments { get; set; }
    System.DateTime Date { get; set; }
    bool IsActive { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationParameterFactor> ParameterFactors { get; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationScalarItem> TestDataPoints { get; }
    WellCalibrationOperation WellCalibrationOperation { get; set; }
  }
}
