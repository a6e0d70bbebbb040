using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain {

  #region EC["InjectionThroughType"]

  /// <summary>
  /// Plain enum with no data contract attributes.
  /// </summary>
  public enum InjectionThroughType {    

    /// <summary>Value: "OuterTubing"</summary>
    OuterTubing,

    /// <summary>Value: "Casing"</summary>
    Casing,

  }

  #endregion
  #region EC["IprCalculationType"]
  /// <summary>
  /// Enum members are serialized by their EnumMember value, so renaming a member does not change
  /// the stored text. Changing that value does.
  /// </summary>
  [DataContract(Name = "IprCalculationType")]
  public enum IprCalculationType {

    /// <summary>Value: "ConstantPressure"</summary>
    [EnumMember(Value = "ConstantPressure")]
    [Description(@"Constant pressure")]
    ConstantPressure,

    /// <summary>Value: "ConstantRate"</summary>
    [EnumMember(Value = "ConstantRate")]
    [Description(@"Constant rate")]
    ConstantRate,

    /// <summary>Value: "FORECAST"</summary>
    [EnumMember(Value = "FORECAST")]
    [Description(@"FORECAST")]
    FORECAST,
  }

  #endregion
  #region EC["JournalEntrySeverity"]
  /// <summary>
  /// Severity levels in rising order, from Debug to Error.
  /// </summary>
  [DataContract(Name = "JournalEntrySeverity")]
  public enum JournalEntrySeverity {

    /// <summary>Value: "Debug"</summary>
    [EnumMember(Value = "Debug")]
    [Description(@"Debug")]
    Debug,

    /// <summary>Value: "Information"</summary>
    [EnumMember(Value = "Information")]
    [Description(@"Information")]
    Information,

    /// <summary>Value: "Warning"</summary>
    [EnumMember(Value = "Warning")]
    [Description(@"Warning")]
    Warning,

    /// <summary>Value: "Error"</summary>
    [EnumMember(Value = "Error")]
    [Description(@"Error")]
    Error,

    /// <summary>Value: "Notable" (a message of another version that the message center shows with the information icon)</summary>
    [EnumMember(Value = "Notable")]
    [Description(@"Notable")]
    Notable,

    Info = Information, // as the GIS network view (069) names it
    // Named by callers of another version; no value of this model sets them.
    Critical = 5,
  }

  #endregion
  #region EC["LicenseCheckoutOption"]

  /// <summary>
  /// Chooses whether licenses are taken when first needed or at startup.
  /// </summary>
  public enum LicenseCheckoutOption {

    /// <summary>Value: "AsNeeded"</summary>
    AsNeeded,

    /// <summary>Value: "AtStartup"</summary>
    AtStartup,
  }

  #endregion
  #region EC["LiveOilViscosityCorrelation"]
  /// <summary>
  /// The default member is ChewandConnaly. Its spelling differs from the description text but is
  /// the serialized value, so keep it.
  /// </summary>
  [DataContract(Name = "LiveOilViscosityCorrelation")]
  [DefaultValue(LiveOilViscosityCorrelation.ChewandConnaly)]
  public enum LiveOilViscosityCorrelation {

    /// <summary>
    /// Members have no summary; the description text shows authors and year for display.
    /// </summary>
    [EnumMember(Value = "BeggsAndRobinson")]
    [Description(@"Beggs and Robinson (1975)")]
    BeggsAndRobinson,

    [EnumMember(Value = "ChewandConnaly")]
    [Description(@"Chew and Connally (1974)")]
    ChewandConnaly,

    [EnumMember(Value = "DeGhetto")]
    [Description(@"De Ghetto, Paone and Villa (1995)")]
    DeGhetto,

    [EnumMember(Value = "Elsharkawy")]
    [Description(@"Elsharkawy and Alikhan (1999)")]
    Elsharkawy,

    [EnumMember(Value = "Hossain")]
    [Description(@"Hossain, Sarica, Zhang, Rhyne and Greenhill (2005)")]
    Hossain,

    [EnumMember(Value = "Kartoatmodjo")]
    [Description(@"Kartoatmodjo and Schmidt (1994)")]
    Kartoatmodjo,

    [EnumMember(Value = "Khan")]
    [Description(@"Khan, Al-Marhoun, Duffuaa and Abu-Khamsin (1987)")]
    Khan,

    [EnumMember(Value = "PetroskyFarshad")]
    [Description(@"Petrosky and Farshad (1998)")]
    PetroskyFarshad,
  }

  #endregion
  #region EC["MapServiceFormat"]

  public enum MapServiceFormat {

    /// <summary>Value: "PNG"</summary>
    PNG,

    /// <summary>Value: "JPEG"</summary>
    JPEG,

    ImagePng = PNG, // as the GIS network view (069) names it
  }

  #endregion
  #region EC["MaximumFcvFlowRateType"]
  /// <summary>
  /// The serialized values drop the "FlowRate" suffix; for example LiquidFlowRate is stored as
  /// "Liquid".
  /// </summary>
  [DataContract(Name = "MaximumFcvFlowRateType")]
  public enum MaximumFcvFlowRateType {

    /// <summary>Value: "LiquidFlowRate"</summary>
    [EnumMember(Value = "Liquid")]
    [Description(@"Liquid")]
    LiquidFlowRate,

    /// <summary>Value: "WaterFlowRate"</summary>
    [EnumMember(Value = "Water")]
    [Description(@"Water")]
    WaterFlowRate,

    /// <summary>Value: "GasFlowRate"</summary>
    [EnumMember(Value = "Gas")]
    [Description(@"Gas")]
    GasFlowRate,

    /// <summary>Value: "MassFlowRate"</summary>
    [EnumMember(Value = "Mass")]
    [Description(@"Mass")]
    MassFlowRate,
  }

  #endregion
  #region EC["ModelPropertyType"]

  /// <summary>
  /// This enum has EnumMember attributes but no DataContract attribute on the type.
  /// </summary>
  public enum ModelPropertyType {

    /// <summary>Value: "Default"</summary>
    [EnumMember(Value = "Default")]
    [Description(@"Default Property Type")]
    Default,

    /// <summary>Value: "NetworkDiagramLayer"</summary>
    [EnumMember(Value = "NetworkDiagramLayer")]
    [Description(@"Network Diagram Layer")]
    NetworkDiagramLayer,

    /// <summary>Value: "NetworkEditorDisplay"</summary>
    [EnumMember(Value = "NetworkEditorDisplay")]
    [Description(@"Network Editor Display Property")]
    NetworkEditorDisplay,
  }

  #endregion
  #region EC["ModelType"]

  public enum ModelType {

    /// <summary>Value: "SingleBranch"</summary>
    SingleBranch,

    /// <summary>Value: "Network"</summary>
    Network,

    /// <summary>Value: "Production": the engine settings of a production (well) model.</summary>
    Production,
    Maps = 3,
  }

  #endregion
  #region EC["NetSolver"]

  public enum NetSolver {

    /// <summary>Value: "Automatic"</summary>
    Automatic,

    /// <summary>Value: "Standard"</summary>
    Standard,

    /// <summary>Value: "Advanced"</summary>
    Advanced,
  }

  #endregion
  #region EC["NetworkLayerType"]

  /// <summary>
  /// DefaultValue on each member gives the layer's default on or off state. Default, PropertyPanels
  /// and Custom default to off; the rest default to on.
  /// </summary>
  public enum NetworkLayerType {

    /// <summary>Value: "Default"</summary>
    [Description(@"Default Layer (Background)")]
    [DefaultValue(false)]
    Default,

    /// <summary>Value: "LinkLayer"</summary>
    [Description(@"Flowlines and Connectors")]
    [DefaultValue(true)]
    LinkLayer,

    /// <summary>Value: "Equipment"</summary>
    [Description(@"Branch Equipment")]
    [DefaultValue(true)]
    Equipment,

    /// <summary>Value: "Junction"</summary>
    [Description(@"Junctions and Manifolds")]
    [DefaultValue(true)]
    Junction,

    /// <summary>Value: "SinkSource"</summary>
    [Description(@"Sinks, Sources and Wells")]
    [DefaultValue(true)]
    SinkSource,

    /// <summary>
    /// Value: "Folders"
    /// </summary>
    [Description(@"Folders")]
    [DefaultValue(true)]
    Folders,

    /// <summary>
    /// Value: "Gauges"
    /// </summary>
    [Description(@"Meters and Gauges")]
    [DefaultValue(true)]
    Gauges,

    /// <summary>
    /// Value: "PropertyPanels"
    /// </summary>
    [Description(@"Property Panel")]
    [DefaultValue(false)]
    PropertyPanels,
    /// <summary>
    /// Value: "Custom"
    /// </summary>
    [Description(@"Custom Layer")]
    [DefaultValue(false)]
    Custom,
  }

  #endregion
  #region EC["NetworkSolver"]

  /// <summary>
  /// Wegstein lists Description before EnumMember. The order of attributes has no effect.
  /// </summary>
  public enum NetworkSolver {

    /// <summary>Value: "Wegstein"</summary>
    [Description(@"Wegstein")]
    [EnumMember(Value = "Wegstein")]
    Wegstein,

    /// <summary>Value: "Jacobian"</summary>
    [EnumMember(Value = "Jacobian")]
    [Description(@"Jacobian")]
    Jacobian,
  }

  #endregion
  #region EC["NitrogenTemperatureCorrectionType"]
  /// <summary>
  /// Serialized values match the member names exactly.
  /// </summary>
  [DataContract(Name = "NitrogenTemperatureCorrectionType")]
  public enum NitrogenTemperatureCorrectionType {

    /// <summary>Value: "DakSutton"</summary>
    [EnumMember(Value = "DakSutton")]
    [Description(@"DakSutton")]
    DakSutton,

    /// <summary>Value: "WrinklerEades1989"</summary>
    [EnumMember(Value = "WrinklerEades1989")]
    [Description(@"WrinklerEades1989")]
    WrinklerEades1989,

    /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
    [EnumMember(Value = "WrinklerEades1966")]
    [Description(@"WrinklerEades1966")]
    WrinklerEades1966,
  }

  #endregion
  #region EC["NonPVTFluidImportOptions"]

  public enum NonPVTFluidImportOptions {

    /// <summary>Value: "CreateNew"</summary>
    CreateNew,

    /// <summary>Value: "UseExisting"</summary>
    UseExisting,

    /// <summary>Value: "DontImport"</summary>
    DontImport,
  }

  #endregion
  #region EC["ObsoleteElevationModelType"]

  /// <summary>
  /// The names are lowercase, so the text form follows that case.
  /// </summary>
  public enum ObsoleteElevationModelType {

    /// <summary>Value: "gtopo30"</summary>
    gtopo30,

    /// <summary>Value: "srtm3"</summary>
    srtm3,

    /// <summary>Value: "astergdem"</summary>
    astergdem,
    // Named by callers of another version; no value of this model sets them.
    Arcgis3D = 3,
    ETOPO1 = 4,
  }

  #endregion
  #region EC["ObsoleteGISUnit"]

  /// <summary>
  /// Units for the GIS map. These include angular, pixel and map units as well as lengths.
  /// </summary>
  public enum ObsoleteGISUnit {

    /// <summary>Value: "METER"</summary>
    METER,

    /// <summary>Value: "CENTIMETER"</summary>
    CENTIMETER,

    /// <summary>Value: "DECIMETER"</summary>
    DECIMETER,

    /// <summary>Value: "MILLIMETER"</summary>
    MILLIMETER,

    /// <summary>Value: "FOOT"</summary>
    FOOT,

    /// <summary>Value: "MILE"</summary>
    MILE,

    /// <summary>Value: "KILOMETER"</summary>
    KILOMETER,

    /// <summary>Value: "YARD"</summary>
    YARD,

    /// <summary>Value: "DEGREE"</summary>
    DEGREE,

    /// <summary>Value: "GRAD"</summary>
    GRAD,

    /// <summary>Value: "RADIAN"</summary>
    RADIAN,

    /// <summary>Value: "INCH"</summary>
    INCH,

    /// <summary>Value: "CARTESIAN"</summary>
    CARTESIAN,

    /// <summary>Value: "PIXEL"</summary>
    PIXEL,

    /// <summary>Value: "MAP"</summary>
    MAP,

    /// <summary>Value: "UNKNOWN"</summary>
    UNKNOWN,
  }

  #endregion
}
