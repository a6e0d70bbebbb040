/*
 * Specializes the generic completion calibration parameter for perforations modeled as a hydraulic
 * fracture. It handles four keys, coupled thickness, permeability, fracture half-length and
 * fracture width, which map to ReservoirThickness, ReservoirPermeability, FractureHalfLength and
 * FractureWidth. PropertyName gives the model property name for a key passed in.
 * InitialValueFromCompletionModel reads that same property from the completion model for the key
 * this instance holds. Keys outside these four give an empty name and NaN.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class HydraulicFractureCompletionCalibrationParameter : CompletionCalibrationParameter<HydraulicFractureCompletionModel>
  {
    public HydraulicFractureCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public HydraulicFractureCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    /// <summary>
    /// Valid only when the perforation's IPR model type is HydraulicFracture.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.HydraulicFracture;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRCoupledThickness:
          return "ReservoirThickness";
        case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRPermeability:
          return "ReservoirPermeability";
        case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRFracLength:
          return "FractureHalfLength";
        case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRFracWidth:
          return "FractureWidth";
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// This reads the stored key rather than a passed one, so the value depends on the key the
    /// instance holds. For example, an instance built with CalibrateIPRFracLength returns the
    /// model's FractureHalfLength.
    /// </summary>
    protected override double InitialValueFromCompletionModel
    {
      get
      {
        switch (this._propertyKeyConstant)
        {
          case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRCoupledThickness:
            return this.CompletionModel().ReservoirThickness;
          case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRPermeability:
            return this.CompletionModel().ReservoirPermeability;
          case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRFracLength:
            return this.CompletionModel().FractureHalfLength;
          case CompletionCalibrationParameter<HydraulicFractureCompletionModel>.CalibrateIPRFracWidth:
            return this.CompletionModel().FractureWidth;
          default:
            return double.NaN;
        }
      }
    }

    public override object Clone()
    {
      return (object) new HydraulicFractureCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
