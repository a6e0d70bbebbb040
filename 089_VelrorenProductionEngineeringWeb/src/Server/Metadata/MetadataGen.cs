/*
 * Exposes five metadata-backed view types, each derived from WebApiType, that hand their five
 * constructor arguments straight to that base and add no fields of their own. Every property reads
 * one named entry through the inherited GetProperty, passing a string key equal to the property's
 * own name, so all data comes from the base instance on each read. Each class also publishes a
 * ClassName constant with a metadata# prefix that none of these classes reads. The four operation
 * classes repeat a common run of keys by hand instead of sharing them, so a change to one shared
 * key must be repeated in every class that declares it.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    /// <summary>
    /// Coverage tools skip this class; it has no branches, only a forwarding constructor and
    /// fixed-key lookups.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiItemView
        : WebApiType, IWebApiItemView
    {
        #region Constructors


        /// <summary>
        /// Passes every argument unchanged, and in the base constructor's order, to WebApiType and
        /// keeps nothing itself, so whatever the base does with a null store, metadata set, Uri or
        /// tag applies here unchanged.
        /// </summary>
        public WebApiItemView(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// As a const, this text is copied into each place that uses it at compile time, so code
        /// referring to ClassName only sees a changed value after it is rebuilt; the classes in
        /// this file never read their own ClassName.
        /// </summary>
        public const string ClassName = "metadata#ItemView_2017.1";

        /// <summary>
        /// Each getter in these classes calls GetProperty again on every read, since no result is
        /// cached here, so reading a property twice means two lookups in the base type.
        /// </summary>
        public IWebApiProperty FolderView
        {
            get
            {
                // The key is a plain string literal, not nameof, so renaming the C# property
                // leaves the lookup key as it was, while editing the literal changes which
                // metadata entry is read.
                return this.GetProperty("FolderView");
            }
        }

        public IWebApiProperty NetworkView
        {
            get
            {
                return this.GetProperty("NetworkView");
            }
        }

        public IWebApiProperty AssociatedNode
        {
            get
            {
                return this.GetProperty("AssociatedNode");
            }
        }

        /// <summary>
        /// Name appears with the same key in all five classes, each time as a separate property
        /// with its own lookup rather than a shared member defined in this file.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        /// <summary>
        /// X, Y, X1 and Y1 are four independent keys; reading one never fetches the others, so a
        /// caller needing a full pair must read both.
        /// </summary>
        public IWebApiProperty X
        {
            get
            {
                return this.GetProperty("X");
            }
        }

        public IWebApiProperty Y
        {
            get
            {
                return this.GetProperty("Y");
            }
        }

        /// <summary>
        /// X1 is its own key, not an offset from X; the value returned depends only on the entry
        /// stored under "X1".
        /// </summary>
        public IWebApiProperty X1
        {
            get
            {
                return this.GetProperty("X1");
            }
        }

        public IWebApiProperty Y1
        {
            get
            {
                return this.GetProperty("Y1");
            }
        }

        /// <summary>
        /// AnnotationOptions and AnnotationLocation are separate entries looked up independently,
        /// like every other key in this class.
        /// </summary>
        public IWebApiProperty AnnotationOptions
        {
            get
            {
                return this.GetProperty("AnnotationOptions");
            }
        }

        public IWebApiProperty AnnotationLocation
        {
            get
            {
                return this.GetProperty("AnnotationLocation");
            }
        }

        #endregion // Members
    }

    /// <summary>
    /// Excluded from coverage for the same reason as the item view: only forwarding and fixed-key
    /// lookups.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiNetworkSimOperation
        : WebApiType, IWebApiNetworkSimOperation
    {
        #region Constructors


        /// <summary>
        /// Same forwarding as the item view's constructor; only the derived type and the interface
        /// differ, so any checks on the arguments live in WebApiType.
        /// </summary>
        public WebApiNetworkSimOperation(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// Carries the same metadata# prefix as the other four ClassName constants, with the
        /// class-specific part written into the literal.
        /// </summary>
        public const string ClassName = "metadata#NetworkSimOperation_2017.1";

        /// <summary>
        /// UseSurfaceBoundaryConditions is the one key this operation declares that the other three
        /// operation classes do not; its remaining eleven properties form the common operation set.
        /// </summary>
        public IWebApiProperty UseSurfaceBoundaryConditions
        {
            get
            {
                return this.GetProperty("UseSurfaceBoundaryConditions");
            }
        }

        /// <summary>
        /// From Model through FlowRateConditionPressure, the same eleven keys appear in this same
        /// order in each of the four operation classes in this file.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return this.GetProperty("Model");
            }
        }

        /// <summary>
        /// OperationID is read like any other entry and returns an IWebApiProperty, not an
        /// identifier value, so callers get whatever the base lookup produces for that key.
        /// </summary>
        public IWebApiProperty OperationID
        {
            get
            {
                return this.GetProperty("OperationID");
            }
        }

        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        public IWebApiProperty Description
        {
            get
            {
                return this.GetProperty("Description");
            }
        }

        public IWebApiProperty Context
        {
            get
            {
                return this.GetProperty("Context");
            }
        }

        public IWebApiProperty Study
        {
            get
            {
                return this.GetProperty("Study");
            }
        }

        public IWebApiProperty Options
        {
            get
            {
                return this.GetProperty("Options");
            }
        }

        public IWebApiProperty UsePhaseRatio
        {
            get
            {
                return this.GetProperty("UsePhaseRatio");
            }
        }

        /// <summary>
        /// FlowRateCondition, FlowRateConditionTemperature and FlowRateConditionPressure are three
        /// separate entries; reading the condition does not bring the temperature or pressure with
        /// it.
        /// </summary>
        public IWebApiProperty FlowRateCondition
        {
            get
            {
                return this.GetProperty("FlowRateCondition");
            }
        }

        public IWebApiProperty FlowRateConditionTemperature
        {
            get
            {
                return this.GetProperty("FlowRateConditionTemperature");
            }
        }

        public IWebApiProperty FlowRateConditionPressure
        {
            get
            {
                // Last key of the common operation set, which closes this class; the three larger
                // operation classes below declare it too.
                return this.GetProperty("FlowRateConditionPressure");
            }
        }

        #endregion // Members
    }

    /// <summary>
    /// Excluded from coverage like the other classes here.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiFluidFlashOperation
        : WebApiType, IWebApiFluidFlashOperation
    {
        #region Constructors


        /// <summary>
        /// Forwards its arguments to WebApiType exactly as the other constructors in this file do.
        /// </summary>
        public WebApiFluidFlashOperation(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// Compile-time constant with the shared metadata# prefix; not read within this class.
        /// </summary>
        public const string ClassName = "metadata#FluidFlashOperation_2017.1";

        /// <summary>
        /// Pressure and Temperature are unqualified keys, distinct from FlowRateConditionPressure
        /// and FlowRateConditionTemperature further down; the two pairs are looked up independently
        /// and may hold different entries.
        /// </summary>
        public IWebApiProperty Pressure
        {
            get
            {
                return this.GetProperty("Pressure");
            }
        }

        public IWebApiProperty Temperature
        {
            get
            {
                return this.GetProperty("Temperature");
            }
        }

        /// <summary>
        /// MassEnthalpy, MassEntropy, MolarEnthalpy and MolarEntropy are four separate keys; none
        /// of them is computed here from another, each is read as stored.
        /// </summary>
        public IWebApiProperty MassEnthalpy
        {
            get
            {
                return this.GetProperty("MassEnthalpy");
            }
        }

        public IWebApiProperty MassEntropy
        {
            get
            {
                return this.GetProperty("MassEntropy");
            }
        }

        public IWebApiProperty MolarEnthalpy
        {
            get
            {
                return this.GetProperty("MolarEnthalpy");
            }
        }

        public IWebApiProperty MolarEntropy
        {
            get
            {
                return this.GetProperty("MolarEntropy");
            }
        }

        /// <summary>
        /// FlashType is the last key specific to this class; the properties after it repeat the
        /// common operation set.
        /// </summary>
        public IWebApiProperty FlashType
        {
            get
            {
                return this.GetProperty("FlashType");
            }
        }

        /// <summary>
        /// Start of the eleven shared keys, duplicated here rather than inherited, so a renamed
        /// shared key must be changed here as well as in the other operation classes.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return this.GetProperty("Model");
            }
        }

        public IWebApiProperty OperationID
        {
            get
            {
                return this.GetProperty("OperationID");
            }
        }

        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        public IWebApiProperty Description
        {
            get
            {
                return this.GetProperty("Description");
            }
        }

        public IWebApiProperty Context
        {
            get
            {
                return this.GetProperty("Context");
            }
        }

        public IWebApiProperty Study
        {
            get
            {
                return this.GetProperty("Study");
            }
        }

        public IWebApiProperty Options
        {
            get
            {
                return this.GetProperty("Options");
            }
        }

        /// <summary>
        /// UsePhaseRatio is read like the other shared keys; this class adds no logic linking it to
        /// the flow-rate entries.
        /// </summary>
        public IWebApiProperty UsePhaseRatio
        {
            get
            {
                return this.GetProperty("UsePhaseRatio");
            }
        }

        public IWebApiProperty FlowRateCondition
        {
            get
            {
                return this.GetProperty("FlowRateCondition");
            }
        }

        public IWebApiProperty FlowRateConditionTemperature
        {
            get
            {
                return this.GetProperty("FlowRateConditionTemperature");
            }
        }

        public IWebApiProperty FlowRateConditionPressure
        {
            get
            {
                return this.GetProperty("FlowRateConditionPressure");
            }
        }

        #endregion // Members
    }

    /// <summary>
    /// Excluded from coverage like the other classes here.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiESPDesignOperation
        : WebApiType, IWebApiESPDesignOperation
    {
        #region Constructors


        /// <summary>
        /// Forwards its arguments to WebApiType unchanged, adding no state.
        /// </summary>
        public WebApiESPDesignOperation(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// Compile-time constant with the shared metadata# prefix; not read within this class.
        /// </summary>
        public const string ClassName = "metadata#ESPDesignOperation_2017.1";

        /// <summary>
        /// OutletPressure is also declared, with the same key, on the model calibration class; each
        /// class does its own lookup on its own base instance.
        /// </summary>
        public IWebApiProperty OutletPressure
        {
            get
            {
                return this.GetProperty("OutletPressure");
            }
        }

        public IWebApiProperty DesignProductionRate
        {
            get
            {
                return this.GetProperty("DesignProductionRate");
            }
        }

        public IWebApiProperty PumpDepth
        {
            get
            {
                return this.GetProperty("PumpDepth");
            }
        }

        public IWebApiProperty DesignFrequency
        {
            get
            {
                return this.GetProperty("DesignFrequency");
            }
        }

        /// <summary>
        /// HasGasSeparator and GasSeparatorEfficiency are independent entries; this class does not
        /// tie the second to the first, so callers decide how to use them together.
        /// </summary>
        public IWebApiProperty HasGasSeparator
        {
            get
            {
                return this.GetProperty("HasGasSeparator");
            }
        }

        public IWebApiProperty GasSeparatorEfficiency
        {
            get
            {
                return this.GetProperty("GasSeparatorEfficiency");
            }
        }

        public IWebApiProperty UseStageByStageCalc
        {
            get
            {
                return this.GetProperty("UseStageByStageCalc");
            }
        }

        public IWebApiProperty HeadFactor
        {
            get
            {
                return this.GetProperty("HeadFactor");
            }
        }

        /// <summary>
        /// The key is spelled FlowrateFactor with a lower-case r, unlike the FlowRateCondition
        /// keys; GetProperty receives this exact text, so it must be kept as written.
        /// </summary>
        public IWebApiProperty FlowrateFactor
        {
            get
            {
                return this.GetProperty("FlowrateFactor");
            }
        }

        public IWebApiProperty PowerFactor
        {
            get
            {
                return this.GetProperty("PowerFactor");
            }
        }

        public IWebApiProperty UseViscosityCorrection
        {
            get
            {
                return this.GetProperty("UseViscosityCorrection");
            }
        }

        /// <summary>
        /// The Pump keys from PumpReference to PumpNumberStages are each a separate lookup; none is
        /// derived from another here.
        /// </summary>
        public IWebApiProperty PumpReference
        {
            get
            {
                return this.GetProperty("PumpReference");
            }
        }

        public IWebApiProperty PumpManufacturer
        {
            get
            {
                return this.GetProperty("PumpManufacturer");
            }
        }

        public IWebApiProperty PumpModel
        {
            get
            {
                return this.GetProperty("PumpModel");
            }
        }

        public IWebApiProperty PumpDiameter
        {
            get
            {
                return this.GetProperty("PumpDiameter");
            }
        }

        public IWebApiProperty PumpMaxFlowRate
        {
            get
            {
                return this.GetProperty("PumpMaxFlowRate");
            }
        }

        public IWebApiProperty PumpMinFlowRate
        {
            get
            {
                return this.GetProperty("PumpMinFlowRate");
            }
        }

        public IWebApiProperty PumpBaseFrequency
        {
            get
            {
                return this.GetProperty("PumpBaseFrequency");
            }
        }

        public IWebApiProperty PumpOperatingFrequency
        {
            get
            {
                return this.GetProperty("PumpOperatingFrequency");
            }
        }

        public IWebApiProperty PumpCatalogData
        {
            get
            {
                return this.GetProperty("PumpCatalogData");
            }
        }

        public IWebApiProperty PumpSeries
        {
            get
            {
                return this.GetProperty("PumpSeries");
            }
        }

        /// <summary>
        /// PumpNumberStages is returned as an IWebApiProperty like every other key, not as a
        /// number.
        /// </summary>
        public IWebApiProperty PumpNumberStages
        {
            get
            {
                return this.GetProperty("PumpNumberStages");
            }
        }

        public IWebApiProperty ReplacePumps
        {
            get
            {
                return this.GetProperty("ReplacePumps");
            }
        }

        public IWebApiProperty ViscosityCorrectionType
        {
            get
            {
                return this.GetProperty("ViscosityCorrectionType");
            }
        }

        /// <summary>
        /// Start of the eleven shared operation keys, repeated here in the same order as in the
        /// other operation classes.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return this.GetProperty("Model");
            }
        }

        public IWebApiProperty OperationID
        {
            get
            {
                return this.GetProperty("OperationID");
            }
        }

        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        public IWebApiProperty Description
        {
            get
            {
                return this.GetProperty("Description");
            }
        }

        public IWebApiProperty Context
        {
            get
            {
                return this.GetProperty("Context");
            }
        }

        public IWebApiProperty Study
        {
            get
            {
                return this.GetProperty("Study");
            }
        }

        public IWebApiProperty Options
        {
            get
            {
                return this.GetProperty("Options");
            }
        }

        public IWebApiProperty UsePhaseRatio
        {
            get
            {
                return this.GetProperty("UsePhaseRatio");
            }
        }

        public IWebApiProperty FlowRateCondition
        {
            get
            {
                return this.GetProperty("FlowRateCondition");
            }
        }

        public IWebApiProperty FlowRateConditionTemperature
        {
            get
            {
                return this.GetProperty("FlowRateConditionTemperature");
            }
        }

        public IWebApiProperty FlowRateConditionPressure
        {
            get
            {
                return this.GetProperty("FlowRateConditionPressure");
            }
        }

        /// <summary>
        /// Producer through GasliftSensitivity form a second block of seven keys that this class
        /// shares, in the same order, only with the model calibration class.
        /// </summary>
        public IWebApiProperty Producer
        {
            get
            {
                return this.GetProperty("Producer");
            }
        }

        public IWebApiProperty BranchTerminator
        {
            get
            {
                return this.GetProperty("BranchTerminator");
            }
        }

        public IWebApiProperty CalculationVariableType
        {
            get
            {
                return this.GetProperty("CalculationVariableType");
            }
        }

        /// <summary>
        /// CalcVariable and CalculationVariableType are two different keys, each with its own
        /// entry.
        /// </summary>
        public IWebApiProperty CalcVariable
        {
            get
            {
                return this.GetProperty("CalcVariable");
            }
        }

        public IWebApiProperty InflowFluidSensitivity
        {
            get
            {
                return this.GetProperty("InflowFluidSensitivity");
            }
        }

        public IWebApiProperty InflowSystemSensitivity
        {
            get
            {
                return this.GetProperty("InflowSystemSensitivity");
            }
        }

        public IWebApiProperty GasliftSensitivity
        {
            get
            {
                // Last property of this class; the model calibration class repeats the same
                // seven-key block at its end.
                return this.GetProperty("GasliftSensitivity");
            }
        }

        #endregion // Members
    }

    /// <summary>
    /// Excluded from coverage like the other classes here.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiModelCalibrationOperation
        : WebApiType, IWebApiModelCalibrationOperation
    {
        #region Constructors


        /// <summary>
        /// Forwards its arguments to WebApiType unchanged, adding no state.
        /// </summary>
        public WebApiModelCalibrationOperation(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        #endregion

        #region Members

        /// <summary>
        /// Compile-time constant with the shared metadata# prefix; not read within this class.
        /// </summary>
        public const string ClassName = "metadata#ModelCalibrationOperation_2017.1";

        /// <summary>
        /// GasFlowRate, LiquidFlowRate and MassFlowRate are three separate entries, and
        /// FlowRateType below is a fourth; this class does not pick one rate based on the type.
        /// </summary>
        public IWebApiProperty GasFlowRate
        {
            get
            {
                return this.GetProperty("GasFlowRate");
            }
        }

        public IWebApiProperty LiquidFlowRate
        {
            get
            {
                return this.GetProperty("LiquidFlowRate");
            }
        }

        public IWebApiProperty MassFlowRate
        {
            get
            {
                return this.GetProperty("MassFlowRate");
            }
        }

        public IWebApiProperty InletPressure
        {
            get
            {
                return this.GetProperty("InletPressure");
            }
        }

        public IWebApiProperty OutletPressure
        {
            get
            {
                return this.GetProperty("OutletPressure");
            }
        }

        public IWebApiProperty FlowRateType
        {
            get
            {
                return this.GetProperty("FlowRateType");
            }
        }

        /// <summary>
        /// WellLevelSurveyDataGuid and FlowlineSurveyDataGuid return IWebApiProperty like every
        /// other key here, not a Guid value.
        /// </summary>
        public IWebApiProperty WellLevelSurveyDataGuid
        {
            get
            {
                return this.GetProperty("WellLevelSurveyDataGuid");
            }
        }

        public IWebApiProperty FlowlineSurveyDataGuid
        {
            get
            {
                return this.GetProperty("FlowlineSurveyDataGuid");
            }
        }

        /// <summary>
        /// The ten WellSurvey keys through UseWellSurveyData each have a FlSurvey counterpart
        /// below; the two sets are read independently, so editing one side does not change the
        /// other.
        /// </summary>
        public IWebApiProperty WellSurveyName
        {
            get
            {
                return this.GetProperty("WellSurveyName");
            }
        }

        public IWebApiProperty WellSurveyOilRate
        {
            get
            {
                return this.GetProperty("WellSurveyOilRate");
            }
        }

        public IWebApiProperty WellSurveyGasRate
        {
            get
            {
                return this.GetProperty("WellSurveyGasRate");
            }
        }

        public IWebApiProperty WellSurveyWaterRate
        {
            get
            {
                return this.GetProperty("WellSurveyWaterRate");
            }
        }

        public IWebApiProperty WellSurveyWaterOilRatio
        {
            get
            {
                return this.GetProperty("WellSurveyWaterOilRatio");
            }
        }

        public IWebApiProperty WellSurveyWaterGasRatio
        {
            get
            {
                return this.GetProperty("WellSurveyWaterGasRatio");
            }
        }

        public IWebApiProperty WellSurveyComment
        {
            get
            {
                return this.GetProperty("WellSurveyComment");
            }
        }

        public IWebApiProperty WellSurveyType
        {
            get
            {
                return this.GetProperty("WellSurveyType");
            }
        }

        public IWebApiProperty WellSurveyPhase
        {
            get
            {
                return this.GetProperty("WellSurveyPhase");
            }
        }

        public IWebApiProperty UseWellSurveyData
        {
            get
            {
                return this.GetProperty("UseWellSurveyData");
            }
        }

        /// <summary>
        /// The FlSurvey keys use the Fl prefix exactly as written, and GetProperty receives that
        /// exact text.
        /// </summary>
        public IWebApiProperty FlSurveyName
        {
            get
            {
                return this.GetProperty("FlSurveyName");
            }
        }

        public IWebApiProperty FlSurveyOilRate
        {
            get
            {
                return this.GetProperty("FlSurveyOilRate");
            }
        }

        public IWebApiProperty FlSurveyGasRate
        {
            get
            {
                return this.GetProperty("FlSurveyGasRate");
            }
        }

        public IWebApiProperty FlSurveyWaterRate
        {
            get
            {
                return this.GetProperty("FlSurveyWaterRate");
            }
        }

        public IWebApiProperty FlSurveyWaterOilRatio
        {
            get
            {
                return this.GetProperty("FlSurveyWaterOilRatio");
            }
        }

        public IWebApiProperty FlSurveyWaterGasRatio
        {
            get
            {
                return this.GetProperty("FlSurveyWaterGasRatio");
            }
        }

        public IWebApiProperty FlSurveyComment
        {
            get
            {
                return this.GetProperty("FlSurveyComment");
            }
        }

        public IWebApiProperty FlSurveyType
        {
            get
            {
                return this.GetProperty("FlSurveyType");
            }
        }

        public IWebApiProperty FlSurveyPhase
        {
            get
            {
                return this.GetProperty("FlSurveyPhase");
            }
        }

        /// <summary>
        /// UseFlSurveyData is a separate entry from UseWellSurveyData; this class does not link
        /// either flag to the survey values it accompanies.
        /// </summary>
        public IWebApiProperty UseFlSurveyData
        {
            get
            {
                return this.GetProperty("UseFlSurveyData");
            }
        }

        public IWebApiProperty DefaultProfilePlotOption
        {
            get
            {
                return this.GetProperty("DefaultProfilePlotOption");
            }
        }

        /// <summary>
        /// SwapAngle is an independent entry with no relation to other keys enforced in this class.
        /// </summary>
        public IWebApiProperty SwapAngle
        {
            get
            {
                return this.GetProperty("SwapAngle");
            }
        }

        /// <summary>
        /// EnableOverrideTransferOptions and EnableOverrideSurveyData are separate flags; the
        /// Override transfer options below are read regardless of either flag's value.
        /// </summary>
        public IWebApiProperty EnableOverrideTransferOptions
        {
            get
            {
                return this.GetProperty("EnableOverrideTransferOptions");
            }
        }

        public IWebApiProperty EnableOverrideSurveyData
        {
            get
            {
                return this.GetProperty("EnableOverrideSurveyData");
            }
        }

        /// <summary>
        /// OverrideWellTransferOptions and OverrideFlowlineTransferOptions are two independent
        /// keys, one per side, in the same well-then-flowline order as the survey keys.
        /// </summary>
        public IWebApiProperty OverrideWellTransferOptions
        {
            get
            {
                return this.GetProperty("OverrideWellTransferOptions");
            }
        }

        public IWebApiProperty OverrideFlowlineTransferOptions
        {
            get
            {
                return this.GetProperty("OverrideFlowlineTransferOptions");
            }
        }

        /// <summary>
        /// Start of the eleven shared operation keys, duplicated here in the same order as in the
        /// other three operation classes.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return this.GetProperty("Model");
            }
        }

        public IWebApiProperty OperationID
        {
            get
            {
                return this.GetProperty("OperationID");
            }
        }

        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        public IWebApiProperty Description
        {
            get
            {
                return this.GetProperty("Description");
            }
        }

        public IWebApiProperty Context
        {
            get
            {
                return this.GetProperty("Context");
            }
        }

        public IWebApiProperty Study
        {
            get
            {
                return this.GetProperty("Study");
            }
        }

        public IWebApiProperty Options
        {
            get
            {
                return this.GetProperty("Options");
            }
        }

        public IWebApiProperty UsePhaseRatio
        {
            get
            {
                return this.GetProperty("UsePhaseRatio");
            }
        }

        public IWebApiProperty FlowRateCondition
        {
            get
            {
                return this.GetProperty("FlowRateCondition");
            }
        }

        public IWebApiProperty FlowRateConditionTemperature
        {
            get
            {
                return this.GetProperty("FlowRateConditionTemperature");
            }
        }

        public IWebApiProperty FlowRateConditionPressure
        {
            get
            {
                return this.GetProperty("FlowRateConditionPressure");
            }
        }

        /// <summary>
        /// Start of the seven-key block also declared on the ESP design class; each copy must keep
        /// the same key text.
        /// </summary>
        public IWebApiProperty Producer
        {
            get
            {
                return this.GetProperty("Producer");
            }
        }

        public IWebApiProperty BranchTerminator
        {
            get
            {
                return this.GetProperty("BranchTerminator");
            }
        }

        public IWebApiProperty CalculationVariableType
        {
            get
            {
                return this.GetProperty("CalculationVariableType");
            }
        }

        public IWebApiProperty CalcVariable
        {
            get
            {
                return this.GetProperty("CalcVariable");
            }
        }

        public IWebApiProperty InflowFluidSensitivity
        {
            get
            {
                return this.GetProperty("InflowFluidSensitivity");
            }
        }

        public IWebApiProperty InflowSystemSensitivity
        {
            get
            {
                return this.GetProperty("InflowSystemSensitivity");
            }
        }

        /// <summary>
        /// Final property in the file; like all others it just forwards its key to GetProperty on
        /// each read.
        /// </summary>
        public IWebApiProperty GasliftSensitivity
        {
            get
            {
                return this.GetProperty("GasliftSensitivity");
            }
        }

        #endregion // Members
    }
}
