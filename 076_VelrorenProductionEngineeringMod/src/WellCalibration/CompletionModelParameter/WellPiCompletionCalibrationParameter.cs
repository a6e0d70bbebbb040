/*
 * Specializes the generic completion calibration parameter for perforations on the WellPI IPR
 * model, which holds a liquid PI and a gas PI. After the base check, IsValidParameter allows the
 * liquid key only when the model is not a gas model and the gas key only when it is. At most one
 * of the two keys can therefore be calibrated for a given model state.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class WellPiCompletionCalibrationParameter : CompletionCalibrationParameter<PIModel>
  {
    public WellPiCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public WellPiCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.WellPI;

    protected override bool IsValidParameter
    {
      get
      {
        if (!base.IsValidParameter)
          return false;
        switch (this._propertyKeyConstant)
        {
          case "CalibrateIPRLiquidPi":
            return !this.CompletionModel().IsGasModel;
          case "CalibrateIPRGasPi":
            return this.CompletionModel().IsGasModel;
          // Keys other than the two PI keys pass once the base check has passed.
          default:
            return true;
        }
      }
    }

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case "CalibrateIPRLiquidPi":
          return "LiquidPI";
        case "CalibrateIPRGasPi":
          return "GasPI";
        default:
          return string.Empty;
      }
    }

    protected override double InitialValueFromCompletionModel
    {
      get
      {
        switch (this._propertyKeyConstant)
        {
          case "CalibrateIPRLiquidPi":
            return this.CompletionModel().LiquidPI;
          case "CalibrateIPRGasPi":
            return this.CompletionModel().GasPI;
          default:
            // An unmapped key yields NaN here and an empty name from PropertyName.
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new WellPiCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
