
/*
 * Binds the five Darcy calibration keys to properties of a DarcyCompletionModel. The parameter
 * applies only when the perforation's IPR model is DarcyEquation. On top of the base test-data
 * rule, the skin keys apply only when the model does not calculate that skin itself, and the two
 * rate-dependent skin keys are split by IsGasCompletion. PropertyName and
 * InitialValueFromCompletionModel cover the same keys, so the value written by Assign is the one
 * read back as the initial value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  #region DarcyCompletionCalibrationParameter
  public class DarcyCompletionCalibrationParameter : CompletionCalibrationParameter<DarcyCompletionModel>
  {
    public DarcyCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant) { }

    public DarcyCompletionCalibrationParameter(Perforation perforation)
      : base(perforation) { }

    protected override bool IsValidIPRModel => (Perforation.GetIPRModelType() == IPRModelType.DarcyEquation);

    protected override bool IsValidParameter
    {
      get
      {
        // The base check fails when there is no model, which guards the CompletionModel()
        // dereferences in the switch below.
        if (!base.IsValidParameter) return false;
        switch (_propertyKeyConstant)
        {
          case WellCalibrationOperation.WELL_DARCY_MECHANICAL_SKIN_KEY:
            return !CompletionModel().CalculateMechanicalSkin;
          case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY:
            // For example, a gas completion with CalculateRateDependentSkin false makes the liquid
            // key invalid and the gas key valid.
            return (!CompletionModel().IsGasCompletion && !CompletionModel().CalculateRateDependentSkin);
          case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY:
            return (CompletionModel().IsGasCompletion && !CompletionModel().CalculateRateDependentSkin);
          default:
            return true;
        }
      }
    }

    /// <summary>
    /// Names must match keys in the model, because Assign checks ContainsKey; any other key returns
    /// an empty name, which Assign treats as nothing to write.
    /// </summary>
    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case WellCalibrationOperation.WELL_DARCY_RESERVOIR_THICKNESS_KEY:
          return "ReservoirThickness";
        case WellCalibrationOperation.WELL_DARCY_KEY:
          return "ReservoirPermeability";
        case WellCalibrationOperation.WELL_DARCY_MECHANICAL_SKIN_KEY:
          return "MechanicalSkin";
        case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY:
          return "RateDependentLiquidSkin";
        case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY:
          return "RateDependentGasSkin";
      }
      return string.Empty;
    }

    protected override double InitialValueFromCompletionModel
    {
      get
      {
        // Switches on this instance's own key rather than on a passed key.
        switch (_propertyKeyConstant)
        {
          case WellCalibrationOperation.WELL_DARCY_RESERVOIR_THICKNESS_KEY:
            return CompletionModel().ReservoirThickness;
          case WellCalibrationOperation.WELL_DARCY_KEY:
            return CompletionModel().ReservoirPermeability;
          case WellCalibrationOperation.WELL_DARCY_MECHANICAL_SKIN_KEY:
            return CompletionModel().MechanicalSkin;
          case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY:
            return CompletionModel().RateDependentLiquidSkin;
          case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY:
            return CompletionModel().RateDependentGasSkin;
        }
        // NaN for keys this class does not handle.
        return double.NaN;
      }
    }

    public override object Clone()
    {
      // The copy shares the operation and key but gets no perforation from this constructor.
      return new DarcyCompletionCalibrationParameter(_operation, _propertyKeyConstant);
    }
  }
  #endregion
}
