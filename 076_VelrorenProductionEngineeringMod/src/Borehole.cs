/*
 * Models one borehole in a production network. It owns the casing and tubing well strings,
 * geothermal surveys, sidetracks and zone links, and it stores its attributes in an implementation
 * object reached through BoreholeImpl, with each stored-attribute setter calling WriteAccess
 * first. The tubing configuration comes from the well head, and the Switch methods reshape the
 * strings, sections, downhole equipment and fluid settings when that configuration changes. Flow
 * paths through the downhole equipment are built lazily by FlowPathBuilder under one static lock,
 * cached together with a solvable flag and checked into a reason string; RefreshFlowPath clears
 * the cache so that IsSolvable or FlowPaths rebuilds it. Generic attribute access goes through
 * getter and setter dictionaries keyed by resolved names.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain
{


  /// <summary>
  /// Borehole represents a single instance of [Borehole] class, an instance of [bo_Borehole] business component facade.<p/>
  /// It provides the class facade methods exposed by the Facade Designer.<p/>
  /// </summary>
  [Serializable()]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
  [System.ComponentModel.Description("")]
  public partial class Borehole: NamedItem, IBorehole
  {
    /// <summary>Arguments for call to Borehole.Create()</summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BoreholeCreateArgs : ICreateArgs
    {
      private string m_Name;
      public string Name
      {
        get
        {
          return m_Name;
        }
        set
        {
          m_Name = value;
        }
      }
    }

    /// <summary>Gap between the bottom of the tubing and the first tail pipe.</summary>
    public class TubingBottomGap
    {
      /// <summary>
      /// Filled in by GetTubingBottomGap: it runs from the longest tubing string's tubing-only
      /// length to the top measured depth of the main string's first tail pipe.
      /// </summary>
      public DoubleRange GapRange { get; set; }
      /// <summary>
      /// Set by GetTubingBottomGap to the main tubing string's tail-pipe string length.
      /// </summary>
      public double MaxTubingSectionDepth { get; set; }
    }

    /// <summary>
    /// Written only on the failure branches of flow path validation; a successful validation does
    /// not reset it, so an earlier reason stays in place.
    /// </summary>
    private string wellNotSolvableBecause;
    /// <summary>
    /// Null means the flow paths have not been checked since the last RefreshFlowPath; IsSolvable
    /// calls EnsureFlowPaths in that case.
    /// </summary>
    private bool? solvable;
    /// <summary>
    /// Cached FlowPathBuilder result: null until EnsureFlowPaths runs, and null again after
    /// RefreshFlowPath. It is written only while the static flowPathLock is held.
    /// </summary>
    private IEnumerable<Extension.FlowPathNodes.FlowPath> flowPaths;
    /// <summary>
    /// Cached collection references; OnUncache nulls all four, and the Parent setter nulls the new
    /// parent's sidetracks so that collection is read again.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<BoreholeGeothermalSurvey> geoSurveys;
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Borehole> sidetracks;
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellString> wellStrings;
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<ZoneLink> zoneLinks;

    /// <summary>The reason why this borehole is not solvable.</summary>
    public string WellNotSolvableBecause
    {
      get
        => wellNotSolvableBecause;
      set
        => wellNotSolvableBecause = value;
    }
    /// <inheritdoc/>
    public override void Initialize(bool isCreate, bool isClone)
    {
      // Base initialization runs before the defaults below, which create child objects from
      // DataSource.
      base.Initialize(isCreate, isClone);
      // Defaults and child strings are created only for a brand new borehole, not for clones or
      // other initializations. A fresh borehole therefore starts with exactly one casing string
      // and one main tubing string.
      if (isCreate && !isClone)
      {
        HeatTransferCoefficientStatus = CalculateSpecifyTypes.Specify;
        Name = StandardDomain.Properties.Modelstrings.default_Borehole_2;
        // A new trajectory is created in the same data source and attached to this borehole.
        Trajectory = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Velroren.Production.Engineering.Model.StandardDomain.WellTrajectory>(DataSource);
        string name = StandardDomain.Properties.Modelstrings.InitName_casing;
        // CreateWellString makes this borehole the owner and the well head the outlet; the casing
        // string then gets one casing section at 0, named like the string.
        var casing = CreateWellString(name);
        casing.TubingSectionsType = TubingSectionsType.Casing;
        casing.Name = name;
        casing.CreateCasingSection(name, 0);
        name = StandardDomain.Properties.Modelstrings.InitName_tubing;
        // The main string is typed Tubing, which every lookup property below depends on, and it
        // gets one tubing section at 0.
        var tubing = CreateWellString(name);
        tubing.TubingSectionsType = TubingSectionsType.Tubing;
        tubing.CreateTubingSection(name, 0, false);
        // Same value as the DefaultValue attribute on UCoeff, so a new borehole starts at the
        // declared default.
        UCoeff = 11.356526682227;
        EnterMDValue = true;
        EnterODValue = false;
        UseWellHeadAmbientTemperature = true;
      }
      // This runs on every Initialize while the feature flag is on, created, cloned or not, so
      // trajectory changes are reported to the model through trajectory1_Changed.
      if (Model.PwiAsNeededFeature)
      {
        Trajectory.Changed += trajectory1_Changed;
      }
    }
    #region Components
    /// <inheritdoc/>
    public string MainTubularHeaderName
      => WellString.GetMainTubingStringHeaderName(TubingConfig);

    /// <inheritdoc/>
    public string SecondaryTubularHeaderName
      => WellString.GetSecondaryTubingStringHeaderName(TubingConfig);

    /// <inheritdoc/>
    public bool IsDepthWithinDualStrings(double depth)
    {
      // Only a two-tubing well head can have a dual-string interval; otherwise false is returned
      // without touching the secondary string, whose getter throws when that string is missing.
      if (!WellHead.IsTwoTubingConfiguration())
        return false;
      var secondaryTubingLength = SecondaryTubingWellString.CalcTotalLengthTubingOnly();
      var tubingLength = TubingWellString.CalcTotalLengthTubingOnly();
      // The range runs from the secondary string's tubing-only length to the main string's; e.g.
      // lengths 1500 and 2500 give a range that contains depth 2000. DoubleRange.IsWithin decides
      // how the endpoints are treated.
      var range = new DoubleRange(secondaryTubingLength, tubingLength);
      return range.IsWithin(depth);
    }
    /// <summary>
    /// Get the casing string.
    /// </summary>
    public WellString CasingWellString
    {
      get
      {
        // Takes the first Casing-typed string and throws ArgumentException with a resource message
        // when there is none, so this getter never returns null.
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Casing);
        return ret ??
          throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.AdvancedBoreholeAssumptions_A1);
      }
    }

    /// <summary>
    /// Get the Tubing section.
    /// </summary>
    public WellString TubingWellString
    {
      get
      {
        // TubingWellString, LongWellString and InnerWellString all return the first Tubing-typed
        // string and differ only in their error message. "Long" and "inner" are therefore type
        // labels, not a length comparison; GetLongestTubingString measures lengths instead.
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
        return ret ?? throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.GetTubularSections_Tubing_HolderType_Type_is_not_supported);
      }
    }

    /// <summary>
    /// SecondaryTubingWellString, ShortWellString and OuterWellString all resolve to the first
    /// SecondTubing-typed string and throw ArgumentException when none exists; they never return
    /// null.
    /// </summary>
    public WellString SecondaryTubingWellString
    {
      get
      {
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);
        return ret ?? throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.GetTubularSections_Tubing_HolderType_Type_is_not_supported);
      }
    }

    /// <summary>
    /// Get the Tubing section or casing if no tubing exists.
    /// Use this for some cases in which casing is still a valid option
    /// for users who have specified no tubing string.
    /// </summary>
    public WellString TubingWellStringOrCasingString
    {
      get
      {
        // Falls back to the casing string when no Tubing string exists, so it throws only when the
        // casing is missing as well.
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
        return ret ?? CasingWellString;
      }
    }

    /// <summary>
    /// Get the long tubing string
    /// </summary>
    public WellString LongWellString
    {
      get
      {
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
        return ret ?? throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.GetLongestTubingString_No_Long_String_Exists);
      }
    }

    /// <summary>
    /// Get the short tubing string
    /// </summary>
    public WellString ShortWellString
    {
      get
      {
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);
        return ret ??
          throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.GetShortestTubingString_No_short_string_exists);
      }
    }

    /// <summary>
    /// Get the inner tubing string
    /// </summary>
    public WellString InnerWellString
    {
      get
      {
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
        return ret ?? throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.InnerTubingManager_Borehole_does_not_have_inner_tubing);
      }
    }

    /// <summary>
    /// Get the outer tubing string
    /// </summary>
    public WellString OuterWellString
    {
      get
      {
        var ret = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);
        return ret ??
          throw new ArgumentException(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.OuterTubingManager_Borehole_does_not_have_outer_tubing);
      }
    }

    /// <summary>
    ///  Returns the well strings of type Tubing.
    /// </summary>
    public IEnumerable<WellString> SingleStrings
      => WellStrings.Where(w => w.TubingSectionsType == TubingSectionsType.Tubing);

    /// <summary>
    /// Returns both strings. This should only be used for Dual String configs.
    /// </summary>
    public IEnumerable<WellString> DualStrings
      => _DualOrConcentricStrings;

    /// <summary>
    /// Returns the Tubing and SecondTubing well strings.
    /// </summary>
    private IEnumerable<WellString> _DualOrConcentricStrings
      => WellStrings.Where(w => w.TubingSectionsType == TubingSectionsType.Tubing || w.TubingSectionsType == TubingSectionsType.SecondTubing);

    /// <inheritdoc/>
    public IEnumerable<WellString> GetValidWellStrings()
    {
      // Non-advanced well heads report the casing plus the tubing string. When no tubing exists,
      // both entries are the same casing object and the set keeps one.
      if (!WellHead.IsAdvancedType())
        return new HashSet<WellString>
        {
          CasingWellString, TubingWellStringOrCasingString
        };
      // For advanced heads the casing comes first. Concentric and dual configurations append every
      // Tubing and SecondTubing string in collection order, and any other configuration value
      // throws.
      var wellStrings = new List<WellString> { CasingWellString };
      switch (TubingConfig)
      {
        // Single string gives the same result as the non-advanced case: casing plus tubing, or the
        // casing alone.
        case TubingConfigType.SingleString:
          return new HashSet<WellString>
          {
            CasingWellString, TubingWellStringOrCasingString
          };
        case TubingConfigType.ConcentricTubing:
        case TubingConfigType.DualString:
          return wellStrings.Concat(_DualOrConcentricStrings);
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Drops the entries flagged IsCasingString from GetValidWellStrings, leaving only the tubing
    /// strings valid for the current configuration.
    /// </summary>
    public IEnumerable<WellString> GetAllTubingStrings()
      => GetValidWellStrings().Where(ws => !ws.IsCasingString);

    /// <inheritdoc/>
    public WellString GetLongestTubingString()
    {
      // Only concentric heads compare lengths; every other configuration, dual string included,
      // returns the Tubing-typed string without measuring anything.
      if (!WellHead.IsConcentricTubing())
        return TubingWellString;
      
      var tubingMd = TubingWellString.CalcTotalLengthTubingOnly();
      var secondaryTubingMd = SecondaryTubingWellString.CalcTotalLengthTubingOnly();
      // A tie within the AlmostGreaterThanOrEqualTo tolerance goes to the main tubing string. E.g.
      // 2000 against 2000 returns TubingWellString, and 1800 against 2000 returns the secondary
      // string.
      return DataHelper.AlmostGreaterThanOrEqualTo(tubingMd, secondaryTubingMd) ? TubingWellString : SecondaryTubingWellString;
    }
    /// <summary>
    /// Use this when there are 2 tubing strings to determine which one is shorter.
    /// It can also be used for the case of single tubing string and casing.
    /// </summary>
    public WellString GetShortestTubingString()
    {
      // With two tubings the shorter string is the sister of the longer one. In a dual-string well
      // GetLongestTubingString returns the main string, so this gives its sister; in all other
      // configurations it is the main tubing string.
      if (!WellHead.IsTwoTubingConfiguration())
        return TubingWellString;
      return GetLongestTubingString().GetSisterTubingString();
    }

    public double GetShortestTubingStringLength()
    {
      var wellString = GetShortestTubingString();
      // Uses CalcTotalLengthTubingOnly, the same measure that GetLongestTubingString compares.
      return wellString.CalcTotalLengthTubingOnly();
    }

    public double GetMaxTubingMD()
    {
      // Prepend(0) stops Max from throwing on an empty sequence and puts a floor of 0 under the
      // result. E.g. no tubing strings give 0, and lengths 1800 and 2400 give 2400.
      var tubingStringsMd = GetAllTubingStrings().Select(tubingString => tubingString.CalcTotalLengthTubingString(false, false)).Prepend(0).ToList();
      return tubingStringsMd.Max();
    }
    /// <inheritdoc/>
    public IEnumerable<string> GetExistingTubingSectionNames(WellString tubingString)
    {
      // For a single string only the given string's section names are listed. Dual and concentric
      // configurations ignore the argument and return the names from both tubing strings; other
      // values throw.
      switch (TubingConfig)
      {
        case TubingConfigType.SingleString:
          return tubingString.GetSections().Select(x => x.Name);
        case TubingConfigType.ConcentricTubing:
        case TubingConfigType.DualString:
          return _DualOrConcentricStrings.SelectMany(ws => ws.GetSections().Select(x => x.Name));
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <inheritdoc/>
    public IEnumerable<string> GetExistingCasingSectionNames()
      => CasingWellString.GetSections().Select(x => x.Name);

    public string GetTubingSectionPrefix(TubingSectionsType tubularSectionsType)
    {
      // The prefix depends on both the section type and the well head's configuration.
      // Combinations with no defined prefix, such as SecondTubing in a single-string well, throw
      // ArgumentOutOfRangeException naming the configuration and the type.
      var tubularHolderType = TubingConfig;
      string ret;
      switch (tubularSectionsType)
      {
        // Tubing-typed sections are named tubing, long tubing or inner tubing according to the
        // configuration.
        case TubingSectionsType.Tubing:
          {
            if (tubularHolderType == TubingConfigType.SingleString)
            {
              ret = StandardDomain.Properties.CoreStrings.Tubing_TubingName;
            }
            else if (tubularHolderType == TubingConfigType.DualString)
            {
              ret = StandardDomain.Properties.CoreStrings.Tubing_LongTubingName;
            }
            else if (tubularHolderType == TubingConfigType.ConcentricTubing)
            {
              ret = StandardDomain.Properties.CoreStrings.Tubing_InnerTubingName;
            }
            else
            {
              throw new ArgumentOutOfRangeException($"tubing:{TubingConfig},{nameof(tubularSectionsType)}", tubularSectionsType, null);
            }
          }
          break;
        case TubingSectionsType.Casing:
          // Casing sections get the same prefix as single-string tubing sections.
          ret = StandardDomain.Properties.CoreStrings.Tubing_TubingName;
          break;
        case TubingSectionsType.SecondTubing:
          // The second string is called short in a dual configuration and outer in a concentric
          // one.
          if (TubingConfig == TubingConfigType.DualString)
          {
            ret = StandardDomain.Properties.CoreStrings.Tubing_ShortTubingName;
          }
          else if (TubingConfig == TubingConfigType.ConcentricTubing)
          {
            ret = StandardDomain.Properties.CoreStrings.Tubing_OuterTubingName;
          }
          else
          {
            throw new ArgumentOutOfRangeException($"tubing:{TubingConfig},{nameof(tubularSectionsType)}", tubularSectionsType, null);
          }
          break;
        default:
          throw new ArgumentOutOfRangeException($"tubing:{TubingConfig}, {nameof(tubularSectionsType)}", tubularSectionsType, null);
      }
      return ret;
    }
    #endregion Components

    #region Helper Methods

    /// <summary>
    /// Retrieves the tubing configuration type from the well head.
    /// </summary>
    /// <value>The tubing configuration type.</value>
    public TubingConfigType TubingConfig
      => WellHead.TubingConfig;

    /// <summary>
    /// HasDualStringA and HasDualStringB each check the dual configuration plus the presence of one
    /// string type. HasDualTubings needs both, and CreateDualStringTubingSections checks it before
    /// creating anything.
    /// </summary>
    private bool HasDualStringB
      => TubingConfig == TubingConfigType.DualString && WellStrings.Any(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);

    private bool HasDualStringA
      => TubingConfig == TubingConfigType.DualString && WellStrings.Any(x => x.TubingSectionsType == TubingSectionsType.Tubing);

    /// <inheritdoc/>
    public bool HasDualTubings
    {
      get
      {
        return HasDualStringA && HasDualStringB;
      }
    }

    /// <summary>
    /// These are the concentric counterparts: HasConcentricTubingStrings needs both the Tubing and
    /// the SecondTubing string under the concentric configuration.
    /// </summary>
    private bool HasConcentricTubingA
      => TubingConfig == TubingConfigType.ConcentricTubing && WellStrings.Any(x => x.TubingSectionsType == TubingSectionsType.Tubing);

    private bool HasConcentricTubingB
      => TubingConfig == TubingConfigType.ConcentricTubing && WellStrings.Any(x => x.TubingSectionsType == TubingSectionsType.SecondTubing);

    /// <inheritdoc/>
    public bool HasConcentricTubingStrings
    {
      get
      {
        return HasConcentricTubingA && HasConcentricTubingB;
      }
    }

    
    /// <inheritdoc/>
    public bool HasDualStringTubingSection
      =>
        DualStrings?.Any(ds =>
          ds.Sections != null && ds.Sections.Any(s => s.SectionType is SectionType.Tubing)) ?? false;

    /// <summary>
    /// Like HasDualStringTubingSection, but it counts any section, tail pipes included. DualStrings
    /// is not limited to the dual configuration, so both properties also look at concentric
    /// strings.
    /// </summary>
    public bool HasDualStringTubingSectionIncludingTailPipe
      =>
        DualStrings?.Any(ds =>
          ds.Sections != null && ds.Sections.Any()) ?? false;

    /// <inheritdoc />
    public void SwitchToSingleString(object oldValue)
    {
      // Does nothing unless the well head now reports a single string. The main tubing string must
      // exist; if it is missing, NullReferenceException is raised.
      if (WellHead == null ||!WellHead.IsSingleString())
        return;
      var tubingWellString = WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
      if (tubingWellString == null)
        throw new NullReferenceException();
      // Order matters here. First the port-2 connection is captured and removed and the secondary
      // string is pointed back at the well head; only then are that string's equipment and
      // sections deleted. The secondary string object itself remains, so the fluid copy below can
      // still read OuterWellString.
      var secondaryEquipment = DeleteAndReturnFlowPathCascadeEquipment();
      DeleteSecondaryTubingSectionsAndAssociatedEquipments();
      // Only when leaving a concentric configuration are the outer string's fluid settings copied
      // to the casing, and then only if gas lift injection goes through the outer tubing.
      if(IsConcentricType(oldValue))
        AssignTubingConfigCascadeFluids();
      // If equipment was attached to the removed connection, it is queued for validation, provided
      // a validation service is registered.
      if (secondaryEquipment == null)
        return;
      var validationService = ServiceDirectory.GetService<IValidationService>();
      validationService?.QueueInToBeValidatedItem(secondaryEquipment);
    }

    /// <inheritdoc />
    public void SwitchToDualStringIfNeeded(object oldValue)
    {
      // Does nothing unless the well head now reports a dual string; an existing second string is
      // kept, and only a missing one is added.
      if (WellHead == null ||!WellHead.IsDualString())
        return;
      if (!HasDualTubings)
      {
        if (TubingWellString == null)
          throw new NullReferenceException();
        if (!HasDualStringB)
        {
          AddOtherTubing();
        }
      }
      // Coming from concentric tubing, the tubing sections of the new configuration get their
      // diameters adjusted, and the outer string's fluid settings move to the casing.
      if (IsConcentricType(oldValue))
      {
        ClearFluidValuesIfNeeded();
        AssignTubingConfigCascadeFluids();
      }
      // Runs only when the main string already has non-tail-pipe sections, and CreateTubingSection
      // skips each string that already has them. E.g. after leaving a single string with two
      // tubing sections, the long string is skipped and the new short string gets one section,
      // giving (null, section).
      if (TubingWellString.NoneTailPipeSections.Any())
      {
        CreateDualStringTubingSections();
      }
    }

    /// <inheritdoc />
    public void SwitchToConcentricTubingIfNeeded(object oldValue)
    {
      // Does nothing unless the well head now reports concentric tubing; as in the dual switch,
      // only a missing SecondTubing string is added.
      if (WellHead == null ||!WellHead.IsConcentricTubing())
        return;
      if (!HasConcentricTubingStrings)
      {
        if (InnerWellString == null)
          throw new NullReferenceException();
        if (!HasConcentricTubingB)
        {
          AddOtherTubing();
        }
      }
      // Coming from a dual string, section diameters are adjusted and all downhole equipment on
      // the second string is detached and deleted.
      if (IsDualType(oldValue))
      {
        ClearFluidValuesIfNeeded();
        AddFlowPathCascadeSecondaryEquipmentAndDelete();
      }
      // Copies the casing's fluid settings onto the outer string, the reverse direction of
      // AssignTubingConfigCascadeFluids. This happens whenever gas lift injections exist, whatever
      // the previous configuration was.
      UpdateConcentricConfigurationFluidValues();
      if (TubingWellString.NoneTailPipeSections.Any())
      {
        CreateConcentricTubingSections();
      }
      // Set last, so that a later switch out of concentric tubing finds the flag that
      // AssignTubingConfigCascadeFluids requires.
      WellHead.IsInjectionThroughOuterTubing = true;
    }


    /// <summary>
    /// When changing from Concentric or Dual String configurations and the user has only one tubing string,
    /// this method takes care of deleting another tubing string. All the associated sections and equipment
    /// will be deleted.
    /// </summary>
    public void DeleteSecondaryTubingSectionsAndAssociatedEquipments()
    {
      // The secondary well string itself survives; only its downhole equipment and the sections in
      // TubingSectionsOnly are removed, each in its own step.
      if (SecondaryTubingWellString == null)
        return;

      // 1. Delete all secondary equipment
      AddFlowPathCascadeSecondaryEquipmentAndDelete();

      // 2. Remove all tubing sections of the second tubing
      FacadeAccessor.DeleteAll(SecondaryTubingWellString.TubingSectionsOnly);
    }

    private void AssignTubingConfigCascadeFluids()
    {
      
      // Runs only when gas lift injections exist and injection goes through the outer tubing. The
      // outer string's fluid settings become the casing's, and both tubing strings are set to
      // production flow, all within one transaction committed at the end.
      if (!WellHead.GasliftInjections.Any() || !WellHead.IsInjectionThroughOuterTubing)
        return;

      using (var tx = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
      {
        CopyFluidValues(tx, OuterWellString.StreamOutlet, CasingWellString.StreamOutlet);
        PutNewValuesIntoFluidConfigAndThenApplyToTubing(tx, TubingWellString);
        PutNewValuesIntoFluidConfigAndThenApplyToTubing(tx, SecondaryTubingWellString);
        tx.Commit();
      }
    }

    private void UpdateConcentricConfigurationFluidValues()
    {
      
      if (!WellHead.GasliftInjections.Any())
        return;

      using (var tx = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
      {
        // The casing's settings go onto the outer string; then the main tubing and the casing are
        // set to production flow, and everything is committed together.
        CopyFluidValues(tx, CasingWellString.StreamOutlet, OuterWellString.StreamOutlet);
        PutNewValuesIntoFluidConfigAndThenApplyToTubing(tx, TubingWellString);
        PutNewValuesIntoFluidConfigAndThenApplyToTubing(tx, CasingWellString);
        tx.Commit();
      }
    }

    private void CopyFluidValues(Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction tx, Source source, Source target)
    {
      // The target is locked in the caller's transaction before any write. Then the associated
      // fluid, the override flags, every ratio and the water cut are copied field by field, so
      // source and target describe the same fluid; the source is only read.
      var model = WellHead.Network.Model;
      tx.Lock(target);
      target.SetAssociatedFluid(model, source.GetAssociatedFluid(model));
      target.UseFluidOverrides = source.UseFluidOverrides;
      target.OverridesInitialized = source.OverridesInitialized;
      target.UseGasRatio = source.UseGasRatio;
      target.UseWaterRatio = source.UseWaterRatio;
      target.GLR = source.GLR;
      target.GOR = source.GOR;
      target.LGR = source.LGR;
      target.OGR = source.OGR;
      target.WaterCut = source.WaterCut;
      target.GWR = source.GWR;
      target.WGR = source.WGR;
    }

    private void PutNewValuesIntoFluidConfigAndThenApplyToTubing(Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction tx, WellString newFluidConfigApplyToTubing)
    {
      // Locks the string in the given transaction and sets its flow direction to Production; no
      // other setting is changed here.
      tx.Lock(newFluidConfigApplyToTubing);
      newFluidConfigApplyToTubing.FlowDirectionType = FlowDirectionType.Production;
    }

    private void ClearFluidValuesIfNeeded()
    {
      // Walks the tubing sections of the strings used by the current configuration and adjusts
      // each section's diameter in a transaction of its own.
      foreach (var tubingSection in TubingWellStringsForCurrentConfiguration.SelectMany(s => s.TubingSectionsOnly))
      {
        Velroren.Production.Engineering.Model.Infrastructure.Data.TransactionHelper.InsideTransaction(tubingSection, transaction => Velroren.Production.Engineering.Common.Extension.TubingExtension.AdjustSectionDiameterAfterSwitchingTubingConfiguration(tubingSection));
      }
    }

    private bool IsDualType(object oldValue) => IsMatch(oldValue, TubingConfigType.DualString);

    private bool IsConcentricType(object oldValue) => IsMatch(oldValue, TubingConfigType.ConcentricTubing);

    private bool IsMatch(object value, TubingConfigType configType)
    {
      // Anything that is not a boxed TubingConfigType, including null, counts as no match, so the
      // callers skip their conversion steps for such old values.
      if (!(value is TubingConfigType a)) return false;
      return a == configType;
    }

    /// <summary>
    /// When the user decides to switch to concentric tubing configuration with only tubing wellString defined this method deals
    /// with adding the other string.
    /// </summary>
    private void AddOtherTubing()
    {
      // The new string is created under the default tubing name and retyped SecondTubing, which
      // makes it the short or outer string; it has no sections until the caller creates them.
      var newTubing = CreateWellString(Velroren.Production.Engineering.Model.StandardDomain.Properties.Modelstrings.InitName_tubing);
      newTubing.TubingSectionsType = TubingSectionsType.SecondTubing;
    }

    /// <summary>
    /// When changing from Concentric or Dual String configurations and the user has only one tubing string,
    /// this method takes care of deleting the secondary equipments after setting their WellString to null.
    /// </summary>
    private void AddFlowPathCascadeSecondaryEquipmentAndDelete()
    {
      if (SecondaryTubingWellString == null)
        return;

      // Within one transaction, each piece of equipment is locked and unlinked from its well
      // string before it is deleted.
      using (var tx = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
      {
        foreach (var equipment in SecondaryTubingWellString.DownholeEquipment)
        {
          tx.Lock(equipment);
          equipment.WellString = null;
          FacadeAccessor.Delete(equipment);
        }
        tx.Commit();
      }
    }

    /// <summary>
    /// This method locates the connection that uses the second port of the well head and deletes it.
    /// It returns the first equipment of that connection other than the well head.
    /// <remarks>This method is called only when switching from dual or concentric configurations to single string config</remarks>
    /// </summary>
    private Equipment DeleteAndReturnFlowPathCascadeEquipment()
    {
      // Get the connection linked to the well head on the second port
      var replacedConnection = WellHead.FindWellConnectionOnGivenPort(2);

      //find the first equipment other than the well head in order to return it to the caller
      Equipment secondaryEquipment = null;
      // With no connection on port 2, nothing is deleted and null is returned.
      if (replacedConnection != null)
      {
        secondaryEquipment = replacedConnection.Equipments.FirstOrDefault(i => i != WellHead);

        //then delete that connection
        using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
        {
          // In one transaction the connection is deleted and the secondary string's outlet is set
          // back to the well head.
          transaction.Lock(replacedConnection);
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(replacedConnection);
          transaction.Lock(SecondaryTubingWellString);
          SecondaryTubingWellString.OutletEquipment = WellHead;
          transaction.Commit();
        }
      }
      
      return secondaryEquipment;
    }

    public (TubingSection, TubingSection) CreateDualStringTubingSections()
    {
      // Returns (null, null) unless the dual configuration has both strings. Either element is
      // also null when that string already has non-tail-pipe sections.
      if (!HasDualTubings)
        return (null, null);
      
      var wellheadDepth = WellHead.WellheadDepth;
      var longTubingSection = CreateTubingSection(LongWellString, wellheadDepth);
      var shortTubingSection = CreateTubingSection(ShortWellString, wellheadDepth);
      return (longTubingSection, shortTubingSection);
    }

    public (TubingSection, TubingSection) CreateConcentricTubingSections()
    {
      // Returns (inner, outer) under the same null rules as CreateDualStringTubingSections.
      if (!HasConcentricTubingStrings)
        return (null, null);
      
      var wellheadDepth = WellHead.WellheadDepth;
      var innerTubingSection = CreateTubingSection(InnerWellString, wellheadDepth);
      var outerTubingSection = CreateTubingSection(OuterWellString, wellheadDepth);
      return (innerTubingSection, outerTubingSection);
    }


    private TubingSection CreateTubingSection(WellString wellString, double fluidReturn)
    {
      // A string that already has any non-tail-pipe section is left alone and null is returned, so
      // this never adds a second starting section.
      if(wellString.NoneTailPipeSections.Any())
        return null;
      
      // The name prefix comes from the string's type and the current configuration. The well head
      // depth from the callers is passed where Initialize passes 0, and InitializeTubing then runs
      // with a null second argument.
      var section = wellString.CreateTubingSection(GetTubingSectionPrefix(wellString.TubingSectionsType), fluidReturn, false);
      Velroren.Production.Engineering.Common.Extension.TubingExtension.InitializeTubing(section, null);
      
      return section;
    }

    public WellString GetWellStringFromSource(Source source)
    {
      // Matches on StreamOutlet equality and returns null when no string has this source.
      return WellStrings.FirstOrDefault(ws => ws.StreamOutlet.Equals(source));
    }

    /// <inheritdoc/>
    public bool CanAddTailPipe(bool isFromRibbon = false)
    {
      // The rules are checked in order: the casing needs sections; an existing tail pipe on the
      // main string allows another one except from the ribbon; the main string needs tubing
      // sections; and no tubing string may already reach the casing bottom. E.g. tubing 2000 with
      // casing 2500 allows it, tubing 2500 does not.
      if (!CasingWellString.Sections.Any())
        return false;

      if (TubingWellString.Sections.Any(s => s.IsTailPipe))
        return !isFromRibbon;

      if (!TubingWellString.TubingSectionsOnly.Any())
        return false;
      if (CheckTubularBottomDepthsBeforeTailpipe)
        return false;
      return true;
    }

    /// <summary>
    /// True when the main tubing bottom, or outside a single string the secondary tubing bottom, is
    /// at or below the casing bottom.
    /// </summary>
    private bool CheckTubularBottomDepthsBeforeTailpipe
      => CheckTubingBottomBeforeTailpipeLength || CheckSecondaryTubingBottomBeforeTailpipeLength;

    private bool CheckTubingBottomBeforeTailpipeLength
    {
      get
      {
        // Invalid tubing or casing returns false, so this check does not block a tail pipe.
        if (!TubingWellString.IsValidTubing ||
            !CasingWellString.IsValidCasing)
          return false;
        
        var longTubularTotalLength = TubingWellString.CalcTotalLengthTubingOnly();
        
        // no tail pipe already exists before hand, and we only allow a tubing section to have an MD up to the end of the casing string.
        var casingTotalLength = CasingWellString.CalcTotalLength(true);
        // Equal within tolerance counts as reaching the casing: 2500 against 2500 gives true, 2400
        // against 2500 gives false.
        return DataHelper.AlmostGreaterThanOrEqualTo(longTubularTotalLength, casingTotalLength);
      }
    }

    private bool CheckSecondaryTubingBottomBeforeTailpipeLength
    {
      get
      {
        // The early return for single strings keeps the secondary getter, which throws when there
        // is no SecondTubing string, from being reached.
        if (TubingConfig == TubingConfigType.SingleString)
          return false;
        
        if (!SecondaryTubingWellString.IsValidTubing ||
            !CasingWellString.IsValidCasing)
          return false;
        
        var shortTubularTotalLength = SecondaryTubingWellString.CalcTotalLengthTubingOnly();
        var casingTotalLength = CasingWellString.CalcTotalLength(true);
        return DataHelper.AlmostGreaterThanOrEqualTo(shortTubularTotalLength, casingTotalLength);
      }
    }

    private void trajectory1_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      // Skips the notification when no workspace or model is current; otherwise the model is told
      // that the well head's properties changed.
      if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
        return;
      WorkspaceDataRoot.Current.Model.WellPropertyChanged(WellHead);
    }

    private void OnTrajectoryObjectChanged(object sender, DomainObjectChangeEventArgs e)
    {
      // Reacts only to the trajectory this borehole currently holds, matched by DurableId, and
      // then notifies the model the same way trajectory1_Changed does.
      if (Trajectory == null)
        return;
      var trajectory = sender as WellTrajectory;
      if (trajectory == null)
        return;
      if (trajectory.DurableId != Trajectory.DurableId)
        return;
      if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
        return;
      WorkspaceDataRoot.Current.Model.WellPropertyChanged(WellHead);
    }

    /// <summary>
    /// Returns the fluid links among the downhole equipment of all well strings.
    /// </summary>
    public IList<FluidLink> GetInflows()
    {
      // Collects the FluidLink items from each well string's downhole equipment, string by string
      // and in each string's order; other equipment is skipped.
      var inflows = new List<FluidLink>();
      foreach (var wellString in WellStrings)
      {
        inflows.AddRange(wellString.DownholeEquipment.OfType<FluidLink>());
      }
      return inflows;
    }

    /// <summary>
    /// Returns the geothermal surveys sorted by depth, or an empty list if they are not used.
    /// </summary>
    public static List<BoreholeGeothermalSurvey> GetSortedGeoSurveysList(Borehole bore)
    {
      var surveys = new List<BoreholeGeothermalSurvey>();
      // Surveys are returned when the coefficient status has its enum default, a non-default heat
      // transfer method is set, or the well head ambient temperature is not used; otherwise the
      // list stays empty.
      if (bore.HeatTransferCoefficientStatus == default(CalculateSpecifyTypes) || bore.HeatTransferMethod != default(HeatTransferOption) || !bore.UseWellHeadAmbientTemperature)
      {
        surveys = new List<BoreholeGeothermalSurvey>(bore.GeoSurveys);
        // TVD surveys are sorted by horizontal distance and all others by measured distance.
        // List.Sort is not stable, so surveys at equal distances may swap places.
        if (bore.IsGeoSurveyDepthTVD)
          surveys.Sort((one, two) => one.HorizontalDistance.CompareTo(two.HorizontalDistance));
        else
          surveys.Sort((one, two) => one.MeasuredDistance.CompareTo(two.MeasuredDistance));
      }
      return surveys;
    }

    /// <summary>
    /// Returns the geothermal surveys sorted by id.
    /// </summary>
    public static List<BoreholeGeothermalSurvey> GetGeoSurveysList(Borehole bore)
    {
      var surveys = new List<BoreholeGeothermalSurvey>(bore.GeoSurveys);
      // Sorted by Id regardless of the heat transfer settings, unlike GetSortedGeoSurveysList.
      surveys.Sort((one, two) => one.Id.CompareTo(two.Id));
      return surveys;
    }

    public WellString GetInnerMostCasing()
    {
      // Starts from the casing string and considers every string that is not valid tubing and has
      // sections. An empty current pick is replaced outright; otherwise the string with the
      // smaller first-section inner diameter wins. E.g. casing at 8.5 and another such string at
      // 6.0 gives the latter.
      var innerMost = CasingWellString;
      if (innerMost != null)
      {
        foreach (var wellString in WellStrings)
        {
          if (!wellString.IsValidTubing && wellString.GetSections().Count != 0)
          {
            if (innerMost.GetSections().Count == 0)
              innerMost = wellString;
            else if (wellString.GetSections()[0].InnerDiameter < innerMost.GetSections()[0].InnerDiameter)
              innerMost = wellString;
          }
        }
      }
      return innerMost;
    }

    public WellString GetInnerMostCasingBetweenDepths(double depth1, double depth2)
    {
      // A candidate must not be valid tubing and must have a section between the two depths. That
      // section's inner diameter is compared with the current pick's first section, not with the
      // pick's section at those depths.
      var innerMost = CasingWellString;
      if (innerMost != null)
      {
        foreach (var wellString in WellStrings)
        {
          if (!wellString.IsValidTubing && wellString.IsTubingSectionDefinedBetweenDepths(depth1, depth2, out TubingSection section)
            && section.InnerDiameter < innerMost.GetSections()[0].InnerDiameter)
          {
            innerMost = wellString;
          }
        }
      }
      return innerMost;
    }

    /// <summary>
    /// Returns the tubing strings of the current tubing configuration.
    /// </summary>
    public IEnumerable<WellString> TubingWellStringsForCurrentConfiguration
    {
      get
      {
        // As an iterator, this runs nothing until it is enumerated, so a missing string throws at
        // enumeration rather than when the property is read. Non-advanced heads yield only the
        // main tubing string.
        if (!WellHead.IsAdvancedType())
        {
          yield return TubingWellString;
          yield break;
        }
        switch (TubingConfig)
        {
          case TubingConfigType.SingleString:
            yield return TubingWellString;
            break;
          // Concentric yields inner then outer, and dual yields long then short; in both cases the
          // Tubing-typed string comes before the SecondTubing one.
          case TubingConfigType.ConcentricTubing:
            yield return InnerWellString;
            yield return OuterWellString;
            break;
          case TubingConfigType.DualString:
            yield return LongWellString;
            yield return ShortWellString;
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    #endregion Helper Methods
    
    #region FactoryMethods

    public BoreholeGeothermalSurvey CreateGeothermalSurvey()
    {
      // Checks write access on this borehole before creating the survey in the same data source;
      // setting Borehole links the survey to this borehole.
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
      var survey = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoreholeGeothermalSurvey>(DataSource);
      survey.Borehole = this;
      return survey;
    }

    /// <summary>
    /// Same as the parameterless overload, after which the distances, temperature, velocity and
    /// coefficient are filled in from the arguments.
    /// </summary>
    public BoreholeGeothermalSurvey CreateGeothermalSurvey(double measuredDistance, double horizontalDistance, double temperature, double currentVelocity, double uCoeff)
    {
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
      var survey = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<BoreholeGeothermalSurvey>(DataSource);
      survey.Borehole = this;
      survey.MeasuredDistance = measuredDistance;
      survey.HorizontalDistance = horizontalDistance;
      survey.Temperature = temperature;
      survey.CurrentVelocity = currentVelocity;
      survey.UCoeff = uCoeff;
      return survey;
    }

    public Borehole CreateSidetrack()
    {
      // A null name makes the overload generate a unique default name.
      return CreateSidetrack(null);
    }

    public Borehole CreateSidetrack(string name)
    {
      // A blank name is replaced by a unique variant of the default borehole name among the
      // model's existing names. A given name is only trimmed and is not checked for uniqueness.
      if (string.IsNullOrWhiteSpace(name))
        name = DataHelper.GenerateUniqueName(StandardDomain.Properties.Modelstrings.default_Borehole_2, WellHead.Network.Model.GetExistingNames());
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
      var sidetrack = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Borehole>(DataSource);
      // Setting Parent also clears this borehole's cached sidetracks collection, and the sidetrack
      // shares the parent's well head.
      sidetrack.Parent = this;
      sidetrack.WellHead = WellHead;
      sidetrack.Name = name.Trim();
      return sidetrack;
    }

    public WellString CreateWellString(string name)
    {
      // A blank name goes through GenerateUniqueName against the model's existing names; a
      // non-blank name is used exactly as given.
      if (string.IsNullOrWhiteSpace(name))
        name = DataHelper.GenerateUniqueName(name, WellHead.Network.Model.GetExistingNames());
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
      var wellString = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<WellString>(DataSource);
      wellString.Borehole = this;
      wellString.Name = name;
      // Every new string starts with the well head as its outlet equipment, which is also what
      // DeleteAndReturnFlowPathCascadeEquipment restores for the secondary string.
      wellString.OutletEquipment = WellHead;
      return wellString;
    }

    public ZoneLink CreateZoneLink()
    {
      return CreateZoneLink(null);
    }

    public ZoneLink CreateZoneLink(Zone associatedZone)
    {
      var zoneLink = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<ZoneLink>(DataSource);
      zoneLink.Borehole = this;
      // The zone is linked only when one is given; otherwise the new link has no zone.
      if (associatedZone != null)
        zoneLink.AssociatedZone = associatedZone;
      return zoneLink;
    }

    /// <summary>
    /// Create the IBoreholeGeothermalSurvey collection.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplBoreholeGeothermalSurvey> CreateGeoSurveysCollection()
    {
      // Hands back the implementation's own collection rather than building a new one; the same
      // holds for the three methods below.
      return BoreholeImpl.GeoSurveys;
    }

    /// <summary>
    /// Create the IBorehole collection.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplBorehole> CreateSidetracksCollection()
    {
      return BoreholeImpl.Sidetracks;
    }

    /// <summary>
    /// Create the IWellString collection.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplWellString> CreateWellStringsCollection()
    {
      return BoreholeImpl.WellStrings;
    }

    /// <summary>
    /// Create the IZoneLink collection.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplZoneLink> CreateZoneLinksCollection()
    {
      return BoreholeImpl.ZoneLinks;
    }
    #endregion FactoryMethods


    /// <inheritdoc/>
    //---------------
    // Accessors
    //---------------
    [System.ComponentModel.Description("Enter Measured Depth")]
    public bool EnterMDValue
    {
      get
      {
        // Each setter below checks WriteAccess on this borehole before writing to the
        // implementation, while getters read straight from it.
        return BoreholeImpl.EnterMDValue;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.EnterMDValue = value;
      }
    }
    [System.ComponentModel.Description("Enter Outer Diameter Value")]
    public bool EnterODValue
    {
      get
      {
        return BoreholeImpl.EnterODValue;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.EnterODValue = value;
      }
    }
    /// <value>Type = [enum.GeneratedPropertyAliases.BoreholeHeatTransferCoefficientStatus]</value>
    [System.ComponentModel.Description("")]
    public CalculateSpecifyTypes HeatTransferCoefficientStatus
    {
      get
      {
        return BoreholeImpl.HeatTransferCoefficientStatus;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.HeatTransferCoefficientStatus = value;
      }
    }
    [System.ComponentModel.Description("Heat Transfer Method")]
    public HeatTransferOption HeatTransferMethod
    {
      get
      {
        return BoreholeImpl.HeatTransferMethod;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.HeatTransferMethod = value;
      }
    }
    [System.ComponentModel.Description("Is Geothermal Survey elevation in TVD")]
    public bool IsGeoSurveyDepthTVD
    {
      get
      {
        return BoreholeImpl.IsGeoSurveyDepthTVD;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.IsGeoSurveyDepthTVD = value;
      }
    }
    [System.ComponentModel.Description("Is Sidetrack")]
    public bool IsSidetrack
    {
      get
      {
        return BoreholeImpl.IsSidetrack;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.IsSidetrack = value;
      }
    }
    [System.ComponentModel.Description("Is Simple Configuration")]
    public bool IsSimple
    {
      get
      {
        return BoreholeImpl.IsSimple;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.IsSimple = value;
      }
    }
    /// <inheritdoc/>
    public virtual Borehole NullObject
    {
      get
      {
        // The null-object facade for Borehole, obtained by converting a null implementation.
        return this.FacadeAccessor.Host.Admin.ToFacade<Borehole>(null);
      }
    }
    /// <value>Type = [bo_Borehole]</value>
    [System.ComponentModel.Description("")]
    public Borehole Parent
    {
      get
      {
        // The stored implementation is wrapped in its facade on each read.
        return this.FacadeAccessor.Host.Admin.ToFacade<Borehole>(BoreholeImpl.Parent);
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        // The facade is converted back to its implementation for storage. Afterwards the new
        // parent's cached sidetracks are dropped so its list is read again; a null value only
        // clears the link.
        BoreholeImpl.Parent = (Velroren.Production.Engineering.Model.StandardDomain.IImplBorehole)FacadeAccessor.Host.Admin.ToImpl(value);
        if ((object)value != null)
          value.sidetracks = null;
      }
    }
    /// <value>Type = [Real]</value>
    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    [System.ComponentModel.Description("")]
    public double ProductionFluidMeasuredTemperature
    {
      get
      {
        return BoreholeImpl.ProductionFluidMeasuredTemperature;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.ProductionFluidMeasuredTemperature = value;
      }
    }
    /// <value>Type = [Double]</value>
    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Time")]
    [System.ComponentModel.Description("")]
    public double ProductionInjectionTime
    {
      get
      {
        return BoreholeImpl.ProductionInjectionTime;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.ProductionInjectionTime = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    [System.ComponentModel.Description("")]
    public double ShortTubingProductionFluidMeasuredTemperature
    {
      get
      {
        return BoreholeImpl.ShortTubingProductionFluidMeasuredTemperature;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.ShortTubingProductionFluidMeasuredTemperature = value;
      }
    }
    [System.ComponentModel.Description("Show Zones")]
    public bool ShowZones
    {
      get
      {
        return BoreholeImpl.ShowZones;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.ShowZones = value;
      }
    }
    /// <value>Type = [bo_WellTrajectory]</value>
    [System.ComponentModel.Description("")]
    public Velroren.Production.Engineering.Model.StandardDomain.WellTrajectory Trajectory
    {
      get
      {
        // Converted to and from the implementation on each access, like WellHead and Parent.
        return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.WellTrajectory>(BoreholeImpl.Trajectory);
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.Trajectory = (Velroren.Production.Engineering.Model.StandardDomain.IImplWellTrajectory)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    /// <value>Type = [Real]</value>
    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Transfer_Coefficient")]
    [System.ComponentModel.Description("U Coefficient")]
    [Validator(Required = true, GreaterThan = (double)0)]
    [System.ComponentModel.DefaultValue(11.356526682227)]
    public double UCoeff
    {
      // Validation requires a value greater than 0; Initialize sets the same default that the
      // attribute declares.
      get
      {
        return BoreholeImpl.UCoeff;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.UCoeff = value;
      }
    }
    [System.ComponentModel.Description("Use WellHead Ambient Temperature")]
    public bool UseWellHeadAmbientTemperature
    {
      get
      {
        return BoreholeImpl.UseWellHeadAmbientTemperature;
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.UseWellHeadAmbientTemperature = value;
      }
    }
    
    /// <value>Type = [bo_WellHead]</value>
    [System.ComponentModel.Description("")]
    public Velroren.Production.Engineering.Model.StandardDomain.WellHead WellHead
    {
      get
      {
        // TubingConfig and most of the configuration checks above read the well head through this
        // property.
        return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(BoreholeImpl.WellHead);
      }
      set
      {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        BoreholeImpl.WellHead = (Velroren.Production.Engineering.Model.StandardDomain.IImplWellHead)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    
    /// <inheritdoc/>
    //---------------
    // Operators
    //---------------
    public static bool operator !=( Velroren.Production.Engineering.Model.StandardDomain.Borehole borehole1, Velroren.Production.Engineering.Model.StandardDomain.Borehole borehole2)
    {
      // Defined as the negation of ==, so both operators share OperatorEqualEqualHelper's handling
      // of nulls.
      return !(borehole1 == borehole2);
    }
    public static bool operator ==( Velroren.Production.Engineering.Model.StandardDomain.Borehole borehole1, Velroren.Production.Engineering.Model.StandardDomain.Borehole borehole2)
    {
      return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<Borehole>(borehole1, borehole2);
    }

    /// <inheritdoc/>
    public override bool Equals(object o)
    {
      // A non-null object of another type is unequal. A null argument falls through to == with a
      // null right side, and the helper decides that result.
      var other = o as Borehole;
      if (o != null && (object)other == null)
        return false;
      return this == other;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      // The hash depends only on DurableId.
      return DurableId.GetHashCode();
    }

    /// <summary>
    /// Returns the Implementation Interface Runtype
    /// </summary>
    public static System.Type InterfaceType
    {
      get
      {
        return typeof(Velroren.Production.Engineering.Model.StandardDomain.IImplBorehole);
      }
    }

    /// <inheritdoc/>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      // Registers a getter for each stored attribute and collection under its resolved name.
      // Dictionary.Add throws ArgumentException on a duplicate key, so these names must be unique
      // at this point.
      dict.Add(StringResolver.Resolve("", 40367), me => (me as Borehole).IsSidetrack);
      dict.Add(StringResolver.Resolve("", 30393), me => (me as Borehole).IsSimple);
      dict.Add(StringResolver.Resolve("", 50916), me => (me as Borehole).EnterODValue);
      dict.Add(StringResolver.Resolve("", 2153), me => (me as Borehole).EnterMDValue);
      dict.Add(StringResolver.Resolve("", 45457), me => (me as Borehole).HeatTransferMethod);
      dict.Add(StringResolver.Resolve("", 4947), me => (me as Borehole).HeatTransferCoefficientStatus);
      dict.Add(StringResolver.Resolve("", 16907), me => (me as Borehole).UCoeff);
      dict.Add(StringResolver.Resolve("", 17698), me => (me as Borehole).UseWellHeadAmbientTemperature);
      dict.Add(StringResolver.Resolve("", 33589), me => (me as Borehole).ShowZones);
      dict.Add(StringResolver.Resolve("", 59559), me => (me as Borehole).IsGeoSurveyDepthTVD);
      dict.Add(StringResolver.Resolve("", 33415), me => (me as Borehole).ProductionInjectionTime);
      dict.Add(StringResolver.Resolve("", 46181), me => (me as Borehole).ProductionFluidMeasuredTemperature);
      dict.Add(StringResolver.Resolve("", 61269), me => (me as Borehole).ShortTubingProductionFluidMeasuredTemperature);
      dict.Add(StringResolver.Resolve("", 48131), me => (me as Borehole).WellHead);
      dict.Add(StringResolver.Resolve("", 30521), me => (me as Borehole).Parent);
      dict.Add(StringResolver.Resolve("", 12999), me => (me as Borehole).Trajectory);
      dict.Add(StringResolver.Resolve("", 13467), me => (me as Borehole).GeoSurveys);
      dict.Add(StringResolver.Resolve("", 25529), me => (me as Borehole).WellStrings);
      dict.Add(StringResolver.Resolve("", 51793), me => (me as Borehole).ZoneLinks);
      // The DurableId getter is added only when no entry with that name exists yet, so an earlier
      // registration wins.
      if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
      {
        dict.Add(StringResolver.Resolve("", 63954), me => (me as Borehole).DurableId);
      }
      base.GetAttributeValue(dict);
    }

    /// <inheritdoc/>
    protected override void OnUncache()
    {
      // Only the cached collection references are dropped here; flowPaths and solvable are kept,
      // and RefreshFlowPath is what clears those.
      base.OnUncache();
      sidetracks = null;
      geoSurveys = null;
      wellStrings = null;
      zoneLinks = null;
    }

    /// <inheritdoc/>
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Indexer assignment replaces any existing setter. Values are cast or unboxed to the
      // property type, so a value of the wrong type throws InvalidCastException. The collections
      // and DurableId get no setter.
      dict[StringResolver.Resolve("", 40367)] = (me, value) => (me as Borehole).IsSidetrack = (bool)value;
      dict[StringResolver.Resolve("", 30393)] = (me, value) => (me as Borehole).IsSimple = (bool)value;
      dict[StringResolver.Resolve("", 50916)] = (me, value) => (me as Borehole).EnterODValue = (bool)value;
      dict[StringResolver.Resolve("", 2153)] = (me, value) => (me as Borehole).EnterMDValue = (bool)value;
      dict[StringResolver.Resolve("", 45457)] = (me, value) => (me as Borehole).HeatTransferMethod = (HeatTransferOption)value;
      dict[StringResolver.Resolve("", 4947)] = (me, value) => (me as Borehole).HeatTransferCoefficientStatus = (CalculateSpecifyTypes)value;
      dict[StringResolver.Resolve("", 16907)] = (me, value) => (me as Borehole).UCoeff = (double)value;
      dict[StringResolver.Resolve("", 17698)] = (me, value) => (me as Borehole).UseWellHeadAmbientTemperature = (bool)value;
      dict[StringResolver.Resolve("", 33589)] = (me, value) => (me as Borehole).ShowZones = (bool)value;
      dict[StringResolver.Resolve("", 59559)] = (me, value) => (me as Borehole).IsGeoSurveyDepthTVD = (bool)value;
      dict[StringResolver.Resolve("", 33415)] = (me, value) => (me as Borehole).ProductionInjectionTime = (double)value;
      dict[StringResolver.Resolve("", 46181)] = (me, value) => (me as Borehole).ProductionFluidMeasuredTemperature = (double)value;
      dict[StringResolver.Resolve("", 61269)] = (me, value) => (me as Borehole).ShortTubingProductionFluidMeasuredTemperature = (double)value;
      dict[StringResolver.Resolve("", 48131)] = (me, value) => (me as Borehole).WellHead = (WellHead)value;
      dict[StringResolver.Resolve("", 30521)] = (me, value) => (me as Borehole).Parent = (Borehole)value;
      dict[StringResolver.Resolve("", 12999)] = (me, value) => (me as Borehole).Trajectory = (WellTrajectory)value;
      base.SetAttributeValue(dict);
    }

    //---------------
    // Constructors
    //---------------
    /// <inheritdoc/>
    internal Borehole (Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
    {
    }

    /// <inheritdoc/>
    internal Borehole (Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
    {
    }


    //---------------
    // ODT/ODI
    //---------------
    /// Convenient access method for a unify model for ODT/ODT
    /// Down cast "Implementation" instead of local reference reduces memory footprint
    private Velroren.Production.Engineering.Model.StandardDomain.IImplBorehole BoreholeImpl
    {
      get
      {
        // Casts on every access instead of holding a typed reference.
        return (IImplBorehole)Implementation;
      }
    }

    /// <summary>
    /// Get the right tubing sections by depth.
    /// If tubing is null, then the tubing string is used.
    /// </summary>
    public IEnumerable<TubingSection> FindTubingSections(WellString tubing
      , double topDepth, double botDepth, bool sortAsc)
    {
      // A null argument falls back to the main tubing string, which throws when that string is
      // missing.
      if (tubing == null)
        tubing = TubingWellString;

      // A string without sections gives an empty array; otherwise the sections overlapping the
      // interval come back in the order ReturnSectionsSortedInDescent decides.
      if (tubing.Sections.Any())
        return ReturnSectionsSortedInDescent(tubing.GetSections(), topDepth, botDepth, sortAsc);

      return Array.Empty<TubingSection>();
    }

    /// <summary>
    /// Calculate the equivalent inner diameter of the casing
    /// and the equivalent outer diameter of the two tubing strings.
    /// </summary>
    public (double,double) CalculateCasingAIDForDualString(IEnumerable<TubingSection> tubingSections, TubingSection cas)
    {
      // The first and last sections' outer diameters stand for the two strings; a single section
      // is used for both, and an empty sequence throws. Example: casing ID 6 with ODs 2 and 2
      // gives (36 - 4 - 4) / (6 - 2 - 2) = 14, and sqrt(8) ≈ 2.83.
      var AID = cas.InnerDiameter;
      var E1OD = tubingSections.First().OuterDiameter;
      var E2OD = tubingSections.Last().OuterDiameter;
      var numerator = (AID * AID) - (E1OD * E1OD) - (E2OD * E2OD);
      // When AID equals E1OD + E2OD the denominator is 0, and double division then yields infinity
      // or NaN rather than an exception.
      var denominator = AID - E1OD - E2OD;
      var equivalentAID = numerator / denominator;
      var equivalentODSquare = Math.Sqrt((E1OD * E1OD) + (E2OD * E2OD));
      return (equivalentAID, equivalentODSquare);
    }

    /// <summary>
    /// Get the right casing section by depth.
    /// </summary>
    public IEnumerable<TubingSection> FindCasingSections(double topDepth, double botDepth, bool sortAsc)
    {
      // Searches the innermost casing string as GetInnerMostCasing picks it, not necessarily the
      // Casing-typed string.
      var innerMostCasingString = GetInnerMostCasing();
      return ReturnSectionsSortedInDescent(innerMostCasingString.GetSections(), topDepth, botDepth, sortAsc);
    }

    /// <inheritdoc/>
    public TubingBottomGap GetTubingBottomGap()
    {
      // A gap exists only when the main string has a tail pipe; otherwise null is returned.
      if (TubingWellString.FirstTailPipe != null)
      {
        return new TubingBottomGap()
        {
            GapRange = new DoubleRange(
                     GetLongestTubingString().CalcTotalLengthTubingOnly(),
                     TubingWellString.FirstTailPipe.TopMeasuredDepth),
            MaxTubingSectionDepth = TubingWellString.CalcTotalLengthTailPipeString(),
        };
      }
      return null;
    }
    /// <summary>
    /// Sort the right sections
    /// </summary>
    private static IEnumerable<TubingSection> ReturnSectionsSortedInDescent(IEnumerable<TubingSection> sections, double topOfInterval, double botOfInterval, bool sortAsc)
    {
      var res = new List<TubingSection>();
      foreach (var s in sections)
      {
        // Sections with a NaN top or length are skipped.
        if(double.IsNaN(s.TopMeasuredDepth) || double.IsNaN(s.Length))
          continue;
        // Keeps the sections that overlap the open interval. For 1000 to 2000, a section at 1800
        // with length 300 is kept, while one starting at 2000 or ending exactly at 1000 is not.
        if (s.TopMeasuredDepth >= botOfInterval || s.TopMeasuredDepth + s.Length <= topOfInterval)
          continue;
        res.Add(s);
      }
      // The sort puts the deepest top first. With sortAsc true that descending order is returned;
      // false reverses it so the shallowest comes first.
      res.Sort((one, two) => two.TopMeasuredDepth.CompareTo(one.TopMeasuredDepth));
      if (!sortAsc)
        res.Reverse();

      return res;
    }

    /// <summary>
    /// Static, so flow path building for all boreholes runs one at a time on this single lock.
    /// </summary>
    private static object flowPathLock = new object();

    void EnsureFlowPaths()
    {
      // Double-checked: the unlocked read avoids locking once the paths are built, and the second
      // check keeps a waiting thread from rebuilding paths another thread just built.
      if (flowPaths != null) return;
      lock (Borehole.flowPathLock)
      {
        if (flowPaths != null) return;
        // The well strings and their downhole equipment are primed before the builder walks them.
        var wellStrings = BoreholeAccessor.PrimeWellStrings(new Borehole[] { this }, null);
        WellStringAccessor.PrimeDownholeEquipment(wellStrings, null);
        FlowPathBuilder builder = new FlowPathBuilder();
        builder.GenerateLists(this);
        flowPaths = builder.FlowPaths;
        // Validation runs inside the lock right after the cache is set, so solvable and the reason
        // match these paths.
        ValidateFlowPaths();
      }
    }

    /// <inheritdoc/>
    public IEnumerable<Extension.FlowPathNodes.FlowPath> GenerateFlowPathsIgnoreInactive()
    {
      // Builds a separate set that ignores inactive items on every call, under the same lock,
      // without touching the cached paths or the solvable flag.
      lock (Borehole.flowPathLock)
      {
        FlowPathBuilder builder = FlowPathBuilder.FlowPathBuilderIgnoreInactive();
        builder.GenerateLists(this);
        return builder.FlowPaths;
      }
    }

    private void ValidateFlowPaths()
    {
      // Starts as unsolvable; each branch sets it to true only when its own checks pass.
      solvable = false;
      if (flowPaths == null || !flowPaths.Any())
      {
        this.WellNotSolvableBecause = CoreResourceStrings.NoFlowPathFound;
      }
      else if (flowPaths.Count() == 1)
      {
        // A single path needs only the flow control valve check.
        this.solvable = true;
        ValidateFlowControlValves();
      }
      else
      {
        // With several paths, the longest one with the most nodes is the reference that the other
        // paths are compared with.
        var longestPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPaths);
        if (this.WellHead.WellType == WellType.Advanced)
        {
          // An advanced well with a tail pipe is unsolvable when the casing has no sections or
          // every section of the main string is a tail pipe.
          if (TubingWellString.FirstTailPipe != null)
          {
            if (!CasingWellString.Sections.Any() || TubingWellString.Sections.All(s => s.IsTailPipe))
            {
              this.solvable = false;
              this.WellNotSolvableBecause = StandardDomain.Properties.CoreStrings.EmptyWellbore_CasingAndTubingNeeded_Tooltip;
              return;
            }
          }
        }
        this.solvable = true;
        var otherPaths = flowPaths.Except(new[] { longestPath });
        foreach (var otherPath in otherPaths)
        {
          // Each other path with more than one node must start at the same object and in the same
          // flow direction as the reference, or at a sliding sleeve node at its parent's MD. If
          // not, a non-advanced well is unsolvable; advanced wells pass this check whatever the
          // start.
          if (otherPath.Count > 1)
          {
            var firstNode = otherPath.First();
            if (!(firstNode.ParentObject == longestPath[0].ParentObject && otherPath.GetFlowDirectionFromNode(firstNode) == longestPath.GetFlowDirectionFromNode(longestPath[0])))
            {
              if (!(firstNode.ParentNode is SlidingSleevePathNode && firstNode.ParentNode.MD.AlmostEqual(firstNode.MD)))
              {
                if (this.WellHead.WellType != WellType.Advanced)
                {
                  this.solvable = false;
                  this.WellNotSolvableBecause = CoreResourceStrings.SlidingSleevesNotAligned;
                  break;
                }
              }
            }
          }
        }
        // Distributed completions and then flow control valves are checked only while the well is
        // still solvable.
        if (this.solvable.Value == true)
        {
          ValidateDistributedCompletions();
        }
        if (this.solvable.Value == true)
        {
          this.ValidateFlowControlValves();
        }
      }
    }

    private void ValidateFlowControlValves()
    {
      // This check applies only to advanced wells whose paths contain sliding sleeve nodes
      // belonging to flow control valves.
      if (!this.WellHead.IsAdvancedType())
      {
        return;
      }
      if (!flowPaths.Any())
      {
        return;
      }

      var fcvNodes = flowPaths.SelectMany(f => f.OfType<SlidingSleevePathNode>().Where(s => s.ParentObject is FlowControlValve)).Distinct().ToList();
      if (!fcvNodes.Any())
      {
        return;
      }

      // If such valves exist, the well head needs at least one active perforation.
      var activePerforations = this.WellHead.Perforations.Where(p => p.IsActive);
      if (!activePerforations.Any())
      {
        this.solvable = false;
        this.WellNotSolvableBecause = CoreResourceStrings.FcvNeedsCompletion;
        return;
      }

      // Results are kept per valve Id, and a later node of the same valve is rechecked only after
      // a failure, so a valve passes when any of its nodes lies on a path with a perforation node.
      // E.g. valve 7 with node A off every perforated path and node B on one: first false, then
      // true, so it passes.
      var fcvChecks = new Dictionary<int, bool>();
      foreach (var fcvNode in fcvNodes)
      {
        if (!fcvChecks.TryGetValue(fcvNode.ParentObject.Id, out var isCheckSucessful))
        {
          isCheckSucessful = flowPaths.Any(f => f.Contains(fcvNode) && f.OfType<PerforationFlowPathNode>().Any());
          fcvChecks[fcvNode.ParentObject.Id] = isCheckSucessful;
        }
        else if (!isCheckSucessful)
        {
          fcvChecks[fcvNode.ParentObject.Id] =
            flowPaths.Any(f => f.Contains(fcvNode) && f.OfType<PerforationFlowPathNode>().Any());
        }
      }

      // Every valve must pass; a single failure marks the well unsolvable.
      if (fcvChecks.All(d => d.Value))
      {
        return;
      }

      this.solvable = false;
      this.WellNotSolvableBecause = CoreResourceStrings.FcvNeedsFlowToCompletion;
    }

    private void ValidateDistributedCompletions()
    {
      // Only non-advanced wells with at least two paths and at least two distributed-completion
      // perforation nodes are checked.
      if (this.WellHead.IsAdvancedType())
      {
        return;
      }

      if (flowPaths.Count() < 2)
      {
        return;
      }

      var distributedNodes = flowPaths.SelectMany(f => f.OfType<PerforationFlowPathNode>()).Where(p => p.IsDistributedCompletionNode).ToList();
      if (distributedNodes.Count < 2)
      {
        return;
      }

      var longestPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPaths);
      var otherPaths = flowPaths.Except(new[] { longestPath });
      
      // For injection wells the reference path is cloned and reversed, which leaves the cached
      // path intact; the other paths are cloned without being reversed.
      if (this.WellHead.WellType == WellType.Injection)
      {
        longestPath = longestPath.Clone();
        longestPath.Reverse();
        var clonedPaths = otherPaths.Select(otherPath => otherPath.Clone()).ToList();
        otherPaths = clonedPaths;
      }

      // No node of another path may lie strictly between the MDs of two consecutive reference
      // nodes; nodes at the first node's MD are ignored. E.g. a pair at 1000 and 1500 fails if
      // another path has a node at 1200 and passes if the node is at 1500.
      for (var i = 0; i < longestPath.Count; i++)
      {
        var node = longestPath[i];
        var nextNode = (i == longestPath.Count - 1) ? null : longestPath[i + 1];

        if (nextNode == null)
          continue;

        foreach (var otherPath in otherPaths)
        {
          if (otherPath.Where(otherNode => !node.MD.AlmostEqual(otherNode.MD)).Any(otherNode => IsStrictlyBetween(node.MD, nextNode.MD, otherNode.MD)))
          {
            this.solvable = false;
            this.WellNotSolvableBecause = CoreResourceStrings.SlidingSleevesNotAligned;
            return;
          }
        }
      }
    }

    private bool IsStrictlyBetween(double from, double to, double value)
    {
      // Endpoints within AlmostEqual tolerance count as outside. The test works whether from lies
      // above or below to, e.g. (1500, 1000, 1200) gives true.
      if (from.AlmostEqual(value) || to.AlmostEqual(value))
      {
        return false;
      }

      if (from < to)
      {
        return from < value && value < to;
      }
      return from > value && value > to;
    }

    /// <inheritdoc/>
    public void RefreshFlowPath()
    {
      lock (Borehole.flowPathLock)
      {
        // Clearing both fields under the lock makes the next IsSolvable or FlowPaths read rebuild
        // and recheck the paths.
        flowPaths = null;
        solvable = null;
      }
    }

    /// <inheritdoc/>
    public void ForceRecalculateFlowPath()
    {
      // Clears and then rebuilds at once, so the paths and the solvable flag are recomputed now
      // instead of on the next read.
      RefreshFlowPath();
      EnsureFlowPaths();
    }

    public bool IsSolvable
    {
      get
      {
        // Builds and checks the paths on first read, and returns false if the flag is still unset
        // afterwards.
        if (!solvable.HasValue)
          EnsureFlowPaths();
        return solvable.HasValue && solvable.Value == true;
      }
    }

    /// <inheritdoc/>
    public IEnumerable<Extension.FlowPathNodes.FlowPath> FlowPaths
    {
      get
      {
        if (flowPaths == null)
          EnsureFlowPaths();
        // Never null: an empty array is returned when no paths were built.
        return (flowPaths != null) ? flowPaths : new Extension.FlowPathNodes.FlowPath[0];
      }
    }

    public double GetDeviationAngleAtDepth(double depth)
    {
      // A null-object trajectory, or a survey type not listed here, gives NaN; deviation surveys
      // always give 0.
      if (!Trajectory.IsNullObject())
      {
        switch (Trajectory.SurveyType)
        {
          case DeviationSurveyType.Deviation:
            return 0;
          case DeviationSurveyType.Trajectory:
          case DeviationSurveyType.VerticalWell:
          {
            // A NaN depth gives NaN, and measurements without an inclination are dropped before
            // the search.
            if (!double.IsNaN(depth))
            {
              var allMeasurements =
                Trajectory.GetMeasurements().Where(item => !double.IsNaN(item.Inclination)).ToArray();
              var n = allMeasurements.Length;
              int i;
              for (i = 0; (i + 1) < n; ++i)
              {
                // Finds the first adjacent pair that brackets depth, in either order, and returns
                // the inclination of the pair member at or above depth, normally the one with the
                // smaller MD. E.g. MDs 0, 1000, 2000 with inclinations 0, 10, 20: depth 1500 gives
                // 10.
                if (((allMeasurements[i].MeasuredDepth <= depth && depth <= allMeasurements[i + 1].MeasuredDepth) ||
                     (allMeasurements[i + 1].MeasuredDepth <= depth && depth <= allMeasurements[i].MeasuredDepth)))
                {
                  return allMeasurements[i].MeasuredDepth <= depth ? allMeasurements[i].Inclination : allMeasurements[i + 1].Inclination;
                }
              }

              // Past the last bracket, with at least two measurements: for ascending MDs and depth
              // at or beyond the last MD, the second-to-last inclination is returned, so depth
              // 2500 above gives 10. For descending MDs with depth at or beyond the first MD, the
              // inclination at index 1 is returned. Fewer than two measurements give NaN.
              if ((i + 1) == n && n >= 2)
              {
                if (allMeasurements[i].MeasuredDepth <= depth && allMeasurements[i].MeasuredDepth > allMeasurements[0].MeasuredDepth)
                  return allMeasurements[i - 1].Inclination;
                if (allMeasurements[0].MeasuredDepth <= depth && allMeasurements[i].MeasuredDepth < allMeasurements[0].MeasuredDepth)
                  return allMeasurements[1].Inclination;
              }
            }
            break;
          }
        }
      }
      return double.NaN;
    }
  }
}
