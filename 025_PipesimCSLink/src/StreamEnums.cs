/*
 * Declares the option sets for oil and water property correlations, separator phase, surface
 * tension method, thermal coefficient and tuning plot choices, viscosity factor settings, water
 * ratio input and completion type. Every value is assigned explicitly. In all but two of the
 * enums, each member carries a DescriptionAttribute code or label that can be read by reflection.
 * The code text and the numeric value are independent, so the same code sits on different numbers
 * in different enums. ViscosityTableCalibrationPoint bundles a pressure, temperature and viscosity
 * with a ViscosityTableFluidTypes value.
 */
namespace PipesimCSLink {
  using System.ComponentModel;
  using System.Reactive;
  /// <summary>
  /// Zero is VasquezBeggs, so a field of this type left at its default selects that correlation.
  /// </summary>
  public enum OilFormationVolumeFactorCorrelations {

    [Description("VAZBEG")]
    VasquezBeggs = 0,

    [Description("STANDING")]
    Standing = 1,

    [Description("KART")]
    Kartoatmodjo = 2,

    [Description("PETROSK")]
    Petrosky = 3,

    [Description("ELSHARK")]
    Elsharkawy = 4,
  }

  /// <summary>
  /// Uses the same codes as the formation volume factor set but numbers them differently: VAZBEG is
  /// 0 there and 6 here, so casting a value from that enum to this one picks a different
  /// correlation (0 becomes DeGhettoEtAl).
  /// </summary>
  public enum OilSolutionGasCorrelations {

    [Description("GHETTO")]
    DeGhettoEtAl = 0,

    [Description("GLASO")]
    Glaso = 1,

    [Description("KART")]
    KartoatmodjoAndSchmidt = 2,

    [Description("LASATER")]
    Lasater = 3,

    [Description("PETROSK")]
    PetroskyAndFarshad = 4,

    [Description("STANDING")]
    Standing = 5,

    [Description("VAZBEG")]
    VasquezAndBeggs = 6,

    [Description("ELSHARK")]
    Elsharkawy = 7,
  }

  public enum SeparatorTypes {

    [Description("GAS")]
    Gas = 0,

    [Description("LIQ")]
    Liquid = 1,

    [Description("WATER")]
    Water = 2,
  }

  /// <summary>
  /// This enum has no Description codes and no zero member. A default-initialised field holds 0,
  /// which is neither Mixed nor Segregated, and Enum.IsDefined returns false for it.
  /// </summary>
  public enum SurfaceTensionMethods {
    Mixed = 1,
    Segregated = 2,
  }

  public enum ThermalCoefficientsCorrelation {

    /// <summary>
    /// Unset shares the value 0 and the same Description text with the Unset members of both tuning
    /// enums below, so default-initialised fields of all three read as Unset.
    /// </summary>
    [Description("****")]
    Unset = 0,

    [Description("OKESLERLEE")]
    OKeslerLee = 1,

    [Description("MKESLERLEE")]
    MKeslerLee = 2,

    [Description("MFLASH")]
    MultiFlash = 3,
  }

  public enum TuningLineType {

    [Description("****")]
    Unset = 0,

    [Description("Before tuning")]
    BeforeTuning = 1,

    [Description("After tuning")]
    AfterTuning = 2,

    /// <summary>
    /// Its text extends the AfterTuning text by a trailing " @", so a lookup by text must compare
    /// whole strings; a prefix match would confuse the two.
    /// </summary>
    [Description("After tuning @")]
    AfterTuningAtUserInputTemperature = 3,

    [Description("Experimental")]
    Experimental = 4,
  }

  public enum TuningPlotType {

    [Description("****")]
    Unset = 0,

    [Description("Bubble Point")]
    BubblePoint = 1,

    [Description("Solution GOR")]
    SolutionGOR = 2,

    [Description("Oil FVF")]
    OilFVF = 3,

    [Description("Gas Z Factor")]
    GasZFactor = 4,

    [Description("Gas Density")]
    GasDensity = 5,

    [Description("Gas Viscosity")]
    GasViscosity = 6,

    [Description("Oil Density")]
    OilDensity = 7,

    [Description("Oil Viscosity")]
    OilViscosity = 8,

    [Description("Dead Oil Viscosity")]
    DeadOilViscosity = 9,
  }

  public enum UnderSaturatedOilCompressibilityCorrelations {

    [Description("VAZBEG")]
    VasquezBeggs = 0,

    [Description("KART")]
    Kartoadmodjo = 1,

    [Description("GHETTO")]
    DeGhettoEtAl = 2,

    [Description("PETROSK")]
    PetroskyFarshad = 3,

    [Description("ELSHARK")]
    ElsharkawyAlikhan = 4,
  }

  public enum UnderSaturatedOilViscosityCorrelations {

    /// <summary>
    /// None is 0 here, unlike the compressibility set above where 0 is VasquezBeggs, so a default
    /// field of this type selects no correlation.
    /// </summary>
    [Description("NONE")]
    None = 0,

    [Description("VAZBEG")]
    VasquezAndBeggs = 1,

    [Description("KOUZEL")]
    Kouzel = 2,

    [Description("KART")]
    Kartoatmodjo = 3,

    [Description("KHAN")]
    Khan = 4,

    [Description("GHETTO")]
    DeGhetto = 5,

    [Description("HOSSAIN")]
    Hossain = 6,

    [Description("ELSHARK")]
    Elsharkawy = 7,

    [Description("BERGMAN")]
    BergmanAndSutton = 8,

    [Description("PETROSK")]
    PetroskyFarshad = 9,
  }

  public enum ViscosityFactorCalculationMethods {

    [Description("NONE")]
    None = 0,

    [Description("CENTRILIFT")]
    Centrilift = 1,

    [Description("REDA")]
    Reda = 2,

    [Description("TURZO")]
    Turzo = 3,
  }

  public enum ViscosityFactorCalculationPhase {

    [Description("LIQUID")]
    Liquid = 0,

    [Description("OIL")]
    Oil = 1,

    [Description("WATER")]
    Water = 2,

    [Description("MIXTURE")]
    Mixture = 3,
  }

  /// <summary>
  /// Plain public fields with no layout attribute. A default instance has all three doubles at 0
  /// and FluidType at 0, which matches none of LiveOil, DeadOil or Undefined, so Undefined has to
  /// be assigned explicitly.
  /// </summary>
  public struct ViscosityTableCalibrationPoint {
    public double Pressure;
    public double Temperature;
    public double Viscosity;
    public ViscosityTableFluidTypes FluidType;
  }

  public enum ViscosityTableFluidTypes {
    LiveOil = 1,
    DeadOil = 2,
    /// <summary>
    /// Negative, so it lies apart from the 1-based LiveOil and DeadOil values and is also distinct
    /// from the 0 held by a default instance.
    /// </summary>
    Undefined = -17777,
  }

  public enum WaterRatioInputTypes {

    [Description("WCUT")]
    Watercut = 0,

    [Description("WGR")]
    WaterGasRatio = 1,

    [Description("GWR")]
    GasWaterRatio = 2,
  }

  public enum WaterSolutionGasCorrelations {

    [Description("NONE")]
    None = 0,

    [Description("HPPAC")]
    HPPAC = 1,

    [Description("KATZ")]
    Katz = 2,
  }

  /// <summary>
  /// Unused is 0, so a default-initialised completion field reads as Unused.
  /// </summary>
  public enum WellCompletionTypes {

    [Description("UNUSED")]
    Unused = 0,

    [Description("OPENHO")]
    OpenHole = 1,

    [Description("PERFOR")]
    Perforated = 2,

    [Description("GRAVEL")]
    GravelPacked = 3,

    [Description("OPENGRAVEL")]
    OpenGravelPacked = 4,

    [Description("FRACPACK")]
    FracturedPacked = 5,

    [Description("FRACTURE")]
    Fractured = 6,
  }
}
