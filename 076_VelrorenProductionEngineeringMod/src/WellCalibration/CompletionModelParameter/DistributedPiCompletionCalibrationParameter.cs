
/*
 * Binds the distributed PI calibration keys (liquid PI, gas PI and effective horizontal well
 * length) to a DistributedCompletionModel. It accepts both the horizontal and the vertical
 * distributed PI model types. The liquid and gas keys each apply to only one kind of model, chosen
 * by IsGasModel. Whether the length key applies depends on the operation's well head, not on the
 * model.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  #region DistributedPiCompletionCalibrationParameter
  public class DistributedPiCompletionCalibrationParameter : CompletionCalibrationParameter<DistributedCompletionModel>
  {
    public DistributedPiCompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant) { }

    public DistributedPiCompletionCalibrationParameter(Perforation perforation)
      : base(perforation) { }

    protected override bool IsValidIPRModel
    {
      get
      {
        // Either distributed PI type passes; the factory also requires IsDistributedPI before
        // building this class.
        return (Perforation.GetIPRModelType() == IPRModelType.DistributedPIHorizontal
             || Perforation.GetIPRModelType() == IPRModelType.DistributedPIVertical);
      }
    }

    protected override bool IsValidParameter
    {
      get
      {
        // The base check fails on a missing model, so CompletionModel() can be dereferenced below.
        if (!base.IsValidParameter) return false;
        switch (_propertyKeyConstant)
        {
          case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_KEY:
            return !CompletionModel().IsGasModel;
          case WellCalibrationOperation.WELL_INFLOW_PI_GAS_HORIZONTAL_KEY:
            return CompletionModel().IsGasModel;
          case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY:
            // Needs _operation to be set, because the check reads its well head.
            return _operation.WellHead.CanHandleHorizontalWellLength();
          default:
            return true;
        }
      }
    }

    protected override string PropertyName(string parameterKey)
    {
      switch (parameterKey)
      {
        case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_KEY:
          return "LiquidPI";
        case WellCalibrationOperation.WELL_INFLOW_PI_GAS_HORIZONTAL_KEY:
          return "GasPI";
        case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY:
          return "EffectiveHorizontalWellLength";
      }
      return string.Empty;
    }

    protected override double InitialValueFromCompletionModel
    {
      get
      {
        switch (_propertyKeyConstant)
        {
          case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_KEY:
            return CompletionModel().LiquidPI;
          case WellCalibrationOperation.WELL_INFLOW_PI_GAS_HORIZONTAL_KEY:
            return CompletionModel().GasPI;
          case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY:
            // Read through a method, while Assign writes the property named
            // "EffectiveHorizontalWellLength".
            return CompletionModel().GetEffectiveHorizontalWellLength();
        }
        // NaN for keys outside the three handled ones.
        return double.NaN;
      }
    }

    public override object Clone()
    {
      // Copies the operation and key; the perforation is not carried over by this constructor.
      return new DistributedPiCompletionCalibrationParameter(_operation, _propertyKeyConstant);
    }
  }
  #endregion
}
