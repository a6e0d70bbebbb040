/*
 * A parameter property that only passes a wrapper to the base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{    public class DefaultParameterProperty : WellCalibrationParameterProperty
    {
        public DefaultParameterProperty(ParameterWrapper parameterWrapper) : base(parameterWrapper)
        {
        }
    }
}
