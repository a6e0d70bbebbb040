/*
 * Defines the enumerations shared across the engineering model, many marked as data contracts. On
 * a [DataContract] enum, each [EnumMember] Value sets the text written for that member, and
 * DataContractSerializer refuses to serialize a member that lacks [EnumMember]; several enums here
 * append such members after the attributed ones. [Description] supplies display text that may
 * differ from the member name. Some enums declare aliases that share another member's value, and
 * some give explicit numbers that continue the implicit sequence, so inserting or reordering
 * members changes the integers that stored data relies on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region SolutionPointType

    [DataContract(Name = "SolutionPointType")]
    public enum SolutionPointType
    {
        [EnumMember(Value = "LiquidProdRate")]
        [Description("LiquidProdRate")]
        LiquidProdRate,
        [EnumMember(Value = "ReservoirPressure")]
        [Description("ReservoirPressure")]
        ReservoirPressure,
        [EnumMember(Value = "InjectionRate")]
        [Description("InjectionRate")]
        InjectionRate,
        [EnumMember(Value = "InjectionPressure")]
        [Description("InjectionPressure")]
        InjectionPressure,
        /// <summary>
        /// Final = 4 matches the value it would take implicitly after InjectionPressure (3). It has
        /// no EnumMember, so DataContractSerializer cannot write it.
        /// </summary>
        Final = 4,
    }

    #endregion
    
    #region SpecialSensObjectType

    /// <summary>
    /// Has no DataContract. The Description text can differ from the member name, as with
    /// SystemData shown as "System Data".
    /// </summary>
    public enum SpecialSensObjectType
    {
        [Description("Undefined")]
        Undefined,
        [Description("Fluid")]
        Fluid,
        [Description("System Data")]
        SystemData,
        [Description("Gas lift Data")]
        GasliftData
    }
    #endregion

    #region SpotReportType

    /// <summary>
    /// Members run from 0 (StockTankFluid) to 15 (SpotReportPump); the two aliases at the end add
    /// no new values.
    /// </summary>
    public enum SpotReportType
    {
        StockTankFluid,
        CompositionDetails,
        CumulativeValues,
        Custom,
        FlowingFluid,
        FlowMap,
        HeatTransferValues,
        MultiPhaseFlowValues,
        PhaseEnvelope,
        PiggingValues,
        SluggingValues,
        Compositional_ProfileDistance,
        FlowMap_Outlet,
        FlowingTemperature_ProfileDistance,
        PhaseEnvelop_Temperature,
        SpotReportPump,
        /// <summary>
        /// FlowPattern equals FlowMap (5) and Properties equals FlowingFluid (4). A switch cannot
        /// list both names of a pair, and ToString on such a value may return either name.
        /// </summary>
        FlowPattern = FlowMap,
        Properties = FlowingFluid,
    }

    #endregion

    #region SystemSensitivityMethod

    /// <summary>
    /// The EnumMember values are the member names, so changing one of them breaks stored or
    /// exchanged data.
    /// </summary>
    [DataContract(Name = "SystemSensitivityMethod")]
    public enum SystemSensitivityMethod
    {
        [EnumMember(Value = "Permuted")]
        [Description("Permuted against each other")]
        Permuted,
        [EnumMember(Value = "StepWithVariable1")]
        [Description("Change in step with variable 1")]
        StepWithVariable1,
        [EnumMember(Value = "StepWithXAxis")]
        [Description("Change in step with X-Axis")]
        StepWithXAxis,
        /// <summary>
        /// SystemLimits = 3 follows StepWithXAxis (2) but has no EnumMember, so it cannot pass
        /// through the data contract.
        /// </summary>
        SystemLimits = 3,
    }
    #endregion SystemSensitivityMethod

    #region ThermalCoefficientsMethod

    /// <summary>
    /// The explicit values 0 to 3 keep stored integers stable if members are reordered.
    /// </summary>
    public enum ThermalCoefficientsMethod
    {
        KeslerLee = 0,
        KeslerLeeModified = 1,
        Multiflash = 2,
        Symmetry = 3
    }

    #endregion ThermalCoefficientsMethod

    #region Throttling

    /// <summary>
    /// On is 0, so an uninitialized Throttling field reads On rather than Off.
    /// </summary>
    [DataContract(Name = "Throttling")]
    public enum Throttling
    {
        [EnumMember(Value = "On")]
        [Description("On")]
        On,
        [EnumMember(Value = "Off")]
        [Description("Off")]
        Off
    }
    #endregion

    #region TopValveLocationType

    /// <summary>
    /// LiquidToSurface is 0 and is what an unset field holds.
    /// </summary>
    [DataContract(Name = "TopValveLocationType")]
    public enum TopValveLocationType
    {
        [EnumMember(Value = "LiquidToSurface")]
        [Description("LiquidToSurface")]
        LiquidToSurface,
        [EnumMember(Value = "LiquidLevel")]
        [Description("LiquidLevel")]
        LiquidLevel,
        [EnumMember(Value = "CalcLiquidLevel")]
        [Description("CalcLiquidLevel")]
        CalcLiquidLevel
    }
    #endregion TopValveLocationType

    #region TrajectoryDependantParameter

    /// <summary>
    /// Has no DataContract. The Description gives the long form, for example Angle is shown as
    /// "Angle (Tangential Method)".
    /// </summary>
    public enum TrajectoryDependantParameter
    {
        [EnumMember(Value = "MD")]
        [Description("Measured Depth")]
        MD,
        [EnumMember(Value = "TVD")]
        [Description("True Vertical Depth")]
        TVD,
        [EnumMember(Value = "Angle")]
        [Description("Angle (Tangential Method)")]
        Angle
    }

    #endregion TrajectoryDependantParameter

    #region TransferFactorType

    /// <summary>
    /// PinjPprod is 0 and is the value of an unset field.
    /// </summary>
    [DataContract(Name = "TransferFactorType")]
    public enum TransferFactorType
    {
        [EnumMember(Value = "PinjPprod")]
        [Description("PinjPprod")]
        PinjPprod,
        [EnumMember(Value = "Pprod")]
        [Description("Pprod")]
        Pprod
    }
    #endregion

    #region TransferGradientDPType

    /// <summary>
    /// InjectionPressure is 0 and ProductionPressure is 1.
    /// </summary>
    [DataContract(Name = "TransferGradientDPType")]
    public enum TransferGradientDPType
    {
        [EnumMember(Value = "InjectionPressure")]
        [Description("InjectionPressure")]
        InjectionPressure,
        [EnumMember(Value = "ProductionPressure")]
        [Description("ProductionPressure")]
        ProductionPressure
    }
    #endregion

    #region TransferGradientType

    /// <summary>
    /// SurfaceOffset is 0 and SurfaceOffsetDP is 1.
    /// </summary>
    [DataContract(Name = "TransferGradientType")]
    public enum TransferGradientType
    {
        [EnumMember(Value = "SurfaceOffset")]
        [Description("SurfaceOffset")]
        SurfaceOffset,
        [EnumMember(Value = "SurfaceOffsetDP")]
        [Description("SurfaceOffsetDP")]
        SurfaceOffsetDP
    }
    #endregion

    #region TreatTransferGradientType

    /// <summary>
    /// OpeningPressure is 0 and ClosingPressure is 1.
    /// </summary>
    [DataContract(Name = "TreatTransferGradientType")]
    public enum TreatTransferGradientType
    {
        [EnumMember(Value = "OpeningPressure")]
        [Description("OpeningPressure")]
        OpeningPressure,
        [EnumMember(Value = "ClosingPressure")]
        [Description("ClosingPressure")]
        ClosingPressure
    }
    #endregion

    #region TubingConfigType
    /// <summary>
    /// Only the first three members carry EnumMember. SecondTubingAdvanced takes value 3
    /// implicitly, and None is 4 rather than 0, so an unset field reads SingleString, not None.
    /// </summary>
    [DataContract(Name = "TubingConfigType")]
    public enum TubingConfigType
    {
        [EnumMember(Value = "SingleString")]
        [Description("SingleString")]
        SingleString,
        [EnumMember(Value = "ConcentricTubing")]
        [Description("ConcentricTubing")]
        ConcentricTubing,
        [EnumMember(Value = "DualString")]
        [Description("DualString")]
        DualString,
        // Named by callers of another version; no value of this model sets them.
        SecondTubingAdvanced,
        // Named by callers of another version; no value of this model sets them.
        None = 4,
        /// <summary>
        /// OneWay (5) and ChokedConcentric (6) continue after None = 4. Like the two before them,
        /// they lack EnumMember and cannot be written through the data contract.
        /// </summary>
        OneWay = 5,
        ChokedConcentric = 6,
    }
    #endregion TubingConfigType

    #region TubingSectionPositionType

    /// <summary>
    /// Positioned through NotPositioned take values 0 to 3 with EnumMember. Eccentralized, StandOff
    /// and Collar take 4 to 6 without it.
    /// </summary>
    [DataContract(Name = "TubingSectionPositionType")]
    public enum TubingSectionPositionType
    {
        [EnumMember(Value = "Positioned")]
        [Description("Positioned")]
        Positioned,
        [EnumMember(Value = "Centralized")]
        [Description("Centralized")]
        Centralized,
        [EnumMember(Value = "FlushJoint")]
        [Description("Flush Joint")]
        FlushJoint,
        [EnumMember(Value = "NotPositioned")]
        [Description("Not Positioned")]
        NotPositioned,
        Eccentralized,
        StandOff,
        Collar
    }
    #endregion TubingSectionPositionType

    #region TubingSectionsType

    /// <summary>
    /// Casing is 0, Tubing 1 and SecondTubing 2.
    /// </summary>
    [DataContract(Name = "TubingSectionsType")]
    public enum TubingSectionsType
    {
        [EnumMember(Value = "Casing")]
        [Description("Casing")]
        Casing,
        [EnumMember(Value = "Tubing")]
        [Description("Tubing")]
        Tubing,
        [EnumMember(Value = "SecondTubing")]
        [Description("SecondTubing")]
        SecondTubing

    }
    #endregion

    #region UndersaturatedOilViscosityCorrelation
    /// <summary>
    /// The DefaultValue attribute names VasquezAndBeggs (value 8), but an uninitialized field still
    /// holds BergmanAndSutton (0). The attribute informs only the code that reads it.
    /// </summary>
    [DefaultValue(UndersaturatedOilViscosityCorrelation.VasquezAndBeggs)]
    [DataContract(Name = "UndersaturatedOilViscosityCorrelation")]
    public enum UndersaturatedOilViscosityCorrelation
    {
        [EnumMember(Value = "BergmanAndSutton")]
        [Description("Bergman and Sutton (2006)")]
        BergmanAndSutton,
        [EnumMember(Value = "DeGhetto")]
        [Description("De Ghetto, Paone and Villa (1995)")]
        DeGhetto,
        [EnumMember(Value = "Elsharkawy")]
        [Description("Elsharkawy and Alikhan (1999)")]
        Elsharkawy,
        [EnumMember(Value = "Hossain")]
        [Description("Hossain, Sarica, Zhang, Rhyne and Greenhill (2005)")]
        Hossain,
        [EnumMember(Value = "Kartoatmodjo")]
        [Description("Kartoatmodjo and Schmidt (1994)")]
        Kartoatmodjo,
        [EnumMember(Value = "Khan")]
        [Description("Khan, Al-Marhoun, Duffuaa and Abu-Khamsin (1987)")]
        Khan,
        [EnumMember(Value = "Kouzel")]
        [Description("Kouzel (1965)")]
        Kouzel,
        [EnumMember(Value = "PetroskyFashad")]
        [Description("Petrosky and Farshad (1998)")]
        PetroskyFarshad,
        [EnumMember(Value = "VasquezAndBeggs")]
        [Description("Vasquez and Beggs (1980)")]
        VasquezAndBeggs,
        [EnumMember(Value = "None")]
        [Description("None")]
         None
    }
    #endregion

    #region UnloadingTempType

    /// <summary>
    /// Injection is 0 and is the value of an unset field.
    /// </summary>
    [DataContract(Name = "UnloadingTempType")]
    public enum UnloadingTempType
    {
        [EnumMember(Value = "Injection")]
        [Description("Injection")]
        Injection,
        [EnumMember(Value = "Production")]
        [Description("Production")]
        Production,
        [EnumMember(Value = "Ambient")]
        [Description("Ambient")]
        Ambient,
        [EnumMember(Value = "Unloading")]
        [Description("Unloading")]
        Unloading
    }
    #endregion

    #region UpgradeStatus

    /// <summary>
    /// Three distinct values. The four names below are aliases, so a comparison cannot tell an
    /// alias from the member it repeats.
    /// </summary>
    public enum UpgradeStatus
    {
        Required,
        NotRequired,
        NotPossible,

        // Other names that callers give these values.
        UpgradeNeeded = Required,
        /// <summary>
        /// RequiredWritePermission has the same value as Required (0), so a caller cannot separate
        /// the two by value; both also equal UpgradeNeeded.
        /// </summary>
        RequiredWritePermission = Required,
        UpToDate = NotRequired,
        DowngradeNeeded = NotPossible
    }
    #endregion

    #region UseWellCurves

    /// <summary>
    /// No is 0, so an unset field means the curves are not used.
    /// </summary>
    public enum UseWellCurves
    {
        No,
        AsRequired,
        Always
    }
    #endregion

    #region UserEquipmentType

    /// <summary>
    /// Surface, ArtificialLift and Downhole (0 to 2) carry EnumMember; the later members do not.
    /// </summary>
    [DataContract(Name = "UserEquipmentType")]
    public enum UserEquipmentType
    {
        [EnumMember(Value = "Surface")]
        [Description("Surface user equipment")]
        Surface,
        [EnumMember(Value = "ArtificialLift")]
        [Description("Artificial lift user equipment")]
        ArtificialLift,
        [EnumMember(Value = "Downhole")]
        [Description("Downhole user equipment")]
        Downhole,
        // Named by callers of another version; no value of this model sets them.
        ChokeOrturator,
        /// <summary>
        /// ChokeOrturator takes 3, and EspProxy through UserEquipment take 4 to 7, all implicitly.
        /// Adding a member before them shifts these values.
        /// </summary>
        EspProxy,
        HydraulicPump,
        UserDevice,
        UserEquipment,
    }
    #endregion

    #region ValidationIssueLevel

    public enum ValidationIssueLevel
    {
        ValidationError,
        ValidationErrorConditional,
        ValidationWarning,
        /// <summary>
        /// Info = 3 matches its implicit position, and None then takes 4. Because of this, an unset
        /// field reads ValidationError (0), not None.
        /// </summary>
        Info = 3,
        // Named by the desktop (063) for "no issue"; no validation sets it.
        None,
    }
    #endregion

    #region ValidationMessageType

    /// <summary>
    /// GreaterThan is 0 and Others is 5, in listed order.
    /// </summary>
    public enum ValidationMessageType
    {
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        MustBeSpecified,
        Others
    }
    #endregion

    #region ValveTypeEnum

    /// <summary>
    /// The EnumMember values equal the member names, so the serialized text is the member name itself.
    /// </summary>
    [DataContract(Name = "ValveTypeEnum")]
    public enum ValveTypeEnum
    {
        [EnumMember(Value = "Port")]
        Port,
        [EnumMember(Value = "Valve")]
        Valve
    }
    #endregion

    #region VariableType

    #endregion

    #region VerticalCorrelationMapBja

    /// <summary>
    /// Values 0 to 11 follow the listed order, with ANSARI as the zero default. There is no
    /// Description, so the display text is not set here.
    /// </summary>
    [DataContract(Name = "VerticalCorrelationMapBja")]
    public enum VerticalCorrelationMapBja
    {
        [EnumMember(Value = "ANSARI")]
        ANSARI,
        [EnumMember(Value = "BBO")]
        BBO,
        [EnumMember(Value = "BBR")]
        BBR,
        [EnumMember(Value = "DR")]
        DR,
        [EnumMember(Value = "GA")]
        GA,
        [EnumMember(Value = "GRAYM")]
        GRAYM,
        [EnumMember(Value = "GRAYO")]
        GRAYO,
        [EnumMember(Value = "HBR")]
        HBR,
        [EnumMember(Value = "HBRDR")]
        HBRDR,
        [EnumMember(Value = "MB")]
        MB,
        [EnumMember(Value = "NOSLIP")]
        NOSLIP,
        [EnumMember(Value = "ORK")]
        ORK
    }
    #endregion

    #region VerticalCorrelationsMapTulsa

    /// <summary>
    /// TBB is 0 and TORK is 6, in listed order. The EnumMember text equals each name.
    /// </summary>
    [DataContract(Name = "VerticalCorrelationsMapTulsa")]
    public enum VerticalCorrelationsMapTulsa
    {
        [EnumMember(Value = "TBB")]
        TBB,
        [EnumMember(Value = "TDR")]
        TDR,
        [EnumMember(Value = "TGA")]
        TGA,
        [EnumMember(Value = "THBR")]
        THBR,
        [EnumMember(Value = "THB")]
        THB,
        [EnumMember(Value = "TMB")]
        TMB,
        [EnumMember(Value = "TORK")]
        TORK
    }
    #endregion

    #region ViewType

    /// <summary>
    /// Unknown is 2, not 0, so an unset field reads LogicalView. LabelsView takes 3, and Graphical
    /// is an alias of GeographicView (1).
    /// </summary>
    public enum ViewType
    {
        LogicalView,
        GeographicView,
        Unknown,

        // The names the GIS network view (069) gives.
        LabelsView,
        Graphical = GeographicView
    }
    #endregion

    #region ViscosityCorrectionFactors

    /// <summary>
    /// None is 0, so an unset field applies no correction factor.
    /// </summary>
    [DataContract(Name = "ViscosityCorrectionFactors")]
    public enum ViscosityCorrectionFactors
    {
        [EnumMember(Value = "None")]
        [Description("None")]
        None,
        [EnumMember(Value = "Centrilift")]
        [Description("Centrilift")]
        Centrilift,
        [EnumMember(Value = "Reda")]
        [Description("Reda")]
        Reda,
        [EnumMember(Value = "Turzo")]
        [Description("Turzo")]
        Turzo,
        [EnumMember(Value = "User")]
        [Description("User")]
        User
    }
    #endregion

    #region ViscosityMethod

    /// <summary>
    /// All values are implicit, from LohrenzBrayClark (0) to PedersenOIL1772 (16). Inserting a
    /// member shifts every later integer.
    /// </summary>
    public enum ViscosityMethod
    {
        LohrenzBrayClark,
        Pedersen,
        AasbergPetersen,
        NIST,
        PedersenTwu,
        SuperTRAPP,
        VMGYaws,
        IAPS,
        TRAPP,
        VMGYawsSimplified,
        ExpandedFluid,
        Lohrenz,
        PedersenVMG,
        PedersenHeavyOil,
        // Named by callers of another version; no value of this model sets them.
        FrictionTheory,
        PedersenLGC1977,
        PedersenOIL1772,

    }

    #endregion

    #region VolShiftPropMethod

    /// <summary>
    /// The explicit values 0 to 3 keep stored integers stable.
    /// </summary>
    public enum VolShiftPropMethod
    {
        Soriede = 0,
        PenelouxDBR = 1,
        Multiflash = 2,
        Symmetry = 3
    }

    #endregion VolShiftPropMethod

    #region VpcGasLiftValveType

    /// <summary>
    /// Has no DataContract. IPO through Other take 0 to 5.
    /// </summary>
    public enum VpcGasLiftValveType
    {
        [EnumMember(Value = "IPO")]
        [Description("IPO")]
        IPO,
        [EnumMember(Value = "PPO")]
        [Description("PPO")]
        PPO,
        [EnumMember(Value = "Orifice")]
        [Description("Orifice")]
        Orifice,
        [EnumMember(Value = "Differential")]
        [Description("Differential")]
        Differential,
        [EnumMember(Value = "Pilot")]
        [Description("Pilot")]
        Pilot,
        [EnumMember(Value = "Other")]
        [Description("Other")]
        Other,
        // The valve types of the VPC database rows (VpcValve.ValveType, 060).
        [Description("Scalable")]
        ScalableType,
        /// <summary>
        /// ScalableType is 6, and WTRType through PPO7 take 7 to 10. Their Description text drops
        /// the "Type" suffix, for example WTRType is shown as "WTR".
        /// </summary>
        [Description("WTR")]
        WTRType,
        [Description("Combination WTR")]
        CombinationWTR,
        [Description("Dual injection WTR")]
        DualInjectionWTR,
        [Description("PPO7")]
        PPO7
    }
    #endregion

    #region WaterFvfCorrelation
    /// <summary>
    /// Meehan is both the DefaultValue and value 0, so the attribute and an uninitialized field
    /// agree.
    /// </summary>
    [DefaultValue(WaterFvfCorrelation.Meehan)]
    [DataContract(Name = "WaterFvfCorrelation")]
    public enum WaterFvfCorrelation
    {
        [EnumMember(Value = "Meehan")]
        [Description("Meehan (1980)")]
        Meehan,
        [EnumMember(Value = "VasquezBeggs")]
        [Description("Vasquez and Beggs (1980)")]
        VasquezBeggs
    }
    #endregion

    #region WaterInterpolationMethod

    /// <summary>
    /// Interpolate is 0. The Description of StepFunction adds a space ("Step Function").
    /// </summary>
    [DataContract(Name = "WaterInterpolationMethod")]
    public enum WaterInterpolationMethod
    {
        [EnumMember(Value = "Interpolate")]
        [Description("Interpolate")]
        Interpolate,

        [EnumMember(Value = "StepFunction")]
        [Description("Step Function")]
        StepFunction
    }
    #endregion

    #region WaterViscosityCorrelation
    /// <summary>
    /// The DefaultValue names Meehan (value 2), while an uninitialized field holds Krestin (0).
    /// </summary>
    [DefaultValue(WaterViscosityCorrelation.Meehan)]
    [DataContract(Name = "WaterViscosityCorrelation")]
    public enum WaterViscosityCorrelation
    {
        [EnumMember(Value = "Krestin")]
        [Description("Kestin, Khalifa, Abe, Grimes, Sookiazian and Wakeham (1978)")]
        Krestin,
        [EnumMember(Value = "McCain")]
        [Description("McCain (1990)")]
        McCain,
        [EnumMember(Value = "Meehan")]
        [Description("Meehan (1980)")]
        Meehan,
        [EnumMember(Value = "VanWingen")]
        [Description("Van Wingen (1950)")]
        VanWingen
    }
    #endregion

    #region WellInjectionType

    /// <summary>
    /// Values 0 to 7 in listed order, with InjectionPoint as the default.
    /// </summary>
    public enum WellInjectionType
    {
        InjectionPoint,
        GasLiftValve,
        GasLiftInjection,
        AdvanceGasLiftInjection,
        GasLiftDynamic,
        GasLiftStatic,
        AutomaticChemicalsInjection,
        Diluent,
    }

    #endregion WellInjectionType

    #region WellNodalPointPosition

    /// <summary>
    /// Has no DataContract. Upstream = 3 and Downstream = 4 continue after BottomHole (2), so no
    /// value is duplicated.
    /// </summary>
    public enum WellNodalPointPosition
    {
        [EnumMember(Value = "Undefined")]
        [Description("Undefined")]
        Undefined,
        [EnumMember(Value = "WellHead")]
        [Description("At Well Head")]
        WellHead,
        [EnumMember(Value = "BottomHole")]
        [Description("At Bottom Hole")]
        BottomHole,
        Upstream = 3,
        Downstream = 4,
    }

    #endregion WellNodalPointPosition

    #region WellType

    /// <summary>
    /// Counting from Production (0), ConcentricGasLift is 4 and Unassigned is 7, so the explicit
    /// Oil = 8 through AdvancedManifold = 14 continue without gaps or duplicates. Members from
    /// ConcentricGasLift on lack EnumMember.
    /// </summary>
    [DataContract(Name = "WellType")]
    public enum WellType
    {
        [EnumMember(Value = "Production")]
        [Description("Production")]
        Production,
        [EnumMember(Value = "Injection")]
        [Description("Injection")]
        Injection,
        [EnumMember(Value = "Advanced")]
        [Description("Advanced")]
        Advanced,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "enDirectHydraulicsPipelineWell")]
        [Description("enDirectHydraulicsPipelineWell")]
        enDirectHydraulicsPipelineWell,
        // Named by callers of another version; no value of this model sets them.
        ConcentricGasLift,
        DualString,
        SubSea,
        Unassigned,
        Oil = 8,
        Gas = 9,
        Water = 10,
        // Named by callers of another version; no value of this model sets them.
        Dumper = 11,
        NoWell = 12,
        FormationTesting = 13,
        AdvancedManifold = 14,
    }
    #endregion WellType

    #region WorkspaceType

    /// <summary>
    /// Network is 0 and Service is 12, all implicit up to that point.
    /// </summary>
    public enum WorkspaceType
    {
        Network,
        Well,
        Fluid,
        Unknown,
        Simulation,
        // The workspace (template) types the desktop and the model converter name.
        PipesimProdCalc,
        SpecificationTemplate,
        Default,
        Model2,
        SimulationStudy,
        // Named by callers of another version; no value of this model sets them.
        GasWell,
        OfflineSQLite,
        Service,
        /// <summary>
        /// NotDefined is an alias of Unknown (3), so it adds no value.
        /// </summary>
        NotDefined = Unknown,
        // Named by callers of another version; no value of this model sets them.
        B = 13,
        /// <summary>
        /// The explicit values from 13 keep these members clear of 0 to 12. Without them, the
        /// member after NotDefined = Unknown would take 4 and collide with Simulation.
        /// </summary>
        NodalAnalysis = 14,
        Dynamic = 15,
        RunSet = 16,
        Pdm = 17,
        Engineering = 18,
        Manipulator = 19,
    }
    #endregion

    #region ZoneType

    /// <summary>
    /// The contract name is ZoneType while the CLR name is ZoneMaterial, so serialized data carries
    /// ZoneType. The EnumMember values are lowercase, matching the member names.
    /// </summary>
    [DataContract(Name = "ZoneType")]
    public enum ZoneMaterial
    {
        [EnumMember(Value = "unknown")][Description("Unknown")] 
        unknown,

        [EnumMember(Value = "shale")][Description("Shale")] 
        shale,

        [EnumMember(Value = "sand")][Description("Sand")] 
        sand,

        [EnumMember(Value = "water")][Description("Water")] 
        water
    }

    #endregion

    /// <summary>
    /// Active object that is initialized with a set of feature codes and then answers whether the
    /// license for a given code is valid. Being internal, only this assembly can name it.
    /// </summary>
    internal interface ILicenseStatusProvider : Velroren.Production.Common.ActiveServices.ActiveObjects.IActiveObject { void InitializeLicenseStatus(IEnumerable<string> featureCodes); bool LicenseIsValid(string featureCode); }
}
