/*
 * Specializes the generic completion calibration parameter for perforations on the Forchheimer IPR
 * equation. Both PropertyName and InitialValueFromCompletionModel map the CalibrateIPRAcoefficient
 * key to CoefficientA and the CalibrateIPRCoefficient key to CoefficientF. Each key's name and
 * starting value therefore come from the same model property. Unrecognized keys give an empty name
 * and NaN.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class ForchheimerCompletionCalibrationParameter : CompletionCalibrationParameter<ForchheimerCompletionModel>
  {
    public ForchheimerCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public ForchheimerCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<ForchheimerCompletionModel>.CalibrateIPRAcoefficient:
          return "CoefficientA";
        case CompletionCalibrationParameter<ForchheimerCompletionModel>.CalibrateIPRCoefficient:
          return "CoefficientF";
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Rejects any perforation whose IPR model type is not ForchheimerEquation.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.ForchheimerEquation;

    protected override double InitialValueFromCompletionModel
    {
      get
      {
        switch (this._propertyKeyConstant)
        {
          case CompletionCalibrationParameter<ForchheimerCompletionModel>.CalibrateIPRAcoefficient:
            return this.CompletionModel().CoefficientA;
          case CompletionCalibrationParameter<ForchheimerCompletionModel>.CalibrateIPRCoefficient:
            return this.CompletionModel().CoefficientF;
          default:
            return double.NaN;
        }
      }
    }

    /// <summary>
    /// Copies only the operation and key, and the copy goes through the first constructor whichever
    /// constructor built the original.
    /// </summary>
    public override object Clone()
    {
      return (object) new ForchheimerCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
