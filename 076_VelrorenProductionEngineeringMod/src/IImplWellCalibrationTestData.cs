/*
 * Declares one calibration test record: a date, comments and an active flag, with two child
 * collections (ParameterFactors and TestDataPoints) and a back reference to the owning
 * IImplWellCalibrationOperation.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWellCalibrationTestData : IImplModelItem, IEquatable<IImplWellCalibrationTestData>
    {
        [DefaultValue("")]
        string Comments { get; set; }

        /// <summary>
        /// The default string converts to DateTime.MinValue, the earliest DateTime value.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        DateTime Date { get; set; }

        [DefaultValue(false)]
        bool IsActive { get; set; }

        /// <summary>
        /// Both collections are get-only, so their entries change through the collections rather
        /// than by assignment.
        /// </summary>
        IDomainObjectCollection<IImplWellCalibrationParameterFactor> ParameterFactors { get; }

        IDomainObjectCollection<IImplWellCalibrationScalarItem> TestDataPoints { get; }
        
        IImplWellCalibrationOperation WellCalibrationOperation { get; set; }
    }
}
