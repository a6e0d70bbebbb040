/*
 * Defines the shared base for calibration parameters that tune a perforation's completion model,
 * and the static factory that picks the matching concrete parameter for a calibration key.
 * GetInstance checks that the named item is a Perforation and that its completion model, and in
 * some cases its IPR model type, fit the key; otherwise it returns null. A built parameter is
 * valid only when the subclass accepts the perforation's IPR model type and the parameter check
 * passes, and its initial value is NaN when the model type does not match. Assign maps the key to
 * a property name through the subclass and writes the result into the completion model inside a
 * transaction. Every read and write goes through CompletionModel(), which yields null when the
 * perforation or its model is missing or is not a T.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Data.Common;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
  #region CompletionCalibrationParameter
  public abstract class CompletionCalibrationParameter<T>
    : NamedItemCalibrationParameter<Perforation>, IWellCalibrationAssignValueFromResult where T : CompletionModel
  {
    // The keys of the calibration parameters of each IPR model: the property keys that
    // CompletionCalibrationParameters hands to these parameters' constructors.
    public const string CalibrateIPRAVogel = PropertyNames.AOFP;
    public const string CalibrateIPRCCoefficient = VogelCompletionModel.PROP_V_Coefficient;
    /// <summary>
    /// Holds the same value as CalibrateIPRAVogel, so the two constants cannot both appear as case
    /// labels in one switch.
    /// </summary>
    public const string CalibrateIPRAofonequation = PropertyNames.AOFP;
    public const string CalibrateIPRNoneequation = FetkovitchCompletionModel.PROP_n_Exponent;
    public const string CalibrateIPRAcoefficient = ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_F;
    public const string CalibrateIPRCoefficient = ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_f;
    public const string CalibrateIPRCoupledThickness = HydraulicFractureCompletionModel.PROP_Reservoir_Thickness;
    public const string CalibrateIPRPermeability = HydraulicFractureCompletionModel.PROP_Reservoir_Permeability;
    public const string CalibrateIPRFracLength = HydraulicFractureCompletionModel.PROP_Fracture_Half_Length;
    public const string CalibrateIPRFracWidth = HydraulicFractureCompletionModel.PROP_Fracture_Width;
    public const string TrilinearCoupledThickness = TrilinearIPRCompletionModel.PROP_Reservoir_Thickness;
    public const string TrilinearInnerResPerm = TrilinearIPRCompletionModel.PROP_Inner_Reservoir_Permeability;
    public const string TrilinearOuterResPerm = TrilinearIPRCompletionModel.PROP_Outer_Reservoir_Permeability;
    public const string TrilinearFracLength = TrilinearIPRCompletionModel.PROP_Fracture_Half_Length;
    public const string TrilinearFracWidth = TrilinearIPRCompletionModel.PROP_Fracture_Width;

    #region Instance Methods

    /// <summary>
    /// Subclasses read the model's current value for their own key here; InitialValue calls this
    /// only after IsValidIPRModel has passed.
    /// </summary>
    protected abstract double InitialValueFromCompletionModel { get; }
    /// <summary>
    /// The subclasses shown read Perforation directly in this check, so a perforation must be set
    /// before validity or the initial value is asked for.
    /// </summary>
    protected abstract bool IsValidIPRModel { get; }

    /// <summary>
    /// The perforation is kept as the base class's NamedItem and is the only route to the
    /// completion model.
    /// </summary>
    protected Perforation Perforation => NamedItem;

    #endregion

    #region Constructors

    /// <summary>
    /// Used by the subclasses' Clone; this constructor sets no perforation itself.
    /// </summary>
    protected CompletionCalibrationParameter(WellCalibrationOperation operation, string propertyKeyConstant)
      : base(operation, propertyKeyConstant) { }

    /// <summary>
    /// Used by GetInstance to bind the new parameter to one perforation.
    /// </summary>
    protected CompletionCalibrationParameter(Perforation perforation)
    {
      NamedItem = perforation;
    }
    #endregion

    public override bool isValid()
    {
      // && short-circuits, so the parameter check is skipped when the IPR model type is wrong.
      return IsValidIPRModel && IsValidParameter;
    }

    public override double InitialValue
    {
      get
      {
        // NaN marks "no initial value" so a property of an unrelated model is never read.
        if (!IsValidIPRModel) return double.NaN;
        return InitialValueFromCompletionModel;
      }
    }

    /// <summary>
    /// Base rule shared by all subclasses: false when there is no model of type T, or when the
    /// model can use test data and its fluid link is set to use it. For example,
    /// CanUseTestDataForIPRCalculation true with UseTestData true gives false; if either is false
    /// the result is true.
    /// </summary>
    protected virtual bool IsValidParameter
    {
      get
      {
        T aCompletionModel = CompletionModel();
        if (aCompletionModel == null) return false;
        // FluidLink is read only when CanUseTestDataForIPRCalculation is true, because of the
        // short-circuit.
        return (!aCompletionModel.CanUseTestDataForIPRCalculation || !aCompletionModel.FluidLink.UseTestData);
      }
    }

    /// <summary>
    /// T is constrained to a class, so default(T) is null; the "as" cast also yields null when the
    /// model is of another type.
    /// </summary>
    protected T CompletionModel()
    {
      if (Perforation == null) return default(T);
      if (Perforation.CompModel == null) return default(T);
      return Perforation.CompModel as T;
    }

    /// <summary>
    /// Returns without writing when the model is missing, the key maps to an empty name, or the
    /// model has no property with that name. For example, in the Darcy subclass WELL_DARCY_KEY maps
    /// to "ReservoirPermeability", and the value is stored under that name.
    /// </summary>
    public virtual void Assign(double value, string propertyKey)
    {
      string propName = PropertyName(propertyKey);
      T domainObject = CompletionModel();
      if (domainObject == null || string.IsNullOrEmpty(propName) || !domainObject.ContainsKey(propName)) return;
      // The write to the model's indexer happens inside a transaction opened on the domain object.
      TransactionHelper.InsideTransaction(
        domainObject, (transaction) =>
        {
          domainObject[propName] = value;
        });
    }

    protected abstract string PropertyName(string parameterKey);

    #region Static Members
    /// <summary>
    /// Hides the base class's GetInstance. Returns null when the item is not a Perforation, when
    /// the key is not listed, or when the completion model does not fit the key's group; each group
    /// of keys maps to exactly one subclass.
    /// </summary>
    public new static IWellCalibrationAssignValueFromResult GetInstance(string propertyKey, NamedItem namedItem)
    {
      IWellCalibrationAssignValueFromResult aParameter = null;
      Perforation perforation = namedItem as Perforation;
      if (perforation == null) return aParameter;
      switch (propertyKey)
      {
        case WellCalibrationOperation.WELL_PI_LIQUID_KEY:
        case WellCalibrationOperation.WELL_PI_GAS_KEY:
          // Liquid and gas keys share one class; the instance's key decides which one it handles.
          if (perforation.CompModel is PIModel) aParameter = new WellPiCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_VOGEL_HYDRO_CALIBRATION:
        case WellCalibrationOperation.WELL_VOGEL_WATER_CALIBRATION:
          if (perforation.CompModel is VogelModel) aParameter = new VogelCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_FETKOVITCH_HYDRO_CALIBRATION:
        case WellCalibrationOperation.WELL_FETKOVITCH_WATER_CALIBRATION:
          if (perforation.CompModel is FetkovitchEquationModel) aParameter = new FetkovitchCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_JONES_WATER_KEY:
        case WellCalibrationOperation.WELL_JONES_RATE_DEPENDENT_GAS_SKIN_CALIBRATION:
        case WellCalibrationOperation.WELL_JONES_CONING_CALIBRATION:
        case WellCalibrationOperation.WELL_JONES_RESERVOIR_LENGTH_CALIBRATION:
          if (perforation.CompModel is JonesCompletionModel) aParameter = new JonesCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_BACKPRESSURE_CALIBRATION:
        case WellCalibrationOperation.WELL_BACKPRESSURE_WATER_CALIBRATION:
          if (perforation.CompModel is BackPressureCompletionModel) aParameter = new BackPressureCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_DARCY_RESERVOIR_THICKNESS_KEY:
        case WellCalibrationOperation.WELL_DARCY_KEY:
        case WellCalibrationOperation.WELL_DARCY_MECHANICAL_SKIN_KEY:
        case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY:
        case WellCalibrationOperation.WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY:
          if (perforation.CompModel is DarcyCompletionModel) aParameter = new DarcyCompletionCalibrationParameter(perforation);
          break;
        case WcModelLibConstants.KEY_FORCHHEIMER_MECHANICAL_SKIN:
        case WcModelLibConstants.KEY_FORCHHEIMER_NON_DARCY_COEFFICIENT:
          if (perforation.CompModel is ForchheimerCompletionModel) aParameter = new ForchheimerCompletionCalibrationParameter(perforation);
          break;
        case WcModelLibConstants.KEY_FRACTURE_HALF_LENGTH:
        case WcModelLibConstants.KEY_FRACTURE_CONDUCTIVITY:
        case WcModelLibConstants.KEY_RESERVOIR_THICKNESS:
        case WcModelLibConstants.KEY_RESERVOIR_PERMEABILITY:
          if (perforation.CompModel is HydraulicFractureCompletionModel) aParameter = new HydraulicFractureCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_KEY:
        case WellCalibrationOperation.WELL_INFLOW_PI_GAS_HORIZONTAL_KEY:
        case WellCalibrationOperation.WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY:
          {
            // Besides the type, the model's IsDistributedPI flag must be set; the braces scope
            // this local to the case.
            DistributedCompletionModel compModel = perforation.CompModel as DistributedCompletionModel;
            if (compModel != null && compModel.IsDistributedPI) aParameter = new DistributedPiCompletionCalibrationParameter(perforation);
            break;
          }
        case WellCalibrationOperation.WELL_JOSHI_CW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION:
        case WellCalibrationOperation.WELL_JOSHI_DW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION:
        case WellCalibrationOperation.WELL_JOSHI_CW_PSEUDO_STEADYSTATE_S_CALIBRATION:
        case WellCalibrationOperation.WELL_JOSHI_DW_PSEUDO_STEADYSTATE_S_CALIBRATION:
          // Joshi and Babu keys share DistributedCompletionModel, so the IPR model type decides
          // which of the two classes applies.
          if (perforation.CompModel is DistributedCompletionModel
              && perforation.GetIPRModelType() == IPRModelType.JoshiSS) aParameter = new JoshiDistributedCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_TRILINEAR_KONES_CALIBRATION:
        case WellCalibrationOperation.WELL_TRILINEAR_KWELL_CALIBRATION:
        case WellCalibrationOperation.WELL_TRILINEAR_MWELL_CALIBRATION:
        case WellCalibrationOperation.WELL_TRILINEAR_KFRAC_CALIBRATION:
        case WellCalibrationOperation.WELL_TRILINEAR_XE_CALIBRATION:
          if (perforation.CompModel is TrilinearTransientModel
           && perforation.GetIPRModelType() == IPRModelType.TrilinearTransientIPR) aParameter = new TrilinearIPRCompletionCalibrationParameter(perforation);
          break;
        case WellCalibrationOperation.WELL_BABU_INFLOW_INTERCEPT_CALIBRATION:
        case WellCalibrationOperation.WELL_BABU_PSEUDO_STEADYSTATE_S_CALIBRATION:
        case WellCalibrationOperation.WELL_BABU_DW_INFLOW_INTERCEPT_CALIBRATION:
        case WellCalibrationOperation.WELL_BABU_DW_PSEUDO_STEADYSTATE_S_CALIBRATION:
          if (perforation.CompModel is DistributedCompletionModel
           && perforation.GetIPRModelType() == IPRModelType.BabuOdehPSS) aParameter = new BabuDistributedCompletionCalibrationParameter(perforation);
          break;
      }
      // Still null here if no case matched or the model check failed.
      return aParameter;
    }
    #endregion

  }
  #endregion
}
