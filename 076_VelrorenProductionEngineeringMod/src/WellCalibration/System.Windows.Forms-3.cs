/*
 * Provides a calibration parameter with no starting value: InitialValue is always NaN, and Clone
 * copies only the operation and property key.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class CalibrationParameterFromTestParameter : DefaultCalibrationParameter
    {
        public CalibrationParameterFromTestParameter(WellCalibrationOperation operation, string propertyKeyConstant)
            : base(operation, propertyKeyConstant)
        {
        }

        public override double InitialValue => double.NaN;

        public override object Clone()
        {
            return new CalibrationParameterFromTestParameter(_operation, _propertyKeyConstant);
        }
    }
}
