/*
 * Specializes the generic completion calibration parameter for perforations on the Jones IPR
 * equation, which carries separate liquid and gas coefficient pairs. IsValidParameter first
 * requires the base check, then allows the liquid keys only for a non-gas completion and the gas
 * keys only for a gas completion. PropertyName and InitialValueFromCompletionModel map the four
 * keys to the matching coefficient properties, written as string literals rather than base
 * constants.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class JonesCompletionCalibrationParameter : CompletionCalibrationParameter<JonesCompletionModel>
  {
    public JonesCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public JonesCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.JonesEquation;

    protected override bool IsValidParameter
    {
      get
      {
        // The base check runs first, so a parameter it rejects stays rejected regardless of the
        // gas flag.
        if (!base.IsValidParameter)
          return false;
        // For example, on a gas completion CalibrateIPRLiquidB returns false and CalibrateIPRGasB
        // returns true. A key outside the four returns true once the base check has passed.
        switch (this._propertyKeyConstant)
        {
          case "CalibrateIPRLiquidA":
          case "CalibrateIPRLiquidB":
            return !this.CompletionModel().IsGasCompletion;
          case "CalibrateIPRGasA":
          case "CalibrateIPRGasB":
            return this.CompletionModel().IsGasCompletion;
          default:
            return true;
        }
      }
    }

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case "CalibrateIPRLiquidA":
          return "LiquidCoefficientA";
        case "CalibrateIPRLiquidB":
          return "LiquidCoefficientB";
        case "CalibrateIPRGasA":
          return "GasCoefficientA";
        case "CalibrateIPRGasB":
          return "GasCoefficientB";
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
          case "CalibrateIPRLiquidA":
            return this.CompletionModel().LiquidCoefficientA;
          case "CalibrateIPRLiquidB":
            return this.CompletionModel().LiquidCoefficientB;
          case "CalibrateIPRGasA":
            return this.CompletionModel().GasCoefficientA;
          case "CalibrateIPRGasB":
            return this.CompletionModel().GasCoefficientB;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new JonesCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
