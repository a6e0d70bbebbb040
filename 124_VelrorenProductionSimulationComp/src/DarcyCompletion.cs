/*
 * Translates a Darcy point-completion model into the engine's input structures and runs the
 * engine's skin calculation. Each property setter keeps the caller's value in a backing field and
 * also writes it into the shared EngineData structures (IFP, WCOPTION, permtab and a few top-level
 * fields). Numeric values are converted to engine units and written only when IsSpecified accepts
 * them, so rejected values leave the engine field as it was. The constructor calls Initialize,
 * which assigns the properties in an order some setters rely on. CalculateSkin then overrides a
 * few engine inputs, calls SkinCalc and copies ResultsData back into an ISkinValues result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Simulation.Components;

internal class DarcyCompletion : Completion
{
  /// <summary>
  /// Backing fields hold the values exactly as the caller set them, before any unit conversion.
  /// Getters return these values, not what was written to the engine.
  /// </summary>
  private bool _calculateMechanicalSkin;

  private bool _calculateRateDependentSkin;

  private double _chokeLength;

  private double _compactedZoneDiameter;

  private double _compactedZonePermeability;

  private double _completionDeviation;

  private double _completionIntervalMD;

  private double _completionIntervalRatio;

  private bool _calculateIntervalTVD;

  private double _completionVerticalPermeability;

  private double _compressibility;

  /// <summary>
  /// Backs DamageDepth despite its name.
  /// </summary>
  private double _damageDamage;

  private double _damagedZoneDiameter;

  private double _damagedZonePermeability;

  private double _drainageRadius;

  private double _fractureChokePermeability;

  private double _fractureFaceDamagePermeability;

  private double _fractureHalfLength;

  private double _fractureProppantPermeability;

  private double _fractureWidth;

  private double _gravelPackCasingId;

  private double _gravelPackPermeability;

  private double _gravelPackScreenSize;

  private double _gravelPackTunnelLength;

  private double _perforationDiameter;

  private double _perforationPenetrationDepth;

  private double _perforationPhaseAngle;

  private double _perforationDensity;

  /// <summary>
  /// Feeds three engine fields at once; see the IsTransient setter.
  /// </summary>
  private bool _IsTransient;

  private double _mechanicalSkin;

  private PerforationSkinMethod _perfSkinMethod;

  private double _porosity;

  private double _rateDependentSkin;

  private double _reservoirArea;

  private double _reservoirPermeability;

  private RelativePermeabilityPoint[] _relativePermeabilityData;

  private bool _useRelativePermeability;

  private double _reservoirThickness;

  private double _reservoirThicknessMD;

  private double _shapeFactor;

  private double _time;

  private bool _useChokeFractureSkin;

  private bool _useDamagedZoneSkin;

  private bool _useDrainageRadius;

  private bool _useFractureFaceSkin;

  private bool _useFractureSkin;

  private bool _useGravelPackSkin;

  private bool _usePartialPenetrationDeviationSkin;

  private bool _usePerforationSkin;

  private bool _usePseudoPressureMethod;

  private bool _useVogelBelowBubblepoint;

  private bool _useVogelWaterCutCorrection;

  private double _wellboreDiameter;

  private PointCompletionType _wellCompletionType;

  public bool CalculateMechanicalSkin
  {
    get
    {
      return _calculateMechanicalSkin;
    }
    set
    {
      // A bool has no unspecified state, so every bool setter copies its flag to the engine every
      // time. CalculateSkin later forces this engine flag to true without changing the backing
      // field.
      _calculateMechanicalSkin = value;
      EngineData.IFP.ifp_calc_mech_skin = value;
    }
  }

  public bool CalculateRateDependentSkin
  {
    get
    {
      return _calculateRateDependentSkin;
    }
    set
    {
      _calculateRateDependentSkin = value;
      EngineData.IFP.ifp_calc_dyn_skin = value;
    }
  }

  public double ChokeLength
  {
    get
    {
      return _chokeLength;
    }
    set
    {
      _chokeLength = value;
      // When IsSpecified rejects the value, it is still stored in the field, but CHOKE_LEN keeps
      // whatever the engine held before. The same holds for every numeric setter guarded this way.
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.CHOKE_LEN = ConvertValue("Interval_Length", value);
      }
    }
  }

  public double CompactedZoneDiameter
  {
    get
    {
      return _compactedZoneDiameter;
    }
    set
    {
      _compactedZoneDiameter = value;
      if (IsSpecified(value))
      {
        // The engine field takes a radius, so the diameter is halved before conversion. For
        // example, 0.3 becomes 0.15 and is then converted with the Diameter category. The
        // damaged-zone, screen and perforation diameters follow the same pattern.
        EngineData.WCOPTION.RADCZ = ConvertValue("Diameter", value / 2.0);
      }
    }
  }

  public double CompactedZonePermeability
  {
    get
    {
      return _compactedZonePermeability;
    }
    set
    {
      _compactedZonePermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.PRMCZ = ConvertValue("Permeability", value);
      }
    }
  }

  public double CompletionDeviation
  {
    get
    {
      return _completionDeviation;
    }
    set
    {
      _completionDeviation = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.wc_deviation = ConvertValue("Deviation", value);
      }
    }
  }

  public double CompletionIntervalMd
  {
    get
    {
      return _completionIntervalMD;
    }
    set
    {
      _completionIntervalMD = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.THKCL = ConvertValue("Length", value);
      }
    }
  }

  public double CompletionIntervalRatio
  {
    get
    {
      return _completionIntervalRatio;
    }
    set
    {
      _completionIntervalRatio = value;
      if (IsSpecified(value))
      {
        // The ratio is written without unit conversion.
        EngineData.WCOPTION.thkcl_ratio = value;
      }
    }
  }

  public bool CalculateIntervalTVD
  {
    get
    {
      return _calculateIntervalTVD;
    }
    set
    {
      _calculateIntervalTVD = value;
      EngineData.WCOPTION.calc_thkcl_tvd = value;
    }
  }

  public double CompletionVerticalPermeability
  {
    get
    {
      return _completionVerticalPermeability;
    }
    set
    {
      _completionVerticalPermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.PRMVT = ConvertValue("Permeability", value);
      }
    }
  }

  public double Compressibility
  {
    get
    {
      return _compressibility;
    }
    set
    {
      _compressibility = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifp_Ct = ConvertValue("Compressibility", value);
      }
    }
  }

  public double DamageDepth
  {
    get
    {
      return _damageDamage;
    }
    set
    {
      _damageDamage = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.FP_DAM_DEPTH = ConvertValue("Measured_Depth", value);
      }
    }
  }

  public double DamagedZoneDiameter
  {
    get
    {
      return _damagedZoneDiameter;
    }
    set
    {
      _damagedZoneDiameter = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.RADDZ = ConvertValue("Diameter", value / 2.0);
      }
    }
  }

  public double DamagedZonePermeability
  {
    get
    {
      return _damagedZonePermeability;
    }
    set
    {
      _damagedZonePermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.PRMDZ = ConvertValue("Permeability", value);
      }
    }
  }

  public double DrainageRadius
  {
    get
    {
      return _drainageRadius;
    }
    set
    {
      _drainageRadius = value;
      if (IsSpecified(value))
      {
        // Converted with the Diameter category and, unlike the zone diameters, not halved, so the
        // radius reaches ifprde as given.
        EngineData.IFP.ifprde = ConvertValue("Diameter", value);
      }
    }
  }

  public double FractureChokePermeability
  {
    get
    {
      return _fractureChokePermeability;
    }
    set
    {
      _fractureChokePermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.CHOKE_PERM = ConvertValue("Permeability", value);
      }
    }
  }

  public double FractureFaceDamagePermeability
  {
    get
    {
      return _fractureFaceDamagePermeability;
    }
    set
    {
      _fractureFaceDamagePermeability = value;
      if (IsSpecified(value))
      {
        // Uses the SI-to-engine Permeability converter from UnitConverterFactory directly instead
        // of ConvertValue. FractureProppantPermeability does the same.
        EngineData.WCOPTION.FF_DAM_PERM = UnitConverterFactory.GetSIToEngine("Permeability")(value);
      }
    }
  }

  public double FractureHalfLength
  {
    get
    {
      return _fractureHalfLength;
    }
    set
    {
      _fractureHalfLength = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.frac_xf = ConvertValue("Interval_Length", value);
      }
    }
  }

  public double FractureProppantPermeability
  {
    get
    {
      return _fractureProppantPermeability;
    }
    set
    {
      _fractureProppantPermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.frac_kf = UnitConverterFactory.GetSIToEngine("Permeability")(value);
      }
    }
  }

  public double FractureWidth
  {
    get
    {
      return _fractureWidth;
    }
    set
    {
      _fractureWidth = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.frac_wf = ConvertValue("Length", value);
      }
    }
  }

  public double GravelPackCasingId
  {
    get
    {
      return _gravelPackCasingId;
    }
    set
    {
      _gravelPackCasingId = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.wc_casing_id = ConvertValue("Diameter", value);
      }
    }
  }

  public double GravelPackPermeability
  {
    get
    {
      return _gravelPackPermeability;
    }
    set
    {
      _gravelPackPermeability = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.PRMGR = ConvertValue("Permeability", value);
      }
    }
  }

  public double GravelPackScreenSize
  {
    get
    {
      return _gravelPackScreenSize;
    }
    set
    {
      _gravelPackScreenSize = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.radscr = ConvertValue("Diameter", value / 2.0);
      }
    }
  }

  public double GravelPackTunnelLength
  {
    get
    {
      return _gravelPackTunnelLength;
    }
    set
    {
      _gravelPackTunnelLength = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.LENTUN = ConvertValue("Length", value);
      }
    }
  }

  public double PerforationDiameter
  {
    get
    {
      return _perforationDiameter;
    }
    set
    {
      _perforationDiameter = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.RADPF = ConvertValue("Diameter", value / 2.0);
      }
    }
  }

  public double PerforationPenetrationDepth
  {
    get
    {
      return _perforationPenetrationDepth;
    }
    set
    {
      _perforationPenetrationDepth = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.LENPF = ConvertValue("Length", value);
      }
    }
  }

  public double PerforationPhaseAngle
  {
    get
    {
      return _perforationPhaseAngle;
    }
    set
    {
      _perforationPhaseAngle = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.phase_angle = ConvertValue("Plane_Angle", value);
      }
    }
  }

  public double PerforationDensity
  {
    get
    {
      return _perforationDensity;
    }
    set
    {
      _perforationDensity = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.DENSH = ConvertValue("Perforation_Shot_Density", value);
      }
    }
  }

  public bool IsTransient
  {
    get
    {
      return _IsTransient;
    }
    set
    {
      _IsTransient = value;
      // The getter is read after the field is assigned, so it already returns the new value. True
      // writes "TRANSIENT" into the ifptyp character buffer and false writes "IFPPSSE". The same
      // flag also drives the transient-to-PSS swap and frac_tr.
      PsUtilities.StringToCharArray(IsTransient ? "TRANSIENT" : "IFPPSSE", EngineData.IFP.ifptyp);
      EngineData.IFP.ifp_swap_transient_to_pss = value;
      EngineData.WCOPTION.frac_tr = value;
    }
  }

  public double MechanicalSkin
  {
    get
    {
      return _mechanicalSkin;
    }
    set
    {
      _mechanicalSkin = value;
      if (IsSpecified(value))
      {
        // Passes null as the unit category, since skin is dimensionless.
        EngineData.IFP.ifpskn = ConvertValue(null, value);
      }
    }
  }

  public PerforationSkinMethod PerfSkinMethod
  {
    get
    {
      return _perfSkinMethod;
    }
    set
    {
      _perfSkinMethod = value;
      // PerforationSkinMethod.Value maps to engine code 0, and every other method maps to 1.
      if (_perfSkinMethod == PerforationSkinMethod.Value)
      {
        EngineData.WCOPTION.PERFSM = 0;
      }
      else
      {
        EngineData.WCOPTION.PERFSM = 1;
      }
    }
  }

  public double Porosity
  {
    get
    {
      return _porosity;
    }
    set
    {
      _porosity = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifp_por = ConvertValue("Porosity", value);
      }
    }
  }

  public double RateDependentSkin
  {
    get
    {
      return _rateDependentSkin;
    }
    set
    {
      _rateDependentSkin = value;
      if (IsSpecified(value))
      {
        // The unit depends on CompletionBasis at the time of the call. Gas bases convert as an
        // inverse gas rate and all others as an inverse liquid rate, so the basis must already be
        // set.
        if (CompletionBasis == CompletionType.Gas)
        {
          EngineData.IFP.ifp_dynamic_skin = ConvertValue("Inverse_Gas_Flowrate", value);
        }
        else
        {
          EngineData.IFP.ifp_dynamic_skin = ConvertValue("Inverse_Flowrate", value);
        }
      }
    }
  }

  public double ReservoirArea
  {
    get
    {
      return _reservoirArea;
    }
    set
    {
      _reservoirArea = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifparea = ConvertValue("Area", value);
      }
    }
  }

  public double ReservoirPermeability
  {
    get
    {
      return _reservoirPermeability;
    }
    set
    {
      _reservoirPermeability = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifpprm = ConvertValue("Permeability", value);
      }
    }
  }

  public RelativePermeabilityPoint[] RelativePermeabilityData
  {
    get
    {
      return _relativePermeabilityData;
    }
    set
    {
      _relativePermeabilityData = value;
      // A null or empty array leaves permtab and ifp_permtab untouched, although the field still
      // holds the new value.
      if (_relativePermeabilityData == null || _relativePermeabilityData.Length == 0)
      {
        return;
      }
      // Keeps only points whose oil permeability, water permeability and water saturation all pass
      // IsSpecified. If none pass, the engine table is left unchanged.
      RelativePermeabilityPoint[] array = (from point in _relativePermeabilityData
                                            where IsSpecified(point.RelativePermeabilityOil) && IsSpecified(point.RelativePermeabilityWater) && IsSpecified(point.WaterSaturation)
                                            select point).ToArray();
      if (array.Length == 0)
      {
        return;
      }
      // The engine table is filled with at most 30 rows. For example, 45 valid points copy the
      // first 30 and set n to 30, while 12 valid points copy 12.
      int num = Math.Min(array.Count(), 30);
      EngineData.permtab.n = num;
      // ifp_permtab uses UseRelativePermeability as it is at this moment. That flag must be
      // assigned before the data, and changing it afterwards does not update the engine.
      EngineData.ifp_permtab = UseRelativePermeability && num > 0;
      for (int i = 0; i < num; i++)
      {
        RelativePermeabilityPoint relativePermeabilityPoint = array[i];
        if (relativePermeabilityPoint != null)
        {
          // Values are copied without unit conversion.
          EngineData.permtab.taboil[i] = relativePermeabilityPoint.RelativePermeabilityOil;
          EngineData.permtab.tabwat[i] = relativePermeabilityPoint.RelativePermeabilityWater;
          EngineData.permtab.tabsat[i] = relativePermeabilityPoint.WaterSaturation;
        }
      }
    }
  }

  public bool UseRelativePermeability
  {
    get
    {
      return _useRelativePermeability;
    }
    set
    {
      // Stores the flag only; it reaches the engine solely through the RelativePermeabilityData
      // setter.
      _useRelativePermeability = value;
    }
  }

  public double ReservoirThickness
  {
    get
    {
      return _reservoirThickness;
    }
    set
    {
      _reservoirThickness = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifpthk = ConvertValue("Reservoir_Distance", value);
      }
    }
  }

  public double ReservoirThicknessMD
  {
    get
    {
      return _reservoirThicknessMD;
    }
    set
    {
      _reservoirThicknessMD = value;
      if (IsSpecified(value))
      {
        EngineData.WCOPTION.thk_md = ConvertValue("Reservoir_Distance", value);
      }
    }
  }

  public double ShapeFactor
  {
    get
    {
      return _shapeFactor;
    }
    set
    {
      _shapeFactor = value;
      if (IsSpecified(value))
      {
        // The shape factor is written without unit conversion.
        EngineData.IFP.ifp_shapefactor = value;
      }
    }
  }

  public double Time
  {
    get
    {
      return _time;
    }
    set
    {
      _time = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifp_time = ConvertValue("Time", value);
      }
    }
  }

  public bool UseChokeFractureSkin
  {
    get
    {
      return _useChokeFractureSkin;
    }
    set
    {
      _useChokeFractureSkin = value;
      EngineData.WCOPTION.calc_chokeskin = value;
    }
  }

  public bool UseDamagedZoneSkin
  {
    get
    {
      return _useDamagedZoneSkin;
    }
    set
    {
      _useDamagedZoneSkin = value;
      EngineData.WCOPTION.calc_dzskin = value;
    }
  }

  public bool UseDrainageRadius
  {
    get
    {
      return _useDrainageRadius;
    }
    set
    {
      _useDrainageRadius = value;
      // True sets only the size type to "radius" and returns. False sets the size type to "area"
      // and the drain-skin type to "shapefactor". After true, ifp_drain_skin_type keeps whatever
      // it held before.
      if (_useDrainageRadius)
      {
        PsUtilities.StringToCharArray("radius", EngineData.IFP.ifp_res_size_type);
        return;
      }
      PsUtilities.StringToCharArray("area", EngineData.IFP.ifp_res_size_type);
      PsUtilities.StringToCharArray("shapefactor", EngineData.IFP.ifp_drain_skin_type);
    }
  }

  public bool UseFractureFaceSkin
  {
    get
    {
      return _useFractureFaceSkin;
    }
    set
    {
      _useFractureFaceSkin = value;
      EngineData.WCOPTION.calc_faceskin = value;
    }
  }

  public bool UseFractureSkin
  {
    get
    {
      return _useFractureSkin;
    }
    set
    {
      _useFractureSkin = value;
      EngineData.WCOPTION.calc_fpskin = value;
    }
  }

  public bool UseGravelPackSkin
  {
    get
    {
      return _useGravelPackSkin;
    }
    set
    {
      _useGravelPackSkin = value;
      EngineData.WCOPTION.calc_gpskin = value;
    }
  }

  public bool UsePartialPenetrationDeviationSkin
  {
    get
    {
      return _usePartialPenetrationDeviationSkin;
    }
    set
    {
      _usePartialPenetrationDeviationSkin = value;
      EngineData.WCOPTION.calc_ppdskin = value;
    }
  }

  public bool UsePerforationSkin
  {
    get
    {
      return _usePerforationSkin;
    }
    set
    {
      _usePerforationSkin = value;
      EngineData.WCOPTION.calc_pfskin = value;
    }
  }

  public bool UsePseudoPressureMethod
  {
    get
    {
      return _usePseudoPressureMethod;
    }
    set
    {
      _usePseudoPressureMethod = value;
      // True sets both the gas method ("PSEUDO") and the IPR type ("PSS"). False changes only the
      // gas method, so pss_iprtype keeps any earlier value.
      if (_usePseudoPressureMethod)
      {
        PsUtilities.StringToCharArray("PSEUDO", EngineData.IFP.pss_gasmethod);
        PsUtilities.StringToCharArray("PSS", EngineData.IFP.pss_iprtype);
      }
      else
      {
        PsUtilities.StringToCharArray("SQUARED", EngineData.IFP.pss_gasmethod);
      }
    }
  }

  public bool UseVogelBelowBubblepoint
  {
    get
    {
      return _useVogelBelowBubblepoint;
    }
    set
    {
      _useVogelBelowBubblepoint = value;
      // Written to a top-level EngineData field rather than into IFP.
      EngineData.ifpbpc = value;
    }
  }

  public bool UseVogelWaterCutCorrection
  {
    get
    {
      return _useVogelWaterCutCorrection;
    }
    set
    {
      _useVogelWaterCutCorrection = value;
      EngineData.IFP.wcut_correct = value;
    }
  }

  public double WellboreDiameter
  {
    get
    {
      return _wellboreDiameter;
    }
    set
    {
      _wellboreDiameter = value;
      if (IsSpecified(value))
      {
        EngineData.IFP.ifpwbd = ConvertValue("Outside_Diameter", value);
      }
    }
  }

  public PointCompletionType WellCompletionType
  {
    get
    {
      return _wellCompletionType;
    }
    set
    {
      _wellCompletionType = value;
      string engineCompletionType;
      // Any completion type without a case, including values outside the listed ones, becomes
      // "UNUSED".
      switch (value)
      {
        default:
          engineCompletionType = "UNUSED";
          break;
        case PointCompletionType.OpenHole:
          engineCompletionType = "OPENHO";
          break;
        case PointCompletionType.OpenHoleGravelPack:
          engineCompletionType = "OPENGRAVEL";
          break;
        case PointCompletionType.GravelPackedAndPerforated:
          engineCompletionType = "GRAVEL";
          break;
        case PointCompletionType.Perforated:
          engineCompletionType = "PERFOR";
          break;
        case PointCompletionType.FracPack:
          engineCompletionType = "FRACPACK";
          break;
      }
      PsUtilities.StringToCharArray(engineCompletionType, EngineData.WCETYP);
    }
  }

  public DarcyCompletion(DarcyCompletionModel completion, FluidMode fluidMode)
    : base(completion, fluidMode)
  {
    // Runs after the base constructor, because Initialize and several setters read
    // base.CompletionBasis and EngineData.
    Initialize(completion);
  }

  private void Initialize(DarcyCompletionModel completion)
  {
    // With a null model, nothing is written to the engine and every field keeps its default.
    if (completion == null)
    {
      return;
    }
    // Marks the engine completion as a point completion before any other input is written.
    PsUtilities.StringToCharArray("POINT", EngineData.completion_type);
    // Assigned early because UseDrainageRadius further down reads IsTransient.
    IsTransient = completion.IsTransient;
    // Picks the gas or liquid rate-dependent skin by basis. The setter then converts it with the
    // matching inverse-rate unit.
    RateDependentSkin = ((base.CompletionBasis != CompletionType.Gas) ? completion.RateDependentLiquidSkin : completion.RateDependentGasSkin);
    MechanicalSkin = completion.MechanicalSkin;
    CalculateMechanicalSkin = completion.CalculateMechanicalSkin;
    CalculateRateDependentSkin = completion.CalculateRateDependentSkin;
    ChokeLength = completion.ChokeLength;
    CompactedZoneDiameter = completion.ObsoleteCompactedZoneDiameter;
    // DarcyCompletionRatioConverter receives both the absolute permeability and the ratio and
    // returns the value passed to the setter. The vertical and damaged-zone permeabilities use the
    // same helper.
    CompactedZonePermeability = DarcyCompletionRatioConverter.AbsolutePermValue(completion, completion.CompactedZonePermeability, completion.CompactedZonePermRatio);
    CompletionDeviation = completion.CompletionDeviation;
    // Only one of the two interval inputs is written. In Ratio mode the measured-depth length is
    // derived by the converter; otherwise the ratio is passed on as given. The TVD flag is then
    // always turned on.
    if (completion.RatioType == CompletionRatioType.Ratio)
    {
      CompletionIntervalMd = DarcyCompletionRatioConverter.CompletionIntervalMD(completion);
    }
    else
    {
      CompletionIntervalRatio = completion.CompletionIntervalRatio;
    }
    CalculateIntervalTVD = true;
    CompletionVerticalPermeability = DarcyCompletionRatioConverter.AbsolutePermValue(completion, completion.CompletionVerticalPermeability, completion.CompletionVerticalPermRatio);
    DamageDepth = completion.DamageDepth;
    DamagedZoneDiameter = completion.ObsoleteDamagedZoneDiameter;
    DamagedZonePermeability = DarcyCompletionRatioConverter.AbsolutePermValue(completion, completion.DamagedZonePermeability, completion.DamagedZonePermRatio);
    WellCompletionType = completion.WellCompletionType;
    WellboreDiameter = ((CompletionModel)completion).WellboreDiameter;
    Compressibility = completion.Compressibility;
    UseVogelBelowBubblepoint = completion.UseVogelBelowBubblepoint;
    UseVogelWaterCutCorrection = completion.UseVogelWaterCutCorrection;
    UsePseudoPressureMethod = completion.UsePseudoPressureMethod;
    // A transient completion always uses the drainage-radius path, whatever the model's own flag
    // says.
    UseDrainageRadius = IsTransient || completion.UseDrainageRadius;
    DrainageRadius = completion.DrainageRadius;
    ShapeFactor = completion.ShapeFactor;
    ReservoirArea = completion.ReservoirArea;
    Porosity = completion.Porosity;
    Time = completion.Time;
    ReservoirThickness = completion.ReservoirThickness;
    ReservoirThicknessMD = DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(completion);
    ReservoirPermeability = completion.ReservoirPermeability;
    // UseRelativePermeability is assigned before the data so the data setter sees it when
    // computing ifp_permtab. Without data, neither setter runs, and the flag stays at its default.
    if (completion.RelativePermeabilityData != null && completion.RelativePermeabilityData.Count > 0)
    {
      UseRelativePermeability = completion.UseRelativePermeability;
      RelativePermeabilityData = completion.RelativePermeabilityData.ToArray();
    }
    PerfSkinMethod = completion.PerfSkinMethod;
    FractureChokePermeability = completion.FractureChokePermeability;
    FractureFaceDamagePermeability = completion.FractureFaceDamagePermeability;
    FractureHalfLength = completion.FractureHalfLength;
    FractureProppantPermeability = completion.FractureProppantPermeability;
    FractureWidth = completion.FractureWidth;
    // Perforation geometry is read only when the fluid link is a non-null Perforation. Otherwise
    // those engine fields keep their previous values.
    if (!DataHelper.IsNullObject((IDomainObject)((CompletionModel)completion).FluidLink) && (object)((CompletionModel)completion).FluidLink is Perforation perforation)
    {
      PerforationDensity = perforation.ShotDensity;
      PerforationPhaseAngle = perforation.PhaseAngle;
      PerforationPenetrationDepth = perforation.PenetrationDepth;
      PerforationDiameter = perforation.Diameter;
    }
    // Gravel-pack values are written only when the fluid link has a gravel pack. The casing ID
    // comes from the fluid link rather than the gravel object.
    if (!DataHelper.IsNullObject((IDomainObject)((CompletionModel)completion).FluidLink) && !DataHelper.IsNullObject((IDomainObject)((CompletionModel)completion).FluidLink.Gravel))
    {
      GravelPack gravel = ((CompletionModel)completion).FluidLink.Gravel;
      GravelPackCasingId = ((CompletionModel)completion).FluidLink.GetAssociatedCasingID();
      GravelPackPermeability = gravel.GravelPermeability;
      GravelPackScreenSize = gravel.GravelScreenSize;
      GravelPackTunnelLength = gravel.GravelTunnelLength;
    }
    // The skin-component switches are set last, after all their input values are in place.
    UsePartialPenetrationDeviationSkin = completion.UsePartialPenetrationDeviationSkin;
    UseGravelPackSkin = completion.UseGravelPackSkin;
    UsePerforationSkin = completion.UsePerforationSkin;
    UseFractureSkin = completion.UseFractureSkin;
    UseDamagedZoneSkin = completion.UseDamagedZoneSkin;
    UseFractureFaceSkin = completion.UseFractureFaceSkin;
    UseChokeFractureSkin = completion.UseChokeFractureSkin;
  }

  public void Dump(string filename)
  {
    // Reflects over every public property of the runtime type, inherited ones included, and writes
    // one "Name:Value" line each. A null value yields just "Name:".
    List<string> contents = (from prop in GetType().GetProperties()
                              select prop.Name + ":" + prop.GetValue(this, null)).ToList();
    // Creates the file or overwrites it.
    File.WriteAllLines(filename, contents);
  }

  public ISkinValues CalculateSkin(EngineErrorCallback contextCallback)
  {
    SkinValues skinValues = new SkinValues();
    try
    {
      // A non-null validation result returns the fresh SkinValues at once, without running the
      // engine and without setting CalculationValid.
      if (ValidateReservoirPressure(EngineData.Pws) != null)
      {
        return skinValues;
      }
      // Flowing pressure is fixed at half the static pressure; for example, Pws 3000 gives Pwf
      // 1500. The following check is true only for a negative Pws, e.g. -100 gives -50, which
      // exceeds -100.
      EngineData.Pwf = EngineData.Pws / 2.0;
      if (EngineData.Pwf > EngineData.Pws)
      {
        return skinValues;
      }
      // These engine inputs and the two skin flags below are overwritten for this run and not
      // restored afterwards. The flags override whatever CalculateMechanicalSkin and
      // CalculateRateDependentSkin last wrote, while their backing fields stay unchanged.
      EngineData.ctype = 2;
      EngineData.Q = 0.0;
      EngineData.IFP.ifp_calc_mech_skin = true;
      EngineData.IFP.ifp_calc_dyn_skin = true;
      SkinCalc(contextCallback);
      // Component skins are copied from ResultsData as the engine left them, without unit
      // conversion.
      skinValues.MechanicalSkin = ResultsData.total_mech_skin;
      skinValues.CompactedZoneSkin = ResultsData.skincompact;
      skinValues.DamagedZoneSkin = ResultsData.skindamage;
      skinValues.DeviationSkin = ResultsData.skin_deviation;
      skinValues.GravelPackSkin = ResultsData.skingravel;
      skinValues.FracPackSkin = ResultsData.skinfp;
      skinValues.PartialPenetrationSkin = ResultsData.skin_part_pen;
      skinValues.PerforationSkin = ResultsData.skin_part_pen;
      // Chooses the gas or liquid dynamic-skin result by basis. When that result passes
      // IsSpecified, it is converted back to SI with the matching inverse-rate converter;
      // otherwise DynamicSkinSkin is left unset.
      if (IsSpecified(CompletionBasis == CompletionType.Gas ? ResultsData.total_dync_skin_gas : ResultsData.total_dync_skin_liq))
      {
        skinValues.DynamicSkinSkin = (CompletionBasis == CompletionType.Gas ? UnitConverterFactory.GetEngineToSI("Inverse_Gas_Flowrate") : UnitConverterFactory.GetEngineToSI("Inverse_Flowrate"))(CompletionBasis == CompletionType.Gas ? ResultsData.total_dync_skin_gas : ResultsData.total_dync_skin_liq);
      }
      // CalculationValid is set only on this path, after every copy and ResetIfNotSet have
      // completed.
      skinValues.ResetIfNotSet();
      skinValues.CalculationValid = true;
      return skinValues;
    }
    catch
    {
    }
    // Reached only when an exception is swallowed. The result is returned with whatever was copied
    // before the failure and with CalculationValid left unset.
    return skinValues;
  }

  /// <summary>
  /// Rejects NaN, positive or negative infinity, and values within the 1E-08 AlmostEqual tolerance
  /// of -1E+31 or +1E+31. For example, -1E+31 returns false, while 0 and negative ordinary values
  /// return true.
  /// </summary>
  private bool IsSpecified(double value)
  {
    if (!double.IsNaN(value) && !double.IsInfinity(value) && !DataHelper.AlmostEqual(value, -1E+31, 1E-08))
    {
      return !DataHelper.AlmostEqual(value, 1E+31, 1E-08);
    }
    return false;
  }
}
