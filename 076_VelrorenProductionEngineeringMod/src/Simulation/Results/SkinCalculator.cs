using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  /// <summary>
  /// Class that provides methods for calculating the skin.
  /// The skin values are obtained once from the section's completion.
  /// </summary>
  public class SkinCalculator
  {
    /// <summary>
    /// The skin values are read from the completion once, in the constructor. Later changes to the
    /// completion or overrides are not picked up by this instance.
    /// </summary>
    private PerforationAnalysisOperation operation;
    private ISkinValues skinValues;
    private ISkinValuesProvider skinProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="SkinCalculator"/> class.
    /// </summary>
    /// <param name="operation">The section operation.</param>
    /// <param name="skinProvider">The skin values provider.</param>
    /// <param name="overrides">An instance of the IPerforationSkinOverrides interface that defines the skin overrides to use.</param>
    public SkinCalculator(PerforationAnalysisOperation operation, ISkinValuesProvider skinProvider, IPerforationSkinOverrides overrides)
    {
      this.operation = operation;
      this.skinProvider = skinProvider;

      // This runs while the operation has a perforation. If the perforation is attached later, the
      // stored skin values remain null and the value methods return NaN.
      this.Initialize(overrides);
    }

    /// <summary>
    /// Initializes the instance.
    /// </summary>
    /// <param name="overrides">An instance of the IPerforationSkinOverrides interface that defines the skin overrides to use.</param>
    private void Initialize(IPerforationSkinOverrides overrides)
    {
      // The initialization is only done if we have a "completion" model.
      // In case we have no completion, nothing needs to be done.
      if (operation.AssociatedPerforation == null)
      {
        return;
      }

      // The overrides are applied by the provider at this point only; they are not kept for later
      // calls.
      this.skinValues = skinProvider.GetSkinValues(operation.AssociatedPerforation.CompModel, overrides);
    }

    #region General skin values

    /// <summary>
    /// Determines the damaged zone skin.
    /// </summary>
    /// <returns>The damaged zone skin for the section.</returns>
    public double DamagedSkin()
    {
      // Each skin value returns NaN, never zero or an exception, when the operation cannot carry
      // skin or no values were obtained. Callers should test with double.IsNaN.
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.DamagedZoneSkin;
    }

    /// <summary>
    /// Determines whether DamagedSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether DamagedSkin is supported.</returns>
    public bool DamagedSkinSupported()
    {
      // The operation's own CanHaveSkin is checked first, and the later code relies on it. When it
      // is true, AssociatedPerforation is dereferenced below, so it must not be null.
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Damaged-zone skin applies to any Darcy completion except a frac pack. A frac pack reports
      // FracPackSkin instead, as FracPackSkinSupported shows.
      if (this.HasDarcyCompletion())
      {
        DarcyCompletionModel completion = (DarcyCompletionModel)operation.AssociatedPerforation.CompModel;
        bool isFracPack = completion.WellCompletionType == PointCompletionType.FracPack;
        return !isFracPack;
      }

      return false;
    }

    /// <summary>
    /// Determines the deviation skin.
    /// </summary>
    /// <returns>The deviation skin for the section.</returns>
    public double DeviationSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.DeviationSkin;
    }

    /// <summary>
    /// Determines whether DeviationSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether DeviationSkin is supported.</returns>
    public bool DeviationSkinSupported()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Deviation and perforation skin apply to every Darcy completion type. Any other completion
      // model reports them as unsupported.
      if (this.HasDarcyCompletion())
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines the perforation skin.
    /// </summary>
    /// <returns>The perforation skin for the section.</returns>
    public double PerforationSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.PerforationSkin;
    }

    /// <summary>
    /// Determines whether PerforationSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether PerforationSkin is supported.</returns>
    public bool PerforationSkinSupported()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      if (this.HasDarcyCompletion())
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines the gravel pack skin.
    /// </summary>
    /// <returns>The gravel pack skin for the section.</returns>
    public double GravelPackSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.GravelPackSkin;
    }

    /// <summary>
    /// Determines whether GravelPackSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether GravelPackSkin is supported.</returns>
    public bool GravelPackSkinSupported()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Gravel pack skin applies only to the gravel-packed-and-perforated Darcy type.
      if (this.HasDarcyCompletion())
      {
        DarcyCompletionModel completion = (DarcyCompletionModel)operation.AssociatedPerforation.CompModel;
        var result = completion.WellCompletionType == PointCompletionType.GravelPackedAndPerforated;
        return result;
      }

      return false;
    }

    #endregion General skin values

    #region Darcy section skin values

    /// <summary>
    /// Determines the compacted zone skin.
    /// </summary>
    /// <returns>The compacted zone skin for the Darcy section.</returns>
    public double CompactedSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.CompactedZoneSkin;
    }

    /// <summary>
    /// Determines whether CompactedSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether CompactedSkin is supported.</returns>
    public bool CompactedSkinSupported()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Uses the same rule as DamagedSkinSupported: every Darcy type except frac pack.
      if (this.HasDarcyCompletion())
      {
        DarcyCompletionModel completion = (DarcyCompletionModel)operation.AssociatedPerforation.CompModel;
        bool isFracPack = completion.WellCompletionType == PointCompletionType.FracPack;
        return !isFracPack;
      }

      return false;
    }

    #endregion Darcy section skin values

    #region FracPack section skin values

    /// <summary>
    /// Determines the Frac pack skin.
    /// </summary>
    /// <returns>The Frac Pack skin for the Darcy section.</returns>
    public double FracPackSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.FracPackSkin;
    }

    /// <summary>
    /// Determines whether FracPackSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether FracPackSkin is supported.</returns>
    public bool FracPackSkinSupported()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // This is the complement of the compacted and damaged rules, so exactly one of the two sets
      // is supported for a given Darcy completion.
      if (this.HasDarcyCompletion())
      {
        DarcyCompletionModel completion = (DarcyCompletionModel)operation.AssociatedPerforation.CompModel;
        bool isFracPack = completion.WellCompletionType == PointCompletionType.FracPack;
        return isFracPack;
      }

      return false;
    }

    #endregion FracPack section skin values

    #region Mechanical skin values

    /// <summary>
    /// Determines the Mechanical skin.
    /// </summary>
    /// <returns>The Mechanical skin for the section.</returns>
    public double MechanicalSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.MechanicalSkin;
    }

    /// <summary>
    /// Determines whether MechanicalSkin is supported.
    /// </summary>
    /// <returns>A boolean indicating whether MechanicalSkin is supported.</returns>
    public bool CanHaveMechanicalSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Unlike the other support checks, this does not require a Darcy model. Any completion model
      // that implements ISkinParameters and has the flag set qualifies.
      ISkinParameters skinParameters = operation.AssociatedPerforation.CompModel as ISkinParameters;
      return skinParameters != null && skinParameters.CalculateMechanicalSkin;
    }

    /// <summary>
    /// Determines the rate-depenedent skin.
    /// </summary>
    /// <returns>The rate-dependent skin for the section.</returns>
    public double DynamicSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return double.NaN;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return double.NaN;
      }

      return skinValues.DynamicSkinSkin;
    }

    /// <summary>
    /// Determines whether there is a turbulent Skin.
    /// </summary>
    /// <returns>A Boolean values indicating whether there is or not a turbulent Skin.</returns>
    public bool CanHaveDynamicSkin()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      // Rate-dependent skin is supported only when the completion model implements ISkinParameters
      // and enables CalculateRateDependentSkin.
      ISkinParameters skinParameters = operation.AssociatedPerforation.CompModel as ISkinParameters;
      return skinParameters != null && skinParameters.CalculateRateDependentSkin;
    }

    #endregion Mechanical skin values

    /// <summary>
    /// Determines whether this completion has skin.
    /// </summary>
    /// <returns>true if it can have skin.</returns>
    public bool CanHaveSkin()
    {
      if (operation.AssociatedPerforation == null)
      {
        return false;
      }

      ISkinValues skinValues = this.GetSkinValues();

      if (skinValues == null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether the completion is in gas.
    /// </summary>
    /// <returns>A boolean indicating if it is a gas completion.</returns>
    public bool IsGasCompletion()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      return operation.AssociatedPerforation.CompModel.IsGasCompletion;
    }

    /// <summary>
    /// Returns the skin values. The values are only calculated once.
    /// </summary>
    /// <returns>An instance of the ISkinValues interface.</returns>
    private ISkinValues GetSkinValues()
    {
      // This re-checks the perforation on every call. If the perforation is later removed, the
      // cached values are hidden and the callers return NaN.
      if (operation.AssociatedPerforation == null)
      {
        return null;
      }

      return skinValues;
    }

    /// <summary>
    /// Checks if the completion model has DarcyCompletionModel type.
    /// </summary>
    /// <returns>A boolean indicating if the completion model has DarcyCompletionModel type.</returns>
    private bool HasDarcyCompletion()
    {
      // The guard stops the CompModel access from being reached when the operation cannot have
      // skin.
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      return operation.AssociatedPerforation.CompModel is DarcyCompletionModel;
    }

    /// <summary>
    /// Checks if the completion model has DistributedCompletionModel type.
    /// </summary>
    /// <returns>A boolean indicating if the completion model has DistributedCompletionModel type.</returns>
    private bool HasDistributedCompletion()
    {
      if (!operation.CanHaveSkin())
      {
        return false;
      }

      return operation.AssociatedPerforation.CompModel is DistributedCompletionModel;
    }
  }
}
