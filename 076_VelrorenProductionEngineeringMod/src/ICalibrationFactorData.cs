/*
 * Declares a Factor with Min and Max values beside it, all settable doubles.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalibrationFactorData
    {
        double Factor { get; set; }
        double Max { get; set; }
        double Min { get; set; }
    }
}
