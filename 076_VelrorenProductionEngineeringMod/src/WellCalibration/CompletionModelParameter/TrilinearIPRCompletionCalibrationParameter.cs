/*
 * Specializes the generic completion calibration parameter for perforations on the trilinear
 * transient IPR model. It handles five keys from the base class: coupled thickness, inner and
 * outer reservoir permeability, fracture half-length and fracture width. These map to
 * ReservoirThickness, InnerResPerm, OuterResPerm, HydraulicFracHalf and HydraulicFracWidth.
 * PropertyName answers for any key passed in, while InitialValueFromCompletionModel reads the
 * model property for the key stored in the instance. Other keys give an empty name and NaN.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  public class TrilinearIPRCompletionCalibrationParameter : CompletionCalibrationParameter<TrilinearTransientModel>
  {
    public TrilinearIPRCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant)
    {
    }

    public TrilinearIPRCompletionCalibrationParameter(Perforation perforation)
      : base(perforation)
    {
    }

    /// <summary>
    /// Accepts only perforations whose IPR model type is TrilinearTransientIPR, and adds no per-key
    /// validity rule.
    /// </summary>
    protected override bool IsValidIPRModel => this.Perforation.GetIPRModelType() == IPRModelType.TrilinearTransientIPR;

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearCoupledThickness:
          return "ReservoirThickness";
        case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearInnerResPerm:
          return "InnerResPerm";
        case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearOuterResPerm:
          return "OuterResPerm";
        case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearFracLength:
          return "HydraulicFracHalf";
        case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearFracWidth:
          return "HydraulicFracWidth";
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
          case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearCoupledThickness:
            return this.CompletionModel().ReservoirThickness;
          case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearInnerResPerm:
            return this.CompletionModel().InnerResPerm;
          case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearOuterResPerm:
            return this.CompletionModel().OuterResPerm;
          case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearFracLength:
            return this.CompletionModel().HydraulicFracHalf;
          case CompletionCalibrationParameter<TrilinearTransientModel>.TrilinearFracWidth:
            return this.CompletionModel().HydraulicFracWidth;
          default:
            // A key not among the five yields NaN, matching the empty name from PropertyName.
            return double.NaN;
        }
      }
    }

    /// <summary>
    /// The copy keeps the operation and key but is always made through the operation constructor.
    /// </summary>
    public override object Clone()
    {
      return (object) new TrilinearIPRCompletionCalibrationParameter(this._operation, this._propertyKeyConstant);
    }
  }
}
