/*
 * Specializes the generic completion calibration parameter for perforations on the Vogel IPR
 * equation. It uses two keys: CalibrateIPRAVogel for the absolute open flow potential and
 * CalibrateIPRCCoefficient for the Vogel coefficient. Any other key gives an empty name and NaN.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class VogelCompletionCalibrationParameter : CompletionCalibrationParameter<VogelModel>
  {
    public VogelCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public VogelCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    /// <summary>
    /// Only a perforation whose IPR model type is VogelEquation qualifies.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.VogelEquation;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<VogelModel>.CalibrateIPRAVogel:
          return "AbsoluteOpenFlowPotential";
        case CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient:
          // For this key the returned name is the key constant's own string value, while the
          // starting value below is read from VogelCoefficient.
          return CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient;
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
          case CompletionCalibrationParameter<VogelModel>.CalibrateIPRAVogel:
            return this.CompletionModel().AbsoluteOpenFlowPotential;
          case CompletionCalibrationParameter<VogelModel>.CalibrateIPRCCoefficient:
            return this.CompletionModel().VogelCoefficient;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      // Rebuilt from the operation and key only.
      return (object) new VogelCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
