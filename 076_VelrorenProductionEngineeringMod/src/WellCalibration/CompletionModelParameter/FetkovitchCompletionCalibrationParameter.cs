/*
 * Specializes the generic completion calibration parameter for perforations that use the
 * Fetkovitch IPR equation. It recognizes two calibration keys, one mapped to the absolute open
 * flow potential and one to the N exponent. PropertyName and InitialValueFromCompletionModel list
 * the same keys, so a property name and its starting value always come from the same model
 * property. Any other key yields an empty name and a NaN starting value.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class FetkovitchCompletionCalibrationParameter : CompletionCalibrationParameter<FetkovitchEquationModel>
  {
    public FetkovitchCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public FetkovitchCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    /// <summary>
    /// Only a perforation whose IPR model type is FetkovitchEquation qualifies, and every other
    /// type fails this check.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.FetkovitchEquation;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRAofonequation:
          return "AbsoluteOpenFlowPotential";
        case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRNoneequation:
          return "NExponent";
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
          case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRAofonequation:
            return this.CompletionModel().AbsoluteOpenFlowPotential;
          case CompletionCalibrationParameter<FetkovitchEquationModel>.CalibrateIPRNoneequation:
            return this.CompletionModel().NExponent;
          default:
            return double.NaN;
        }
      }
    }

    /// <summary>
    /// The copy is always built through the operation-and-key constructor, even when the original
    /// came from the perforation constructor.
    /// </summary>
    public override object Clone()
    {
      return (object) new FetkovitchCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
