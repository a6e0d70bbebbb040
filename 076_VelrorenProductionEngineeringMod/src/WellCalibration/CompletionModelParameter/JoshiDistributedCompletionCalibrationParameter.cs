/*
 * Specializes the generic completion calibration parameter for distributed completions using the
 * JoshiSS IPR model. It handles four keys: coupled thickness, X permeability, effective horizontal
 * well length and specified skin. Validity is layered: the IPR model check comes first, then the
 * base parameter check, then per-key conditions on skin calculation and on the well head. Unknown
 * keys give an empty name and NaN.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class JoshiDistributedCompletionCalibrationParameter : CompletionCalibrationParameter<DistributedCompletionModel>
  {
    public JoshiDistributedCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public JoshiDistributedCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    /// <summary>
    /// Both conditions must hold, so a JoshiSS perforation that is not a distributed completion is
    /// rejected.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.JoshiSS && this.Perforation.IsDistributedCompletion();

    protected override bool IsValidParameter
    {
      get
      {
        if (!base.IsValidParameter)
          return false;
        switch (this._propertyKeyConstant)
        {
          // Specified skin can be calibrated only when the model does not calculate skin itself.
          case "CalibrateIPRSpecifiedSkin":
            return !this.CompletionModel().CalculateSkin;
          // Horizontal length is allowed only if the operation's well head reports that it can
          // handle it.
          case "CalibrateIPRHorizontalWellLength":
            return this._operation.WellHead.CanHandleHorizontalWellLength();
          default:
            return true;
        }
      }
    }

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case "CalibrateIPRCoupledThickness":
          return "ReservoirThickness";
        case "CalibrateIPRPermeabilityX":
          return "PermeabilityX";
        case "CalibrateIPRHorizontalWellLength":
          return "EffectiveHorizontalWellLength";
        case "CalibrateIPRSpecifiedSkin":
          return "SpecifiedSkin";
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
          case "CalibrateIPRCoupledThickness":
            return this.CompletionModel().ReservoirThickness;
          case "CalibrateIPRPermeabilityX":
            return this.CompletionModel().PermeabilityX;
          case "CalibrateIPRHorizontalWellLength":
            // Here the starting value comes from a method call rather than a property, while
            // PropertyName names EffectiveHorizontalWellLength.
            return this.CompletionModel().GetEffectiveHorizontalWellLength();
          case "CalibrateIPRSpecifiedSkin":
            return this.CompletionModel().SpecifiedSkin;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new JoshiDistributedCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
