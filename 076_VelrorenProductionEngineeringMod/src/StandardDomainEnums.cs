/*
 * Enumerations list the choice sets the engineering model stores and exchanges: fluid types,
 * correlations, calibration and design options, survey and elevation settings. On a type marked
 * [DataContract], a member's [EnumMember] gives its wire name, which is the identifier unless a
 * Value is set. Under DataContractSerializer, a member without [EnumMember] is outside the
 * contract and cannot be serialized. [Description] strings hold display text. Several enums mix
 * explicit and implied values, and a few give two names one value, so the numbers traced below
 * matter wherever values are cast, stored or compared.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    #region Enums

    /// <summary>
    /// Negative members mirror the positive ones with the same suffix. Negating a value gives its
    /// "Based on" partner: RP43_5thEd is 5 and Based_RP43_5thEd is -5. Estimated_API at 0 has no
    /// partner.
    /// </summary>
    [DataContract(Name = "APITestEdition")]
    public enum APITestEdition
    {
        [EnumMember]
        [Description("Based on Custom Values")]
        Based_Custom_Values = -8,

        [EnumMember]
        [Description("Based on 19B 1st Ed")]
        Based_A19B_1stEd = -7,

        [EnumMember]
        [Description("Based on RP43 C-33M")]
        Based_RP43_C_33M = -6,

        [EnumMember]
        [Description("Based on RP43 5th Ed")]
        Based_RP43_5thEd = -5,

        [EnumMember]
        [Description("Based on RP43 4th Ed")]
        Based_RP43_4thEd = -4,

        [EnumMember]
        [Description("Based on Unofficial 19B 1st Ed")]
        Based_Unofficial_19B_1st_Ed = -3,

        [EnumMember]
        [Description("Based on Unofficial C-33M")]
        Based_Unofficial_C_33M = -2,

        [EnumMember]
        [Description("Based on Unofficial API")]
        Based_Unofficial_API = -1,

        [EnumMember]
        [Description("Estimated API")]
        Estimated_API = 0,

        [EnumMember]
        [Description("Unofficial API")]
        Unofficial_API = 1,

        [EnumMember]
        [Description("Unofficial C-33M")]
        Unofficial_C_33M = 2,

        [EnumMember]
        [Description("Unofficial 19B 1st Ed")]
        Unofficial_19B_1st_Ed = 3,

        [EnumMember]
        [Description("RP43 4th Ed")]
        RP43_4thEd = 4,

        [EnumMember]
        [Description("RP43 5th Ed")]
        RP43_5thEd = 5,

        [EnumMember]
        [Description("RP43 C-33M")]
        RP43_C_33M = 6,

        [EnumMember]
        [Description("19B 1st Ed")]
        A19B_1stEd = 7,

        [EnumMember]
        [Description("Custom Values")]
        Custom_Values = 8,
        /// <summary>
        /// These take implied values after Custom_Values (8): ApiRP19Bedition2 is 9, the next three
        /// are 10 to 12, and None is 13. None of them carries [EnumMember], and because None is not
        /// zero, default(APITestEdition) is Estimated_API.
        /// </summary>
        ApiRP19Bedition2,
        ApiRP19Bedition2RestressingAllowed,
        ApiRP19Bedition2Section4,
        ApiRP19Bedition2Section4RestressingAllowed,
        // Named by callers of another version; no value of this model sets them.
        None,
    }

    [DataContract(Name = "AmbientFluidType")]
    public enum AmbientFluidType
    {
        [EnumMember]
        [Description("Air")]
        Air = 0,
        [EnumMember]
        [Description("Water")]
        Water = 1,
        // Named by callers of another version; no value of this model sets them.
        GroundProperties,
        /// <summary>
        /// SeaWater is 3, following the implied 2 of GroundProperties; neither is part of the
        /// contract.
        /// </summary>
        SeaWater,
    }

    [DataContract(Name = "AmbientTemperatureOptions")]
    public enum AmbientTemperatureOptions
    {
        [EnumMember]
        [Description("Input Single Value")]
        InputSingleValue = 0,
        [EnumMember]
        [Description("Input Multiple Values")]
        InputMultipleValues = 1,
        [EnumMember]
        [Description("Use Global Value")]
        UseGlobalValue = 2
    }

    /// <summary>
    /// Numbering starts with Cement at 0, so the fluid names shared with BoreholeFluidType sit one
    /// higher here. Mud is 1 here and 0 there, so casting AnnulusMaterialType.Mud to
    /// BoreholeFluidType yields Brine.
    /// </summary>
    [DataContract(Name = "AnnulusMaterialType")]
    public enum AnnulusMaterialType
    {
        [EnumMember]
        [Description("Cement")]
        Cement = 0,
        [EnumMember]
        [Description("Mud")]
        Mud = 1,
        [EnumMember]
        [Description("Brine")]
        Brine = 2,
        [EnumMember]
        [Description("Water")]
        Water = 3,
        [EnumMember]
        [Description("Gas")]
        Gas = 4,
        [EnumMember]
        [Description("Oil")]
        Oil = 5,
        [EnumMember]
        [Description("Diesel")]
        Diesel = 6,
        [EnumMember]
        [Description("Acid")]
        Acid = 7,
        /// <summary>
        /// Fracfluid takes the implied value 8 and has no [EnumMember].
        /// </summary>
        Fracfluid
    }

    /// <summary>
    /// This is not a data contract. KeslerLee (0) and LeeKesler (5) are distinct values. The
    /// numbering differs from CritPropMethod, where Pedersen is 4 and LeeKesler 6, so a cast
    /// between the two enums changes the method.
    /// </summary>
    public enum AcentricPropMethod
    {
        KeslerLee = 0,
        Edmister = 1,
        Thomassen = 2,
        Pedersen = 3,
        SingleCarbonNumber = 4,
        LeeKesler = 5
    }

    public enum BICsCorrelationType
    {
        PVTi = 0,
        OilAndGas1 = 1,
        OilAndGas2 = 2,
        OilAndGas3 = 3,
        OilAndGas4 = 4,
        Symmetry2021 = 5,
        // Named by callers of another version; no value of this model sets them.
        CoatsSmithBozzano,
        /// <summary>
        /// RedlichKwong and RedlichKwongVoljak are 7 and 8, following CoatsSmithBozzano at 6 after
        /// Symmetry2021 (5).
        /// </summary>
        RedlichKwong,
        RedlichKwongVoljak,
    }

    /// <summary>
    /// Wire names are fixed by Value, so renaming a member in code keeps its serialized name;
    /// values are implied, 0 to 2.
    /// </summary>
    [DataContract(Name = "BoosterDriveType")]
    public enum BoosterDriveType
    {
        [EnumMember(Value = "hydraulic")]
        [Description("Hydraulic Drive")]
        hydraulic,
        [EnumMember(Value = "elecOilCooled")]
        [Description("Electrical Oil cooled Drive")]
        elecOilCooled,
        [EnumMember(Value = "elecAirCooled")]
        [Description("Electrical Air cooled Drive")]
        elecAirCooled
    }

    /// <summary>
    /// Values are implied from 0 to 6, one below the ordinal shown in each Description: flowrate500
    /// is 2 and displays as "(3) 500".
    /// </summary>
    [DataContract(Name = "BoosterNominalFlowrate")]
    public enum BoosterNominalFlowrate
    {
        [EnumMember(Value = "flowrate100")] [Description("(1) 100")] flowrate100,
        [EnumMember(Value = "flowrate250")] [Description("(2) 250")] flowrate250,
        [EnumMember(Value = "flowrate500")] [Description("(3) 500")] flowrate500,
        [EnumMember(Value = "flowrate700")] [Description("(4) 700")] flowrate700,
        [EnumMember(Value = "flowrate1000")] [Description("(5) 1000")] flowrate1000,
        [EnumMember(Value = "flowrate1400")] [Description("(6) 1400")] flowrate1400,
        [EnumMember(Value = "flowrate2000")] [Description("(7) 2000")] flowrate2000,
    }

    [DataContract(Name = "BoosterType")]
    public enum BoosterType
    {
        [EnumMember(Value = "generic")]
        [Description("Generic multiphase booster")]
        generic,
        [EnumMember(Value = "melteToBooster")]
        [Description("MelteTo multiphase booster")]
        melteToBooster,
        [EnumMember(Value = "melteToWetGasCompressor")]
        [Description("MelteTo Wet Gas Compressor")]
        melteToWetGasCompressor,
        /// <summary>
        /// An [EnumMember] without Value gives Pump the wire name "Pump" and value 3. The unmarked
        /// members after it run 4 to 9, ending at WgcBooster, so the explicit 10 on
        /// AxialFlowInduction continues the count without a gap.
        /// </summary>
        [EnumMember] Pump,
        MultiphaseBoosterUp,
        MultiphasePumpUp,
        NetworkBooster,
        NetworkSeperatorBooster,
        TwoSubseaMultiphasePumps,
        WgcBooster,
        /// <summary>
        /// These two aliases reuse 1 and 2, so MelteToMultiphasePump == melteToBooster is true. A
        /// switch cannot list both as separate cases, and ToString on either value may return
        /// either name.
        /// </summary>
        MelteToMultiphasePump = melteToBooster,
        MelteToWetGasCompressor = melteToWetGasCompressor,
        AxialFlowInduction = 10,
    }

    [DataContract(Name = "BoreholeFluidType")]
    public enum BoreholeFluidType
    {
        [EnumMember]
        [Description("Mud")]
        Mud = 0,
        [EnumMember]
        [Description("Brine")]
        Brine = 1,
        [EnumMember]
        [Description("Water")]
        Water = 2,
        [EnumMember]
        [Description("Gas")]
        Gas = 3,
        [EnumMember]
        [Description("Oil")]
        Oil = 4,
        [EnumMember]
        [Description("Diesel")]
        Diesel = 5,
        [EnumMember]
        [Description("Acid")]
        Acid = 6,
        /// <summary>
        /// Fracfluid is 7 here, one below its value in AnnulusMaterialType, and has no
        /// [EnumMember].
        /// </summary>
        Fracfluid
    }

    [DataContract(Name = "BoundarySpec")]
    public enum BoundarySpec // The spec for the boundary pressure and properties
    {
        [EnumMember] conditionNone,
        [EnumMember] conditionPressure, // Boundary pressure specified
        [EnumMember] conditionFlowrate, // Boundary flowrate specified
        [EnumMember] conditionPressureFlowrate, // Boundary pressure and flowrate specified
        [EnumMember] conditionCurve, // Curve reference specified
        [EnumMember] conditionMassRates,
        [EnumMember] conditionMassRatesThenPressure,
    /// <summary>
    /// PressureTemperature is set to 7, the value after conditionMassRatesThenPressure (6), so the
    /// list runs without gaps to RateAndOilFraction at 9. These last three lack [EnumMember].
    /// </summary>
    PressureTemperature = 7,
    // Named by the desktop (063); no model sets them.
    Undefined = 8,
    RateAndOilFraction = 9,
    }

    [DataContract(Name = "CalcVariableType")]
    public enum CalcVariableType
    {
        [EnumMember]
        [Description("Inlet Pressure")]
        calcInletPressure = 0,
        [EnumMember]
        [Description("Outlet Pressure")]
        calcOutletPressure = 1,
        [EnumMember]
        [Description("Flowrate")]
        calcFlowrate = 2,
        [EnumMember]
        [Description("Custom")]
        calcCustom = 3,
        /// <summary>
        /// Python and none are explicitly 4 and 5 and are in the contract; since none is not zero,
        /// default(CalcVariableType) is calcInletPressure.
        /// </summary>
        [EnumMember] Python = 4,
        [EnumMember] none = 5,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember]
        [Description("System")]
        calcSystem = 6,
        /// <summary>
        /// Property is 7 and, without [EnumMember], stays outside the contract.
        /// </summary>
        Property = 7,
    }

    [DataContract(Name = "CalculateSpecifyTypes")]
    public enum CalculateSpecifyTypes
    {
        [EnumMember]
        [Description("Calculate")]
        Calculate = 0,
        [EnumMember]
        [Description("Specify")]
        Specify = 1
    }

    [DataContract(Name = "CalibrationFluidType")]
    public enum CalibrationFluidType
    {
        [EnumMember]
        [Description("Oil")]
        Oil = 0,
        [EnumMember]
        [Description("Gas")]
        Gas = 1,

        // A dead oil (124's black-oil calibration plots).
        Dead = 2
    }

    [DataContract(Name = "CalibrationMode")]
    public enum CalibrationMode
    {
        /// <summary>
        /// Wire names contain a space ("Single Point"), unlike the identifiers;
        /// UseCalibrationFactor takes the implied value 2.
        /// </summary>
        [EnumMember(Value = "Single Point")]
        SinglePoint = 0,
        [EnumMember(Value = "Multi Point")]
        MultiPoint = 1,
        // Named by callers of another version; no value of this model sets them.
        UseCalibrationFactor,
    }

    /// <summary>
    /// Density is 1 and OFVF 2 here, but 0 and 1 in CalibrationType, so casting
    /// CalibrationType.Density (0) to this enum gives GasSaturation.
    /// </summary>
    [DataContract(Name = "CalibrationPointDataType")]
    public enum CalibrationPointDataType
    {
        [EnumMember]
        GasSaturation = 0,
        [EnumMember]
        Density = 1,
        [EnumMember]
        OFVF = 2,
        [EnumMember]
        Compressibility = 3,
        [EnumMember]
        GasViscosity = 4,
        [EnumMember]
        OilViscosity = 5
    }

    [DataContract(Name = "CalibrationProcessType")]
    public enum CalibrationProcessType
    {
        [EnumMember]
        [Description("Data Matching")]
        DataMatching = 0,
        [EnumMember]
        [Description("Correlation Comparison")]
        CorrelationComparison = 1,
        /// <summary>
        /// Initialization is 2 and has no [EnumMember].
        /// </summary>
        Initialization = 2,
    }

    [DataContract(Name = "CalibrationType")]
    public enum CalibrationType
    {
        [EnumMember]
        Density = 0,
        [EnumMember]
        OFVF = 1,
        // Named by callers of another version; no value of this model sets them.
        Multi,
        /// <summary>
        /// Single is 3, after the implied 2 of Multi.
        /// </summary>
        Single,
    }
    /// <summary>
    /// Success comes last with value 2, so a zero-initialised CanDeleteErrorCode reads as
    /// CannotDeleteType, not Success.
    /// </summary>
    public enum CanDeleteErrorCode
    {
        CannotDeleteType,
        CannotDeleteInstance,
        Success
    }

    public enum CharacterizationSystem
    {
        PVTi = 0,
        DBR = 1,
        Multiflash = 2
    }

    [DataContract(Name = "CheckValveOptions")]
    public enum CheckValveOptions
    {
        [EnumMember]
        [Description("None")]
        None = 0,
        [EnumMember]
        [Description("Block Forward")]
        BlockForward = 1,
        [EnumMember]
        [Description("Block Reverse")]
        BlockReverse = 2,
        /// <summary>
        /// For value 3 the identifier, wire name and display text all differ: Off in code, "Both"
        /// when serialized, "Blocked" when shown.
        /// </summary>
        [EnumMember(Value = "Both")]
        [Description("Blocked")]
        Off = 3
    }

    [DataContract(Name = "ChokeCriticalCorrelation")]
    public enum ChokeCriticalCorrelation
    {
        [EnumMember]
        Mechanistic = 0,
        [EnumMember]
        Gilbert = 1,
        [EnumMember]
        Ros = 2,
        [EnumMember]
        Achong = 3,
        [EnumMember]
        Baxendell = 4,
        [EnumMember]
        Ashford = 5,
        [EnumMember]
        Poetbeck = 6,
        [EnumMember]
        Omana = 7,
        [EnumMember]
        Pilehvari = 8
    }

    /// <summary>
    /// Names shared with ChokeCriticalCorrelation carry different values here. Ashford is 2 here
    /// and 5 there; only Mechanistic is 0 in both.
    /// </summary>
    [DataContract(Name = "ChokeSubCriticalCorrelation")]
    public enum ChokeSubCriticalCorrelation
    {
        [EnumMember]
        Mechanistic = 0,
        [EnumMember]
        API14b = 1,
        [EnumMember]
        Ashford = 2
    }

    [DataContract(Name = "CompletionRatioType")]
    public enum CompletionRatioType
    {
        [EnumMember]
        [Description("Ratio")]
        Ratio = 0,
        [EnumMember]
        [Description("Absolute")]
        Absolute = 1
    }

    /// <summary>
    /// This enum has no [DataContract]. CalculatePws, Flowing and Transient are explicitly 2 to 4,
    /// with no [EnumMember].
    /// </summary>
    public enum CompletionTestType
    {
        [EnumMember]
        [Description("Multipoint")]
        Multipoint = 0,
        [EnumMember]
        [Description("Isochronal")]
        Isochronal = 1,
        CalculatePws = 2,
        Flowing = 3,
        Transient = 4
    }

    public enum ComponentType
    {
        Aqueous = 0,
        Hydrocarbon = 1,
        NonHydrocarbon = 2,
        UserDefined = 3
    }

    /// <summary>
    /// Numbering starts at 1, so default(CompositionPPMethod) is 0, a value no member names; PP1 is
    /// 4.
    /// </summary>
    [DataContract(Name = "CompositionPPMethod")]
    public enum CompositionPPMethod
    {
        [EnumMember]
        [Description("Interpolate")]
        Interpolate = 1,
        [EnumMember]
        [Description("Hybrid")]
        Hybrid = 2,
        [EnumMember]
        [Description("Rigorous")]
        Rigorous = 3,
        [EnumMember] PP1 = 4
    }

    /// <summary>
    /// Wire names are "on", "off" and "auto"; Yes is 0 and therefore the default.
    /// </summary>
    [DataContract(Name = "CompositionSingleComponent")]
    public enum CompositionSingleComponent
    {
        [EnumMember(Value = "on")]
        [Description("Yes")]
        Yes = 0,
        [EnumMember(Value = "off")]
        [Description("No")]
        No = 1,
        [EnumMember(Value = "auto")]
        [Description("Automatic")]
        Automatic = 2
    }

    /// <summary>
    /// Numbering also starts at 1 here, so 0 names no member. The member called Default is 4, not
    /// the value default(CompositionTHMethod) gives.
    /// </summary>
    [DataContract(Name = "CompositionTHMethod")]
    public enum CompositionTHMethod
    {
        [EnumMember]
        [Description("Interpolate")]
        Interpolate = 1,
        [EnumMember]
        [Description("Hybrid")]
        Hybrid = 2,
        [EnumMember]
        [Description("Rigorous")]
        Rigorous = 3,
        [EnumMember] Default = 4
    }

    public enum ConstraintItemEnumType
    {
        Well = 0,
        Source = 1,
        Sink = 2,
        Branch = 3
    }

    [DataContract(Name = "CorrelationType")]
    public enum CorrelationType
    {
        [EnumMember]
        VerticalMultiPhase = 0,
        [EnumMember]
        HorizontalMultiPhase = 1,
        [EnumMember]
        SinglePhase = 2
    }

    [DataContract(Name = "CorrosionAnswer")]
    public enum CorrosionAnswer
    {
        [EnumMember(Value = "Yes")]
        [Description("Yes/Unknown")]
        YesUnknown = 0,
        [EnumMember]
        [Description("No")]
        No = 1,
        /// <summary>
        /// "Yes" on the wire maps to YesUnknown (0). The member Yes is 2 and lacks [EnumMember], so
        /// it has no wire form and never comes back from serialized data.
        /// </summary>
        Yes = 2,
    }

    /// <summary>
    /// Wire names are upper-case ("DEWAARD", "TPA", "NONE"), independent of the identifiers; Custom
    /// is 4 and outside the contract.
    /// </summary>
    [DataContract(Name = "CorrosionModel")]
    public enum CorrosionModel
    {
        [EnumMember(Value = "DEWAARD")]
        [Description("de Waard (1995)")]
        deWaard1995 = 0,
        [EnumMember(Value = "TPA")]
        [Description("TPA")]
        Tpa = 1,
        [EnumMember(Value = "NONE")]
        [Description("None")]
        None = 2,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "DEFAULT")]
        [Description("Default")]
        Default = 3,
        Custom = 4,
    }

    /// <summary>
    /// LeeKesler is 6 here and 5 in AcentricPropMethod, and KeslerLee is 0 in both.
    /// </summary>
    public enum CritPropMethod
    {
        KeslerLee = 0,
        Cavett = 1,
        RiaziDaubert = 2,
        Winn = 3,
        Pedersen = 4,
        SingleCarbonNumber = 5,
        LeeKesler = 6
    }

    /// <summary>
    /// The [DefaultValue] on the type names BeggsAndRobinson, which is also 0 and so equals
    /// default(DeadOilViscosityCorrelation). Values are implied from 0 to 8, ending at UserTable.
    /// </summary>
    [DataContract(Name = "DeadOilViscosityCorrelation")]
    [DefaultValue(DeadOilViscosityCorrelation.BeggsAndRobinson)]
    public enum DeadOilViscosityCorrelation
    {
        [EnumMember]
        [Description("Beggs and Robinson (1975)")]
        BeggsAndRobinson,
        [EnumMember]
        [Description("De Ghetto, Paone and Villa (1995)")]
        DeGhetto,
        [EnumMember]
        [Description("Elsharkawy and Alikhan (1999)")]
        Elsharkawy,
        [EnumMember]
        [Description("Glaso (1980)")]
        Glaso,
        [EnumMember]
        [Description("Hossain, Sarica, Zhang, Rhyne and Greenhill (2005)")]
        Hossain,
        [EnumMember]
        [Description("Kartoatmodjo and Schmidt (1994)")]
        Kartoatmodjo,
        [EnumMember]
        [Description("Petrosky and Farshad (1998)")]
        PetroskyFarshad,
        [EnumMember]
        [Description("User 2 Point")]
        User2Point,
        [EnumMember]
        [Description("User Table")]
        UserTable
    };

    /// <summary>
    /// The first six members carry only [Description], so under this contract only Unknown (6),
    /// Pressure (7) and Temperature (8) can be serialized.
    /// </summary>
    [DataContract(Name = "DefaultProfilePlot")]
    public enum DefaultProfilePlot
    {
        [Description("Default")]
        Default = 0,
        [Description("Elevation Vs Pressure")]
        ElevationVsPressure = 1,
        [Description("Elevation Vs Temperature")]
        ElevationVsTemperature = 2,
        [Description("Pressure Vs Total Distance")]
        PressureVsTotal_Distance = 3,
        [Description("Temperature Vs Total Distance")]
        TemperatureVsTotal_Distance = 4,
        [Description("Measured distance Vs Pressure")]
        MeasuredDistanceVsPressure = 5,
        [EnumMember] Unknown = 6,
        [EnumMember] Pressure = 7,
        [EnumMember] Temperature = 8,
        /// <summary>
        /// From NotApplicable the values are implied, 9 up to WellHeadDepth at 21, so the explicit
        /// 22 and 23 continue the count. Inserting a member above FlowRate would give two names the
        /// value 22.
        /// </summary>
        NotApplicable,
        Back,
        Front,
        FrontPressure,
        FrontTemperature,
        FrontTemperatureMeasuredDepth,
        ElevationAboveSea,
        MeasuredDepth,
        MeasuredDepthPressure,
        Response,
        Sensitivity,
        TotalMeasuredDepth,
        WellHeadDepth,
        FlowRate = 22,
        PhaseFlowRates = 23,
    }

    [DataContract(Name = "DesignMethodType")]
    public enum DesignMethodType
    {
        [EnumMember]
        [Description("IpoSurfaceClose")]
        IpoSurfaceClose = 0,
        [EnumMember]
        [Description("IpoPtMinMax")]
        IpoPtMinMax = 1,
        [EnumMember]
        [Description("PpoDesign")]
        PpoDesign = 2,
        [EnumMember] PoMinIpoMax = 3,
        /// <summary>
        /// OptimizeInjection follows PoMinIpoMax as 4 and is outside the contract.
        /// </summary>
        OptimizeInjection,
    }

    [DataContract(Name = "DesignSpacingType")]
    public enum DesignSpacingType
    {
        [EnumMember]
        [Description("NewSpacing")]
        NewSpacing = 0,
        [EnumMember]
        [Description("CurrentSpacing")]
        CurrentSpacing = 1,
        [EnumMember]
        [Description("OptimumDepth")]
        OptimumDepth = 2,
        [EnumMember]
        [Description("ValvePortDepth")]
        ValvePortDepth = 3,
        /// <summary>
        /// None, NotSet and NotUsed are 4, 5 and 6 and in the contract, while Design is 7 outside
        /// it.
        /// </summary>
        [EnumMember] None = 4,
        [EnumMember] NotSet = 5,
        [EnumMember] NotUsed = 6,
        Design = 7,
    }

    /// <summary>
    /// This enum has no [DataContract]. VerticalDeviation carries the wire name "OriginalRKB" and
    /// the display text "Vertical".
    /// </summary>
    public enum DeviationSurveyType
    {
        [EnumMember(Value = "OriginalRKB")]
        [Description("Vertical")]
        VerticalDeviation = 0,
        [EnumMember]
        [Description("Two Dimensional")]
        TwoDimensional = 1,
        [EnumMember]
        [Description("Three Dimensional")]
        ThreeDimensional = 2,
        None = 3,
        /// <summary>
        /// Nil is an alias of None; both are 3, so they compare equal and cannot be separate switch
        /// cases. Tabular is then 4, and the explicit values run on to NotSet at 9.
        /// </summary>
        Nil = None,
        Tabular = 4,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember]
        [Description("Deviation")]
        Deviation = 5,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember]
        [Description("Trajectory")]
        Trajectory = 6,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember]
        [Description("Vertical Well")]
        VerticalWell = 7,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember]
        [Description("Dependent")]
        Dependent = 8,
        NotSet = 9,
    }

    /// <summary>
    /// Values are implied, 0 to 2. Serialized data reads back only while the wire strings stay
    /// exactly as written in these attributes.
    /// </summary>
    [DataContract(Name = "DistanceType")]
    public enum DistanceType
    {
        [EnumMember(Value = "MeasuredDistance")]
        measuredDistance,
        [EnumMember(Value = "HorizontalDistance")]
        horizontalDistance,
        [EnumMember(Value = "VertialDistance")]
        verticalDistance
    }

    [DataContract(Name = "DistributedCompletionType")]
    public enum DistributedCompletionType
    {
        [EnumMember]
        SSJoshi = 0,
        [EnumMember]
        PSSBabuOdeh = 1,
        [EnumMember]
        VerticalPI = 2,
        [EnumMember]
        HorizontalPI = 3,
        /// <summary>
        /// SSBabuOdeh is 4, a separate value from PSSBabuOdeh at 1.
        /// </summary>
        [EnumMember] SSBabuOdeh = 4
    }

    public enum DrawdownPressureOption
    {
        DrawdownPressure,
        DrawdownToReservoirPressureRatio,
        DrawdownToAOFPRateRatio
    }

    public enum ElevationError
    // Error check
    {
        ErrorFree,
        OutOfRange,
        UnderWater,
        Other,

        // The names the GIS network view (069) gives.
        DataNotFound,
        /// <summary>
        /// These aliases reuse 0 and 1, so NoError == ErrorFree and RasterAreaNotCovered ==
        /// OutOfRange; DataNotFound is 4, after Other.
        /// </summary>
        NoError = ErrorFree,
        RasterAreaNotCovered = OutOfRange
    }
    /// <summary>
    /// The first four values are implied, 0 to 3, and the last two are set explicitly to 4 and 5,
    /// continuing the count.
    /// </summary>
    public enum ElevationSourceType { srtm3, astergdem, Esri, SimpleClippedRaster,
        // Named by callers of another version; no value of this model sets them.
        GoogleMaps = 4, ETOPO1 = 5 };
    #endregion
}
