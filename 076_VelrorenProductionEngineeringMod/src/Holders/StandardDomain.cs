// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Used in GroupEntitySeabedImpl.cs.
    internal static partial class ADOGConstants
    {
        /// <summary>
        /// Const fields are compile-time constants. Each use is replaced by the literal text when
        /// the consuming file is compiled, so these members can also appear in switch case labels
        /// and attribute arguments. Every value here keeps the Col_ prefix and the lower camel case
        /// of its suffix, so an ordinal comparison against Col_Id or COL_ID would not match Col_id.
        /// </summary>
        internal const string Col_constraintType = "Col_constraintType";
        internal const string Col_id = "Col_id";
        /// <summary>
        /// The insert/update date and user quartet recurs under other spellings: InsertDate in
        /// Attributes, DataItem_InsertDate in ODM_GENERIC, NU_INSERT_TIME in CommonProps, and
        /// further forms in R.Names, SdeItemsViewCols and HelperFunctions. The texts differ between
        /// these groups, so a constant from one group does not equal its counterpart in another.
        /// </summary>
        internal const string Col_insertDate = "Col_insertDate";
        internal const string Col_insertUser = "Col_insertUser";
        internal const string Col_name = "Col_name";
        internal const string Col_operationId = "Col_operationId";
        internal const string Col_updateDate = "Col_updateDate";
        internal const string Col_updateUser = "Col_updateUser";
    }

    // Used in ESPSeabedImplAccessor.HeadFactorToMinFlowRateConditions.cs.
    internal static partial class ATTRIBUTE_NAMES
    {
        /// <summary>
        /// HEADFACTOR, MAXFLOWRATE and MINFLOWRATE have no underscores, while Attributes spells
        /// HEAD_FACTOR, MAX_FLOWRATE and MIN_FLOWRATE with them. Only MANUFACTURER is the same text
        /// in both classes, so the two groups cannot be swapped for each other.
        /// </summary>
        internal const string HEADFACTOR = "HEADFACTOR";
        internal const string ISPOWERCORRECTIONCALCULATED = "ISPOWERCORRECTIONCALCULATED";
        internal const string MANUFACTURER = "MANUFACTURER";
        internal const string MAXFLOWRATE = "MAXFLOWRATE";
        internal const string MINFLOWRATE = "MINFLOWRATE";
    }

    // Used in PumpSeabedImplAccessor.cs.
    internal static partial class AbstractConcreteGenericEquipmentData
    {
        /// <summary>
        /// The _ENUM ending sets this value apart from the C_..._PROPERTYNAME shape used by
        /// EquipmentSeabed, NamedObjectDataSeabed, ObjectDataSeabed and PumpDataSeabed. A suffix
        /// test on _PROPERTYNAME therefore skips it.
        /// </summary>
        internal const string C_BASEEQUIPMENTTYPE_ENUM = "C_BASEEQUIPMENTTYPE_ENUM";
    }

    // Used in GISSettingsSeabedImplAccessor.cs.
    internal static partial class AbstractGISSettingsImplAccessor
    {
        /// <summary>
        /// Both values begin with lowercase propertyName_. The PropertyName members of the nested
        /// classes in GISArcGISLayerPropertyConstants start with a capital letter, so a
        /// case-sensitive comparison keeps the two sets apart.
        /// </summary>
        internal const string propertyName_BaseID = "propertyName_BaseID";
        internal const string propertyName_BaseMap = "propertyName_BaseMap";
    }

    // Used in BoundaryPairSeabedImplAccessor.PressureToWaterCutConditions.cs.
    internal static partial class AbstractGeneratedImpl
    {
        /// <summary>
        /// The class is declared partial, so other declarations in this namespace may add members
        /// to it. A second DbaoFeature in any part would be a duplicate-member compile error rather
        /// than an override.
        /// </summary>
        internal const string DbaoFeature = "DbaoFeature";
    }

    // Used in WellHeadSeabedImplAccessor.QueryProcessor.cs.
    internal static partial class AbstractWellHeadSeabedImplAccessor
    {
        internal static partial class EquipmentMetaData
        {
            internal static partial class Attribute
            {
                /// <summary>
                /// The full path is
                /// AbstractWellHeadSeabedImplAccessor.EquipmentMetaData.Attribute.CLASSTYPEName.
                /// Its text differs only in case from
                /// WellHeadAccessorMetaData.Attribute.ClassTypeName, so StringComparison.Ordinal
                /// tells the two apart and OrdinalIgnoreCase does not.
                /// </summary>
                internal const string CLASSTYPEName = "CLASSTYPEName";
            }
        }
    }

    // Used in CoatingHeatTransferSeabedImplAccessor.cs.
    internal static partial class AccessorConstants
    {
        /// <summary>
        /// IdQueryParameter is a different text from the IdParameter members of Strings and
        /// SdeItemsViewCols and from HelperFunctions.IdParameterName. These are separate strings,
        /// not aliases.
        /// </summary>
        internal const string IdQueryParameter = "IdQueryParameter";
    }

    // Used in FlowlineGeothermalSurveySeabedImpl.cs.
    internal static partial class AllModelDictionaries
    {
        /// <summary>
        /// Members are kept in ordinal (code-unit) order. Several values use a doubled underscore
        /// (DTS__CHANNELS, FLOWLINE__ITEM, ID__ITEM, INSERT__START__DEPTH, MEASURED__DEPTH) and
        /// must be typed exactly that way, because a single-underscore spelling is a different
        /// string.
        /// </summary>
        internal const string ADDITIONAL_DEPTH = "ADDITIONAL_DEPTH";
        internal const string AVERAGE_DEPTH_OF_SENSORS = "AVERAGE_DEPTH_OF_SENSORS";
        internal const string CONSIDER_PRESSURE_DROP = "CONSIDER_PRESSURE_DROP";
        internal const string CREATION_INFO = "CREATION_INFO";
        internal const string DTS__CHANNELS = "DTS__CHANNELS";
        internal const string FEATURE_TYPE = "FEATURE_TYPE";
        internal const string FLOWLINE__ITEM = "FLOWLINE__ITEM";
        internal const string ID__ITEM = "ID__ITEM";
        internal const string INSERTION_END_DEPTH = "INSERTION_END_DEPTH";
        internal const string INSERTION_STEPS = "INSERTION_STEPS";
        /// <summary>
        /// This value uses the INSERT stem and doubled underscores, while INSERTION_END_DEPTH and
        /// INSERTION_STEPS use INSERTION and single ones. Ordinal order still puts it after them:
        /// at the seventh character, 'I' (0x49) precedes '_' (0x5F).
        /// </summary>
        internal const string INSERT__START__DEPTH = "INSERT__START__DEPTH";
        internal const string INTEGRATION_TIME_LAP = "INTEGRATION_TIME_LAP";
        internal const string LAYOUT = "LAYOUT";
        internal const string MEASURED__DEPTH = "MEASURED__DEPTH";
        /// <summary>
        /// Same text as FacadeModelObjectInterface.NOTES.
        /// </summary>
        internal const string NOTES = "NOTES";
        internal const string PROJECT = "PROJECT";
        internal const string RADIAL_GAP_OF_THE_ANNULUS = "RADIAL_GAP_OF_THE_ANNULUS";
    }

    // Used in FluidViewExtensions.cs.
    internal static partial class AppSettingsStrings
    {
        /// <summary>
        /// The value is used as a key name. Reading a setting with it looks up exactly this text,
        /// with case preserved.
        /// </summary>
        internal const string FluidTuningConfigKey = "FluidTuningConfigKey";
    }

    // Used in ValidationService.Implementation.cs.
    internal static partial class ApplicationStates
    {
        /// <summary>
        /// ApplicationStates, OnePipeFeatureFlagConstants, ProgressKeys and WkspAccessor serve the
        /// same consumer. None of their values coincide, so each names a distinct key.
        /// </summary>
        internal const string ApplicationIsActive = "ApplicationIsActive";
    }

    // Used in ConnectionSeabedImplAccessor.cs.
    internal static partial class AssociationNames
    {
        internal const string METHOD_CONNECTIONPOINT_CONNECTION = "METHOD_CONNECTIONPOINT_CONNECTION";
        /// <summary>
        /// Same text as AttributeNames.METHOD_CONNECTION_MEASUREMENTPOINTS, so either constant can
        /// be compared against the other and they test equal.
        /// </summary>
        internal const string METHOD_CONNECTION_MEASUREMENTPOINTS = "METHOD_CONNECTION_MEASUREMENTPOINTS";
    }

    // Used in FetkovitchEquationModelSeabedImplAccessor.cs.
    internal static partial class AttributeName
    {
        /// <summary>
        /// AttributeName has ABANDON_DURING_DRILLING with no prefix, while PropertyName uses
        /// COMPLETION_ABANDON_DURING_DRILLING. ABSOLUTE_OPEN_FLOW_POTENTIAL, ALTERNATE_OF,
        /// COMPLETION_ID, ID and N_EXPONENT are identical texts in both classes.
        /// </summary>
        internal const string ABANDON_DURING_DRILLING = "ABANDON_DURING_DRILLING";
        internal const string ABSOLUTE_OPEN_FLOW_POTENTIAL = "ABSOLUTE_OPEN_FLOW_POTENTIAL";
        internal const string ALTERNATE_OF = "ALTERNATE_OF";
        internal const string COMPLETION_ID = "COMPLETION_ID";
        /// <summary>
        /// AttributeName (singular) and AttributeNames (plural) are different classes, yet both
        /// declare ID and NAME with equal texts.
        /// </summary>
        internal const string ID = "ID";
        /// <summary>
        /// Capital NAME here differs only in case from PropertyName.Name.
        /// </summary>
        internal const string NAME = "NAME";
        internal const string N_EXPONENT = "N_EXPONENT";
    }

    // Used in CompositionalFluidSeabedImplAccessor.QueryFromCriteria.cs, ConnectionSeabedImplAccessor.cs, DistributedCompletionModelSeabedImplAccessor.GravelPackSkinToLocationXPosConditions.cs, ForchheimerCompletionModelSeabedImplAccessor.cs and others.
    internal static partial class AttributeNames
    {
        /// <summary>
        /// The ATTRIBUTE_ members come in START/END pairs: STARTEQUIPMENT/ENDEQUIPMENT,
        /// STARTPORT/ENDPORT, and the ST_ forms with and without KEY. NetworkElementTypes has
        /// ATTRIBUTE_VALUE_STARTEQUIPMENT and ATTRIBUTE_VALUE_ENDEQUIPMENT, which differ from these
        /// by the VALUE_ segment.
        /// </summary>
        internal const string ATTRIBUTE_ENDEQUIPMENT = "ATTRIBUTE_ENDEQUIPMENT";
        internal const string ATTRIBUTE_ENDPORT = "ATTRIBUTE_ENDPORT";
        internal const string ATTRIBUTE_ID = "ATTRIBUTE_ID";
        internal const string ATTRIBUTE_NAME = "ATTRIBUTE_NAME";
        internal const string ATTRIBUTE_NETWORK = "ATTRIBUTE_NETWORK";
        internal const string ATTRIBUTE_NETWORKELEMENTTYPE = "ATTRIBUTE_NETWORKELEMENTTYPE";
        internal const string ATTRIBUTE_STARTEQUIPMENT = "ATTRIBUTE_STARTEQUIPMENT";
        internal const string ATTRIBUTE_STARTPORT = "ATTRIBUTE_STARTPORT";
        /// <summary>
        /// The ST_ forms sort after ATTRIBUTE_STARTPORT. After the common ATTRIBUTE_ST, 'A' (0x41)
        /// comes before '_' (0x5F), so any new member must be placed by that rule to keep ordinal
        /// order.
        /// </summary>
        internal const string ATTRIBUTE_ST_ENDEQUIPMENT = "ATTRIBUTE_ST_ENDEQUIPMENT";
        internal const string ATTRIBUTE_ST_ENDEQUIPMENTKEY = "ATTRIBUTE_ST_ENDEQUIPMENTKEY";
        internal const string ATTRIBUTE_ST_STARTEQUIPMENT = "ATTRIBUTE_ST_STARTEQUIPMENT";
        internal const string ATTRIBUTE_ST_STARTEQUIPMENTKEY = "ATTRIBUTE_ST_STARTEQUIPMENTKEY";
        internal const string ATTRIBUTE_UNIQUEID = "ATTRIBUTE_UNIQUEID";
        internal const string ATTRIBUTE_UNIQUENUMBER = "ATTRIBUTE_UNIQUENUMBER";
        /// <summary>
        /// The AttributeName_ members are mixed case after the prefix. They sort after every
        /// all-capital ATTRIBUTE_ member because at the second character 't' (0x74) follows 'T'
        /// (0x54).
        /// </summary>
        internal const string AttributeName_BariumIon = "AttributeName_BariumIon";
        internal const string AttributeName_BicarbonateIon = "AttributeName_BicarbonateIon";
        internal const string AttributeName_BromideIon = "AttributeName_BromideIon";
        internal const string AttributeName_CalciumIon = "AttributeName_CalciumIon";
        internal const string AttributeName_ChlorideIon = "AttributeName_ChlorideIon";
        internal const string AttributeName_CompositionalFluidSeabed = "AttributeName_CompositionalFluidSeabed";
        internal const string AttributeName_IronIon = "AttributeName_IronIon";
        internal const string AttributeName_MagnesiumIon = "AttributeName_MagnesiumIon";
        internal const string AttributeName_PotassiumIon = "AttributeName_PotassiumIon";
        /// <summary>
        /// AttributeName_Richardsonkoiw and AttributeName_Richardsonkwio differ only in the order
        /// of their last letters. BlackOilFluidSeabedAccessor keeps the same stems but puts
        /// AttributeName at the end (RichardsonkoiwAttributeName), so none of these texts are equal
        /// across the two classes.
        /// </summary>
        internal const string AttributeName_Richardsonkoiw = "AttributeName_Richardsonkoiw";
        internal const string AttributeName_Richardsonkwio = "AttributeName_Richardsonkwio";
        internal const string AttributeName_SaltWaterDensity = "AttributeName_SaltWaterDensity";
        internal const string AttributeName_SaltWaterSalinity = "AttributeName_SaltWaterSalinity";
        internal const string AttributeName_SaltWaterTemperature = "AttributeName_SaltWaterTemperature";
        internal const string AttributeName_ShowAllComponents = "AttributeName_ShowAllComponents";
        internal const string AttributeName_SodiumIon = "AttributeName_SodiumIon";
        internal const string AttributeName_StrontiumIon = "AttributeName_StrontiumIon";
        internal const string AttributeName_SulphateIon = "AttributeName_SulphateIon";
        internal const string AttributeName_TotalDissolvedSolids = "AttributeName_TotalDissolvedSolids";
        /// <summary>
        /// Three spellings exist for this setting: AttributeName_UseBraunerUllmanEquation here,
        /// UseBraunerUllmanEquationAttributeName in BlackOilFluidSeabedAccessor, and
        /// USEBRAUNERULLMAN in AttributeSeabedNames. The same split applies to UserWatercutCutOff
        /// and to VandUserk1/k2.
        /// </summary>
        internal const string AttributeName_UseBraunerUllmanEquation = "AttributeName_UseBraunerUllmanEquation";
        internal const string AttributeName_UseTunedFractions = "AttributeName_UseTunedFractions";
        internal const string AttributeName_UserWatercutCutOff = "AttributeName_UserWatercutCutOff";
        internal const string AttributeName_VandUserk1 = "AttributeName_VandUserk1";
        internal const string AttributeName_VandUserk2 = "AttributeName_VandUserk2";
        /// <summary>
        /// CHARGENO sorts after every AttributeName_ member because 'C' follows 'A'.
        /// Variable.CHARGE_NO, which has an underscore, is a different text.
        /// </summary>
        internal const string CHARGENO = "CHARGENO";
        /// <summary>
        /// COEFFICIENT_A and COEFFICIENT_F are the same texts as PropertyNames.COEFFICIENT_A and
        /// COEFFICIENT_F. ESPSeabed instead uses ATTR_COEFFICIENTA with no underscore before the
        /// letter.
        /// </summary>
        internal const string COEFFICIENT_A = "COEFFICIENT_A";
        internal const string COEFFICIENT_F = "COEFFICIENT_F";
        /// <summary>
        /// DIAMETER equals Variable.DIAMETER. ENTRANCE_HOLE_DIAMETER is not
        /// Variable.ENT_HOLE_DIAMETER, which abbreviates the first word.
        /// </summary>
        internal const string DIAMETER = "DIAMETER";
        internal const string ENTRANCE_HOLE_DIAMETER = "ENTRANCE_HOLE_DIAMETER";
        /// <summary>
        /// Mixed-case members here sort among the capital ones by code unit. For example,
        /// HARDWARE_TYPE precedes HorizontalWellLength because 'A' (0x41) precedes 'o' (0x6F), and
        /// LONGNAME precedes LiquidPI for the same reason.
        /// </summary>
        internal const string GasWellModel = "GasWellModel";
        internal const string GravelPackSkin = "GravelPackSkin";
        internal const string GravelPackTunnel = "GravelPackTunnel";
        /// <summary>
        /// Same text as Variable.HARDWARE_TYPE. ParameterNames.GUN_HARDWARE_TYPE is longer and does
        /// not compare equal.
        /// </summary>
        internal const string HARDWARE_TYPE = "HARDWARE_TYPE";
        internal const string HorizontalWellLength = "HorizontalWellLength";
        internal const string ID = "ID";
        internal const string LONGNAME = "LONGNAME";
        internal const string LiquidPI = "LiquidPI";
        internal const string LocationEccen = "LocationEccen";
        internal const string LocationXPos = "LocationXPos";
        internal const string METHOD_CONNECTION_MEASUREMENTPOINTS = "METHOD_CONNECTION_MEASUREMENTPOINTS";
        /// <summary>
        /// Same text as PropertyNames.MODEL_ERROR.
        /// </summary>
        internal const string MODEL_ERROR = "MODEL_ERROR";
        internal const string MODIFIED_API_ENTRANCE_HOLE_DIAMETER = "MODIFIED_API_ENTRANCE_HOLE_DIAMETER";
        internal const string NAME = "NAME";
        internal const string SIBLING_WELL_ID = "SIBLING_WELL_ID";
        /// <summary>
        /// Here the SingleBranchOperation suffixes are in capitals (DESCRIPTION, NAME, ...).
        /// PropertyDescriptors mostly uses mixed case (Description) and sometimes other words
        /// (NumberPoints for NUMPOINTS, FolderId for FOLDERTAG). Only BGCOLOR, BinVersion,
        /// OBJECTTYPE, REQUIREDOBJID and VBALLOWED are identical in both classes.
        /// </summary>
        internal const string SingleBranchOperationBGCOLOR = "SingleBranchOperationBGCOLOR";
        /// <summary>
        /// The BTEXT members sort before SingleBranchOperationBinVersion because, after the shared
        /// B, capital 'T' (0x54) precedes lowercase 'i' (0x69). BinVersion is the one mixed-case
        /// suffix in this capital run.
        /// </summary>
        internal const string SingleBranchOperationBTEXTBOLD = "SingleBranchOperationBTEXTBOLD";
        internal const string SingleBranchOperationBTEXTITALIC = "SingleBranchOperationBTEXTITALIC";
        internal const string SingleBranchOperationBTEXTSTRIKEOUT = "SingleBranchOperationBTEXTSTRIKEOUT";
        internal const string SingleBranchOperationBTEXTUNDERLINE = "SingleBranchOperationBTEXTUNDERLINE";
        internal const string SingleBranchOperationBinVersion = "SingleBranchOperationBinVersion";
        internal const string SingleBranchOperationCALCULATIONTYPE = "SingleBranchOperationCALCULATIONTYPE";
        internal const string SingleBranchOperationCONFLICTTYPE = "SingleBranchOperationCONFLICTTYPE";
        internal const string SingleBranchOperationDATASTRING = "SingleBranchOperationDATASTRING";
        internal const string SingleBranchOperationDATECREATED = "SingleBranchOperationDATECREATED";
        internal const string SingleBranchOperationDESCRIPTION = "SingleBranchOperationDESCRIPTION";
        internal const string SingleBranchOperationDOWNSTREAMPARAMS = "SingleBranchOperationDOWNSTREAMPARAMS";
        internal const string SingleBranchOperationEDGE = "SingleBranchOperationEDGE";
        internal const string SingleBranchOperationENABLED = "SingleBranchOperationENABLED";
        internal const string SingleBranchOperationERRORMESSAGE = "SingleBranchOperationERRORMESSAGE";
        internal const string SingleBranchOperationFOLDERTAG = "SingleBranchOperationFOLDERTAG";
        internal const string SingleBranchOperationFROMMODEL = "SingleBranchOperationFROMMODEL";
        internal const string SingleBranchOperationINTEGERENGINEID = "SingleBranchOperationINTEGERENGINEID";
        internal const string SingleBranchOperationLASTFLAGSUPDATEDATE = "SingleBranchOperationLASTFLAGSUPDATEDATE";
        internal const string SingleBranchOperationLASTMODELDATAUPDATEDATE = "SingleBranchOperationLASTMODELDATAUPDATEDATE";
        internal const string SingleBranchOperationLASTUPDATEDBY = "SingleBranchOperationLASTUPDATEDBY";
        internal const string SingleBranchOperationLASTUPDATETYPE = "SingleBranchOperationLASTUPDATETYPE";
        internal const string SingleBranchOperationLINK = "SingleBranchOperationLINK";
        internal const string SingleBranchOperationMODIFIEDDATE = "SingleBranchOperationMODIFIEDDATE";
        internal const string SingleBranchOperationNAME = "SingleBranchOperationNAME";
        internal const string SingleBranchOperationNUMPOINTS = "SingleBranchOperationNUMPOINTS";
        internal const string SingleBranchOperationOBJECTTYPE = "SingleBranchOperationOBJECTTYPE";
        internal const string SingleBranchOperationPARAMSDATA = "SingleBranchOperationPARAMSDATA";
        internal const string SingleBranchOperationREQUIREDOBJID = "SingleBranchOperationREQUIREDOBJID";
        internal const string SingleBranchOperationTEXTCOLOR = "SingleBranchOperationTEXTCOLOR";
        internal const string SingleBranchOperationTEXTFONT = "SingleBranchOperationTEXTFONT";
        internal const string SingleBranchOperationUPSTREAMPARAMS = "SingleBranchOperationUPSTREAMPARAMS";
        internal const string SingleBranchOperationVBALLOWED = "SingleBranchOperationVBALLOWED";
        /// <summary>
        /// Same text as DomainObjectInterface.TIMESTAMP and PropertyNames.TIMESTAMP.
        /// </summary>
        internal const string TIMESTAMP = "TIMESTAMP";
        internal const string UID = "UID";
        /// <summary>
        /// Same text as PropertyNames.UNITS_SYSTEM.
        /// </summary>
        internal const string UNITS_SYSTEM = "UNITS_SYSTEM";
        internal const string WELL_MAY_SHUT_IN = "WELL_MAY_SHUT_IN";
        internal const string WELL_this_NAME = "WELL_this_NAME";
    }

    // Used in GISLayerProperty.cs.
    internal static partial class AttributePaths
    {
        /// <summary>
        /// DisplayOrder and IsVisible are shorter texts than
        /// StarfishConstants.GISLayerPropertyDisplayOrderPropertyName and
        /// NamedItemIsVisiblePropertyName. The two holders are not interchangeable.
        /// </summary>
        internal const string DisplayOrder = "DisplayOrder";
        /// <summary>
        /// Equal to ModelProperty_Name.DurableId, Constants.PropertyName.DurableId and
        /// _AttributeTexts.DurableId. Ref.PropDurableId, StringConstants.OdtObject_DurableId and
        /// Variable.DURABLE__ID are different texts.
        /// </summary>
        internal const string DurableId = "DurableId";
        internal const string GISArcGISLayerProperty = "GISArcGISLayerProperty";
        internal const string GISShapeFileLayerProperty = "GISShapeFileLayerProperty";
        internal const string GISWMSLayerProperty = "GISWMSLayerProperty";
        internal const string IsVisible = "IsVisible";
        internal const string Model = "Model";
    }

    // Used in CompositionalFluidSeabedImplAccessor.UseBraunerUllmanEquationToVandUserk2Conditions.cs.
    internal static partial class AttributeSeabedNames
    {
        /// <summary>
        /// BRAUNERULLMANID is EntitySeabedNames.BRAUNERULLMAN with ID appended. A StartsWith test
        /// on the entity text therefore also matches this attribute text.
        /// </summary>
        internal const string BRAUNERULLMANID = "BRAUNERULLMANID";
        internal const string USEBRAUNERULLMAN = "USEBRAUNERULLMAN";
        /// <summary>
        /// These values are all capitals with no separators and no prefix. They differ from the
        /// AttributeName_ forms in AttributeNames and from the ...AttributeName forms in
        /// BlackOilFluidSeabedAccessor, even ignoring case.
        /// </summary>
        internal const string USERWATERCUTCUTOFF = "USERWATERCUTCUTOFF";
        internal const string USETUNEDFRACTIONS = "USETUNEDFRACTIONS";
        internal const string VANDUSERK1 = "VANDUSERK1";
        internal const string VANDUSERK2 = "VANDUSERK2";
    }

    // Used in WellOptimizerOperationSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class AttributeTypes
    {
        /// <summary>
        /// Every value is lower camel case, and the list is in ordinal order. That puts
        /// maxBeanSizePerWell through maxSpeedPerWell before maximumCO2, because after max a
        /// capital letter (0x41 to 0x5A) precedes 'i' (0x69). The min/minimum group below follows
        /// the same rule.
        /// </summary>
        internal const string accelerateBranchConstraints = "accelerateBranchConstraints";
        internal const string chokeBeanSize = "chokeBeanSize";
        internal const string compareToOriginalSettings = "compareToOriginalSettings";
        internal const string controlValuesPerCurve = "controlValuesPerCurve";
        internal const string dampingFactor = "dampingFactor";
        internal const string dampingThreshold = "dampingThreshold";
        internal const string espFrequency = "espFrequency";
        internal const string failureTolerance = "failureTolerance";
        internal const string forceIntoLowestValve = "forceIntoLowestValve";
        internal const string fullTraverse = "fullTraverse";
        internal const string gasliftRate = "gasliftRate";
        internal const string ignoreGlobalConstrains = "ignoreGlobalConstrains";
        internal const string ignoreLocalConstrains = "ignoreLocalConstrains";
        internal const string initialWellheadPressure = "initialWellheadPressure";
        internal const string injectionGasRate = "injectionGasRate";
        internal const string lastPwiSaved = "lastPwiSaved";
        internal const string linkToTolerance = "linkToTolerance";
        internal const string liquidRate = "liquidRate";
        internal const string maxBeanSizePerWell = "maxBeanSizePerWell";
        internal const string maxFrequencyPerWell = "maxFrequencyPerWell";
        internal const string maxGasliftPerWell = "maxGasliftPerWell";
        /// <summary>
        /// maxIterationsConstraint/maxIterationsPressure and toleranceConstraint/tolerancePressure
        /// share the Constraint and Pressure endings. Each is still a separate member with its own
        /// text.
        /// </summary>
        internal const string maxIterationsConstraint = "maxIterationsConstraint";
        internal const string maxIterationsPressure = "maxIterationsPressure";
        internal const string maxSpeedPerWell = "maxSpeedPerWell";
        internal const string maximumCO2 = "maximumCO2";
        internal const string maximumH2S = "maximumH2S";
        internal const string maximumLiquidRate = "maximumLiquidRate";
        internal const string maximumOilRate = "maximumOilRate";
        internal const string maximumProducedGasRate = "maximumProducedGasRate";
        internal const string maximumRestarts = "maximumRestarts";
        internal const string maximumTotalGOR = "maximumTotalGOR";
        internal const string maximumTotalGasRate = "maximumTotalGasRate";
        internal const string maximumWaterRate = "maximumWaterRate";
        internal const string minBeanSizePerWell = "minBeanSizePerWell";
        internal const string minFrequencyPerWell = "minFrequencyPerWell";
        internal const string minGasliftPerWell = "minGasliftPerWell";
        internal const string minSpeedPerWell = "minSpeedPerWell";
        internal const string minimumTotalGasRate = "minimumTotalGasRate";
        internal const string networkSolveOnly = "networkSolveOnly";
        /// <summary>
        /// The three optimizerMax members differ only after that prefix. Their order (Function,
        /// Iterations, NoProgress) is plain ordinal order.
        /// </summary>
        internal const string optimizerMaxFunction = "optimizerMaxFunction";
        internal const string optimizerMaxIterations = "optimizerMaxIterations";
        internal const string optimizerMaxNoProgress = "optimizerMaxNoProgress";
        internal const string pcpSpeed = "pcpSpeed";
        /// <summary>
        /// Value power is a single lowercase word. It sorts after pcpSpeed because 'c' precedes
        /// 'o'.
        /// </summary>
        internal const string power = "power";
        internal const string pressureValuesPerWell = "pressureValuesPerWell";
        internal const string searchConverganceTolerance = "searchConverganceTolerance";
        internal const string searchMarginGradient = "searchMarginGradient";
        internal const string searchMinGasRate = "searchMinGasRate";
        internal const string searchMinPower = "searchMinPower";
        internal const string searchPowerMarginGradient = "searchPowerMarginGradient";
        internal const string solverTolerance = "solverTolerance";
        internal const string stableFlowMargin = "stableFlowMargin";
        internal const string toleranceConstraint = "toleranceConstraint";
        internal const string tolerancePressure = "tolerancePressure";
        internal const string useCurrentControlParameters = "useCurrentControlParameters";
        internal const string useLastKnownWellheadPressures = "useLastKnownWellheadPressures";
        internal const string useRestartFiles = "useRestartFiles";
        internal const string verboseMessages = "verboseMessages";
    }

    // Used in BoundaryPairSeabedImplAccessor.cs, CompressorCatalogDataSeabedImpl.cs, SingleBranchOperationSeabedImpl.cs, StudySeabedImpl.cs.
    internal static partial class Attributes
    {
        /// <summary>
        /// Ordinal order here puts all-capital names before mixed-case names that begin with the
        /// same letter. For example, ID and IS_PUBLIC come before Id and InsertDate, and
        /// Justifications sits where its name sorts.
        /// </summary>
        internal const string CATALOG_DATABASE = "CATALOG_DATABASE";
        /// <summary>
        /// Not equal to Tables.COMPRESSOR_CATALOG_DATA; this value carries an extra _ID.
        /// </summary>
        internal const string COMPRESSOR_CATALOG_DATA_ID = "COMPRESSOR_CATALOG_DATA_ID";
        internal const string DATE_MODIFIED = "DATE_MODIFIED";
        /// <summary>
        /// DESCRIPTION and Description (and ID/Id, NAME/Name below) are separate members that
        /// differ only in case. Ordinal equality keeps each pair distinct, but a dictionary built
        /// with StringComparer.OrdinalIgnoreCase would treat each pair as one key.
        /// </summary>
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string Description = "Description";
        internal const string ENTRY_DATE_TIME = "ENTRY_DATE_TIME";
        internal const string HEAD_FACTOR = "HEAD_FACTOR";
        internal const string ID = "ID";
        internal const string IS_PUBLIC = "IS_PUBLIC";
        /// <summary>
        /// Equal to PropertyNames.Id, PropertyEnum.Id, R.Names.Id and
        /// CommonDictionaryCacheScheme.ColumnName.Id.
        /// </summary>
        internal const string Id = "Id";
        /// <summary>
        /// InsertDate, InsertUser, UpdateDate and UpdateUser are the same texts as the like-named
        /// members of R.Names, R.SeabedNames and SdeItemsViewCols.
        /// </summary>
        internal const string InsertDate = "InsertDate";
        internal const string InsertUser = "InsertUser";
        internal const string IpmChatterDamageImage0 = "IpmChatterDamageImage0";
        internal const string IpmFlickerNoiseText0 = "IpmFlickerNoiseText0";
        internal const string IpmTurbulentNoiseText0 = "IpmTurbulentNoiseText0";
        internal static partial class Justifications
        {
            /// <summary>
            /// Nested, so the full name is Attributes.Justifications.UsedInGeneratedCode. As a
            /// const string it is accepted wherever C# requires a compile-time constant, such as an
            /// attribute argument.
            /// </summary>
            internal const string UsedInGeneratedCode = "UsedInGeneratedCode";
        }
        internal const string MANUFACTURER = "MANUFACTURER";
        internal const string MAX_FLOWRATE = "MAX_FLOWRATE";
        internal const string MIN_FLOWRATE = "MIN_FLOWRATE";
        internal const string MODEL_NUMBER = "MODEL_NUMBER";
        /// <summary>
        /// Every MainLoopBundleBoundaryPair member starts with the text of
        /// EntityTypes.MainLoopBundleBoundaryPair followed by a property word. For example,
        /// MainLoopBundleBoundaryPairDepth is that prefix plus Depth, so a StartsWith test on the
        /// entity-type text matches the whole group.
        /// </summary>
        internal const string MainLoopBundleBoundaryPairBeanSize = "MainLoopBundleBoundaryPairBeanSize";
        internal const string MainLoopBundleBoundaryPairBundleSeaGap = "MainLoopBundleBoundaryPairBundleSeaGap";
        internal const string MainLoopBundleBoundaryPairComment = "MainLoopBundleBoundaryPairComment";
        internal const string MainLoopBundleBoundaryPairCreationDate = "MainLoopBundleBoundaryPairCreationDate";
        internal const string MainLoopBundleBoundaryPairDataProvenance = "MainLoopBundleBoundaryPairDataProvenance";
        internal const string MainLoopBundleBoundaryPairDateModified = "MainLoopBundleBoundaryPairDateModified";
        internal const string MainLoopBundleBoundaryPairDepth = "MainLoopBundleBoundaryPairDepth";
        internal const string MainLoopBundleBoundaryPairDescription = "MainLoopBundleBoundaryPairDescription";
        internal const string MainLoopBundleBoundaryPairEssential = "MainLoopBundleBoundaryPairEssential";
        internal const string MainLoopBundleBoundaryPairHeating = "MainLoopBundleBoundaryPairHeating";
        internal const string MainLoopBundleBoundaryPairHeight = "MainLoopBundleBoundaryPairHeight";
        internal const string MainLoopBundleBoundaryPairInternalId = "MainLoopBundleBoundaryPairInternalId";
        internal const string MainLoopBundleBoundaryPairIterations = "MainLoopBundleBoundaryPairIterations";
        internal const string MainLoopBundleBoundaryPairMaterial = "MainLoopBundleBoundaryPairMaterial";
        internal const string MainLoopBundleBoundaryPairNodeXDist = "MainLoopBundleBoundaryPairNodeXDist";
        internal const string MainLoopBundleBoundaryPairNodeXFarfield = "MainLoopBundleBoundaryPairNodeXFarfield";
        internal const string MainLoopBundleBoundaryPairNodeXNearfield = "MainLoopBundleBoundaryPairNodeXNearfield";
        internal const string MainLoopBundleBoundaryPairNodeYDist = "MainLoopBundleBoundaryPairNodeYDist";
        internal const string MainLoopBundleBoundaryPairNodeYFarfield = "MainLoopBundleBoundaryPairNodeYFarfield";
        internal const string MainLoopBundleBoundaryPairNodeYNearfield = "MainLoopBundleBoundaryPairNodeYNearfield";
        internal const string MainLoopBundleBoundaryPairOverallLength = "MainLoopBundleBoundaryPairOverallLength";
        internal const string MainLoopBundleBoundaryPairOverallWidth = "MainLoopBundleBoundaryPairOverallWidth";
        internal const string MainLoopBundleBoundaryPairRadial = "MainLoopBundleBoundaryPairRadial";
        internal const string MainLoopBundleBoundaryPairRecordId = "MainLoopBundleBoundaryPairRecordId";
        internal const string MainLoopBundleBoundaryPairRow = "MainLoopBundleBoundaryPairRow";
        internal const string MainLoopBundleBoundaryPairSpoolId = "MainLoopBundleBoundaryPairSpoolId";
        internal const string MainLoopBundleBoundaryPairThermalDataId = "MainLoopBundleBoundaryPairThermalDataId";
        internal const string MainLoopBundleBoundaryPairTimeModified = "MainLoopBundleBoundaryPairTimeModified";
        internal const string MainLoopBundleBoundaryPairVelrorenInternalName = "MainLoopBundleBoundaryPairVelrorenInternalName";
        internal const string MainLoopBundleBoundaryPairVelrorenPublicName = "MainLoopBundleBoundaryPairVelrorenPublicName";
        internal const string MainLoopBundleBoundaryPairWidth = "MainLoopBundleBoundaryPairWidth";
        internal const string MainLoopBundleBoundaryPairWsLink = "MainLoopBundleBoundaryPairWsLink";
        /// <summary>
        /// NAME and Name form a case-only pair, like DESCRIPTION/Description and ID/Id above.
        /// </summary>
        internal const string NAME = "NAME";
        internal const string Name = "Name";
        /// <summary>
        /// OWNER_ID equals DataParameters.OWNER_ID. PARENT_ID is shorter than
        /// ModelConstants.ENTITY_ATTRIBUTE_NAME_PARENT_ID and not equal to it.
        /// </summary>
        internal const string OWNER_ID = "OWNER_ID";
        internal const string PARENT_ID = "PARENT_ID";
        internal const string Study = "Study";
        /// <summary>
        /// Same text as FluidSeabedImplAccessorResources.TABLE_NAME.
        /// </summary>
        internal const string TABLE_NAME = "TABLE_NAME";
        internal const string UpdateDate = "UpdateDate";
        internal const string UpdateUser = "UpdateUser";
        /// <summary>
        /// VERSION_INFO and VersionInfo are not a case-only pair; the underscore keeps them apart
        /// even under OrdinalIgnoreCase. VERSION_INFO equals the VERSION_INFO members of
        /// DataColumns, DatabaseCommon.PropertyNames, LocalizationIds.DomainObjectAttributeNames
        /// and SystemFields.
        /// </summary>
        internal const string VERSION_INFO = "VERSION_INFO";
        internal const string VersionInfo = "VersionInfo";
        internal const string WktWorkspaceRootC = "WktWorkspaceRootC";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class BackingAttributeConstants
    {
        /// <summary>
        /// One of several holders serving the same consumer, alongside ConstraintNameConstants,
        /// DomainObjectConstants, RateConstraintItemConstants, ParameterType and the flow-rate
        /// KeyAttributeName holders. ImplId appears nowhere else in this file.
        /// </summary>
        internal const string ImplId = "ImplId";
    }

    // Used in BasicDeviationSurveySeabedImplAccessor.cs.
    internal static partial class BasicDeviationSurveyFacade
    {
        internal static partial class Properties
        {
            /// <summary>
            /// Shared with Schema_BasicDeviationSurvey.Attributes as equal texts:
            /// ms_CALCULATION_METHOD, ms_HEAD_REFERENCE, ms_MD_KILLOFF, ms_MD_REFERENCE and
            /// ms_Version. Only this class has ms_Comment, ms_ID, ms_Name, ms_OwnerId and
            /// ms_StartedByUserName; only the schema has ms_DOG_ID.
            /// </summary>
            internal const string ms_CALCULATION_METHOD = "ms_CALCULATION_METHOD";
            /// <summary>
            /// ms_Comment sorts between two capital names: 'A' (0x41) precedes 'o' (0x6F) and 'C'
            /// precedes 'H'. The order is therefore ms_CALCULATION_METHOD, ms_Comment,
            /// ms_HEAD_REFERENCE.
            /// </summary>
            internal const string ms_Comment = "ms_Comment";
            internal const string ms_HEAD_REFERENCE = "ms_HEAD_REFERENCE";
            internal const string ms_ID = "ms_ID";
            internal const string ms_MD_KILLOFF = "ms_MD_KILLOFF";
            internal const string ms_MD_REFERENCE = "ms_MD_REFERENCE";
            internal const string ms_Name = "ms_Name";
            internal const string ms_OwnerId = "ms_OwnerId";
            internal const string ms_StartedByUserName = "ms_StartedByUserName";
            internal const string ms_Version = "ms_Version";
        }
    }

    // Used in BlackOilFluidSeabedImplAccessor.COFractionToDeadOilViscosity2Conditions.cs.
    internal static partial class BlackOilFluidImpl
    {
        internal const string TablePrefix2 = "TablePrefix2";
        internal const string ValueParameterName = "ValueParameterName";
    }

    // Used in BlackOilFluidSeabedImplAccessor.QueryFromCriteria.cs.
    internal static partial class BlackOilFluidSeabedAccessor
    {
        /// <summary>
        /// Every member except EntityName ends in AttributeName, and the text includes that suffix.
        /// GORAttributeName, for instance, is not the same string as Configuration.GOR or
        /// CompleteAttributeName.Injector.GOR.
        /// </summary>
        internal const string APIAttributeName = "APIAttributeName";
        /// <summary>
        /// CO2FractionAttributeName precedes COFractionAttributeName because the digit 2 (0x32)
        /// sorts before F (0x46).
        /// </summary>
        internal const string CO2FractionAttributeName = "CO2FractionAttributeName";
        /// <summary>
        /// COFractionAttributeName and the DeadOil members down to DeadOilViscosity2AttributeName
        /// are equal to the like-named members of SeabedEntities.BlackOilFluidSeabedImplEntities.
        /// </summary>
        internal const string COFractionAttributeName = "COFractionAttributeName";
        internal const string DeadOilDensityAttributeName = "DeadOilDensityAttributeName";
        internal const string DeadOilTemperature1AttributeName = "DeadOilTemperature1AttributeName";
        internal const string DeadOilTemperature2AttributeName = "DeadOilTemperature2AttributeName";
        internal const string DeadOilViscosity1AttributeName = "DeadOilViscosity1AttributeName";
        internal const string DeadOilViscosity2AttributeName = "DeadOilViscosity2AttributeName";
        /// <summary>
        /// Equal to the EntityName members of GISArcGISLayerPropertyConstants,
        /// RateConstraintItemConstants, TaskExecutionDataModelType and
        /// SeabedEntities.BlackOilFluidSeabedImplEntities. The value alone does not say which
        /// entity is meant.
        /// </summary>
        internal const string EntityName = "EntityName";
        internal const string GLRAttributeName = "GLRAttributeName";
        internal const string GORAttributeName = "GORAttributeName";
        internal const string GWRAttributeName = "GWRAttributeName";
        internal const string GasSpecificGravityAttributeName = "GasSpecificGravityAttributeName";
        internal const string H2FractionAttributeName = "H2FractionAttributeName";
        internal const string H2SFractionAttributeName = "H2SFractionAttributeName";
        internal const string LGRAttributeName = "LGRAttributeName";
        internal const string N2FractionAttributeName = "N2FractionAttributeName";
        internal const string OGRAttributeName = "OGRAttributeName";
        internal const string RichardsonkoiwAttributeName = "RichardsonkoiwAttributeName";
        internal const string RichardsonkwioAttributeName = "RichardsonkwioAttributeName";
        internal const string UndersaturatedOilViscosityParAAttributeName = "UndersaturatedOilViscosityParAAttributeName";
        internal const string UndersaturatedOilViscosityParBAttributeName = "UndersaturatedOilViscosityParBAttributeName";
        internal const string UseBraunerUllmanEquationAttributeName = "UseBraunerUllmanEquationAttributeName";
        internal const string UseDeadOilDensityAttributeName = "UseDeadOilDensityAttributeName";
        internal const string UserWatercutCutOffAttributeName = "UserWatercutCutOffAttributeName";
        internal const string VandUserk1AttributeName = "VandUserk1AttributeName";
        internal const string VandUserk2AttributeName = "VandUserk2AttributeName";
        internal const string WGRAttributeName = "WGRAttributeName";
        internal const string WaterCutAttributeName = "WaterCutAttributeName";
        internal const string WaterSpecificGravityAttributeName = "WaterSpecificGravityAttributeName";
    }

    // Used in BoolOptionSeabedImplAccessor.cs.
    internal static partial class BoolOptionDataModel
    {
        internal static partial class EntityRoles
        {
            /// <summary>
            /// The full path is BoolOptionDataModel.EntityRoles.BoolOption. Other
            /// BoolOptionDataModel members are unrelated to it; for example,
            /// BoolOptionSeabedSemanticCategory.OptionTable is a different text.
            /// </summary>
            internal const string BoolOption = "BoolOption";
        }
        /// <summary>
        /// IdIntAttributeName, Name1AttributeName and UnitsAttributeName sit on the outer class.
        /// Properties.IdInt, Properties.Name1 and Properties.Units are nested classes, not these
        /// constants.
        /// </summary>
        internal const string IdIntAttributeName = "IdIntAttributeName";
        internal const string Name1AttributeName = "Name1AttributeName";
        internal static partial class Properties
        {
            internal static partial class DefaultValue
            {
                /// <summary>
                /// Each class nested in Properties (DefaultValue, DefaultValueLabel, Id, IdInt,
                /// InDataSourceScope, Name1, Units, Value) declares a member Name with the same
                /// text. For example, Properties.Id.Name and Properties.Units.Name compare equal;
                /// only the class chosen in source tells them apart.
                /// </summary>
                internal const string Name = "Name";
            }
            internal static partial class DefaultValueLabel
            {
                internal const string Name = "Name";
            }
            internal static partial class Id
            {
                internal const string Name = "Name";
            }
            internal static partial class IdInt
            {
                internal const string Name = "Name";
            }
            internal static partial class InDataSourceScope
            {
                internal const string Name = "Name";
            }
            internal static partial class Name1
            {
                internal const string Name = "Name";
            }
            internal static partial class Units
            {
                internal const string Name = "Name";
            }
            internal static partial class Value
            {
                internal const string Name = "Name";
            }
        }
        /// <summary>
        /// UnitsAttributeName follows the Properties class in ordinal order because 'U' follows
        /// 'P'.
        /// </summary>
        internal const string UnitsAttributeName = "UnitsAttributeName";
    }

    // Used in BoolOptionSeabedImplAccessor.cs.
    internal static partial class BoolOptionSeabedSemanticCategory
    {
        internal const string OptionTable = "OptionTable";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.BelowBbpOfvfAndTypeConditions.cs.
    internal static partial class CalibrationPointSchema
    {
        /// <summary>
        /// The two CalibrationPointOrdinal members match up to Attribute/Field, so a
        /// StartsWith(CalibrationPointOrdinal) test matches both.
        /// </summary>
        internal const string CalibrationPointOrdinalAttributeTag = "CalibrationPointOrdinalAttributeTag";
        internal const string CalibrationPointOrdinalFieldTag = "CalibrationPointOrdinalFieldTag";
        internal const string PVTPointTypeAttribute = "PVTPointTypeAttribute";
    }

    // Used in CalibrationFactorDataSeabedImplAccessor.cs.
    internal static partial class Cdo
    {
        internal static partial class AttributeNames
        {
            /// <summary>
            /// Inside Cdo and its nested classes, an unqualified AttributeNames, EntityNames or
            /// ParameterNames binds to Cdo's own nested class, not to the namespace-level class of
            /// that name. C# searches enclosing types before the namespace.
            /// </summary>
            internal const string CALIBRATION_FACTOR_DATA = "CALIBRATION_FACTOR_DATA";
            internal const string ECLIPSE_ID = "ECLIPSE_ID";
            /// <summary>
            /// FACTOR and FACTORS are distinct texts, and FACTOR is a prefix of FACTORS.
            /// Cdo.ParameterNames.FACTOR has the same text as this member.
            /// </summary>
            internal const string FACTOR = "FACTOR";
            internal const string FACTORS = "FACTORS";
            /// <summary>
            /// MAX and MIN are separate members. ParameterNames.MIN_MAX is a third, unrelated text.
            /// </summary>
            internal const string MAX = "MAX";
            internal const string MIN = "MIN";
            internal const string NAME = "NAME";
            internal const string SET_CONSTRAINT_VALUES = "SET_CONSTRAINT_VALUES";
            internal const string SOURCE = "SOURCE";
            internal const string TARGET = "TARGET";
            /// <summary>
            /// TARGET is a prefix of TARGET_NAMES, so a StartsWith(TARGET) test matches both.
            /// </summary>
            internal const string TARGET_NAMES = "TARGET_NAMES";
        }
        internal static partial class EntityNames
        {
            internal const string SUBJECT = "SUBJECT";
        }
        internal static partial class ParameterNames
        {
            /// <summary>
            /// Equal to Cdo.AttributeNames.FACTOR; the enclosing class is the only difference.
            /// </summary>
            internal const string FACTOR = "FACTOR";
        }
    }

    // Used in CheckValveSeabedImplAccessor.cs.
    internal static partial class CheckValveParameterBinding
    {
        /// <summary>
        /// Same text as TE.AtomicAttributeName.CheckValveSetting.
        /// </summary>
        internal const string CheckValveSetting = "CheckValveSetting";
    }

    // Used in DeviationSurveySeabedImplAccessor.cs.
    internal static partial class ClassIdentifier
    {
        /// <summary>
        /// The four values share the IDS_DOMAIN_ prefix. IDS_DOMAIN_XSURFACELOCATION and
        /// IDS_DOMAIN_YSURFACELOCATION differ in one character only.
        /// </summary>
        internal const string IDS_DOMAIN_SEQUENCE = "IDS_DOMAIN_SEQUENCE";
        internal const string IDS_DOMAIN_SURVEY = "IDS_DOMAIN_SURVEY";
        internal const string IDS_DOMAIN_XSURFACELOCATION = "IDS_DOMAIN_XSURFACELOCATION";
        internal const string IDS_DOMAIN_YSURFACELOCATION = "IDS_DOMAIN_YSURFACELOCATION";
    }

    // Used in DomainObjectMetadataProvider.cs.
    internal static partial class ClassNames
    {
        internal const string IsrOutput = "IsrOutput";
    }

    // Used in CompressorCurveDataSeabedImpl.cs.
    internal static partial class CollectionName
    {
        /// <summary>
        /// The value contains two underscores, so splitting it on '_' gives three segments, and the
        /// last two are both CompressorCurve.
        /// </summary>
        internal const string CompressorCatalog_CompressorCurve_CompressorCurve = "CompressorCatalog_CompressorCurve_CompressorCurve";
    }

    // Used in BoreholeGeothermalSurveySeabedImpl.cs.
    internal static partial class Column
    {
        /// <summary>
        /// The type Column is unrelated to the constant PropertyNames.Column: one is a class, the
        /// other a string member of another class.
        /// </summary>
        internal const string BoreholeDataSetID = "BoreholeDataSetID";
        internal const string BoreholeID = "BoreholeID";
        /// <summary>
        /// Borehole_SEABED sorts after BoreholeID because '_' (0x5F) follows 'I' (0x49), which
        /// itself follows 'D' in BoreholeDataSetID.
        /// </summary>
        internal const string Borehole_SEABED = "Borehole_SEABED";
        internal const string GeothermalSurveyID = "GeothermalSurveyID";
        internal const string SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00 = "SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00";
        /// <summary>
        /// The Seabed members come in Max/Min and Initial/Final sets. Water uses Temp
        /// (SeabedWaterTempMax) where Rock uses Temperature (SeabedRockTemperatureMax), so the two
        /// families do not share a stem.
        /// </summary>
        internal const string SeabedDepth = "SeabedDepth";
        internal const string SeabedRockTemperatureMax = "SeabedRockTemperatureMax";
        internal const string SeabedRockTemperatureMin = "SeabedRockTemperatureMin";
        internal const string SeabedTemperatureLowerFinal = "SeabedTemperatureLowerFinal";
        internal const string SeabedTemperatureLowerInitial = "SeabedTemperatureLowerInitial";
        internal const string SeabedTemperatureSensor = "SeabedTemperatureSensor";
        internal const string SeabedTemperatureUpperFinal = "SeabedTemperatureUpperFinal";
        internal const string SeabedTemperatureUpperInitial = "SeabedTemperatureUpperInitial";
        internal const string SeabedWaterTempMax = "SeabedWaterTempMax";
        internal const string SeabedWaterTempMin = "SeabedWaterTempMin";
    }

    // Used in FluidExportExtensions.cs, ModelSeabedImpl.InnerFields.cs.
    internal static partial class CommonConstants
    {
        internal const string DEFAULT_GROUP_NAME = "DEFAULT_GROUP_NAME";
        internal const string PRIMARY_KEY_COLUMN_NAME = "PRIMARY_KEY_COLUMN_NAME";
    }

    // Used in BoosterParameterBagSeabedImpl.cs.
    internal static partial class CommonDictionaryCacheScheme
    {
        internal static partial class ColumnName
        {
            /// <summary>
            /// The full path is CommonDictionaryCacheScheme.ColumnName.Id. The text Id equals
            /// Attributes.Id, PropertyNames.Id and other Id members, so nothing in the value marks
            /// it as a column name.
            /// </summary>
            internal const string Id = "Id";
        }
    }

    // Used in RelativePermeabilityPointSeabedImplAccessor.cs.
    internal static partial class CommonNames
    {
        internal const string PathNameLeaf = "PathNameLeaf";
    }

    // Used in StudySeabedImpl.cs.
    internal static partial class CommonProps
    {
        /// <summary>
        /// These values use TIME where other holders use DATE (InsertDate, Col_insertDate), so they
        /// match none of those texts.
        /// </summary>
        internal const string NU_INSERT_TIME = "NU_INSERT_TIME";
        internal const string NU_INSERT_USER = "NU_INSERT_USER";
        internal const string NU_UPDATE_TIME = "NU_UPDATE_TIME";
        internal const string NU_UPDATE_USER = "NU_UPDATE_USER";
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class CompleteAttributeName
    {
        internal static partial class Injector
        {
            /// <summary>
            /// CompleteAttributeName.Injector and PropertyName.Injector share many equal texts:
            /// GLR, GOR, GWR, LGR, OGR, WGR, GasFlowRate, InjectedFluid, LiquidFlowRate,
            /// MassFlowRate, OverridesInitialized, Temperature, UniqueKey, UseFluidOverrides,
            /// UseGasRatio, UseWaterRatio, WaterCut and FlowrateType. The Associated members here
            /// end in Id, so AssociatedBlackOilFluidId differs from
            /// PropertyName.Injector.AssociatedBlackOilFluid.
            /// </summary>
            internal const string AssociatedBlackOilFluidId = "AssociatedBlackOilFluidId";
            internal const string AssociatedCompositionalFluidId = "AssociatedCompositionalFluidId";
            internal const string AssociatedMFLFluidId = "AssociatedMFLFluidId";
            /// <summary>
            /// FlowrateType has a lowercase r, while InjectedFluidFlowRateType below has a capital
            /// R. Removing the InjectedFluid prefix from that member therefore does not give this
            /// text.
            /// </summary>
            internal const string FlowrateType = "FlowrateType";
            internal const string GLR = "GLR";
            internal const string GOR = "GOR";
            internal const string GWR = "GWR";
            internal const string GasFlowRate = "GasFlowRate";
            /// <summary>
            /// Each InjectedFluid member prefixes a word that mostly also appears unprefixed
            /// (InjectedFluidGLR/GLR). CompletePropertyName adds a further Injector_ prefix, so the
            /// three spellings are different strings. InjectedFluidGasRateType,
            /// InjectedFluidWaterRateType and InjectedFluidId have no unprefixed twin here.
            /// </summary>
            internal const string InjectedFluid = "InjectedFluid";
            internal const string InjectedFluidFlowRateType = "InjectedFluidFlowRateType";
            internal const string InjectedFluidGLR = "InjectedFluidGLR";
            internal const string InjectedFluidGOR = "InjectedFluidGOR";
            internal const string InjectedFluidGWR = "InjectedFluidGWR";
            internal const string InjectedFluidGasFlowRate = "InjectedFluidGasFlowRate";
            internal const string InjectedFluidGasRateType = "InjectedFluidGasRateType";
            internal const string InjectedFluidId = "InjectedFluidId";
            internal const string InjectedFluidLGR = "InjectedFluidLGR";
            internal const string InjectedFluidLiquidFlowRate = "InjectedFluidLiquidFlowRate";
            internal const string InjectedFluidMassFlowRate = "InjectedFluidMassFlowRate";
            internal const string InjectedFluidOGR = "InjectedFluidOGR";
            internal const string InjectedFluidOverridesInitialized = "InjectedFluidOverridesInitialized";
            internal const string InjectedFluidTemperature = "InjectedFluidTemperature";
            internal const string InjectedFluidUseFluidOverrides = "InjectedFluidUseFluidOverrides";
            internal const string InjectedFluidWGR = "InjectedFluidWGR";
            internal const string InjectedFluidWaterCut = "InjectedFluidWaterCut";
            internal const string InjectedFluidWaterRateType = "InjectedFluidWaterRateType";
            internal const string LGR = "LGR";
            internal const string LiquidFlowRate = "LiquidFlowRate";
            internal const string MassFlowRate = "MassFlowRate";
            internal const string OGR = "OGR";
            internal const string OverridesInitialized = "OverridesInitialized";
            internal const string Temperature = "Temperature";
            internal const string UniqueKey = "UniqueKey";
            internal const string UseFluidOverrides = "UseFluidOverrides";
            internal const string UseGasRatio = "UseGasRatio";
            internal const string UseWaterRatio = "UseWaterRatio";
            internal const string WGR = "WGR";
            internal const string WaterCut = "WaterCut";
        }
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class CompletePropertyName
    {
        /// <summary>
        /// The three _UniqueId members differ only in the text before the underscore.
        /// IntMappedPersistentPropertyName's Injector_Associated... members are different strings.
        /// </summary>
        internal const string BlackOilFluid_UniqueId = "BlackOilFluid_UniqueId";
        internal const string CompositionalFluid_UniqueId = "CompositionalFluid_UniqueId";
        internal const string Injector_InjectedFluidGLR = "Injector_InjectedFluidGLR";
        internal const string Injector_InjectedFluidGOR = "Injector_InjectedFluidGOR";
        internal const string Injector_InjectedFluidGWR = "Injector_InjectedFluidGWR";
        internal const string Injector_InjectedFluidGasFlowRate = "Injector_InjectedFluidGasFlowRate";
        internal const string Injector_InjectedFluidLGR = "Injector_InjectedFluidLGR";
        internal const string Injector_InjectedFluidLiquidFlowRate = "Injector_InjectedFluidLiquidFlowRate";
        internal const string Injector_InjectedFluidMassFlowRate = "Injector_InjectedFluidMassFlowRate";
        internal const string Injector_InjectedFluidOGR = "Injector_InjectedFluidOGR";
        internal const string Injector_InjectedFluidOverridesInitialized = "Injector_InjectedFluidOverridesInitialized";
        internal const string Injector_InjectedFluidTemperature = "Injector_InjectedFluidTemperature";
        internal const string Injector_InjectedFluidUseFluidOverrides = "Injector_InjectedFluidUseFluidOverrides";
        internal const string Injector_InjectedFluidWGR = "Injector_InjectedFluidWGR";
        internal const string Injector_InjectedFluidWaterCut = "Injector_InjectedFluidWaterCut";
        internal const string MFLFluid_UniqueId = "MFLFluid_UniqueId";
    }

    // Used in PCP.cs.
    internal static partial class CompletionTubingConstants
    {
        /// <summary>
        /// Two prefixes are mixed here, PropertyKey_ and Sc_. All PropertyKey_ members sort first
        /// because 'P' precedes 'S'.
        /// </summary>
        internal const string PropertyKey_Length = "PropertyKey_Length";
        internal const string PropertyKey_LocationTvd = "PropertyKey_LocationTvd";
        internal const string PropertyKey_Tvd = "PropertyKey_Tvd";
        internal const string Sc_SeatDepth = "Sc_SeatDepth";
        internal const string Sc_SeatTvd = "Sc_SeatTvd";
        internal const string Sc_SensorTvd = "Sc_SensorTvd";
    }

    // Used in CompositionalFluid.cs.
    internal static partial class Components
    {
        /// <summary>
        /// Values are short mixed-case tokens. An ordinal comparison distinguishes Ca from CA or
        /// ca, while OrdinalIgnoreCase does not.
        /// </summary>
        internal const string Ba = "Ba";
        internal const string Br = "Br";
        internal const string Ca = "Ca";
        internal const string Cl = "Cl";
        internal const string Fe = "Fe";
        internal const string H20 = "H20";
        internal const string HCO3 = "HCO3";
        internal const string K = "K";
        internal const string Mg = "Mg";
        internal const string Na = "Na";
        internal const string SO4 = "SO4";
        internal const string Sr = "Sr";
        /// <summary>
        /// aqNaCl_m starts with a lowercase letter, so ordinal order puts it after every
        /// capitalised token.
        /// </summary>
        internal const string aqNaCl_m = "aqNaCl_m";
    }

    // Used in BoundaryPairSeabedImpl.cs.
    internal static partial class Configuration
    {
        /// <summary>
        /// Members are all capitals with underscores. The BoundaryPair members of
        /// Constants.AttributeNames are separate mixed-case texts, so Configuration.BEAN_SIZE never
        /// equals Constants.AttributeNames.BoundaryPairBeanSize.
        /// </summary>
        internal const string BEAN_SIZE = "BEAN_SIZE";
        internal const string BOTTOM_COMPLETION = "BOTTOM_COMPLETION";
        internal const string BOUNDARY_NODE = "BOUNDARY_NODE";
        /// <summary>
        /// BOUNDARY_NODE is a prefix of BOUNDARY_NODE_ID, BOUNDARY_NODE_IO and BOUNDARY_NODE_TYPE,
        /// so a StartsWith test on it matches all four.
        /// </summary>
        internal const string BOUNDARY_NODE_ID = "BOUNDARY_NODE_ID";
        internal const string BOUNDARY_NODE_IO = "BOUNDARY_NODE_IO";
        internal const string BOUNDARY_NODE_TYPE = "BOUNDARY_NODE_TYPE";
        internal const string BOUNDARY_PAIR = "BOUNDARY_PAIR";
        /// <summary>
        /// BoundaryPairs is the only mixed-case member. It sorts after BOUNDARY_PAIR because at the
        /// second character 'O' (0x4F) precedes 'o' (0x6F), and it is plural, unlike
        /// Constants.EntityNames.BoundaryPair.
        /// </summary>
        internal const string BoundaryPairs = "BoundaryPairs";
        internal const string CASING_PRESSURE = "CASING_PRESSURE";
        internal const string COMPLETION_NAME = "COMPLETION_NAME";
        internal const string ESP_OPERATING_FREQUENCY = "ESP_OPERATING_FREQUENCY";
        internal const string FLOW_DIRECTION_TYPE = "FLOW_DIRECTION_TYPE";
        internal const string GAS_RATE = "GAS_RATE";
        /// <summary>
        /// GLR, GOR, GWR, LGR, OGR and WGR are the same short texts as in
        /// CompleteAttributeName.Injector and PropertyName.Injector. A value on its own does not
        /// reveal which holder supplied it.
        /// </summary>
        internal const string GLR = "GLR";
        internal const string GOR = "GOR";
        internal const string GWR = "GWR";
        internal const string ID = "ID";
        internal const string LAST_CHANGED = "LAST_CHANGED";
        internal const string LGR = "LGR";
        /// <summary>
        /// LINKED_ITEM, OWNER_ITEM, PARENT_ITEM and REFERENCE_ITEM each have an _ID twin that
        /// extends them. StartsWith on the shorter name matches both members of the pair.
        /// </summary>
        internal const string LINKED_ITEM = "LINKED_ITEM";
        internal const string LINKED_ITEM_ID = "LINKED_ITEM_ID";
        internal const string LIQUID_RATE = "LIQUID_RATE";
        internal const string LIQ_LEVEL = "LIQ_LEVEL";
        internal const string MASS_RATE = "MASS_RATE";
        internal const string OBJECT_ID = "OBJECT_ID";
        internal const string OBJECT_TYPE = "OBJECT_TYPE";
        internal const string OGR = "OGR";
        internal const string OPERATION = "OPERATION";
        internal const string OPERATION_START_MONTH = "OPERATION_START_MONTH";
        internal const string OPERATION_START_YEAR = "OPERATION_START_YEAR";
        internal const string ORDINAL = "ORDINAL";
        internal const string OVERRIDE_FLAG = "OVERRIDE_FLAG";
        internal const string OWNER_ITEM = "OWNER_ITEM";
        internal const string OWNER_ITEM_ID = "OWNER_ITEM_ID";
        internal const string PARENT_ITEM = "PARENT_ITEM";
        internal const string PARENT_ITEM_ID = "PARENT_ITEM_ID";
        internal const string PCP_OPERATING_SPEED = "PCP_OPERATING_SPEED";
        /// <summary>
        /// Same text as DataColumns.PRESSURE and
        /// LocalizationIds.DomainObjectAttributeNames.PRESSURE.
        /// </summary>
        internal const string PRESSURE = "PRESSURE";
        internal const string RATE2 = "RATE2";
        internal const string REFERENCE_ITEM = "REFERENCE_ITEM";
        internal const string REFERENCE_ITEM_ID = "REFERENCE_ITEM_ID";
        internal const string STATUS = "STATUS";
        internal const string SURFACE_CONDITION = "SURFACE_CONDITION";
        /// <summary>
        /// Capital TEMPERATURE differs only in case from
        /// CompleteAttributeName.Injector.Temperature.
        /// </summary>
        internal const string TEMPERATURE = "TEMPERATURE";
        internal const string USE_GOR = "USE_GOR";
        /// <summary>
        /// Not equal to Constants.AttributeNames.BoundaryPairUsePQCurve, which has a prefix and
        /// mixed case.
        /// </summary>
        internal const string USE_PQ_CURVE = "USE_PQ_CURVE";
        internal const string USE_WGR = "USE_WGR";
        /// <summary>
        /// VERSION_INFO, used by Attributes, DataColumns and others, is a prefix of this value. A
        /// StartsWith(VERSION_INFO) test therefore also matches VERSION_INFORMATION.
        /// </summary>
        internal const string VERSION_INFORMATION = "VERSION_INFORMATION";
        /// <summary>
        /// Not equal to Constants.WATER_CUT_ATTRIBUTE or CoreNames.WaterCut; this value has neither
        /// a suffix nor mixed case.
        /// </summary>
        internal const string WATER_CUT = "WATER_CUT";
        internal const string WELL_STREAM_ID = "WELL_STREAM_ID";
        internal const string WGR = "WGR";
    }

    // Used in ArchiveHelpers.cs, BoundaryPairSeabedImplAccessor.QueryFromCriteria.cs, CoatingHeatTransferSeabedImplAccessor.cs, FileArchiveManager.cs and others.
    internal static partial class Constants
    {
        /// <summary>
        /// The ATTR_IPR_ members share their middle words with the IPR_..._PROPERTY members below
        /// (APPLY_TO_NODAL, COMMENT, FLOW_RATE_TYPE, LAST_APPLIED_TIME), and ATTR_IPR_MODEL_ID does
        /// so with IPR_MODEL_ID_PARAMETER. The texts themselves are all different.
        /// </summary>
        internal const string ATTR_IPR_APPLY_TO_NODAL = "ATTR_IPR_APPLY_TO_NODAL";
        internal const string ATTR_IPR_COMMENT = "ATTR_IPR_COMMENT";
        internal const string ATTR_IPR_FLOW_RATE_TYPE = "ATTR_IPR_FLOW_RATE_TYPE";
        internal const string ATTR_IPR_LAST_APPLIED_TIME = "ATTR_IPR_LAST_APPLIED_TIME";
        internal const string ATTR_IPR_MODEL_ID = "ATTR_IPR_MODEL_ID";
        internal static partial class AttributeNames
        {
            /// <summary>
            /// Nested class Constants.AttributeNames. Inside Constants, an unqualified
            /// AttributeNames refers to it and not to the namespace-level AttributeNames, whose
            /// texts are entirely different. Every member here is BoundaryPair followed by a
            /// property word.
            /// </summary>
            internal const string BoundaryPairBeanSize = "BoundaryPairBeanSize";
            internal const string BoundaryPairCasingHeadPressure = "BoundaryPairCasingHeadPressure";
            internal const string BoundaryPairCompletionName = "BoundaryPairCompletionName";
            internal const string BoundaryPairESPOperatingFrequency = "BoundaryPairESPOperatingFrequency";
            internal const string BoundaryPairGLR = "BoundaryPairGLR";
            internal const string BoundaryPairGOR = "BoundaryPairGOR";
            internal const string BoundaryPairGWR = "BoundaryPairGWR";
            internal const string BoundaryPairGasFlowRate = "BoundaryPairGasFlowRate";
            internal const string BoundaryPairInjectionRate = "BoundaryPairInjectionRate";
            internal const string BoundaryPairIsBottomCompletion = "BoundaryPairIsBottomCompletion";
            internal const string BoundaryPairIsSurfaceCondition = "BoundaryPairIsSurfaceCondition";
            internal const string BoundaryPairLGR = "BoundaryPairLGR";
            internal const string BoundaryPairLastChanged = "BoundaryPairLastChanged";
            internal const string BoundaryPairLiquidFlowRate = "BoundaryPairLiquidFlowRate";
            internal const string BoundaryPairLiquidLevel = "BoundaryPairLiquidLevel";
            internal const string BoundaryPairMassFlowRate = "BoundaryPairMassFlowRate";
            internal const string BoundaryPairOGR = "BoundaryPairOGR";
            internal const string BoundaryPairPCPOperatingSpeed = "BoundaryPairPCPOperatingSpeed";
            internal const string BoundaryPairPressure = "BoundaryPairPressure";
            internal const string BoundaryPairTemperature = "BoundaryPairTemperature";
            internal const string BoundaryPairUsePQCurve = "BoundaryPairUsePQCurve";
            internal const string BoundaryPairWGR = "BoundaryPairWGR";
            internal const string BoundaryPairWaterCut = "BoundaryPairWaterCut";
        }
        internal const string BENDER_ACF = "BENDER_ACF";
        internal const string BJA = "BJA";
        internal const string BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE = "BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE";
        internal const string CHILD_TABLE_REFERENCE = "CHILD_TABLE_REFERENCE";
        /// <summary>
        /// CONDITIONVARIABLESURROGATEKEY is a prefix of CONDITIONVARIABLESURROGATEKEYPARAM, so a
        /// StartsWith test on the first also matches the second.
        /// </summary>
        internal const string CONDITIONRESULTSURROGATEKEY = "CONDITIONRESULTSURROGATEKEY";
        internal const string CONDITIONVARIABLESURROGATEKEY = "CONDITIONVARIABLESURROGATEKEY";
        internal const string CONDITIONVARIABLESURROGATEKEYPARAM = "CONDITIONVARIABLESURROGATEKEYPARAM";
        internal const string CP_PROP = "CP_PROP";
        internal const string CRITERIATABLENAME = "CRITERIATABLENAME";
        internal const string CreatedBy = "CreatedBy";
        internal const string DefaultBranchGasFractionIOptionName = "DefaultBranchGasFractionIOptionName";
        internal const string DefaultIltToleranceOptionName = "DefaultIltToleranceOptionName";
        internal const string E300_PVT_TOOLBOX = "E300_PVT_TOOLBOX";
        internal static partial class EntityNames
        {
            /// <summary>
            /// Same text as Constants.TableNames.BoundaryPair, so entity and table are named by one
            /// string. StandardDomainEntities.BOUNDARYPAIR differs from it only by case, and
            /// Configuration.BOUNDARY_PAIR also by an underscore.
            /// </summary>
            internal const string BoundaryPair = "BoundaryPair";
        }
        internal const string ExtraFields = "ExtraFields";
        internal static partial class Fluid
        {
            /// <summary>
            /// Every Fluid member starts with FlowA. Some carry units as an underscore tail such as
            /// _kg_per_m3, others embed them in camel case (FlowAGasFlowrateKgPerHour). A match on
            /// _per_ therefore catches only the first style.
            /// </summary>
            internal const string FlowAEnthalpy_kJ_per_kg = "FlowAEnthalpy_kJ_per_kg";
            internal const string FlowAErosionVelocity = "FlowAErosionVelocity";
            internal const string FlowAErosionVelocityRatio = "FlowAErosionVelocityRatio";
            internal const string FlowAGORGORFlowMod = "FlowAGORGORFlowMod";
            internal const string FlowAGORGORStockTank = "FlowAGORGORStockTank";
            internal const string FlowAGasDensity_kg_per_m3 = "FlowAGasDensity_kg_per_m3";
            internal const string FlowAGasFlowrateKgPerHour = "FlowAGasFlowrateKgPerHour";
            internal const string FlowAGasFlowrateM3PerHourStandard = "FlowAGasFlowrateM3PerHourStandard";
            internal const string FlowAGasFlowrate_m3_per_d = "FlowAGasFlowrate_m3_per_d";
            internal const string FlowAGasSpecificGravity = "FlowAGasSpecificGravity";
            internal const string FlowAGasVelocity = "FlowAGasVelocity";
            internal const string FlowALGRLGRStockTank = "FlowALGRLGRStockTank";
            internal const string FlowALiquidFlowrate_m3_per_h = "FlowALiquidFlowrate_m3_per_h";
            internal const string FlowALiquidVelocity = "FlowALiquidVelocity";
            internal const string FlowAMassFlowrateKgPerHour = "FlowAMassFlowrateKgPerHour";
            internal const string FlowAMaxErosionVelocity = "FlowAMaxErosionVelocity";
            internal const string FlowAMaxErosionVelocityRatio = "FlowAMaxErosionVelocityRatio";
            internal const string FlowAMaxGasVelocity = "FlowAMaxGasVelocity";
            internal const string FlowAMaxLiquidVelocity = "FlowAMaxLiquidVelocity";
            internal const string FlowAOilDensity_kg_per_m3 = "FlowAOilDensity_kg_per_m3";
            internal const string FlowAOilFlowrate_kg_per_h = "FlowAOilFlowrate_kg_per_h";
            internal const string FlowAOilFlowrate_m3_per_d = "FlowAOilFlowrate_m3_per_d";
            internal const string FlowAOilFlowrate_m3_per_h = "FlowAOilFlowrate_m3_per_h";
            internal const string FlowAPressure_bar = "FlowAPressure_bar";
            internal const string FlowATemperature_C = "FlowATemperature_C";
            internal const string FlowAVolumeLiquidFlowrateM3PerDay = "FlowAVolumeLiquidFlowrateM3PerDay";
            internal const string FlowAWGRGWRFlowMod = "FlowAWGRGWRFlowMod";
            internal const string FlowAWGRGWRStockTank = "FlowAWGRGWRStockTank";
            internal const string FlowAWaterDensity_kg_per_m3 = "FlowAWaterDensity_kg_per_m3";
            internal const string FlowAWaterFlowrate_kg_per_h = "FlowAWaterFlowrate_kg_per_h";
            internal const string FlowAWaterFlowrate_m3_per_d = "FlowAWaterFlowrate_m3_per_d";
            internal const string FlowAWaterFlowrate_m3_per_h = "FlowAWaterFlowrate_m3_per_h";
            internal const string FlowAWatercut = "FlowAWatercut";
        }
        /// <summary>
        /// GAS_FLOW_RATE_ATTRIBUTE and LIQUID_FLOW_RATE_ATTRIBUTE equal the like-named members of
        /// Starfish.StandardDomain.Common.ModelCalibrationOperation. OIL_FLOW_RATE_ATTRIBUTE and
        /// WATER_FLOW_RATE_ATTRIBUTE have no counterpart there.
        /// </summary>
        internal const string GAS_FLOW_RATE_ATTRIBUTE = "GAS_FLOW_RATE_ATTRIBUTE";
        internal const string GAS_OIL_RATIO_ATTRIBUTE = "GAS_OIL_RATIO_ATTRIBUTE";
        internal const string GERG_2008 = "GERG_2008";
        /// <summary>
        /// IPRMODELDATAPOINT_ and IPRMODEL_ share the IPRMODEL stem. The DATAPOINT members sort
        /// first because 'D' (0x44) precedes '_' (0x5F).
        /// </summary>
        internal const string IPRMODELDATAPOINT_COMPLETION_ID_ATTRIBUTE = "IPRMODELDATAPOINT_COMPLETION_ID_ATTRIBUTE";
        internal const string IPRMODELDATAPOINT_ENTITY = "IPRMODELDATAPOINT_ENTITY";
        internal const string IPRMODEL_COMPLETION_ID_ATTRIBUTE = "IPRMODEL_COMPLETION_ID_ATTRIBUTE";
        internal const string IPR_APPLY_TO_NODAL_PROPERTY = "IPR_APPLY_TO_NODAL_PROPERTY";
        internal const string IPR_COMMENT_PROPERTY = "IPR_COMMENT_PROPERTY";
        internal const string IPR_FLOW_RATE_TYPE_PROPERTY = "IPR_FLOW_RATE_TYPE_PROPERTY";
        internal const string IPR_LAST_APPLIED_TIME_PROPERTY = "IPR_LAST_APPLIED_TIME_PROPERTY";
        internal const string IPR_MODEL_ID_PARAMETER = "IPR_MODEL_ID_PARAMETER";
        internal const string IPSEN_ACF = "IPSEN_ACF";
        internal const string IPSEN_BIC_A = "IPSEN_BIC_A";
        internal const string IPSEN_BIC_B = "IPSEN_BIC_B";
        internal const string JHADU_BRINKAC = "JHADU_BRINKAC";
        internal const string KATZ_KELLER = "KATZ_KELLER";
        internal const string LIQUID_FLOW_RATE_ATTRIBUTE = "LIQUID_FLOW_RATE_ATTRIBUTE";
        internal const string MODEL_DATA_JSON_FILE = "MODEL_DATA_JSON_FILE";
        internal const string MODEL_DOT_FOLDER_EXTENSION = "MODEL_DOT_FOLDER_EXTENSION";
        internal const string MULTIFLASH_PVT_TOOLBOX = "MULTIFLASH_PVT_TOOLBOX";
        /// <summary>
        /// MULTIPOINTIPRMODEL_ENTITY is a prefix of MULTIPOINTIPRMODEL_ENTITY_ALIAS.
        /// IConstants.MultiPointIPRModel is a separate mixed-case text.
        /// </summary>
        internal const string MULTIPOINTIPRMODEL_ENTITY = "MULTIPOINTIPRMODEL_ENTITY";
        internal const string MULTIPOINTIPRMODEL_ENTITY_ALIAS = "MULTIPOINTIPRMODEL_ENTITY_ALIAS";
        internal const string Name = "Name";
        internal static partial class NamedConstants
        {
            /// <summary>
            /// Reached as Constants.NamedConstants. The GLDESIGNOPERATION_ capitals differ from the
            /// mixed-case GLDesignOperation texts in ImplStrings and
            /// GenericBusinessModelEntity.annotations.
            /// </summary>
            internal const string GLDESIGNOPERATION_EXTENSION = "GLDESIGNOPERATION_EXTENSION";
            internal const string GLDESIGNOPERATION_TRANSFERGRAD_DP_TYPE = "GLDESIGNOPERATION_TRANSFERGRAD_DP_TYPE";
            internal const string GLDESIGNOPERATION_TRANSFERGRAD_TYPE = "GLDESIGNOPERATION_TRANSFERGRAD_TYPE";
            internal const string GLDESIGNOPERATION_TREAT_TRANSFERGRAD_TYPE = "GLDESIGNOPERATION_TREAT_TRANSFERGRAD_TYPE";
            internal const string GLDESIGNOPERATION_UNLOADING_GRADIENT = "GLDESIGNOPERATION_UNLOADING_GRADIENT";
            internal const string GLDESIGNOPERATION_UNLOADING_PROD_PRESSURE = "GLDESIGNOPERATION_UNLOADING_PROD_PRESSURE";
            internal const string GLDESIGNOPERATION_USE_BRACKETING_OPTION = "GLDESIGNOPERATION_USE_BRACKETING_OPTION";
            internal const string SEABED_MODEL_NAME = "SEABED_MODEL_NAME";
        }
        internal const string OIL_FLOW_RATE_ATTRIBUTE = "OIL_FLOW_RATE_ATTRIBUTE";
        internal const string OptimizationVariableValues = "OptimizationVariableValues";
        internal const string P = "P";
        internal const string PART_FILE_FORMAT = "PART_FILE_FORMAT";
        internal const string PART_URI = "PART_URI";
        internal const string PEDERSEN = "PEDERSEN";
        internal const string PIPESIM_FEATURE_RELATION_COLLECTIONS_KEY_NAME = "PIPESIM_FEATURE_RELATION_COLLECTIONS_KEY_NAME";
        internal const string PROJECT_TREE_XML_FILE = "PROJECT_TREE_XML_FILE";
        internal const string PVT_FLASH_ENGINEERING = "PVT_FLASH_ENGINEERING";
        internal const string PW90 = "PW90";
        internal const string ParentId = "ParentId";
        internal const string PipeHeatTransferId = "PipeHeatTransferId";
        internal const string PipelineComponentId = "PipelineComponentId";
        internal static partial class PropertyName
        {
            /// <summary>
            /// Constants.PropertyName is separate from the namespace-level PropertyName. Inside
            /// Constants, PropertyName.ID would not compile: the name binds to this nested class,
            /// which has no ID member, and C# does not fall back to the outer class.
            /// </summary>
            internal const string DurableId = "DurableId";
            internal const string GasFlowCoefficient = "GasFlowCoefficient";
            internal const string LiquidFlowCoefficient = "LiquidFlowCoefficient";
            internal const string OpeningArea = "OpeningArea";
            internal const string Position = "Position";
            internal const string ValveCatalogData = "ValveCatalogData";
        }
        internal const string PseudoIdEntryPrefix = "PseudoIdEntryPrefix";
        internal const string PseudoMenuType = "PseudoMenuType";
        internal const string REFPROP_PVT_TOOLBOX = "REFPROP_PVT_TOOLBOX";
        internal const string REID_ET_AL = "REID_ET_AL";
        /// <summary>
        /// The prefix differs from EntityNames.EntityName_Fluid, so the relationship and entity
        /// texts are different strings.
        /// </summary>
        internal const string RelationshipName_Fluid = "RelationshipName_Fluid";
        internal const string SENSITIVITYVARIABLESURROGATEKEY = "SENSITIVITYVARIABLESURROGATEKEY";
        internal const string STAR_FOLDER_ATTRIBUTE = "STAR_FOLDER_ATTRIBUTE";
        internal const string STAR_ID_ATTRIBUTE = "STAR_ID_ATTRIBUTE";
        internal const string SYMMETRY_PVT_TOOLBOX = "SYMMETRY_PVT_TOOLBOX";
        internal const string StandardModelApplicationVersion = "StandardModelApplicationVersion";
        internal const string StandardModelHostName = "StandardModelHostName";
        internal const string TULSA = "TULSA";
        internal const string TVD_FLASH_ENGINEERING = "TVD_FLASH_ENGINEERING";
        /// <summary>
        /// The TYPE_ members precede TableNames, ThermalConductivity, Thickness and TypeName
        /// because capital 'Y' (0x59) sorts before any lowercase letter.
        /// </summary>
        internal const string TYPE_NUMERIC = "TYPE_NUMERIC";
        internal const string TYPE_PRESSURE = "TYPE_PRESSURE";
        internal const string TYPE_STRING = "TYPE_STRING";
        internal static partial class TableNames
        {
            internal const string BoundaryPair = "BoundaryPair";
        }
        /// <summary>
        /// ThermalConductivity and Thickness equal the like-named members of OdtStrings. Thickness
        /// also equals PropertyNames.Thickness, and ThermalConductivity equals
        /// _StandardDomainMetadata.ThermalConductivity.
        /// </summary>
        internal const string ThermalConductivity = "ThermalConductivity";
        internal const string Thickness = "Thickness";
        internal const string TypeName = "TypeName";
        internal const string VELROREN_PVT_TOOLBOX = "VELROREN_PVT_TOOLBOX";
        internal const string VERSION_FINGER_PRINT_FILE = "VERSION_FINGER_PRINT_FILE";
        internal const string VERSION_INFO_ATTRIBUTE = "VERSION_INFO_ATTRIBUTE";
        internal const string VFPTABLESOPERATIONGLRCONDITIONENTITYNAME = "VFPTABLESOPERATIONGLRCONDITIONENTITYNAME";
        internal const string ValueIndex = "ValueIndex";
        internal const string WATER_CUT_ATTRIBUTE = "WATER_CUT_ATTRIBUTE";
        internal const string WATER_FLOW_RATE_ATTRIBUTE = "WATER_FLOW_RATE_ATTRIBUTE";
        /// <summary>
        /// The leading underscore is part of the text. Because '_' (0x5F) sorts after every capital
        /// letter, the member closes a list whose other names all start with capitals.
        /// </summary>
        internal const string _SINGLE_PHASE_FLOW_CORRELATION = "_SINGLE_PHASE_FLOW_CORRELATION";
    }

    // Used in PerforationAnalysisOperationSeabedImplAccessor.RockAndStressConditions.cs.
    internal static partial class ConstantsGenerated
    {
        internal static partial class MetaName
        {
            internal const string BooleanProperty = "BooleanProperty";
            internal const string PressureUnitCategory = "PressureUnitCategory";
            internal const string StringProperty = "StringProperty";
        }
    }

    // Used in PerforationAnalysisOperationSeabedImplAccessor.RockAndStressConditions.cs.
    internal static partial class ConstantsSeabed
    {
        internal static partial class EntityTable
        {
            internal const string HistoricalOperation = "HistoricalOperation";
        }
        internal static partial class PerforationAnalysisOperationAttributeColumn
        {
            /// <summary>
            /// Reached through ConstantsSeabed.PerforationAnalysisOperationAttributeColumn. The
            /// plain capital column texts differ from the
            /// AttributeName_PerforationAnalysisOperation_ texts in ModelMetadataExtensions.
            /// </summary>
            internal const string PORE_PRESSURE = "PORE_PRESSURE";
            internal const string POROSITY = "POROSITY";
            internal const string ROCK_STRENGTH = "ROCK_STRENGTH";
            internal const string ROCK_TYPE = "ROCK_TYPE";
            internal const string USE_FLOWRATE = "USE_FLOWRATE";
            internal const string VERTICAL_STRESS = "VERTICAL_STRESS";
        }
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class ConstraintNameConstants
    {
        /// <summary>
        /// KeyAttributeName has the same text in ConstraintNameConstants, GasFlowRateConstants,
        /// LiquidFlowRateConstants, MassFlowRateConstants, OilFlowRateConstants and
        /// WaterFlowRateConstants. Which constraint it refers to comes only from the class used in
        /// source, never from the value.
        /// </summary>
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in WellHead.FlowPathsAndNodalPoint.cs.
    internal static partial class CoreModelOptions
    {
        internal const string UseProjectOptionsOnly = "UseProjectOptionsOnly";
    }

    // Used in VFPTablesOperation.cs.
    internal static partial class CoreNames
    {
        /// <summary>
        /// GasLiquidRatio and LiquidGasRatio contain the same words in opposite order and are
        /// distinct texts; so are GasOilRatio/OilGasRatio and GasWaterRatio/WaterGasRatio.
        /// </summary>
        internal const string GasLiquidRatio = "GasLiquidRatio";
        internal const string GasOilRatio = "GasOilRatio";
        internal const string GasQuantity = "GasQuantity";
        internal const string GasWaterRatio = "GasWaterRatio";
        internal const string LiquidGasRatio = "LiquidGasRatio";
        internal const string LiquidQuantity = "LiquidQuantity";
        internal const string OilGasRatio = "OilGasRatio";
        /// <summary>
        /// Same text as CompleteAttributeName.Injector.WaterCut and PropertyName.Injector.WaterCut.
        /// </summary>
        internal const string WaterCut = "WaterCut";
        internal const string WaterGasRatio = "WaterGasRatio";
    }

    // Used in TubingSection.cs.
    internal static partial class CoreSubCodeConstants
    {
        /// <summary>
        /// Each value is SubCode_ followed by a word that _StandardDomainMetadata holds unprefixed
        /// (AnnulusMaterialDensity, Density, SectionType, TopMeasuredDepth). Removing the SubCode_
        /// prefix gives that class's text exactly.
        /// </summary>
        internal const string SubCode_AnnulusMaterialDensity = "SubCode_AnnulusMaterialDensity";
        internal const string SubCode_Density = "SubCode_Density";
        internal const string SubCode_SectionType = "SubCode_SectionType";
        internal const string SubCode_TopMeasuredDepth = "SubCode_TopMeasuredDepth";
    }

    // Used in ModelCalibratorOperationGenerated.Seabed.cs.
    internal static partial class CsiConstants
    {
        internal const string ToolcalCmp = "ToolcalCmp";
        internal const string ToolcalMtc = "ToolcalMtc";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.CompletionVerticalPermRatioToDamagedZoneThicknessConditions.cs.
    internal static partial class DarcyCompletionModelEntityConstants
    {
        /// <summary>
        /// Shares the DC_ prefix with SeabedConstants' DC_..._COLUMN_NAME members, which serve the
        /// same consumer. This is the only DC_ value ending in ENTITY_NAME.
        /// </summary>
        internal const string DC_ENTITY_NAME = "DC_ENTITY_NAME";
    }

    // Used in ReciprocatingCompressorCurveDataSeabedImpl.cs.
    internal static partial class DataColumns
    {
        /// <summary>
        /// CREATED_ON and MODIFIED_ON use an _ON ending, where Attributes has ENTRY_DATE_TIME and
        /// DATE_MODIFIED. ID, NAME, DESCRIPTION and VERSION_INFO are the same texts as in
        /// Attributes.
        /// </summary>
        internal const string CREATED_ON = "CREATED_ON";
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string ID = "ID";
        internal const string MODIFIED_ON = "MODIFIED_ON";
        internal const string NAME = "NAME";
        internal const string OBJECT_TYPE = "OBJECT_TYPE";
        internal const string PERF_CURVE_ITEMS = "PERF_CURVE_ITEMS";
        internal const string PRESSURE = "PRESSURE";
        internal const string REC_COMP_CATALOG_DATA_ID = "REC_COMP_CATALOG_DATA_ID";
        internal const string VERSION_INFO = "VERSION_INFO";
    }

    // Used in SinglePointCalibration.cs.
    internal static partial class DataConstants
    {
        /// <summary>
        /// Measurement_ prefix with a mixed-case tail. Unrelated to the all-capital
        /// DatabaseCommon.PropertyNames.MEASUREMENT.
        /// </summary>
        internal const string Measurement_GasViscosity = "Measurement_GasViscosity";
        internal const string Measurement_OilDensity = "Measurement_OilDensity";
        internal const string Measurement_OilViscosity = "Measurement_OilViscosity";
    }

    // Used in CompressorCurveDataSeabedImpl.cs.
    internal static partial class DataLocations
    {
        internal const string RDBMS_COLUMN_INT_DATA1 = "RDBMS_COLUMN_INT_DATA1";
    }

    // Used in WaterTempVelocitySurveySeabedImpl.cs.
    internal static partial class DataModelConstants
    {
        /// <summary>
        /// The NameDataModelRole members share the NameDataModel stem with PropertyConstants'
        /// NameDataModelAttribute members, so a StartsWith(NameDataModel) test matches both
        /// families.
        /// </summary>
        internal const string NameDataModelRoleFlowline = "NameDataModelRoleFlowline";
        internal const string NameDataModelRoleTemperatureSurvey = "NameDataModelRoleTemperatureSurvey";
        internal const string QueryParameterWellPrefix = "QueryParameterWellPrefix";
    }

    // Used in RelativePermeabilityPointSeabedImplAccessor.cs.
    internal static partial class DataModelPropertyNames
    {
        internal const string CurrentObjType = "CurrentObjType";
    }

    // Used in CalibrationTestDataSeabedImpl_.cs.
    internal static partial class DataModelRelationNames
    {
        internal const string SP_CALIBRATION = "SP_CALIBRATION";
    }

    // Used in ReciprocatingCompressorCurveDataSeabedImpl.cs.
    internal static partial class DataParameters
    {
        internal const string OWNER_ID = "OWNER_ID";
    }

    // Used in ModelSeabedImplAccessor.CompositionConditions.cs.
    internal static partial class DataStore
    {
        internal static partial class SeabedDataStore
        {
            internal const string MSSQLICCompatibleCollation = "MSSQLICCompatibleCollation";
        }
    }

    // Used in CalibrationPointSeabedImpl.cs.
    internal static partial class DatabaseCommon
    {
        internal static partial class PropertyNames
        {
            /// <summary>
            /// DatabaseCommon.PropertyNames is a nested class, distinct from the namespace-level
            /// PropertyNames. Its ID and VERSION_INFO equal like-named texts elsewhere, while GUID,
            /// MEASUREMENT and SYSTEM_MODIFIER appear in no other class of this file.
            /// </summary>
            internal const string GUID = "GUID";
            internal const string ID = "ID";
            internal const string MEASUREMENT = "MEASUREMENT";
            internal const string SYSTEM_MODIFIER = "SYSTEM_MODIFIER";
            internal const string VERSION_INFO = "VERSION_INFO";
        }
    }

    // Used in ESPMotorCoefficientSeabedImpl.cs.
    internal static partial class Datamodel
    {
        internal static partial class Attributes
        {
            /// <summary>
            /// Inside Datamodel, an unqualified Attributes or DefinedTerms binds to the nested
            /// class, not the namespace-level one. ColType has the same text as Strings.ColType.
            /// </summary>
            internal const string ColType = "ColType";
            internal const string ESPMotorCoefficientDataCnt = "ESPMotorCoefficientDataCnt";
            internal const string VersionInfo = "VersionInfo";
        }
        internal static partial class DefinedTerms
        {
            internal const string CoefficientMatrixColumnId = "CoefficientMatrixColumnId";
            internal const string CurveId = "CurveId";
            internal const string CurveLineId = "CurveLineId";
            /// <summary>
            /// Same text as QueryParameterNames.ESPMotorCatalogDataId. The namespace-level
            /// DefinedTerms has ESPMotorCatalogDataIdKey, which is longer and not equal.
            /// </summary>
            internal const string ESPMotorCatalogDataId = "ESPMotorCatalogDataId";
            internal const string ESPMotorCoefficientssIsValid = "ESPMotorCoefficientssIsValid";
            internal const string ModelDomainTypeId = "ModelDomainTypeId";
        }
    }

    // Used in ModelSeabedImpl.OptionCollectionAndPropertyMap.cs.
    internal static partial class DbUIStrings
    {
        /// <summary>
        /// The two leading underscores make this the first member: '_' (0x5F) sorts before every
        /// lowercase letter, and all other names here start in lowercase.
        /// </summary>
        internal const string __sqmSourceId = "__sqmSourceId";
        internal const string isCustomAirGapRequirements = "isCustomAirGapRequirements";
        internal const string queryNuid = "queryNuid";
        internal const string scenario = "scenario";
        /// <summary>
        /// The digit after sqm puts this before sqmAcceptable, because digits (0x30 to 0x39)
        /// precede capital letters.
        /// </summary>
        internal const string sqm90thPercentile = "sqm90thPercentile";
        internal const string sqmAcceptable = "sqmAcceptable";
        internal const string sqmAirGapRequirements = "sqmAirGapRequirements";
        internal const string sqmAppErrCode = "sqmAppErrCode";
        internal const string sqmAppErrTxt = "sqmAppErrTxt";
        internal const string sqmApplicable = "sqmApplicable";
        internal const string sqmBasementDescription = "sqmBasementDescription";
        internal const string sqmBasementType = "sqmBasementType";
        internal const string sqmCCPFinalDisplacementUsed = "sqmCCPFinalDisplacementUsed";
        internal const string sqmCapacityType = "sqmCapacityType";
        internal const string sqmCodeFreqFlag = "sqmCodeFreqFlag";
        internal const string sqmCreationDate = "sqmCreationDate";
        internal const string sqmCurrentProfile = "sqmCurrentProfile";
        internal const string sqmDampingRatio = "sqmDampingRatio";
        internal const string sqmDataSetKey = "sqmDataSetKey";
        internal const string sqmDescription = "sqmDescription";
        internal const string sqmDescriptivePhaseName = "sqmDescriptivePhaseName";
        internal const string sqmDisable = "sqmDisable";
        internal const string sqmDressName = "sqmDressName";
        internal const string sqmEnvironment = "sqmEnvironment";
        internal const string sqmEqDropElevations = "sqmEqDropElevations";
        internal const string sqmEquipementType = "sqmEquipementType";
        internal const string sqmHullInstallTypeCode = "sqmHullInstallTypeCode";
        internal const string sqmHullTypeCode = "sqmHullTypeCode";
        internal const string sqmIcing = "sqmIcing";
        internal const string sqmLength = "sqmLength";
        internal const string sqmLoadType = "sqmLoadType";
        /// <summary>
        /// Ordinal order, not alphabetical order: sqmMAWPH precedes sqmMAWPc, and sqmMCWH precedes
        /// sqmMCWc, because capital 'H' (0x48) sorts before lowercase 'c' (0x63).
        /// </summary>
        internal const string sqmMAWPH = "sqmMAWPH";
        internal const string sqmMAWPc = "sqmMAWPc";
        internal const string sqmMCWH = "sqmMCWH";
        internal const string sqmMCWc = "sqmMCWc";
        internal const string sqmModelName = "sqmModelName";
        internal const string sqmModificationFlag = "sqmModificationFlag";
        internal const string sqmNamingMonikerId = "sqmNamingMonikerId";
        /// <summary>
        /// sqmNuid and queryNuid share the Nuid ending but are separate texts.
        /// </summary>
        internal const string sqmNuid = "sqmNuid";
        internal const string sqmNumCourts = "sqmNumCourts";
        internal const string sqmNumDecksSimple = "sqmNumDecksSimple";
        internal const string sqmNumberOfLegs = "sqmNumberOfLegs";
        internal const string sqmOperTypeCode = "sqmOperTypeCode";
        internal const string sqmOptionCollection = "sqmOptionCollection";
        internal const string sqmParentSeabed = "sqmParentSeabed";
        internal const string sqmPlatformFamily = "sqmPlatformFamily";
        internal const string sqmPlatformType = "sqmPlatformType";
        internal const string sqmProductionGroup = "sqmProductionGroup";
        /// <summary>
        /// The same rule places sqmRANS through sqmRSC before sqmRetainAttrFlag: after sqmR, every
        /// capital second letter precedes lowercase 'e'.
        /// </summary>
        internal const string sqmRANS = "sqmRANS";
        internal const string sqmRAPS = "sqmRAPS";
        internal const string sqmRBNS = "sqmRBNS";
        internal const string sqmRBPS = "sqmRBPS";
        internal const string sqmRSA = "sqmRSA";
        internal const string sqmRSC = "sqmRSC";
        internal const string sqmRetainAttrFlag = "sqmRetainAttrFlag";
        internal const string sqmSeabedCode = "sqmSeabedCode";
        internal const string sqmSeabedId = "sqmSeabedId";
        internal const string sqmSeabedName = "sqmSeabedName";
        internal const string sqmSourceType = "sqmSourceType";
        internal const string sqmStandard = "sqmStandard";
        internal const string sqmStandardId = "sqmStandardId";
        internal const string sqmStartOrder = "sqmStartOrder";
        internal const string sqmThickness = "sqmThickness";
        internal const string sqmTowingWeightOption = "sqmTowingWeightOption";
        internal const string sqmTransPort = "sqmTransPort";
        internal const string sqmTransPortSelection = "sqmTransPortSelection";
        internal const string sqmUserDesignName = "sqmUserDesignName";
        internal const string sqmWaterLevel = "sqmWaterLevel";
        internal const string sqmWaveForceMethodId = "sqmWaveForceMethodId";
        internal const string sqmWaveHeight = "sqmWaveHeight";
        internal const string sqmWaveLength = "sqmWaveLength";
        internal const string sqmWaveTheory = "sqmWaveTheory";
        internal const string sqmWindForceMethodId = "sqmWindForceMethodId";
        internal const string sqmWindageCalculationMethodId = "sqmWindageCalculationMethodId";
        internal const string starfishQueryString_isUserDefined = "starfishQueryString_isUserDefined";
        internal const string starfishQueryString_pick1295 = "starfishQueryString_pick1295";
        internal const string starfishQueryString_pick1295_1 = "starfishQueryString_pick1295_1";
    }

    // Used in ESPMotorCoefficientSeabedImpl.cs.
    internal static partial class DefinedTerms
    {
        /// <summary>
        /// This is the namespace-level DefinedTerms. Inside Datamodel, the unqualified name means
        /// Datamodel.DefinedTerms, so code there reaches this member only through a
        /// namespace-qualified name.
        /// </summary>
        internal const string ESPMotorCatalogDataIdKey = "ESPMotorCatalogDataIdKey";
    }

    // Used in LocalConstraintItemSeabedImplAccessor.MaxEvrToMaxLiquidRateConditions.cs.
    internal static partial class DiagnosticRes
    {
        internal const string EmptyString = "EmptyString";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class DictOfPackages
    {
        /// <summary>
        /// Like the Pkt holders, this class uses the lowercase c_ prefix. None of the Pkt values
        /// begins with c_Key, so these two texts are unique to this class.
        /// </summary>
        internal const string c_KeyEntityType = "c_KeyEntityType";
        internal const string c_KeyVersionInfo = "c_KeyVersionInfo";
    }

    // Used in DistributedCompletionModelSeabedImplAccessor.DeviationSkinToGravelPackPermeabilityConditions.cs.
    internal static partial class DomainAttributeNames
    {
        /// <summary>
        /// FRACPACKSKIN has the same letters as IdrsAttributeTypeNames.FracPackSkin, differing only
        /// in case. DEVIATIONSKIN and IdrsAttributeTypeNames.DeviationSkinStoredValue share only a
        /// stem.
        /// </summary>
        internal const string DEVIATIONSKIN = "DEVIATIONSKIN";
        internal const string FLUIDOFVF = "FLUIDOFVF";
        internal const string FLUIDVISCOSITY = "FLUIDVISCOSITY";
        internal const string FRACPACKSKIN = "FRACPACKSKIN";
        internal const string GASPI = "GASPI";
        internal const string GASZ = "GASZ";
        internal const string GRAVELPACKPERMEABILITY = "GRAVELPACKPERMEABILITY";
    }

    // Used in ModelSeabedImplAccessor.WindSpeedConditionsAndPrimaryKey.cs, SinglePointCalibrationSeabedImplAccessor.AboveBbpOfvfAndTypeConditions.cs.
    internal static partial class DomainConstants
    {
        internal static partial class ModelConstants
        {
            /// <summary>
            /// DomainConstants.ModelConstants is not the namespace-level ModelConstants; inside
            /// DomainConstants, the nested one wins. ID_KEY has the same text as
            /// TEObjectModel.ID_KEY.
            /// </summary>
            internal const string ID_KEY = "ID_KEY";
            /// <summary>
            /// Same text as Symbols.VALUE.
            /// </summary>
            internal const string VALUE = "VALUE";
        }
        /// <summary>
        /// QueryAttributeVolShiftCorr/QueryParameterVolShiftCorr and
        /// QueryAttributeWindSpeed/QueryParameterWindSpeed differ only in Attribute versus
        /// Parameter. QueryAttributeId has no Parameter partner in this part.
        /// </summary>
        internal const string QueryAttributeId = "QueryAttributeId";
        internal const string QueryAttributeVolShiftCorr = "QueryAttributeVolShiftCorr";
        internal const string QueryAttributeWindSpeed = "QueryAttributeWindSpeed";
        internal const string QueryBuilderModelTableAlias = "QueryBuilderModelTableAlias";
        internal const string QueryEntityModelItem = "QueryEntityModelItem";
        internal const string QueryParameterVolShiftCorr = "QueryParameterVolShiftCorr";
        internal const string QueryParameterWindSpeed = "QueryParameterWindSpeed";
    }

    // Used in VFPTablesOperationSeabedImplAccessor.cs.
    internal static partial class DomainEntities
    {
        internal const string VFPTablesOperation = "VFPTablesOperation";
    }

    // Used in DistributedCompletionModelSeabedImplAccessor.DeviationSkinToGravelPackPermeabilityConditions.cs.
    internal static partial class DomainEntityNames
    {
        /// <summary>
        /// Differs from EntityNames.CompletionModel by case and an underscore.
        /// EntityNames.elem_COMPLETION_MODEL ends with this exact text, so an EndsWith test matches
        /// both.
        /// </summary>
        internal const string COMPLETION_MODEL = "COMPLETION_MODEL";
    }

    // Used in OptionCollectionSeabedImpl.cs.
    internal static partial class DomainObject
    {
        /// <summary>
        /// This is the namespace-level DomainObject. Inside PartNames, the unqualified name means
        /// PartNames.DomainObject, whose only member is OBJTYPEID.
        /// </summary>
        internal const string k_EntityVersionOriginated = "k_EntityVersionOriginated";
        internal const string k_InstanceId = "k_InstanceId";
        internal const string k_ParentStoveEntity = "k_ParentStoveEntity";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class DomainObjectConstants
    {
        internal const string EntityReferenceName = "EntityReferenceName";
    }

    // Used in WellCurvesOperationSeabedImplAccessor.cs.
    internal static partial class DomainObjectInterface
    {
        internal const string DATASOURCE = "DATASOURCE";
        internal const string INFORMATIONSTATUS = "INFORMATIONSTATUS";
        internal const string QUALITYCONTROLSTATUS = "QUALITYCONTROLSTATUS";
        internal const string TIMESTAMP = "TIMESTAMP";
    }

    // Used in DomainObjectMetadataProvider.cs.
    internal static partial class DomainObjectMetaNameNames
    {
        internal const string WellHeadPipelineTemplate = "WellHeadPipelineTemplate";
    }

    // Used in ESPSeabedImplAccessor.HeadFactorToMinFlowRateConditions.cs.
    internal static partial class ENTITY_NAMES
    {
        /// <summary>
        /// Same text as TABLE_ALIASES.ESP and Localization.PseudoTrans.ESP. ESPSeabed.CT_ESP is
        /// longer and not equal.
        /// </summary>
        internal const string ESP = "ESP";
    }

    // Used in BlackOilFluidSeabedImplAccessor.cs.
    internal static partial class EName
    {
        /// <summary>
        /// Ordinal order gives Db_BlackOilFluid, Entity_BlackOilFluid, then every Name_BlackOilFc_
        /// member. The first two values differ only in their prefix.
        /// </summary>
        internal const string Db_BlackOilFluid = "Db_BlackOilFluid";
        internal const string Entity_BlackOilFluid = "Entity_BlackOilFluid";
        internal const string Name_BlackOilFc_AdvMethod_DefaultBrineSalinity = "Name_BlackOilFc_AdvMethod_DefaultBrineSalinity";
        /// <summary>
        /// Name_BlackOilFc_AdvMethod_DefaultGOR is itself a member and a prefix of the Gas_SG,
        /// Oil_SG and UseCorrelation members after it. A StartsWith test on it therefore matches
        /// that whole group.
        /// </summary>
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR = "Name_BlackOilFc_AdvMethod_DefaultGOR";
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR_Gas_SG = "Name_BlackOilFc_AdvMethod_DefaultGOR_Gas_SG";
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR_Oil_SG = "Name_BlackOilFc_AdvMethod_DefaultGOR_Oil_SG";
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_BubblePoint = "Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_BubblePoint";
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_ReservoirTemperature = "Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_ReservoirTemperature";
        internal const string Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_WPX = "Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_WPX";
        internal const string Name_BlackOilFc_AdvMethod_DefaultMethodBrineSalinity = "Name_BlackOilFc_AdvMethod_DefaultMethodBrineSalinity";
        internal const string Name_BlackOilFc_AdvMethod_UseAPIDensity_Correction = "Name_BlackOilFc_AdvMethod_UseAPIDensity_Correction";
        internal const string Name_BlackOilFc_AdvMethod_UseAPIDensity_Multiplier = "Name_BlackOilFc_AdvMethod_UseAPIDensity_Multiplier";
        internal const string Name_BlackOilFc_Ambient_AtmPressure = "Name_BlackOilFc_Ambient_AtmPressure";
        internal const string Name_BlackOilFc_Ambient_TempAtOutlet = "Name_BlackOilFc_Ambient_TempAtOutlet";
        internal const string Name_BlackOilFc_DefinePseudoComponents_IML = "Name_BlackOilFc_DefinePseudoComponents_IML";
        internal const string Name_BlackOilFc_DefinePseudoComponents_IsDefinePseudoComponents = "Name_BlackOilFc_DefinePseudoComponents_IsDefinePseudoComponents";
        internal const string Name_BlackOilFc_Flag_Flash = "Name_BlackOilFc_Flag_Flash";
        internal const string Name_BlackOilFc_Flag_Option = "Name_BlackOilFc_Flag_Option";
        internal const string Name_BlackOilFc_Flag_Recalibrate = "Name_BlackOilFc_Flag_Recalibrate";
        internal const string Name_BlackOilFc_FluidCompositionType = "Name_BlackOilFc_FluidCompositionType";
        internal const string Name_BlackOilFc_ID = "Name_BlackOilFc_ID";
        internal const string Name_BlackOilFc_IsSolutionGasWater = "Name_BlackOilFc_IsSolutionGasWater";
        internal const string Name_BlackOilFc_LiteratureSource = "Name_BlackOilFc_LiteratureSource";
        internal const string Name_BlackOilFc_MaterialProperties_CH4mole = "Name_BlackOilFc_MaterialProperties_CH4mole";
        internal const string Name_BlackOilFc_Name = "Name_BlackOilFc_Name";
        internal const string Name_BlackOilFc_PVTDataset_ReservoirTemp_F = "Name_BlackOilFc_PVTDataset_ReservoirTemp_F";
        internal const string Name_BlackOilFc_PhaseType = "Name_BlackOilFc_PhaseType";
        internal const string Name_BlackOilFc_Purity = "Name_BlackOilFc_Purity";
        internal const string Name_BlackOilFc_RE_BPR = "Name_BlackOilFc_RE_BPR";
        internal const string Name_BlackOilFc_RazChoice = "Name_BlackOilFc_RazChoice";
        internal const string Name_BlackOilFc_SamplingInfo_MOB = "Name_BlackOilFc_SamplingInfo_MOB";
        internal const string Name_BlackOilFc_SamplingInfo_MUP = "Name_BlackOilFc_SamplingInfo_MUP";
        internal const string Name_BlackOilFc_Source = "Name_BlackOilFc_Source";
        internal const string Name_BlackOilFc_SourceSeparator_BPSG = "Name_BlackOilFc_SourceSeparator_BPSG";
        internal const string Name_BlackOilFc_SourceSeparator_UseBPSG = "Name_BlackOilFc_SourceSeparator_UseBPSG";
        internal const string Name_BlackOilFc_Surf_PSP1 = "Name_BlackOilFc_Surf_PSP1";
        internal const string Name_BlackOilFc_Surf_PSP2 = "Name_BlackOilFc_Surf_PSP2";
        internal const string Name_BlackOilFc_WE_Csalt = "Name_BlackOilFc_WE_Csalt";
        internal const string Name_BlackOilFc_WaterConcentration_BaseComponentType = "Name_BlackOilFc_WaterConcentration_BaseComponentType";
        internal const string Name_BlackOilFc_WaterConcentration_CaCl2 = "Name_BlackOilFc_WaterConcentration_CaCl2";
        internal const string Name_BlackOilFc_WaterConcentration_KCl = "Name_BlackOilFc_WaterConcentration_KCl";
        internal const string Name_BlackOilFc_WaterConcentration_MgCl2 = "Name_BlackOilFc_WaterConcentration_MgCl2";
        internal const string Name_BlackOilFc_WaterConcentration_Na2SO4 = "Name_BlackOilFc_WaterConcentration_Na2SO4";
        internal const string Name_BlackOilFc_WaterConcentration_NaCl = "Name_BlackOilFc_WaterConcentration_NaCl";
        internal const string Name_BlackOilFc_WaterConcentration_SCAL_Salt = "Name_BlackOilFc_WaterConcentration_SCAL_Salt";
        internal const string Name_BlackOilFc_WaterConcentration_Sw_WtP = "Name_BlackOilFc_WaterConcentration_Sw_WtP";
        /// <summary>
        /// The digits that follow WaterMethod_ sort these five in the order 1 to 5.
        /// WaterMethod_MolalityCalculationMethod and WaterMethod_UsePressureCorrelation come after
        /// them because digits precede letters.
        /// </summary>
        internal const string Name_BlackOilFc_WaterMethod_1_HammerschmidtAPI17B1_Rich = "Name_BlackOilFc_WaterMethod_1_HammerschmidtAPI17B1_Rich";
        internal const string Name_BlackOilFc_WaterMethod_2_Aelvan_Lean = "Name_BlackOilFc_WaterMethod_2_Aelvan_Lean";
        internal const string Name_BlackOilFc_WaterMethod_3_Hammerschmidt_Rich = "Name_BlackOilFc_WaterMethod_3_Hammerschmidt_Rich";
        internal const string Name_BlackOilFc_WaterMethod_4_KlinCC1_Rich = "Name_BlackOilFc_WaterMethod_4_KlinCC1_Rich";
        internal const string Name_BlackOilFc_WaterMethod_5_Aelvan_Rich = "Name_BlackOilFc_WaterMethod_5_Aelvan_Rich";
        internal const string Name_BlackOilFc_WaterMethod_MolalityCalculationMethod = "Name_BlackOilFc_WaterMethod_MolalityCalculationMethod";
        internal const string Name_BlackOilFc_WaterMethod_UsePressureCorrelation = "Name_BlackOilFc_WaterMethod_UsePressureCorrelation";
    }

    // Used in ESPSeabedImplAccessor.CatalogDataToDiameterConditions.cs.
    internal static partial class ESPCatalogDataSeabed
    {
        internal const string ATTR_CATEGORY = "ATTR_CATEGORY";
    }

    // Used in ESPSeabedImplAccessor.CatalogDataToDiameterConditions.cs.
    internal static partial class ESPSeabed
    {
        internal const string ATTR_CATALOGDATA = "ATTR_CATALOGDATA";
        /// <summary>
        /// ATTR_COEFFICIENTA and ATTR_COEFFICIENTB have no underscore before the final letter,
        /// unlike AttributeNames.COEFFICIENT_A and COEFFICIENT_F.
        /// </summary>
        internal const string ATTR_COEFFICIENTA = "ATTR_COEFFICIENTA";
        internal const string ATTR_COEFFICIENTB = "ATTR_COEFFICIENTB";
        internal const string ATTR_DIAMETER = "ATTR_DIAMETER";
        internal const string CT_ESP = "CT_ESP";
        internal const string PHYSICALTABLENAME = "PHYSICALTABLENAME";
    }

    // Used in NetworkSeabedImpl.CachedQueriesByPathAndId.cs.
    internal static partial class Elements
    {
        internal const string mh5kl5 = "mh5kl5";
        internal const string misKiattVtn8 = "misKiattVtn8";
        internal const string nhcmjbfa = "nhcmjbfa";
        internal const string o_malw7 = "o_malw7";
        internal const string o_mif7b0 = "o_mif7b0";
        internal const string o_mkpl8 = "o_mkpl8";
        internal const string o_mlfr4 = "o_mlfr4";
        internal const string o_mv4h0 = "o_mv4h0";
        internal const string qnn8k8 = "qnn8k8";
        internal const string sxinz0qz = "sxinz0qz";
    }

    // Used in SystemPerformanceOperationSeabedImplAccessor.cs.
    internal static partial class EmitQueryParms
    {
        internal static partial class DEBUG
        {
            /// <summary>
            /// A nested class named DEBUG is an ordinary type name and is unaffected by the DEBUG
            /// conditional-compilation symbol. The constant exists in every build configuration.
            /// </summary>
            internal const string CRITERIA_ISPERMUTEDSENSITIVITY = "CRITERIA_ISPERMUTEDSENSITIVITY";
        }
    }

    // Used in GLDesignOperationSeabedImplAccessor.PressureDropToSolutionPointTypeConditions.cs.
    internal static partial class EntityAliases
    {
        internal const string P4D_GL_DESIGN_OPERATION = "P4D_GL_DESIGN_OPERATION";
        internal const string PARAMETER = "PARAMETER";
    }

    // Used in ReciprocatingCompressorCurveDataSeabedImpl.cs.
    internal static partial class EntityId
    {
        /// <summary>
        /// RECIPROCATING_COMPRESSOR_CATALOG_DATA and RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM are
        /// the same texts as the like-named TableNames members.
        /// </summary>
        internal const string RECIPROCATING_COMPRESSOR_CATALOG_DATA = "RECIPROCATING_COMPRESSOR_CATALOG_DATA";
        internal const string RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM = "RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM";
    }

    // Used in TabularDataItemSeabedImplAccessor.cs.
    internal static partial class EntityMapping
    {
        internal const string TABLE_ID = "TABLE_ID";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.BelowBbpOfvfAndTypeConditions.cs.
    internal static partial class EntityNameConstants
    {
        /// <summary>
        /// WellboreModelConstants.CalibrationPointEntityName adds Name to this text, so the two do
        /// not compare equal.
        /// </summary>
        internal const string CalibrationPointEntity = "CalibrationPointEntity";
    }

    // Used in CompositionalFluidSeabedImplAccessor.QueryFromCriteria.cs, CompressorCatalogDataSeabedImpl.cs, ConnectionSeabedImplAccessor.cs, DistributedCompletionModelSeabedImplAccessor.GravelPackSkinToLocationXPosConditions.cs and others.
    internal static partial class EntityNames
    {
        internal const string COMPRESSOR_CURVE_DATA = "COMPRESSOR_CURVE_DATA";
        internal const string CompletionModel = "CompletionModel";
        internal const string DistributedCompletionModel = "DistributedCompletionModel";
        internal const string ENTITY_CONNECTION = "ENTITY_CONNECTION";
        internal const string ENTITY_NETWORKELEMENT = "ENTITY_NETWORKELEMENT";
        /// <summary>
        /// ESPMotorCatalogData equals PropertyNames.ESPMotorCatalogData and
        /// TableAliasNames.ESPMotorCatalogData. ESPMotorCoefficient equals
        /// PropertyNames.ESPMotorCoefficient.
        /// </summary>
        internal const string ESPMotorCatalogData = "ESPMotorCatalogData";
        internal const string ESPMotorCoefficient = "ESPMotorCoefficient";
        internal const string EntityName_Fluid = "EntityName_Fluid";
        internal const string LOCAL_CONSTRAINT = "LOCAL_CONSTRAINT";
        /// <summary>
        /// Same text as PropertyEnum.ModelItem.
        /// </summary>
        internal const string ModelItem = "ModelItem";
        /// <summary>
        /// Same text as TableNames.PERFORATIONGUN.
        /// </summary>
        internal const string PERFORATIONGUN = "PERFORATIONGUN";
        /// <summary>
        /// Starts with a lowercase letter, so it sorts after every capitalised member.
        /// </summary>
        internal const string elem_COMPLETION_MODEL = "elem_COMPLETION_MODEL";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.BelowBbpOfvfAndTypeConditions.cs.
    internal static partial class EntityRelationshipNameConstants
    {
        internal const string BlackOilCalibrationCalibrationPointAssociation = "BlackOilCalibrationCalibrationPointAssociation";
    }

    // Used in CompositionalFluidSeabedImplAccessor.UseBraunerUllmanEquationToVandUserk2Conditions.cs.
    internal static partial class EntitySeabedNames
    {
        /// <summary>
        /// Prefix of AttributeSeabedNames.BRAUNERULLMANID.
        /// </summary>
        internal const string BRAUNERULLMAN = "BRAUNERULLMAN";
    }

    // Used in FetkovitchEquationModelSeabedImplAccessor.cs.
    internal static partial class EntityTypeName
    {
        internal const string FETKOVITCH_EQUATION_MODEL = "FETKOVITCH_EQUATION_MODEL";
    }

    // Used in BoundaryPairSeabedImplAccessor.cs, WellOptimizerOperationSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class EntityTypes
    {
        /// <summary>
        /// wellOptimizerOperation starts with a lowercase letter, so ordinal order puts it after
        /// MainLoopBundleBoundaryPair. MainLoopBundleBoundaryPair is also the common prefix of the
        /// Attributes group.
        /// </summary>
        internal const string MainLoopBundleBoundaryPair = "MainLoopBundleBoundaryPair";
        internal const string wellOptimizerOperation = "wellOptimizerOperation";
    }

    // Used in CalibrationCollectionSeabedImplAccessor.FactoryAndPartMapping.cs, CalibrationCollectionSeabedImplAccessor.QueryProcessor.cs.
    internal static partial class EntityWithPartNames
    {
        internal const string CalibrationCollection_part0 = "CalibrationCollection_part0";
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class EnumUnderlyingTypeMapping
    {
        internal const string Injector_FlowRateType = "Injector_FlowRateType";
        internal const string Injector_FluidType = "Injector_FluidType";
        internal const string Injector_GasOilRatioType = "Injector_GasOilRatioType";
        internal const string Injector_GasWaterRatioType = "Injector_GasWaterRatioType";
    }

    // Used in FlowlineSeabedImplAccessor.UseDepthToWaterInterpolationMethodConditions.cs.
    internal static partial class EquipmentElementNames
    {
        /// <summary>
        /// EQUIPMENT is a prefix of EQUIPMENT_KEY, so a StartsWith test on it matches both members.
        /// </summary>
        internal const string EQUIPMENT = "EQUIPMENT";
        internal const string EQUIPMENT_KEY = "EQUIPMENT_KEY";
    }

    // Used in PumpSeabedImplAccessor.cs.
    internal static partial class EquipmentSeabed
    {
        internal const string C_AUTODISCOVERED_PROPERTYNAME = "C_AUTODISCOVERED_PROPERTYNAME";
    }

    // Used in WellString.cs.
    internal static partial class ExceptionMessages
    {
        internal const string CasingStringOnlyCalcMethod = "CasingStringOnlyCalcMethod";
        internal const string TubingStringOnlyCalcMethod = "TubingStringOnlyCalcMethod";
        internal const string UserEquipmentMustBeSpecified = "UserEquipmentMustBeSpecified";
    }

    // Used in SlidingSleeveSeabedImplAccessor.cs.
    internal static partial class ExploreConstants
    {
        internal const string TCLNUM = "TCLNUM";
    }

    // Used in WellCurvesOperationSeabedImplAccessor.cs.
    internal static partial class FacadeModelObjectInterface
    {
        /// <summary>
        /// COMMENTS differs only in case from PropertyName.Comments, and NOTES equals
        /// AllModelDictionaries.NOTES.
        /// </summary>
        internal const string COMMENTS = "COMMENTS";
        internal const string NOTES = "NOTES";
    }

    // Used in CompositionalFluidSeabedImplAccessor.UseBraunerUllmanEquationToVandUserk2Conditions.cs.
    internal static partial class FluidSeabedImplAccessorResources
    {
        internal const string TABLE_NAME = "TABLE_NAME";
    }

    // Used in GLDesignOperationSeabedImplAccessor.QueryFromCriteria.cs.
    internal static partial class G
    {
        internal const string sbiIID_ = "sbiIID_";
    }

    // Used in GISArcGISLayerPropertySeabedImplAccessor.cs.
    internal static partial class GISArcGISLayerPropertyConstants
    {
        internal const string EntityName = "EntityName";
        internal static partial class Host
        {
            /// <summary>
            /// Every nested class here (Host, IsNG911, Key, Password, URL, Username) declares
            /// AttributeName and PropertyName with the same two texts.
            /// LayerPropertyConstants.LayerMapType and NamedIntemConstants.Name do too. Comparing
            /// values alone never tells these apart; only the class named in source does.
            /// </summary>
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
        internal static partial class IsNG911
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
        internal static partial class Key
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
        internal static partial class Password
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
        internal static partial class URL
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
        internal static partial class Username
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
    }

    // Used in StarfishImplementationsGLDesignOperation.Seabed.cs.
    internal static partial class GLDesignOperationNames
    {
        /// <summary>
        /// MINVALVESPACING and NITROGENCORRECTIONTYPE serve the same consumer as
        /// GenericBusinessModelEntity.annotations.MinValveSpacingAttributeName and
        /// NitrogenCorrectionTypeAttributeName. The texts differ in case and suffix.
        /// </summary>
        internal const string MINVALVESPACING = "MINVALVESPACING";
        internal const string NITROGENCORRECTIONTYPE = "NITROGENCORRECTIONTYPE";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class GasFlowRateConstants
    {
        /// <summary>
        /// Same text as ConstraintNameConstants.KeyAttributeName and the other flow-rate
        /// KeyAttributeName members.
        /// </summary>
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in GaugeSeabedImplAccessor.cs.
    internal static partial class GaugeImpl
    {
        /// <summary>
        /// Every value is Xml_ plus a word plus _PropertyName. MeasurementPointImpl declares
        /// Xml_CurrentRateThreshold_PropertyName, Xml_DisplayName_PropertyName and
        /// Xml_Measured_PropertyName with the same texts as here.
        /// </summary>
        internal const string Xml_BottomMeasurement_PropertyName = "Xml_BottomMeasurement_PropertyName";
        internal const string Xml_CurrentRateThreshold_PropertyName = "Xml_CurrentRateThreshold_PropertyName";
        internal const string Xml_CurrentRate_PropertyName = "Xml_CurrentRate_PropertyName";
        internal const string Xml_Description_PropertyName = "Xml_Description_PropertyName";
        internal const string Xml_DisplayName_PropertyName = "Xml_DisplayName_PropertyName";
        internal const string Xml_GaugeId_PropertyName = "Xml_GaugeId_PropertyName";
        internal const string Xml_GaugeType_PropertyName = "Xml_GaugeType_PropertyName";
        internal const string Xml_IsDeleted_PropertyName = "Xml_IsDeleted_PropertyName";
        internal const string Xml_IsReadOnly_PropertyName = "Xml_IsReadOnly_PropertyName";
        internal const string Xml_Measured_PropertyName = "Xml_Measured_PropertyName";
        internal const string Xml_Name_PropertyName = "Xml_Name_PropertyName";
        internal const string Xml_SeabedCode_PropertyName = "Xml_SeabedCode_PropertyName";
        internal const string Xml_TechnicalPn_PropertyName = "Xml_TechnicalPn_PropertyName";
        internal const string Xml_TopMeasurement_PropertyName = "Xml_TopMeasurement_PropertyName";
    }

    // Used in ModelSeabedImpl.SeabedOperations.cs.
    internal static partial class GeneratedCode
    {
        internal const string COL_PRODSYSID = "COL_PRODSYSID";
    }

    // Used in StarfishImplementationsGLDesignOperation.Seabed.cs.
    internal static partial class GenericBusinessModelEntity
    {
        internal static partial class Annotation
        {
            /// <summary>
            /// Annotation and annotations are two nested classes whose names differ only in case.
            /// C# treats them as distinct, but code that turns class names into case-insensitive
            /// keys would not.
            /// </summary>
            internal const string DBQUERYTABLE_NAME_KEY = "DBQUERYTABLE_NAME_KEY";
        }
        internal static partial class annotations
        {
            internal const string GLDesignOperationEntityName = "GLDesignOperationEntityName";
            internal const string MinValveSpacingAttributeName = "MinValveSpacingAttributeName";
            internal const string NitrogenCorrectionTypeAttributeName = "NitrogenCorrectionTypeAttributeName";
            internal const string OperatingInjPressureAttributeName = "OperatingInjPressureAttributeName";
            internal const string OperatingProdPressureAttributeName = "OperatingProdPressureAttributeName";
            internal const string OperatingValveDPAttributeName = "OperatingValveDPAttributeName";
            internal const string OperatingValveSeriesAttributeName = "OperatingValveSeriesAttributeName";
        }
    }

    // Used in OptionCollectionSeabedImpl.cs.
    internal static partial class HelperFunctions
    {
        /// <summary>
        /// UpdateDate and UpdateUser each have both an Attribute and a PropertyName member.
        /// InsertDate and InsertUser have only PropertyName members in this part.
        /// </summary>
        internal const string IdAttribute = "IdAttribute";
        internal const string IdParameterName = "IdParameterName";
        internal const string InsertDatePropertyName = "InsertDatePropertyName";
        internal const string InsertUserPropertyName = "InsertUserPropertyName";
        internal const string OptionCollectionIdAttribute = "OptionCollectionIdAttribute";
        internal const string OptionCollectionModelType = "OptionCollectionModelType";
        internal const string OptionEntityName1 = "OptionEntityName1";
        internal const string OptionEntityName2 = "OptionEntityName2";
        internal const string OptionEntityName3 = "OptionEntityName3";
        internal const string OptionEntityName4 = "OptionEntityName4";
        internal const string OptionEntityName5 = "OptionEntityName5";
        internal const string OptionTableAlias1 = "OptionTableAlias1";
        internal const string OptionTableAlias2 = "OptionTableAlias2";
        internal const string OptionTableAlias3 = "OptionTableAlias3";
        internal const string OptionTableAlias4 = "OptionTableAlias4";
        internal const string OptionTableAlias5 = "OptionTableAlias5";
        internal const string UpdateDateAttribute = "UpdateDateAttribute";
        internal const string UpdateDatePropertyName = "UpdateDatePropertyName";
        internal const string UpdateUserAttribute = "UpdateUserAttribute";
        internal const string UpdateUserPropertyName = "UpdateUserPropertyName";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.DeadOilViscosityConditions.cs.
    internal static partial class Hootivity_Base
    {
        internal const string ___JARL______ = "___JARL______";
        internal const string ___MW1____ = "___MW1____";
    }

    // Used in FluidFlashOperationSeabedImplAccessor.cs.
    internal static partial class IAccessor
    {
        internal const string IMPLCLASS_TABLE_NAME = "IMPLCLASS_TABLE_NAME";
    }

    // Used in MultiPointIPRModelSeabedImplAccessor.cs.
    internal static partial class IConstants
    {
        internal const string DatumPressure = "DatumPressure";
        internal const string Description = "Description";
        internal const string IsAsv4Tc = "IsAsv4Tc";
        internal const string Kv = "Kv";
        internal const string MultiPointIPRModel = "MultiPointIPRModel";
        internal const string Name = "Name";
        internal const string OperatorPoint_LeafDepc_MdObsId = "OperatorPoint_LeafDepc_MdObsId";
        internal const string RootItemDEntityName = "RootItemDEntityName";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplCompositionalFluidTuningOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplContextAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplDataComparisonOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplDataMatchingOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplESPDesignOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplFluidFlashOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplGLDesignOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplGLDiagnosticsOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplGLDipOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplGLResponseOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplNetworkSimOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplNodalAnalysisOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in EmulsionPointSeabedImplAccessor.cs.
    internal static partial class IImplObject
    {
        internal const string ERDMSIdPDM = "ERDMSIdPDM";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplPerforationAnalysisOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplPressureTempProfileOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplSystemAnalysisOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplSystemPerformanceOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplVFPTablesOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplWellCalibrationOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplWellCurvesOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in OperationSeabedImplAccessor.cs.
    internal static partial class IImplWellOptimizerOperationAccessor
    {
        internal const string ms_rootPart = "ms_rootPart";
    }

    // Used in TwoPhaseSeparatorSeabedImplAccessor.cs.
    internal static partial class IPropertiesEquipment
    {
        internal const string PROP_Category = "PROP_Category";
        internal const string PROP_EquipmentId = "PROP_EquipmentId";
        internal const string PROP_Identifier = "PROP_Identifier";
        internal const string PROP_Mass = "PROP_Mass";
    }

    // Used in TwoPhaseSeparatorSeabedImplAccessor.cs.
    internal static partial class IPropertiesModelItem
    {
        internal const string PROP_DateChanged = "PROP_DateChanged";
        internal const string PROP_Description = "PROP_Description";
    }

    // Used in TwoPhaseSeparatorSeabedImplAccessor.cs.
    internal static partial class IPropertiesNamedItem
    {
        internal const string PROP_ExtendedName = "PROP_ExtendedName";
        internal const string PROP_FirstCreateDate = "PROP_FirstCreateDate";
        internal const string PROP_Name = "PROP_Name";
    }

    // Used in TwoPhaseSeparatorSeabedImplAccessor.cs.
    internal static partial class IPropertiesTwoPhaseSeparator
    {
        internal const string PROP_ConnectToSeparatedStream = "PROP_ConnectToSeparatedStream";
        internal const string PROP_CreatorUUID = "PROP_CreatorUUID";
        internal const string PROP_Efficiency = "PROP_Efficiency";
        internal const string PROP_Pressure = "PROP_Pressure";
        internal const string PROP_ProductFluid = "PROP_ProductFluid";
        internal const string PROP_SeparatedFluid = "PROP_SeparatedFluid";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.DeviationSkinToFractureHalfLengthConditions.cs.
    internal static partial class IdrsAttributeTypeNames
    {
        internal const string DeviationSkinStoredValue = "DeviationSkinStoredValue";
        internal const string DrainageRadius = "DrainageRadius";
        internal const string FracPackSkin = "FracPackSkin";
        internal const string FractureChokePermeability = "FractureChokePermeability";
        internal const string FractureFaceDamagePermeability = "FractureFaceDamagePermeability";
        internal const string FractureHalfLength = "FractureHalfLength";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.DeviationSkinToFractureHalfLengthConditions.cs.
    internal static partial class IdrsEntityTypeNames
    {
        internal const string TabularEntity = "TabularEntity";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.DeviationSkinToFractureHalfLengthConditions.cs.
    internal static partial class IdrsUnitOfMeasureNames
    {
        internal const string Fraction = "Fraction";
    }

    // Used in SourceSeabedImplAccessor.PqCurveAndPressureConditions.cs.
    internal static partial class ImpPQCurve
    {
        internal const string PressureField = "PressureField";
        internal const string SelectedRateTypeField = "SelectedRateTypeField";
    }

    // Used in RelativePermeabilityPointSeabedImplAccessor.cs.
    internal static partial class ImplAccessorHelpers
    {
        internal const string StartReference = "StartReference";
    }

    // Used in SourceSeabedImplAccessor.PqCurveAndPressureConditions.cs.
    internal static partial class ImplConstants
    {
        internal static partial class PQCurveSeabedData
        {
            internal const string PQCurveId = "PQCurveId";
        }
        internal static partial class SourceSeabedData
        {
            internal const string PQCurveId = "PQCurveId";
            internal const string TableName = "TableName";
        }
    }

    // Used in WellOptimizerOperationSeabedData.g.cs.
    internal static partial class ImplOperationHelper
    {
        internal const string ImplOperation = "ImplOperation";
    }

    // Used in PerforationGunSeabedImplAccessor.generated.cs.
    internal static partial class ImplPerforationGun
    {
        internal const string ENTITY_KEY = "ENTITY_KEY";
    }

    // Used in FlowlineSeabedImplAccessor.OverrideMAOPModelToOverrideTpaCorrosionModelConditions.cs.
    internal static partial class ImplSchemaConstants
    {
        internal const string AttributeModelId = "AttributeModelId";
        internal const string AttributeOverrideMAOPModel = "AttributeOverrideMAOPModel";
        internal const string AttributeOverrideTpaCorrosionModel = "AttributeOverrideTpaCorrosionModel";
        internal const string FlowlineEntity = "FlowlineEntity";
        internal const string FlowlineTable = "FlowlineTable";
    }

    // Used in GLDesignOperationSeabedImplAccessor.PressureDropToSolutionPointTypeConditions.cs.
    internal static partial class ImplStrings
    {
        internal const string GLDesignOperationClassName = "GLDesignOperationClassName";
    }

    // Used in ESPSeabedImplAccessor.CatalogDataToDiameterConditions.cs.
    internal static partial class InfrastructureConstants
    {
        internal const string QueryParameterNamePrefix = "QueryParameterNamePrefix";
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class IntMappedPersistentPropertyName
    {
        internal const string Injector_AssociatedBlackOilFluid = "Injector_AssociatedBlackOilFluid";
        internal const string Injector_AssociatedCompositionalFluid = "Injector_AssociatedCompositionalFluid";
        internal const string Injector_AssociatedMfl = "Injector_AssociatedMfl";
        internal const string Injector_InjectedFluidUniqueId = "Injector_InjectedFluidUniqueId";
    }

    // Used in ComponentData.cs.
    internal static partial class L
    {
        internal const string Critical_ID = "Critical_ID";
    }

    // Used in UserEquipment.cs.
    internal static partial class Lang
    {
        internal const string ClientModel_ImplUserEquipment_1 = "ClientModel_ImplUserEquipment_1";
    }

    // Used in GISArcGISLayerPropertySeabedImplAccessor.cs.
    internal static partial class LayerPropertyConstants
    {
        internal static partial class LayerMapType
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
    }

    // Used in FlowlineSeabedImplAccessor.UseDepthToWaterInterpolationMethodConditions.cs.
    internal static partial class LayoutTables
    {
        internal const string STARFISH_LAYOUT = "STARFISH_LAYOUT";
    }

    // Used in ModelFunctions.SingleBranchOperationAccessor.cs.
    internal static partial class LegendTE
    {
        internal const string TE_PATH_SYSA_ODESIGN_SINGLEBRANCH = "TE_PATH_SYSA_ODESIGN_SINGLEBRANCH";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class LiquidFlowRateConstants
    {
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in ESPDesignOperation.cs.
    internal static partial class Localization
    {
        internal static partial class PseudoTrans
        {
            internal const string ADDITIONAL_RESULT_ESP_FLOWING_BUBBLE_POINT_PRESSURE = "ADDITIONAL_RESULT_ESP_FLOWING_BUBBLE_POINT_PRESSURE";
            internal const string ADDITIONAL_RESULT_PUMP_SUCTION_PRESSURE = "ADDITIONAL_RESULT_PUMP_SUCTION_PRESSURE";
            internal const string ADDITIONAL_RESULT_PUMP_SUCTION_VOLUME_FRACTION_GAS = "ADDITIONAL_RESULT_PUMP_SUCTION_VOLUME_FRACTION_GAS";
            internal const string ESP = "ESP";
            internal const string GAS_SEPARATOR = "GAS_SEPARATOR";
            internal const string SEPARATOR = "SEPARATOR";
        }
    }

    // Used in MultiphaseBoosterSeabedImpl.cs.
    internal static partial class LocalizationIds
    {
        internal static partial class Cache
        {
            internal const string ID = "ID";
            internal const string TO_CLASS = "TO_CLASS";
        }
        internal static partial class DomainObjectAttributeNames
        {
            internal const string BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_ID_ = "BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_ID_";
            internal const string BOOSTER__SELECTED_PARAMETER_BAG_ID = "BOOSTER__SELECTED_PARAMETER_BAG_ID";
            internal const string CONTRIBUTION_DURATION = "CONTRIBUTION_DURATION";
            internal const string DEFINED_PARAMETER_BAGS = "DEFINED_PARAMETER_BAGS";
            internal const string DURATION = "DURATION";
            internal const string EMISSIONS_CO2 = "EMISSIONS_CO2";
            internal const string EMISSIONS_CO2_RECORDED = "EMISSIONS_CO2_RECORDED";
            internal const string ID = "ID";
            internal const string IN_BS_GROUP_ID = "IN_BS_GROUP_ID";
            internal const string POWER = "POWER";
            internal const string POWER_RECORDED = "POWER_RECORDED";
            internal const string PRESSURE = "PRESSURE";
            internal const string PRESSURE_DIFFERENTIAL = "PRESSURE_DIFFERENTIAL";
            internal const string PRESSURE_RATIO = "PRESSURE_RATIO";
            internal const string SELECTED_BOOSTER_PARAMETER_BAG_ID = "SELECTED_BOOSTER_PARAMETER_BAG_ID";
            internal const string VERSION_INFO = "VERSION_INFO";
        }
        internal static partial class DomainObjects
        {
            internal const string BOOSTER_PARAMETER_BAG = "BOOSTER_PARAMETER_BAG";
            internal const string EQUIPMENT_LOCATION = "EQUIPMENT_LOCATION";
            internal const string MULTIPHASE_BOOSTER = "MULTIPHASE_BOOSTER";
            internal const string NETWORK_LOCATION = "NETWORK_LOCATION";
        }
        internal static partial class Model
        {
            internal const string BOOSTER__PARAMETER_BAG_NAME = "BOOSTER__PARAMETER_BAG_NAME";
            internal const string BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_NAME = "BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_NAME";
            internal const string FROM_CLASS = "FROM_CLASS";
            internal const string FROM_ID = "FROM_ID";
            internal const string IN_BS_GROUP_ID = "IN_BS_GROUP_ID";
            internal const string LOCATION_ID = "LOCATION_ID";
            internal const string MODEL_CLASS_NAME = "MODEL_CLASS_NAME";
            internal const string NETWORK_ID = "NETWORK_ID";
            internal const string PARAMETER_BAG_PART_2 = "PARAMETER_BAG_PART_2";
            internal const string PARAMETER_BAG_PART_2_ENTITY = "PARAMETER_BAG_PART_2_ENTITY";
            internal const string PROCESS_ROUTINE_PUMP_GROUP_PART = "PROCESS_ROUTINE_PUMP_GROUP_PART";
            internal const string PROCESS_ROUTINE_PUMP_GROUP_PART_ENTITY = "PROCESS_ROUTINE_PUMP_GROUP_PART_ENTITY";
            internal const string PUMP_GROUP_PART = "PUMP_GROUP_PART";
            internal const string PUMP_GROUP_PART_ENTITY = "PUMP_GROUP_PART_ENTITY";
            internal const string TO_CLASS = "TO_CLASS";
            internal const string TO_ID = "TO_ID";
            internal const string WELL_STRING = "WELL_STRING";
            internal const string WELL_STRING_ID = "WELL_STRING_ID";
        }
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class MassFlowRateConstants
    {
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in RiskIndexLimitsSeabedImplAccessor.cs.
    internal static partial class MdaiConstants
    {
        internal const string ATTR_APPLICATION_ID = "ATTR_APPLICATION_ID";
        internal const string ATTR_HIGH_UPPER_LIMIT = "ATTR_HIGH_UPPER_LIMIT";
        internal const string ATTR_LOW_UPPER_LIMIT = "ATTR_LOW_UPPER_LIMIT";
        internal const string ATTR_MNEMONIC = "ATTR_MNEMONIC";
        internal const string ATTR_MODEL_CONTEXT = "ATTR_MODEL_CONTEXT";
        internal const string ATTR_MODEL_NAME = "ATTR_MODEL_NAME";
        internal const string ATTR_MODERATE_UPPER_LIMIT = "ATTR_MODERATE_UPPER_LIMIT";
        internal const string ATTR_NEGLIGIBLE_UPPER_LIMIT = "ATTR_NEGLIGIBLE_UPPER_LIMIT";
        internal const string ATTR_OWNER_ID = "ATTR_OWNER_ID";
        internal const string ENTITY_RISK_INDEX_LIMITS = "ENTITY_RISK_INDEX_LIMITS";
        internal const string REF_T_MODELITEM = "REF_T_MODELITEM";
    }

    // Used in GaugeSeabedImplAccessor.cs.
    internal static partial class MeasurementPointImpl
    {
        internal const string Xml_CurrentRateThreshold_PropertyName = "Xml_CurrentRateThreshold_PropertyName";
        internal const string Xml_DisplayName_PropertyName = "Xml_DisplayName_PropertyName";
        internal const string Xml_Measured_PropertyName = "Xml_Measured_PropertyName";
    }

    // Used in SingleBranchOperation.cs.
    internal static partial class MetaData
    {
        internal static partial class Property
        {
            internal const string Operation = "Operation";
            internal const string Operation_BranchTerminator = "Operation_BranchTerminator";
            internal const string Operation_CalcVariable = "Operation_CalcVariable";
            internal const string Operation_CalculationVariableType = "Operation_CalculationVariableType";
            internal const string Operation_GasliftSensitivity = "Operation_GasliftSensitivity";
            internal const string Operation_InflowFluidSensitivity = "Operation_InflowFluidSensitivity";
            internal const string Operation_InflowSystemSensitivity = "Operation_InflowSystemSensitivity";
            internal const string Operation_Producer = "Operation_Producer";
            internal const string SpecialSensObject = "SpecialSensObject";
        }
    }

    // Used in DomainObjectMetadataProvider.cs.
    internal static partial class MetaModelPath
    {
        internal const string MetaInformationDataPath = "MetaInformationDataPath";
    }

    // Used in FlowlineSeabedImpl.ExecuteOnDomainObjectFields.cs, MelteToBoosterParameterBagSeabedImplAccessor.cs.
    internal static partial class ModelConstants
    {
        internal const string DetailedGeographicSurveys = "DetailedGeographicSurveys";
        internal const string DeviationSurveys = "DeviationSurveys";
        internal const string ENTITY_ALIAS = "ENTITY_ALIAS";
        internal const string ENTITY_ATTRIBUTE_NAME_CLASS_ID = "ENTITY_ATTRIBUTE_NAME_CLASS_ID";
        internal const string ENTITY_ATTRIBUTE_NAME_DATA_FILE = "ENTITY_ATTRIBUTE_NAME_DATA_FILE";
        internal const string ENTITY_ATTRIBUTE_NAME_DATA_FILE2 = "ENTITY_ATTRIBUTE_NAME_DATA_FILE2";
        internal const string ENTITY_ATTRIBUTE_NAME_DATA_MODEL_TYPE = "ENTITY_ATTRIBUTE_NAME_DATA_MODEL_TYPE";
        internal const string ENTITY_ATTRIBUTE_NAME_DESCRIPTION = "ENTITY_ATTRIBUTE_NAME_DESCRIPTION";
        internal const string ENTITY_ATTRIBUTE_NAME_DURABLE_ID = "ENTITY_ATTRIBUTE_NAME_DURABLE_ID";
        internal const string ENTITY_ATTRIBUTE_NAME_FACTOR = "ENTITY_ATTRIBUTE_NAME_FACTOR";
        internal const string ENTITY_ATTRIBUTE_NAME_FLOW_LIMIT = "ENTITY_ATTRIBUTE_NAME_FLOW_LIMIT";
        internal const string ENTITY_ATTRIBUTE_NAME_NAME = "ENTITY_ATTRIBUTE_NAME_NAME";
        internal const string ENTITY_ATTRIBUTE_NAME_NUMBER_OF_PARALLEL = "ENTITY_ATTRIBUTE_NAME_NUMBER_OF_PARALLEL";
        internal const string ENTITY_ATTRIBUTE_NAME_PARENT_ID = "ENTITY_ATTRIBUTE_NAME_PARENT_ID";
        internal const string ENTITY_ATTRIBUTE_NAME_PUMP_MODEL = "ENTITY_ATTRIBUTE_NAME_PUMP_MODEL";
        internal const string ENTITY_ATTRIBUTE_NAME_RECIRC_FLOW = "ENTITY_ATTRIBUTE_NAME_RECIRC_FLOW";
        internal const string ENTITY_ATTRIBUTE_NAME_SPEED_LIMIT = "ENTITY_ATTRIBUTE_NAME_SPEED_LIMIT";
        internal const string GeoSurveys = "GeoSurveys";
        internal const string Location = "Location";
        internal const string Network = "Network";
        internal const string OSBPBAGSEABED_ENTITY_TYPE_NAME = "OSBPBAGSEABED_ENTITY_TYPE_NAME";
        internal const string OverrideCorrelation = "OverrideCorrelation";
        internal const string OverrideDeWaardCorrosionModel = "OverrideDeWaardCorrosionModel";
        internal const string OverrideMAOPModel = "OverrideMAOPModel";
        internal const string OverrideTpaCorrosionModel = "OverrideTpaCorrosionModel";
        internal const string OverrideTransferOptions = "OverrideTransferOptions";
        internal const string PROPERTY_NAME_DATA_FILE2 = "PROPERTY_NAME_DATA_FILE2";
        internal const string PROPERTY_NAME_DESCRIPTION = "PROPERTY_NAME_DESCRIPTION";
        internal const string PROPERTY_NAME_FLOW_LIMIT = "PROPERTY_NAME_FLOW_LIMIT";
        internal const string PROPERTY_NAME_NAME = "PROPERTY_NAME_NAME";
        internal const string Section = "Section";
        internal const string SimpleGeographicSurveys = "SimpleGeographicSurveys";
        internal const string WellString = "WellString";
    }

    // Used in ViscosityPointSeabedImpl.cs.
    internal static partial class ModelItemPartNames
    {
        internal const string ModelItemRootPartName = "ModelItemRootPartName";
    }

    // Used in ModelPropertySeabedImplAccessor.cs.
    internal static partial class ModelItemProperties
    {
        internal const string CREATE_STATE_ATTR_NAME = "CREATE_STATE_ATTR_NAME";
        internal const string PROPERTY_MODEL = "PROPERTY_MODEL";
        internal const string PROPERTY_MODEL_REF_ATTR_NAME = "PROPERTY_MODEL_REF_ATTR_NAME";
        internal const string PROPERTY_NAME = "PROPERTY_NAME";
        internal const string PROPERTY_PROP_TYPE = "PROPERTY_PROP_TYPE";
        internal const string PROPERTY_TYPE = "PROPERTY_TYPE";
        internal const string PROPERTY_UID = "PROPERTY_UID";
        internal const string T_DOG_ID_ATTR_NAME = "T_DOG_ID_ATTR_NAME";
        internal const string USER_HINT_ATTR_NAME = "USER_HINT_ATTR_NAME";
        internal static partial class sperryPropertyTypes
        {
            internal const string APPLICAITON_SCHEME_VERSION_ATTR_NAME = "APPLICAITON_SCHEME_VERSION_ATTR_NAME";
            internal const string ApplicationSchemeVersionAttrName = "ApplicationSchemeVersionAttrName";
        }
    }

    // Used in WellHead.ConnectionsAndGasLiftValves.cs.
    internal static partial class ModelKeys
    {
        internal const string UseWellOverrideCorrelations = "UseWellOverrideCorrelations";
    }

    // Used in PerforationAnalysisOperationSeabedImplAccessor.ImplLifecycleAndAnalysisConditions.cs.
    internal static partial class ModelMetadata
    {
        internal static partial class EntityTypeNames
        {
            internal const string Perforation = "Perforation";
            internal const string PerforationAnalysisOperation = "PerforationAnalysisOperation";
        }
    }

    // Used in PerforationAnalysisOperationSeabedImplAccessor.ImplLifecycleAndAnalysisConditions.cs.
    internal static partial class ModelMetadataExtensions
    {
        internal const string AttributeName_PerforationAnalysisOperation_AnalysisDate = "AttributeName_PerforationAnalysisOperation_AnalysisDate";
        internal const string AttributeName_PerforationAnalysisOperation_BoreholeFluidDensity = "AttributeName_PerforationAnalysisOperation_BoreholeFluidDensity";
        internal const string AttributeName_PerforationAnalysisOperation_CoreModelChildProperty = "AttributeName_PerforationAnalysisOperation_CoreModelChildProperty";
        internal const string AttributeName_Perforation_CoreModelChildProperty = "AttributeName_Perforation_CoreModelChildProperty";
        internal const string AttributeName_Perforation_EntityId = "AttributeName_Perforation_EntityId";
        internal const string AttributeName_Perforation_RPInfo = "AttributeName_Perforation_RPInfo";
        internal const string ParameterValueMemberName_ConstString = "ParameterValueMemberName_ConstString";
        internal const string ParameterValueMemberName_DateTime = "ParameterValueMemberName_DateTime";
        internal const string ParameterValueMemberName_DoubleValue = "ParameterValueMemberName_DoubleValue";
        internal const string ParameterValueMemberName_IdValue = "ParameterValueMemberName_IdValue";
        internal const string TableName_PerforationAnalysisOperation = "TableName_PerforationAnalysisOperation";
        internal const string TableName_Perforation_DomainInformation = "TableName_Perforation_DomainInformation";
        internal const string TableName_Perforation_RMInformation = "TableName_Perforation_RMInformation";
    }

    // Used in SeabedImplModule.ConstructorAndGeothermalUpdates.cs.
    internal static partial class ModelOptions
    {
        internal const string HasMudlinesPropertyName = "HasMudlinesPropertyName";
    }

    // Used in SinglePointCalibration.cs.
    internal static partial class ModelProperty_Name
    {
        internal const string AboveBBPCompressibility = "AboveBBPCompressibility";
        internal const string AboveBBPDensity = "AboveBBPDensity";
        internal const string AboveBBPOFVF = "AboveBBPOFVF";
        internal const string AboveBBPType = "AboveBBPType";
        internal const string AboveBBPUndersatOilViscosity = "AboveBBPUndersatOilViscosity";
        internal const string BelowBBPDensity = "BelowBBPDensity";
        internal const string BelowBBPGasViscosity = "BelowBBPGasViscosity";
        internal const string BelowBBPGasZ = "BelowBBPGasZ";
        internal const string BelowBBPLiveOilViscosity = "BelowBBPLiveOilViscosity";
        internal const string BelowBBPOFVF = "BelowBBPOFVF";
        internal const string BelowBBPType = "BelowBBPType";
        internal const string BubblepointSatGas = "BubblepointSatGas";
        internal const string CalibrationFluidType = "CalibrationFluidType";
        internal const string CalibrationMode = "CalibrationMode";
        internal const string DeadOilViscCorrelation = "DeadOilViscCorrelation";
        internal const string DeadOilViscosityCalibrationFactorData = "DeadOilViscosityCalibrationFactorData";
        internal const string DurableId = "DurableId";
        internal const string GasCompressCorrelation = "GasCompressCorrelation";
        internal const string GasViscCorrelation = "GasViscCorrelation";
        internal const string GasViscosityCalibrationFactorData = "GasViscosityCalibrationFactorData";
        internal const string GasZCalibrationFactorData = "GasZCalibrationFactorData";
        internal const string GorCalibrationFactorData = "GorCalibrationFactorData";
        internal const string GorCorrelation = "GorCorrelation";
        internal const string LiveOilViscCorrelation = "LiveOilViscCorrelation";
        internal const string OilFVFAboveBpCorrelation = "OilFVFAboveBpCorrelation";
        internal const string OilFVFCorrelation = "OilFVFCorrelation";
        internal const string OilFvfAboveBpCalibrationFactorData = "OilFvfAboveBpCalibrationFactorData";
        internal const string OilFvfAtOrBelowBpCalibrationFactorData = "OilFvfAtOrBelowBpCalibrationFactorData";
        internal const string OilViscosityAboveBpCalibrationFactorData = "OilViscosityAboveBpCalibrationFactorData";
        internal const string OilViscosityAtOrBelowBpCalibrationFactorData = "OilViscosityAtOrBelowBpCalibrationFactorData";
        internal const string TestDataPoints = "TestDataPoints";
        internal const string TestTemperature = "TestTemperature";
        internal const string UseOilDensity = "UseOilDensity";
        internal const string WaterFvfCalibrationFactorData = "WaterFvfCalibrationFactorData";
        internal const string WaterFvfCorrelation = "WaterFvfCorrelation";
        internal const string WaterViscosityCalibrationFactorData = "WaterViscosityCalibrationFactorData";
        internal const string WaterViscosityCorrelation = "WaterViscosityCorrelation";
    }

    // Used in GISArcGISLayerPropertySeabedImplAccessor.cs.
    internal static partial class NamedIntemConstants
    {
        internal static partial class Name
        {
            internal const string AttributeName = "AttributeName";
            internal const string PropertyName = "PropertyName";
        }
    }

    // Used in PumpSeabedImplAccessor.cs.
    internal static partial class NamedObjectDataSeabed
    {
        internal const string C_NAME_PROPERTYNAME = "C_NAME_PROPERTYNAME";
        internal const string C_SIMID_PROPERTYNAME = "C_SIMID_PROPERTYNAME";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.FactoryAndCalculateMechanicalSkinToCompactedZonePermRatioConditions.cs.
    internal static partial class Names
    {
        internal static partial class ParameterNames
        {
            internal const string CalculateMechanicalSkinParameter = "CalculateMechanicalSkinParameter";
            internal const string CalculateRateDependentSkinParameter = "CalculateRateDependentSkinParameter";
            internal const string ChokeLengthParameter = "ChokeLengthParameter";
            internal const string CompactedZonePermRatioParameter = "CompactedZonePermRatioParameter";
            internal const string CompactedZonePermeabilityParameter = "CompactedZonePermeabilityParameter";
        }
    }

    // Used in ConnectionSeabedImplAccessor.cs.
    internal static partial class NetworkElementTypes
    {
        internal const string ATTRIBUTE_VALUE_ENDEQUIPMENT = "ATTRIBUTE_VALUE_ENDEQUIPMENT";
        internal const string ATTRIBUTE_VALUE_STARTEQUIPMENT = "ATTRIBUTE_VALUE_STARTEQUIPMENT";
    }

    // Used in FluidLinkSeabedImpl.DeleteAndFluidCollections.cs.
    internal static partial class NuAttrDefn_Constants
    {
        internal const string OML_BLACK_OIL_FLUID_ID = "OML_BLACK_OIL_FLUID_ID";
        internal const string OML_COMPOSITIONAL_FLUID_ID = "OML_COMPOSITIONAL_FLUID_ID";
        internal const string OML_MFL_FLUID_ID = "OML_MFL_FLUID_ID";
    }

    // Used in FluidLinkSeabedImpl.DeleteAndFluidCollections.cs.
    internal static partial class NuEntityTypes_Constants
    {
        internal const string PMLDectEntityType_StarfishCustomEntityNames = "PMLDectEntityType_StarfishCustomEntityNames";
    }

    // Used in FileCompressor.cs.
    internal static partial class NuVersionCommon
    {
        internal const string VersionFile = "VersionFile";
    }

    // Used in GISSettingsSeabedImplAccessor.cs.
    internal static partial class NullData
    {
        internal const string ElectricPowerCables = "ElectricPowerCables";
        internal const string Flowlines = "Flowlines";
        internal const string GISElevationSettings = "GISElevationSettings";
        internal const string Vessels = "Vessels";
        internal const string pid = "pid";
    }

    // Used in DataItemSeabedImplAccessor.cs, DataItemSeabedImplAccessor_generated.cs.
    internal static partial class ODM_GENERIC
    {
        internal const string BinaryDataItem = "BinaryDataItem";
        internal const string DataItem = "DataItem";
        internal const string DataItem_Description = "DataItem_Description";
        internal const string DataItem_Id = "DataItem_Id";
        internal const string DataItem_Ident = "DataItem_Ident";
        internal const string DataItem_Index = "DataItem_Index";
        internal const string DataItem_InsertDate = "DataItem_InsertDate";
        internal const string DataItem_InsertUser = "DataItem_InsertUser";
        internal const string DataItem_ItemType = "DataItem_ItemType";
        internal const string DataItem_Name = "DataItem_Name";
        internal const string DataItem_UpdateDate = "DataItem_UpdateDate";
        internal const string DataItem_UpdateUser = "DataItem_UpdateUser";
        internal const string Part_Id_Column = "Part_Id_Column";
        internal const string ScalarDataItem = "ScalarDataItem";
        internal const string TableDataItem = "TableDataItem";
    }

    // Used in PumpSeabedImplAccessor.cs.
    internal static partial class ObjectDataSeabed
    {
        internal const string C_ID_PROPERTYNAME = "C_ID_PROPERTYNAME";
        internal const string C_PARENT_PROPERTYNAME = "C_PARENT_PROPERTYNAME";
    }

    // Used in DomainObjectMetadataProvider.cs.
    internal static partial class ObjectHandlingNames
    {
        internal const string Base = "Base";
        internal const string IT_Object = "IT_Object";
    }

    // Used in FlowlineGeothermalSurveySeabedImpl.cs.
    internal static partial class ObjectHelperBase
    {
        internal const string OBJ_ID = "OBJ_ID";
    }

    // Used in CompletionModelSeabedImplAccessor.cs.
    internal static partial class ObjectTypes
    {
        internal const string IMPL_MANAGABLE_ENTITY_BACK_PRESSURE_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_BACK_PRESSURE_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_DARCY_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_DARCY_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_DISTRIBUTED_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_DISTRIBUTED_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_FETKOVITCH_EQUATION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_FETKOVITCH_EQUATION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_FORCHHEIMER_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_FORCHHEIMER_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_HYDRAULIC_FRACTURE_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_HYDRAULIC_FRACTURE_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_JONES_COMPLETION_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_JONES_COMPLETION_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_MULTI_POINT_IPR_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_MULTI_POINT_IPR_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_PI_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_PI_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_TRILINEAR_TRANSIENT_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_TRILINEAR_TRANSIENT_MODEL_CLASS_NAME";
        internal const string IMPL_MANAGABLE_ENTITY_VOGEL_MODEL_CLASS_NAME = "IMPL_MANAGABLE_ENTITY_VOGEL_MODEL_CLASS_NAME";
    }

    // Used in Pipe.cs.
    internal static partial class OdtStrings
    {
        internal const string Roughness = "Roughness";
        internal const string ThermalConductivity = "ThermalConductivity";
        internal const string Thickness = "Thickness";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class OilFlowRateConstants
    {
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in ValidationService.Implementation.cs.
    internal static partial class OnePipeFeatureFlagConstants
    {
        internal const string ValidationServiceInstrumentation = "ValidationServiceInstrumentation";
    }

    // Used in WellHead.EquipmentLookups.cs.
    internal static partial class OperationPathGroup
    {
        internal static partial class PropertyNames
        {
            internal const string AttachedPath = "AttachedPath";
            internal const string DetachedPath = "DetachedPath";
        }
    }

    // Used in NodalAnalysisOperation.cs.
    internal static partial class OutputNames
    {
        internal const string NodalAnalysis_IPR_AtProductivityIndexMax = "NodalAnalysis_IPR_AtProductivityIndexMax";
        internal const string NodalAnalysis_IPR_AtProductivityIndexMax_Pressure = "NodalAnalysis_IPR_AtProductivityIndexMax_Pressure";
        internal const string NodalAnalysis_IPR_AtProductivityIndexMax_Rate = "NodalAnalysis_IPR_AtProductivityIndexMax_Rate";
        internal const string Node_VLP = "Node_VLP";
        internal const string Perforation_PressureD = "Perforation_PressureD";
        internal const string Perforation_PressureDrop = "Perforation_PressureDrop";
        internal const string Perforation_PressureU = "Perforation_PressureU";
        internal const string Perforation_Rate = "Perforation_Rate";
        internal const string Physics_ReynoldsNumber_BorePerf = "Physics_ReynoldsNumber_BorePerf";
    }

    // Used in CompositionalFluidCreatorWithNonPVTFluidImport.cs.
    internal static partial class PMMessages
    {
        internal const string DAoUW = "DAoUW";
    }

    // Used in ComponentLibraryFluidExtension.cs.
    internal static partial class PVToolboxSettings
    {
        internal static partial class mf5ztghr
        {
            internal const string A1111oqm = "A1111oqm";
            internal const string Ascfaxb8325 = "Ascfaxb8325";
            internal const string CEOLn06 = "CEOLn06";
            internal const string E300Flash = "E300Flash";
            internal const string EmpiricalFluid = "EmpiricalFluid";
            internal const string Fubzri14 = "Fubzri14";
            internal const string IsolatedE300 = "IsolatedE300";
            internal const string M7479hjn_nuw8 = "M7479hjn_nuw8";
            internal const string Rssatg73937 = "Rssatg73937";
            internal const string SymmetryLibraryFluid = "SymmetryLibraryFluid";
            internal const string Teresart17096 = "Teresart17096";
            internal const string U5bq8f4b57n7o31ry7p = "U5bq8f4b57n7o31ry7p";
            internal const string UH8G_t0hfae9zu6up0 = "UH8G_t0hfae9zu6up0";
            internal const string ULnTj3JY_YwH15 = "ULnTj3JY_YwH15";
            internal const string Wi0t11catio_us = "Wi0t11catio_us";
            internal const string Yoy121bm3_ = "Yoy121bm3_";
            internal const string gsrB = "gsrB";
        }
    }

    // Used in LocalConstraintItemSeabedImplAccessor.SiblingWellIdToWellMayShutInConditions.cs, ModelSeabedImplAccessor.NameAndNetSolverConditions.cs, PerforationGunSeabedImplAccessor.DiameterAndHardwareConditions.cs.
    internal static partial class ParameterNames
    {
        internal const string DIMENSIONLESS = "DIMENSIONLESS";
        internal const string GUN_HARDWARE_TYPE = "GUN_HARDWARE_TYPE";
        internal const string MIN_MAX = "MIN_MAX";
        internal const string P1 = "P1";
        internal const string sf1_name = "sf1_name";
        internal const string sf1_netMaxIterations = "sf1_netMaxIterations";
        internal const string sf1_netTolerance = "sf1_netTolerance";
    }

    // Used in CompositionalFluidSeabedImplAccessor.UseBraunerUllmanEquationToVandUserk2Conditions.cs.
    internal static partial class ParameterSeabedNames
    {
        internal const string UNLABELLED_PARAMETER_NAME = "UNLABELLED_PARAMETER_NAME";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class ParameterType
    {
        internal static partial class DataValue
        {
            internal const string ClrNameString = "ClrNameString";
        }
    }

    // Used in BoreholeGeothermalSurveySeabedImpl.cs.
    internal static partial class PartBoreholeGeothermalSurvey
    {
        internal const string MODELTYPE_NAME = "MODELTYPE_NAME";
    }

    // Used in GaugeSeabedImplAccessor.cs.
    internal static partial class PartNames
    {
        internal static partial class DomainObject
        {
            internal const string OBJTYPEID = "OBJTYPEID";
        }
        internal static partial class Gauge
        {
            internal const string CURRENT_RATE_TYPE = "CURRENT_RATE_TYPE";
            internal const string ID = "ID";
            internal const string TYPE = "TYPE";
        }
        internal static partial class MeasurementPoint
        {
            internal const string MOST_RECENT_MEASUREMENT = "MOST_RECENT_MEASUREMENT";
        }
    }

    // Used in PQCurveSeabedImpl.cs.
    internal static partial class PartProperties
    {
        internal const string ObjectVersionInfo = "ObjectVersionInfo";
    }

    // Used in CalibrationPointSeabedImpl.cs.
    internal static partial class Parties
    {
        internal static partial class Relationships
        {
            internal const string CalibrationPoints_BackRef = "CalibrationPoints_BackRef";
            internal const string Collection = "Collection";
        }
    }

    // Used in PerforationGunSeabedImpl.cs.
    internal static partial class PerforationGunConstants
    {
        internal static partial class Instance
        {
            internal const string NAME = "NAME";
        }
    }

    // Used in ZoneLinkSeabedImplAccessor.cs.
    internal static partial class PersistenceDataType
    {
        internal const string DBl_AbstractLink_MeasuredDepth = "DBl_AbstractLink_MeasuredDepth";
        internal const string DBl_Borehole_ObjectID = "DBl_Borehole_ObjectID";
        internal const string DBl_Zone_ObjectID = "DBl_Zone_ObjectID";
    }

    // Used in EquipmentSeabedImpl.cs.
    internal static partial class PersistencyConstants
    {
        internal static partial class IdlPropertyNames
        {
            internal const string DEFAULT_NAME = "DEFAULT_NAME";
            internal const string INHIBIT_DELETE = "INHIBIT_DELETE";
            internal const string IS_SEABED = "IS_SEABED";
        }
    }

    // Used in SpotReport.cs.
    internal static partial class PipeSim
    {
        internal static partial class DomainConversion
        {
            internal static partial class CoreResources
            {
                internal static partial class Globalization
                {
                    internal static partial class Symbols
                    {
                        internal const string Underscore = "Underscore";
                    }
                }
            }
        }
    }

    // Used in FileArchiveManager.cs.
    internal static partial class PipesimCoreStrings
    {
        internal const string NotificationMessage_InvalidProject = "NotificationMessage_InvalidProject";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktAttributeDefinition
    {
        internal const string c_Manufacturer = "c_Manufacturer";
        internal const string c_Model = "c_Model";
        internal const string c_ModelSeries = "c_ModelSeries";
        internal const string c_PartNumber = "c_PartNumber";
        internal const string c_Revision = "c_Revision";
        internal const string c_SerialNumber = "c_SerialNumber";
        internal const string c_Volts = "c_Volts";
        internal const string c_Watts = "c_Watts";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktCatalogData
    {
        internal const string c_FK_CatalogData = "c_FK_CatalogData";
        internal const string c_VisibleToAll = "c_VisibleToAll";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktCatalogItem
    {
        internal const string c_DataFlags = "c_DataFlags";
        internal const string c_ObjectId = "c_ObjectId";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktDataRecord
    {
        internal const string c_ID = "c_ID";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktReciprocatingCompressorCatalogData
    {
        internal const string c_AbsMaxCapacity = "c_AbsMaxCapacity";
        internal const string c_AbsMinSuctionPressure = "c_AbsMinSuctionPressure";
        internal const string c_EntityName = "c_EntityName";
        internal const string c_ID = "c_ID";
        internal const string c_NumberStages = "c_NumberStages";
    }

    // Used in ReciprocatingCompressorCatalogDataSeabedImpl.cs.
    internal static partial class PktReciprocatingCompressorCurveData
    {
        internal const string c_EntityName = "c_EntityName";
        internal const string c_FK_ReciprocatingCompressorCurve = "c_FK_ReciprocatingCompressorCurve";
    }

    // Used in FlowCorrelationsProvider.cs.
    internal static partial class PlugInServices
    {
        internal const string pvtToolBox = "pvtToolBox";
    }

    // Used in ValidationService.Implementation.cs.
    internal static partial class ProgressKeys
    {
        internal const string ApplicationQuittingFlag = "ApplicationQuittingFlag";
        internal const string ClearProgressFlag = "ClearProgressFlag";
    }

    // Used in WorkspaceDataRoot.cs.
    internal static partial class ProjectFileSpec
    {
        internal const string Extension_PMW = "Extension_PMW";
        internal const string Extension_PWT = "Extension_PWT";
        internal const string Extension_WPF = "Extension_WPF";
    }

    // Used in WaterTempVelocitySurveySeabedImpl.cs.
    internal static partial class PropertyConstants
    {
        internal const string EntityTypeTypeEPFlowline = "EntityTypeTypeEPFlowline";
        internal const string EntityTypeTypeEPTemperatureSurvey = "EntityTypeTypeEPTemperatureSurvey";
        internal const string EntityTypeTypeEPWaterTempVelocitySurvey = "EntityTypeTypeEPWaterTempVelocitySurvey";
        internal const string NameDataModelAttributeAssetId = "NameDataModelAttributeAssetId";
        internal const string NameDataModelAttributeContactLength = "NameDataModelAttributeContactLength";
        internal const string NameDataModelAttributeGasVelocity = "NameDataModelAttributeGasVelocity";
        internal const string NameDataModelAttributeGasVoidFraction = "NameDataModelAttributeGasVoidFraction";
        internal const string NameDataModelAttributeGuid = "NameDataModelAttributeGuid";
        internal const string NameDataModelAttributeId = "NameDataModelAttributeId";
        internal const string NameDataModelAttributeIsGlobal = "NameDataModelAttributeIsGlobal";
        internal const string NameDataModelAttributeLiquidVelocity = "NameDataModelAttributeLiquidVelocity";
        internal const string NameDataModelAttributeMassTransferCoefficient = "NameDataModelAttributeMassTransferCoefficient";
        internal const string NameDataModelAttributeModelTreeNodeInfoName = "NameDataModelAttributeModelTreeNodeInfoName";
        internal const string NameDataModelAttributeName = "NameDataModelAttributeName";
        internal const string NameDataModelAttributeSeabedTemperature = "NameDataModelAttributeSeabedTemperature";
        internal const string NameDataModelAttributeSeabedWellId = "NameDataModelAttributeSeabedWellId";
        internal const string NameDataModelAttributeText = "NameDataModelAttributeText";
        internal const string NameDataModelAttributeVersionInfo = "NameDataModelAttributeVersionInfo";
        internal const string NameDataModelAttributeWaterCurveId = "NameDataModelAttributeWaterCurveId";
        internal const string NameDataModelAttributeWaterTemperature = "NameDataModelAttributeWaterTemperature";
        internal const string NameDataModelAttributeWaterVoidFraction = "NameDataModelAttributeWaterVoidFraction";
        internal const string NameDataModelAttributeWellId = "NameDataModelAttributeWellId";
    }

    // Used in VFPTablesOperationSeabedImplAccessor.cs.
    internal static partial class PropertyDescriptors
    {
        internal const string SingleBranchOperationBGCOLOR = "SingleBranchOperationBGCOLOR";
        internal const string SingleBranchOperationBinVersion = "SingleBranchOperationBinVersion";
        internal const string SingleBranchOperationCalculationType = "SingleBranchOperationCalculationType";
        internal const string SingleBranchOperationConduitParameteristics = "SingleBranchOperationConduitParameteristics";
        internal const string SingleBranchOperationConflicttype = "SingleBranchOperationConflicttype";
        internal const string SingleBranchOperationDateCreated = "SingleBranchOperationDateCreated";
        internal const string SingleBranchOperationDescription = "SingleBranchOperationDescription";
        internal const string SingleBranchOperationDownstreamParameteristics = "SingleBranchOperationDownstreamParameteristics";
        internal const string SingleBranchOperationEdge = "SingleBranchOperationEdge";
        internal const string SingleBranchOperationEnabled = "SingleBranchOperationEnabled";
        internal const string SingleBranchOperationErrorMessage = "SingleBranchOperationErrorMessage";
        internal const string SingleBranchOperationFolderId = "SingleBranchOperationFolderId";
        internal const string SingleBranchOperationFromModel = "SingleBranchOperationFromModel";
        internal const string SingleBranchOperationIntegerEngineId = "SingleBranchOperationIntegerEngineId";
        internal const string SingleBranchOperationLastFlagsUpdateDate = "SingleBranchOperationLastFlagsUpdateDate";
        internal const string SingleBranchOperationLastModelDataUpdateDate = "SingleBranchOperationLastModelDataUpdateDate";
        internal const string SingleBranchOperationLastUpdateType = "SingleBranchOperationLastUpdateType";
        internal const string SingleBranchOperationLastUpdatedBy = "SingleBranchOperationLastUpdatedBy";
        internal const string SingleBranchOperationLink = "SingleBranchOperationLink";
        internal const string SingleBranchOperationModifiedDate = "SingleBranchOperationModifiedDate";
        internal const string SingleBranchOperationName = "SingleBranchOperationName";
        internal const string SingleBranchOperationNumberPoints = "SingleBranchOperationNumberPoints";
        internal const string SingleBranchOperationOBJECTTYPE = "SingleBranchOperationOBJECTTYPE";
        internal const string SingleBranchOperationREQUIREDOBJID = "SingleBranchOperationREQUIREDOBJID";
        internal const string SingleBranchOperationSPName = "SingleBranchOperationSPName";
        internal const string SingleBranchOperationTextColor = "SingleBranchOperationTextColor";
        internal const string SingleBranchOperationTextFont = "SingleBranchOperationTextFont";
        internal const string SingleBranchOperationUpstreamParameteristics = "SingleBranchOperationUpstreamParameteristics";
        internal const string SingleBranchOperationVBALLOWED = "SingleBranchOperationVBALLOWED";
        internal const string SingleBranchOperationbTextBold = "SingleBranchOperationbTextBold";
        internal const string SingleBranchOperationbTextItalic = "SingleBranchOperationbTextItalic";
        internal const string SingleBranchOperationbTextStrikeOut = "SingleBranchOperationbTextStrikeOut";
        internal const string SingleBranchOperationbTextUnderline = "SingleBranchOperationbTextUnderline";
    }

    // Used in GISWMSLayerPropertySeabedImplAccessor.cs.
    internal static partial class PropertyEnum
    {
        internal const string CRS = "CRS";
        internal const string Format = "Format";
        internal const string Id = "Id";
        internal const string Layers = "Layers";
        internal const string ModelItem = "ModelItem";
        internal const string ServerVersion = "ServerVersion";
        internal const string Tiled = "Tiled";
        internal const string Transparent = "Transparent";
        internal const string URL = "URL";
        internal const string VendorSpecific = "VendorSpecific";
    }

    // Used in FetkovitchEquationModelSeabedImplAccessor.cs, FluidLinkSeabedImpl.MakeNewVersion.cs, InjectorSeabedImplAccessor.cs.
    internal static partial class PropertyName
    {
        internal const string ABSOLUTE_OPEN_FLOW_POTENTIAL = "ABSOLUTE_OPEN_FLOW_POTENTIAL";
        internal const string ALTERNATE_OF = "ALTERNATE_OF";
        internal const string AccessibleSnapshot = "AccessibleSnapshot";
        internal const string Attachments = "Attachments";
        internal const string COMPLETION_ABANDON_DURING_DRILLING = "COMPLETION_ABANDON_DURING_DRILLING";
        internal const string COMPLETION_ALTERNATE_OF = "COMPLETION_ALTERNATE_OF";
        internal const string COMPLETION_ID = "COMPLETION_ID";
        internal const string COMPLETION_NAME = "COMPLETION_NAME";
        internal const string CdrSnapshot = "CdrSnapshot";
        internal const string Comments = "Comments";
        internal const string DeltaPPOverride = "DeltaPPOverride";
        internal const string DesCap = "DesCap";
        internal const string Description = "Description";
        internal const string ElementKeys = "ElementKeys";
        internal const string EquipmentModelKeys = "EquipmentModelKeys";
        internal const string ID = "ID";
        internal static partial class Injector
        {
            internal const string AssociatedBlackOilFluid = "AssociatedBlackOilFluid";
            internal const string AssociatedCompositionalFluid = "AssociatedCompositionalFluid";
            internal const string AssociatedMFLFluid = "AssociatedMFLFluid";
            internal const string FlowrateType = "FlowrateType";
            internal const string Fluids = "Fluids";
            internal const string GLR = "GLR";
            internal const string GOR = "GOR";
            internal const string GWR = "GWR";
            internal const string GasFlowRate = "GasFlowRate";
            internal const string InjectedFluid = "InjectedFluid";
            internal const string LGR = "LGR";
            internal const string LiquidFlowRate = "LiquidFlowRate";
            internal const string MassFlowRate = "MassFlowRate";
            internal const string OGR = "OGR";
            internal const string OverridesInitialized = "OverridesInitialized";
            internal const string Temperature = "Temperature";
            internal const string UniqueKey = "UniqueKey";
            internal const string UseFluidOverrides = "UseFluidOverrides";
            internal const string UseGasRatio = "UseGasRatio";
            internal const string UseWaterRatio = "UseWaterRatio";
            internal const string WGR = "WGR";
            internal const string WaterCut = "WaterCut";
        }
        internal const string IntegratedSnapshot = "IntegratedSnapshot";
        internal const string Interactions = "Interactions";
        internal const string IsDeferment = "IsDeferment";
        internal const string N_EXPONENT = "N_EXPONENT";
        internal const string Name = "Name";
        internal const string PbAL = "PbAL";
        internal const string PbTH = "PbTH";
        internal const string PhysicalTag = "PhysicalTag";
        internal const string Purpose = "Purpose";
        internal const string QliftAL = "QliftAL";
        internal const string QliftTH = "QliftTH";
        internal const string QlogAL = "QlogAL";
        internal const string QlogTH = "QlogTH";
        internal const string StudyModelMapCopies = "StudyModelMapCopies";
        internal const string TagName = "TagName";
        internal const string WctAL = "WctAL";
        internal const string WctTH = "WctTH";
    }

    // Used in CompletionExtension.cs, ESPMotorCoefficientSeabedImpl.cs, ForchheimerCompletionModelSeabedImplAccessor.cs, ModelSeabedImplAccessor.NameAndNetSolverConditions.cs and others.
    internal static partial class PropertyNames
    {
        internal const string AMPValue = "AMPValue";
        internal const string AttributeID = "AttributeID";
        internal const string COEFFICIENT_A = "COEFFICIENT_A";
        internal const string COEFFICIENT_F = "COEFFICIENT_F";
        internal const string COMPLETION_MODEL_ID = "COMPLETION_MODEL_ID";
        internal const string CalculateUsingTangentialMethod = "CalculateUsingTangentialMethod";
        internal const string CasingFracPackLength = "CasingFracPackLength";
        internal const string ChokeLength = "ChokeLength";
        internal const string CoefficientIndex = "CoefficientIndex";
        internal const string Column = "Column";
        internal const string CorrectedLiquidMassRate = "CorrectedLiquidMassRate";
        internal const string Curve = "Curve";
        internal const string DamageDepth = "DamageDepth";
        internal const string DeviationRelativeDepth = "DeviationRelativeDepth";
        internal const string DifferentialPressure = "DifferentialPressure";
        internal const string DomainOwnership = "DomainOwnership";
        internal const string DrainageRadius = "DrainageRadius";
        internal const string EFFValue = "EFFValue";
        internal const string ESPMotorCatalogData = "ESPMotorCatalogData";
        internal const string ESPMotorCoefficient = "ESPMotorCoefficient";
        internal const string EffectivePermeability = "EffectivePermeability";
        internal const string FluidLinkHorizontalLength = "FluidLinkHorizontalLength";
        internal const string FluidLinkInletId = "FluidLinkInletId";
        internal const string FluidLinkOutletId = "FluidLinkOutletId";
        internal const string FractureChokePermeability = "FractureChokePermeability";
        internal const string FractureFaceDamagePermeability = "FractureFaceDamagePermeability";
        internal const string GasMassRate = "GasMassRate";
        internal const string GasMolarRate = "GasMolarRate";
        internal const string GasRate = "GasRate";
        internal const string GasRateDependentSkin = "GasRateDependentSkin";
        internal const string GasVolumeFraction = "GasVolumeFraction";
        internal const string GravelCasingId = "GravelCasingId";
        internal const string GravelCasingInnerDiameter = "GravelCasingInnerDiameter";
        internal const string GravelPackReservoirPenetration = "GravelPackReservoirPenetration";
        internal const string GravelTunnelLength = "GravelTunnelLength";
        internal const string HorizontalPermeability = "HorizontalPermeability";
        internal const string Id = "Id";
        internal const string InternalId = "InternalId";
        internal const string Is2D = "Is2D";
        internal const string LastModified = "LastModified";
        internal const string LastModifiedBy = "LastModifiedBy";
        internal const string LiquidMassRate = "LiquidMassRate";
        internal const string LiquidMassRateUnit = "LiquidMassRateUnit";
        internal const string LiquidMolarRate = "LiquidMolarRate";
        internal const string LiquidRate = "LiquidRate";
        internal const string LiquidRateDependentSkin = "LiquidRateDependentSkin";
        internal const string LiquidVolumeFraction = "LiquidVolumeFraction";
        internal const string MODEL_ERROR = "MODEL_ERROR";
        internal const string MassRateUnit = "MassRateUnit";
        internal const string Measurements = "Measurements";
        internal const string MechanicalSkin = "MechanicalSkin";
        internal const string ModelProperties = "ModelProperties";
        internal const string NAME = "NAME";
        internal const string Name = "Name";
        internal const string NetBottomKeywords = "NetBottomKeywords";
        internal const string NetMaxIterations = "NetMaxIterations";
        internal const string NetSolver = "NetSolver";
        internal const string NetTolerance = "NetTolerance";
        internal const string PFValue = "PFValue";
        internal const string RegionType = "RegionType";
        internal const string ReservoirPermeability = "ReservoirPermeability";
        internal const string SurveyType = "SurveyType";
        internal const string TIMESTAMP = "TIMESTAMP";
        internal const string TangentialPermRatio = "TangentialPermRatio";
        internal const string TangentialPermeability = "TangentialPermeability";
        internal const string Thickness = "Thickness";
        internal const string TotalFlowRate = "TotalFlowRate";
        internal const string TrajectoryDependantParameter = "TrajectoryDependantParameter";
        internal const string TransientSkinCalculationOption = "TransientSkinCalculationOption";
        internal const string UNITS_SYSTEM = "UNITS_SYSTEM";
        internal const string WELL_this_NAME = "WELL_this_NAME";
        internal const string mbCurveLine = "mbCurveLine";
    }

    // Used in PumpSeabedImplAccessor.cs.
    internal static partial class PumpDataSeabed
    {
        internal const string C_CATALOGDATA_PROPERTYNAME = "C_CATALOGDATA_PROPERTYNAME";
        internal const string C_EFFICIENCY_PROPERTYNAME = "C_EFFICIENCY_PROPERTYNAME";
        internal const string C_POWER_PROPERTYNAME = "C_POWER_PROPERTYNAME";
        internal const string C_PRESSUREDIFFERENTIAL_PROPERTYNAME = "C_PRESSUREDIFFERENTIAL_PROPERTYNAME";
        internal const string C_PRESSURERATIO_PROPERTYNAME = "C_PRESSURERATIO_PROPERTYNAME";
        internal const string C_PRESSURE_PROPERTYNAME = "C_PRESSURE_PROPERTYNAME";
        internal const string C_USECURVES_PROPERTYNAME = "C_USECURVES_PROPERTYNAME";
    }

    // Used in SinglePointCalibrationSeabedImpl.ReferencedObjectHandlersAndDelete.cs.
    internal static partial class QTisEDyHkVguNYVqRqqGKrKunRjySts
    {
        internal const string StarfishBelowBBPLiveOilViscosityIdProp_ahT54VW2eJmoLHzSNg9 = "StarfishBelowBBPLiveOilViscosityIdProp_ahT54VW2eJmoLHzSNg9";
        internal const string StarfishBubblepointSatGasId_mfF1eNQblXzFymzjQ9cCfznOdYNvrZmJCOzPTuEYsrcHu = "StarfishBubblepointSatGasId_mfF1eNQblXzFymzjQ9cCfznOdYNvrZmJCOzPTuEYsrcHu";
    }

    // Used in WellHeadSeabedImplAccessor.BoreholesToGasFlowRateConditions.cs.
    internal static partial class Queries
    {
        internal const string ParameterKey = "ParameterKey";
    }

    // Used in CoatingHeatTransferSeabedImplAccessor.cs, MultiplierAdderSeabedImplAccessor.cs.
    internal static partial class QueryConstants
    {
        internal const string ParameterPrefix = "ParameterPrefix";
        internal const string RootAlias = "RootAlias";
    }

    // Used in ModelSeabedImplAccessorCommon.cs.
    internal static partial class QueryFormat
    {
        internal const string MODEL_ENTITY = "MODEL_ENTITY";
        internal const string MODEL_TABLE_ALIAS = "MODEL_TABLE_ALIAS";
    }

    // Used in GISArcGISLayerPropertySeabedImplAccessor.cs.
    internal static partial class QueryParameterName
    {
        internal const string Unknown = "Unknown";
    }

    // Used in ESPMotorCoefficientSeabedImpl.cs, FlowlineSeabedImplAccessor.UseDepthToWaterInterpolationMethodConditions.cs, WellOptimizerOperationSeabedImplAccessor.ImplLifecycle.cs.
    internal static partial class QueryParameterNames
    {
        internal const string ENTITY_ID = "ENTITY_ID";
        internal const string ESPMotorCatalogDataId = "ESPMotorCatalogDataId";
        internal const string USE_DEPTH = "USE_DEPTH";
        internal const string WATER_INTERPOLATION_METHOD = "WATER_INTERPOLATION_METHOD";
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class QueryTableReferenceNames
    {
        internal const string Injector = "Injector";
    }

    // Used in ItemViewSeabedImplAccessor.cs.
    internal static partial class R
    {
        internal static partial class MetaData
        {
            internal const string Always = "Always";
            internal const string AssociatedNodeName = "AssociatedNodeName";
            internal const string Integer = "Integer";
            internal const string T20000 = "T20000";
            internal const string TimeOnly = "TimeOnly";
        }
        internal static partial class Names
        {
            internal const string AnnotationLocation = "AnnotationLocation";
            internal const string AnnotationOptions = "AnnotationOptions";
            internal const string AssociatedNode = "AssociatedNode";
            internal const string FolderView = "FolderView";
            internal const string Id = "Id";
            internal const string InsertDate = "InsertDate";
            internal const string InsertUser = "InsertUser";
            internal const string ItemView = "ItemView";
            internal const string Name = "Name";
            internal const string NetworkView = "NetworkView";
            internal const string NodeViewItemView = "NodeViewItemView";
            internal const string NodeViewItemView2 = "NodeViewItemView2";
            internal const string UpdateDate = "UpdateDate";
            internal const string UpdateUser = "UpdateUser";
            internal const string X = "X";
            internal const string X1 = "X1";
            internal const string Y = "Y";
            internal const string Y1 = "Y1";
        }
        internal static partial class SeabedNames
        {
            internal const string AnnotationLocation = "AnnotationLocation";
            internal const string AnnotationOptions = "AnnotationOptions";
            internal const string AssociatedNode = "AssociatedNode";
            internal const string AssociatedNodeName = "AssociatedNodeName";
            internal const string FolderView = "FolderView";
            internal const string Id = "Id";
            internal const string InsertDate = "InsertDate";
            internal const string InsertUser = "InsertUser";
            internal const string Name = "Name";
            internal const string NetworkView = "NetworkView";
            internal const string UpdateDate = "UpdateDate";
            internal const string UpdateUser = "UpdateUser";
            internal const string X = "X";
            internal const string X1 = "X1";
            internal const string Y = "Y";
            internal const string Y1 = "Y1";
            internal const string iD = "iD";
        }
    }

    // Used in GroupEntity.cs.
    internal static partial class RadixIDs
    {
        internal const string ID_10621 = "ID_10621";
        internal const string ID_1541 = "ID_1541";
        internal const string ID_18390 = "ID_18390";
        internal const string ID_25802 = "ID_25802";
        internal const string ID_37841 = "ID_37841";
        internal const string ID_40097 = "ID_40097";
        internal const string ID_52606 = "ID_52606";
        internal const string ID_62186 = "ID_62186";
        internal const string ID_63954 = "ID_63954";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class RateConstraintItemConstants
    {
        internal const string BoundaryNodeEntityType = "BoundaryNodeEntityType";
        internal const string BoundaryNodeID = "BoundaryNodeID";
        internal const string BoundaryNodeRole = "BoundaryNodeRole";
        internal const string BoundaryNodeRoleAttrib = "BoundaryNodeRoleAttrib";
        internal const string BoundaryNodeTypeAttrib = "BoundaryNodeTypeAttrib";
        internal const string BoundaryNodeTypeRole = "BoundaryNodeTypeRole";
        internal const string ConstraintNameAttrib = "ConstraintNameAttrib";
        internal const string EntityName = "EntityName";
        internal const string GasFlowRateAttrib = "GasFlowRateAttrib";
        internal const string OilFlowRateAttrib = "OilFlowRateAttrib";
        internal const string OperationEntityType = "OperationEntityType";
        internal const string OperationID = "OperationID";
        internal const string OperationRole = "OperationRole";
        internal const string OperationRoleAttrib = "OperationRoleAttrib";
        internal const string OperationTypeAttrib = "OperationTypeAttrib";
        internal const string OperationTypeRole = "OperationTypeRole";
        internal const string WaterFlowRateAttrib = "WaterFlowRateAttrib";
    }

    // Used in ReciprocatingCompressorCatalogData.cs, ReciprocatingCompressorCurveData.cs.
    internal static partial class Ref
    {
        internal const string PropDurableId = "PropDurableId";
    }

    // Used in ArchiveHelpers.cs.
    internal static partial class RegexHelpers
    {
        internal const string CodeIdentifier = "CodeIdentifier";
    }

    // Used in CompletionExtension.cs.
    internal static partial class ResourceNames
    {
        internal const string CompletionGasRate = "CompletionGasRate";
        internal const string SensitivityDescGasRateMass = "SensitivityDescGasRateMass";
        internal const string SensitivityDescTransientFlowRate = "SensitivityDescTransientFlowRate";
        internal const string SensitivityDescTransientFlowRateMass = "SensitivityDescTransientFlowRateMass";
    }

    // Used in ESPSeabedImplAccessor.ConcreteSubtypeNames.cs, EngineSettingsHelper.cs, GaugeSeabedImplAccessor.cs, ModelItemSeabedImplAccessor.ImplLifecycle.cs and others.
    internal static partial class Resources
    {
        internal const string AdvancedWellToConventionalWellLog = "AdvancedWellToConventionalWellLog";
        internal const string BubblePointPressure = "BubblePointPressure";
        internal const string CasingOutsideDiameter = "CasingOutsideDiameter";
        internal const string ConventionalToAdvancedWellLog = "ConventionalToAdvancedWellLog";
        internal const string ESP_TYPE = "ESP_TYPE";
        internal const string HeatTransferCoefficientStatusChange = "HeatTransferCoefficientStatusChange";
        internal const string HeatTransferOptionChange = "HeatTransferOptionChange";
        internal const string InjectionGLR = "InjectionGLR";
        internal const string InjectionGasMoleFractionOfCO2 = "InjectionGasMoleFractionOfCO2";
        internal const string InjectionRate = "InjectionRate";
        internal const string InjectionWHP = "InjectionWHP";
        internal const string MeasuredField = "MeasuredField";
        internal const string Pressure = "Pressure";
        internal const string RootEntityPrimaryKeyField = "RootEntityPrimaryKeyField";
        internal const string SectionDownstreamCooler = "SectionDownstreamCooler";
        internal const string SectionUpstreamCooler = "SectionUpstreamCooler";
        internal const string SettingsService_Item_Key_Solver1_Debug_Codes = "SettingsService_Item_Key_Solver1_Debug_Codes";
        internal const string SettingsService_Item_Key_Solver2_Debug_Codes = "SettingsService_Item_Key_Solver2_Debug_Codes";
        internal const string SettingsService_Item_Solver_Verbosity = "SettingsService_Item_Solver_Verbosity";
        internal const string SettingsService_Item_multi_Processor = "SettingsService_Item_multi_Processor";
        internal const string SettingsService_Item_solver2_Verbosity = "SettingsService_Item_solver2_Verbosity";
        internal const string SimpleTableReference_Seabed_GG_SdmImplGau = "SimpleTableReference_Seabed_GG_SdmImplGau";
        internal const string TargetInjectionGasPressure = "TargetInjectionGasPressure";
        internal static partial class Text
        {
            internal const string SeabedImplAccessorDoesNotSupportMakeNewImplWithInitValuePairs = "SeabedImplAccessorDoesNotSupportMakeNewImplWithInitValuePairs";
        }
        internal const string UseWellHeadAmbientTemperatureChange = "UseWellHeadAmbientTemperatureChange";
        internal const string WellheadOutletEquipmentName = "WellheadOutletEquipmentName";
        internal const string WellstreamInletToWellhead = "WellstreamInletToWellhead";
        internal const string WhWellTypeChangeFormat = "WhWellTypeChangeFormat";
    }

    // Used in WellOptimizerOperation.cs.
    internal static partial class ResultReportService
    {
        internal const string NetworkSolutionReportType = "NetworkSolutionReportType";
        internal const string OptimizationReportType = "OptimizationReportType";
    }

    // Used in MelteToWetGasCompressorParameterBag.cs.
    internal static partial class SN
    {
        internal const string DownstreamCoolerDuty = "DownstreamCoolerDuty";
        internal const string DownstreamCoolerModel = "DownstreamCoolerModel";
        internal const string DurableId = "DurableId";
        internal const string MaxTemperature = "MaxTemperature";
        internal const string NumberOfBoostersInParallel = "NumberOfBoostersInParallel";
        internal const string PumpModel = "PumpModel";
        internal const string RecirculationRate = "RecirculationRate";
        internal const string SpeedSetPoint = "SpeedSetPoint";
        internal const string TuningFactor = "TuningFactor";
        internal const string UpstreamCoolerDuty = "UpstreamCoolerDuty";
        internal const string UpstreamCoolerModel = "UpstreamCoolerModel";
    }

    // Used in CompositionalFluidSeabedImplAccessor.BariumIonToComponentFractionTypeConditions.cs.
    internal static partial class STAR_Others
    {
        internal const string CompositionalFluids_TableName = "CompositionalFluids_TableName";
        internal const string Parameter_Name = "Parameter_Name";
    }

    // Used in InjectorSeabedImplAccessor.cs.
    internal static partial class SchemaEntityName
    {
        internal const string Injector = "Injector";
    }

    // Used in BasicDeviationSurveySeabedImplAccessor.cs.
    internal static partial class Schema_BasicDeviationSurvey
    {
        internal static partial class Attributes
        {
            internal const string ms_CALCULATION_METHOD = "ms_CALCULATION_METHOD";
            internal const string ms_DOG_ID = "ms_DOG_ID";
            internal const string ms_HEAD_REFERENCE = "ms_HEAD_REFERENCE";
            internal const string ms_MD_KILLOFF = "ms_MD_KILLOFF";
            internal const string ms_MD_REFERENCE = "ms_MD_REFERENCE";
            internal const string ms_Version = "ms_Version";
        }
    }

    // Used in BasicDeviationSurveySeabedImplAccessor.cs.
    internal static partial class Schema_DOG_OBJECT_GENERAL
    {
        internal static partial class Attributes
        {
            internal const string ms_CREATE_USER_NAME = "ms_CREATE_USER_NAME";
            internal const string ms_OBJECT_NAME = "ms_OBJECT_NAME";
            internal const string ms_OPER_CO_ID = "ms_OPER_CO_ID";
            internal const string ms_RMRKS = "ms_RMRKS";
        }
    }

    // Used in PipeHeatTransferSeabedImplAccessor.cs.
    internal static partial class SdWord
    {
        internal const string CoatingHeatTransfer = "CoatingHeatTransfer";
        internal const string CoatingHeatTransfers = "CoatingHeatTransfers";
        internal const string Composition = "Composition";
        internal const string CompositionRefId = "CompositionRefId";
        internal const string GeothermalSurveyRefId = "GeothermalSurveyRefId";
        internal const string GroundConductivity = "GroundConductivity";
        internal const string IncludeInsideFilmCoeff = "IncludeInsideFilmCoeff";
        internal const string IsUCalculated = "IsUCalculated";
        internal const string PipeBurialDepth = "PipeBurialDepth";
        internal const string PipeConductivity = "PipeConductivity";
        internal const string PipeHeatTransfer = "PipeHeatTransfer";
        internal const string PipeHeatTransferRefId = "PipeHeatTransferRefId";
        internal const string Profile = "Profile";
        internal const string PvtSource = "PvtSource";
        internal const string PvtSourceAir = "PvtSourceAir";
        internal const string PvtSourceAirRefId = "PvtSourceAirRefId";
        internal const string PvtSourceRefId = "PvtSourceRefId";
        internal const string PvtSourceWater = "PvtSourceWater";
        internal const string PvtSourceWaterRefId = "PvtSourceWaterRefId";
        internal const string SurroundingFluidVelocity = "SurroundingFluidVelocity";
        internal const string UCoeffUser = "UCoeffUser";
        internal const string UCoeffUserAir = "UCoeffUserAir";
        internal const string UCoeffUserWater = "UCoeffUserWater";
        internal const string UType = "UType";
        internal const string UTypeAir = "UTypeAir";
        internal const string UTypeWater = "UTypeWater";
        internal const string UseThermalSurvey = "UseThermalSurvey";
    }

    // Used in ItemViewSeabedImpl.cs.
    internal static partial class SdeItemsViewCols
    {
        internal const string Aentity = "Aentity";
        internal const string AnnotationLocation = "AnnotationLocation";
        internal const string AnnotationOptions = "AnnotationOptions";
        internal const string FireSegment = "FireSegment";
        internal const string FolderId = "FolderId";
        internal const string FolderView = "FolderView";
        internal const string IdParameter = "IdParameter";
        internal const string InsertDate = "InsertDate";
        internal const string InsertDateProperty = "InsertDateProperty";
        internal const string InsertUser = "InsertUser";
        internal const string ItemId = "ItemId";
        internal const string ItemIdAnnotationLocation = "ItemIdAnnotationLocation";
        internal const string ItemName = "ItemName";
        internal const string Items = "Items";
        internal const string Mentity = "Mentity";
        internal const string NetworkEntityId = "NetworkEntityId";
        internal const string NetworkId = "NetworkId";
        internal const string NetworkView = "NetworkView";
        internal const string Rotation = "Rotation";
        internal const string STableName = "STableName";
        internal const string Sentity = "Sentity";
        internal const string SuppressSchLoad = "SuppressSchLoad";
        internal const string SystemID = "SystemID";
        internal const string Think = "Think";
        internal const string UpdateDate = "UpdateDate";
        internal const string UpdateDateProperty = "UpdateDateProperty";
        internal const string UpdateUser = "UpdateUser";
        internal const string UpdateUserProperty = "UpdateUserProperty";
        internal const string VersionInfo = "VersionInfo";
        internal const string X = "X";
        internal const string X1 = "X1";
        internal const string Y = "Y";
        internal const string Y1 = "Y1";
        internal const string _t = "_t";
        internal const string _t1 = "_t1";
    }

    // Used in GaugeSeabedImplAccessor.cs.
    internal static partial class SdmConstants
    {
        internal const string GAUGE = "GAUGE";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.CompletionVerticalPermRatioToDamagedZoneThicknessConditions.cs.
    internal static partial class SeabedConstants
    {
        internal const string DAMAGED_ZONE_REFERENCE_ENTITY_NAME = "DAMAGED_ZONE_REFERENCE_ENTITY_NAME";
        internal const string DC_CDDPTH_COLUMN_NAME = "DC_CDDPTH_COLUMN_NAME";
        internal const string DC_COMPRESSIBILITY_COLUMN_NAME = "DC_COMPRESSIBILITY_COLUMN_NAME";
        internal const string DC_CPVR_COLUMN_NAME = "DC_CPVR_COLUMN_NAME";
        internal const string DC_PERMEABILITYRATIO_COLUMN_NAME = "DC_PERMEABILITYRATIO_COLUMN_NAME";
        internal const string DC_PERMEABILITY_COLUMN_NAME = "DC_PERMEABILITY_COLUMN_NAME";
        internal const string DC_SKIN_COLUMN_NAME = "DC_SKIN_COLUMN_NAME";
        internal const string DC_THICKNESS_COLUMN_NAME = "DC_THICKNESS_COLUMN_NAME";
    }

    // Used in BlackOilFluidSeabedImplAccessor.COFractionToDeadOilViscosity2Conditions.cs.
    internal static partial class SeabedEntities
    {
        internal static partial class BlackOilFluidSeabedImplEntities
        {
            internal const string COFractionAttributeName = "COFractionAttributeName";
            internal const string DeadOilDensityAttributeName = "DeadOilDensityAttributeName";
            internal const string DeadOilTemperature1AttributeName = "DeadOilTemperature1AttributeName";
            internal const string DeadOilTemperature2AttributeName = "DeadOilTemperature2AttributeName";
            internal const string DeadOilViscosity1AttributeName = "DeadOilViscosity1AttributeName";
            internal const string DeadOilViscosity2AttributeName = "DeadOilViscosity2AttributeName";
            internal const string EntityName = "EntityName";
        }
    }

    // Used in PerforationGunSeabedImplAccessor.generated.cs.
    internal static partial class SeabedNames
    {
        internal const string ColNamePerfGun_GunPos = "ColNamePerfGun_GunPos";
        internal const string ColNamePerfGun_IntervalACasingThickness = "ColNamePerfGun_IntervalACasingThickness";
        internal const string ColNamePerfGun_IntervalAEntranceHoleDiameter = "ColNamePerfGun_IntervalAEntranceHoleDiameter";
        internal const string ColNamePerfGun_SORefAlpha = "ColNamePerfGun_SORefAlpha";
        internal const string ColNamePerfGun_SORefDOP = "ColNamePerfGun_SORefDOP";
        internal const string ColNamePerfGun_ScallopDepth = "ColNamePerfGun_ScallopDepth";
        internal const string TableNamePerfGun = "TableNamePerfGun";
    }

    // Used in PerforationGunSeabed.Impl.cs.
    internal static partial class SeabedSchema
    {
        internal const string PERFORATION_GUN_API19BTORP43_COLUMN = "PERFORATION_GUN_API19BTORP43_COLUMN";
        internal const string PERFORATION_GUN_API_TEST_EDITION_COLUMN = "PERFORATION_GUN_API_TEST_EDITION_COLUMN";
        internal const string PERFORATION_GUN_CARRIER_LONG_NAME_COLUMN = "PERFORATION_GUN_CARRIER_LONG_NAME_COLUMN";
        internal const string PERFORATION_GUN_CARRIER_NAME_COLUMN = "PERFORATION_GUN_CARRIER_NAME_COLUMN";
        internal const string PERFORATION_GUN_CHARGE_DIAMETER_COLUMN = "PERFORATION_GUN_CHARGE_DIAMETER_COLUMN";
        internal const string PERFORATION_GUN_TABLE = "PERFORATION_GUN_TABLE";
    }

    // Used in WellHeadSeabedImplAccessor.TubingAndWellheadConditions.cs.
    internal static partial class SeabedTestRackInstanceDataSpecAdapter
    {
        internal const string SDS_ENTITY_NAME = "SDS_ENTITY_NAME";
    }

    // Used in InvolvedEntity.cs.
    internal static partial class SimpleDomainNames
    {
        internal const string Choke = "Choke";
    }

    // Used in Model.OperationCreationAndOptions.cs.
    internal static partial class SimulationOptionInfo
    {
        internal const string CaseToPrintOutputName = "CaseToPrintOutputName";
    }

    // Used in WellCalibrationOperation.cs.
    internal static partial class SimulationStringResource
    {
        internal const string TwoSpace = "TwoSpace";
    }

    // Used in SlidingSleeveSeabedImplAccessor.cs.
    internal static partial class SlendTypeAttrs
    {
        internal const string ID = "ID";
        internal const string ISOPEN = "ISOPEN";
    }

    // Used in SlidingSleeveSeabedImplAccessor.cs.
    internal static partial class SlidingSleeveDomainClassNames
    {
        internal const string IsOpen = "IsOpen";
    }

    // Used in FluidComponentFractionSeabedImplAccessor.cs.
    internal static partial class StandardAttributeNames
    {
        internal const string CDUZ = "CDUZ";
        internal const string CDVR = "CDVR";
        internal const string FractionValue = "FractionValue";
        internal const string FractionValueId = "FractionValueId";
        internal const string FractionValueIsActive = "FractionValueIsActive";
        internal const string FractionValueIsOriginal = "FractionValueIsOriginal";
        internal const string OriginalFractionValue = "OriginalFractionValue";
        internal const string RefComponent = "RefComponent";
        internal const string Refowner = "Refowner";
        internal const string object_actual_instance = "object_actual_instance";
        internal const string object_full_type = "object_full_type";
    }

    // Used in PIModel.cs, VogelModel.cs.
    internal static partial class StandardDomainCode
    {
        internal const string PICode = "PICode";
        internal const string VogelIPRCode = "VogelIPRCode";
    }

    // Used in MultiplierAdderSeabedImplAccessor.cs.
    internal static partial class StandardDomainConstants
    {
        internal const string AttrDescription = "AttrDescription";
        internal const string AttrIsExternal = "AttrIsExternal";
        internal const string AttrUserTag = "AttrUserTag";
        internal const string Description = "Description";
        internal const string Id = "Id";
        internal const string IdAttrName = "IdAttrName";
        internal const string IsExternal = "IsExternal";
        internal const string MultiplierAdder = "MultiplierAdder";
        internal const string UserTag = "UserTag";
    }

    // Used in VFPTablesOperationSeabedImplAccessor.LgrCondition.cs.
    internal static partial class StandardDomainDefinitions
    {
        internal const string ATTRIB_OPERATIONID_NONSIM = "ATTRIB_OPERATIONID_NONSIM";
        internal const string TABLE_Sensitivityvariables = "TABLE_Sensitivityvariables";
    }

    // Used in BoundaryPairSeabedImplAccessor.InjectionRateToLiquidLevelConditions.cs.
    internal static partial class StandardDomainEntities
    {
        internal const string BOUNDARYPAIR = "BOUNDARYPAIR";
    }

    // Used in FluidComponentFractionSeabedImplAccessor.cs.
    internal static partial class StandardEntityNames
    {
        internal const string FluidComponentFraction = "FluidComponentFraction";
    }

    // Used in MultiphaseBoosterSeabedImplAccessor.cs.
    internal static partial class StandardMetaModel
    {
        internal const string DefinedParameterBagTag = "DefinedParameterBagTag";
        internal const string DescriptionAttributeName = "DescriptionAttributeName";
        internal const string IdAttributeName = "IdAttributeName";
        internal const string LayoutIdAttributeName = "LayoutIdAttributeName";
        internal const string MultiphaseBoosterDescriptionTag = "MultiphaseBoosterDescriptionTag";
        internal const string MultiphaseBoosterEntityName = "MultiphaseBoosterEntityName";
        internal const string MultiphaseBoosterIdAttributeName = "MultiphaseBoosterIdAttributeName";
        internal const string MultiphaseBoosterNameTag = "MultiphaseBoosterNameTag";
        internal const string NameAttributeName = "NameAttributeName";
        internal const string ParameterBagTag = "ParameterBagTag";
        internal const string PowerAttributeName = "PowerAttributeName";
        internal const string PressureAttributeName = "PressureAttributeName";
        internal const string PressureDifferentialAttributeName = "PressureDifferentialAttributeName";
        internal const string PressureRatioAttributeName = "PressureRatioAttributeName";
        internal const string SelectedParameterBagTag = "SelectedParameterBagTag";
    }

    // Used in GLDipOperation.cs.
    internal static partial class StandardUnits
    {
        internal const string Pressure = "Pressure";
    }

    // Used in ModelCalibrationOperationSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class Starfish
    {
        internal static partial class StandardDomain
        {
            internal static partial class Common
            {
                internal static partial class ModelCalibrationOperation
                {
                    internal const string ENABLE_OVERRIDE_SURVEY_DATA_ATTRIBUTE = "ENABLE_OVERRIDE_SURVEY_DATA_ATTRIBUTE";
                    internal const string ENABLE_OVERRIDE_TRANSFER_OPTIONS_ATTRIBUTE = "ENABLE_OVERRIDE_TRANSFER_OPTIONS_ATTRIBUTE";
                    internal const string FLOWLINE_SURVEY_DATA_GUID_ATTRIBUTE = "FLOWLINE_SURVEY_DATA_GUID_ATTRIBUTE";
                    internal const string FL_SURVEY_COMMENT_ATTRIBUTE = "FL_SURVEY_COMMENT_ATTRIBUTE";
                    internal const string FL_SURVEY_DATE_ATTRIBUTE = "FL_SURVEY_DATE_ATTRIBUTE";
                    internal const string FL_SURVEY_GAS_RATE_ATTRIBUTE = "FL_SURVEY_GAS_RATE_ATTRIBUTE";
                    internal const string FL_SURVEY_NAME_ATTRIBUTE = "FL_SURVEY_NAME_ATTRIBUTE";
                    internal const string FL_SURVEY_OIL_RATE_ATTRIBUTE = "FL_SURVEY_OIL_RATE_ATTRIBUTE";
                    internal const string FL_SURVEY_PHASE_ATTRIBUTE = "FL_SURVEY_PHASE_ATTRIBUTE";
                    internal const string FL_SURVEY_TYPE_ATTRIBUTE = "FL_SURVEY_TYPE_ATTRIBUTE";
                    internal const string FL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE = "FL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE";
                    internal const string FL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE = "FL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE";
                    internal const string FL_SURVEY_WATER_RATE_ATTRIBUTE = "FL_SURVEY_WATER_RATE_ATTRIBUTE";
                    internal const string GAS_FLOW_RATE_ATTRIBUTE = "GAS_FLOW_RATE_ATTRIBUTE";
                    internal const string INLET_PRESSURE_ATTRIBUTE = "INLET_PRESSURE_ATTRIBUTE";
                    internal const string LIQUID_FLOW_RATE_ATTRIBUTE = "LIQUID_FLOW_RATE_ATTRIBUTE";
                    internal const string MASS_FLOW_RATE_ATTRIBUTE = "MASS_FLOW_RATE_ATTRIBUTE";
                    internal const string OUTLET_PRESSURE_ATTRIBUTE = "OUTLET_PRESSURE_ATTRIBUTE";
                    internal const string REFERENCE = "REFERENCE";
                    internal const string SWAP_ANGLE_ATTRIBUTE = "SWAP_ANGLE_ATTRIBUTE";
                    internal const string UNIQUE_ID = "UNIQUE_ID";
                    internal const string USE_FL_SURVEY_DATA_ATTRIBUTE = "USE_FL_SURVEY_DATA_ATTRIBUTE";
                    internal const string USE_WELL_SURVEY_DATA_ATTRIBUTE = "USE_WELL_SURVEY_DATA_ATTRIBUTE";
                    internal const string WELL_LEVEL_SURVEY_DATA_GUID_ATTRIBUTE = "WELL_LEVEL_SURVEY_DATA_GUID_ATTRIBUTE";
                    internal const string WELL_SURVEY_COMMENT_ATTRIBUTE = "WELL_SURVEY_COMMENT_ATTRIBUTE";
                    internal const string WELL_SURVEY_DATE_ATTRIBUTE = "WELL_SURVEY_DATE_ATTRIBUTE";
                    internal const string WELL_SURVEY_GAS_RATE_ATTRIBUTE = "WELL_SURVEY_GAS_RATE_ATTRIBUTE";
                    internal const string WELL_SURVEY_NAME_ATTRIBUTE = "WELL_SURVEY_NAME_ATTRIBUTE";
                    internal const string WELL_SURVEY_OIL_RATE_ATTRIBUTE = "WELL_SURVEY_OIL_RATE_ATTRIBUTE";
                    internal const string WELL_SURVEY_PHASE_ATTRIBUTE = "WELL_SURVEY_PHASE_ATTRIBUTE";
                    internal const string WELL_SURVEY_TYPE_ATTRIBUTE = "WELL_SURVEY_TYPE_ATTRIBUTE";
                    internal const string WELL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE = "WELL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE";
                    internal const string WELL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE = "WELL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE";
                    internal const string WELL_SURVEY_WATER_RATE_ATTRIBUTE = "WELL_SURVEY_WATER_RATE_ATTRIBUTE";
                }
            }
        }
    }

    // Used in BoosterParameterBagSeabedImpl.cs.
    internal static partial class StarfishAttributeNames
    {
        internal const string BoosterParameterBagLabel = "BoosterParameterBagLabel";
        internal const string BoosterParameterBagModelInterfaceSettings = "BoosterParameterBagModelInterfaceSettings";
        internal const string Id_ = "Id_";
        internal const string ReverseRelationshipsModified = "ReverseRelationshipsModified";
    }

    // Used in FluidComponentFractionSeabedImplAccessor.cs.
    internal static partial class StarfishCacheImpl
    {
        internal const string RootPartName = "RootPartName";
    }

    // Used in GISLayerPropertySeabedImplAccessor.cs.
    internal static partial class StarfishConstants
    {
        internal const string GISLayerPropertyClassName = "GISLayerPropertyClassName";
        internal const string GISLayerPropertyDisplayOrderPropertyName = "GISLayerPropertyDisplayOrderPropertyName";
        internal const string ModelItemIAMRefName = "ModelItemIAMRefName";
        internal const string ModelItemModelPropertyName = "ModelItemModelPropertyName";
        internal const string NamedItemDisplayNamePropertyName = "NamedItemDisplayNamePropertyName";
        internal const string NamedItemIDPropertyName = "NamedItemIDPropertyName";
        internal const string NamedItemIsVisiblePropertyName = "NamedItemIsVisiblePropertyName";
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.DeviationSkinToFractureHalfLengthConditions.cs.
    internal static partial class StarfishQuerable
    {
        internal const string TabularEntity = "TabularEntity";
    }

    // Used in BlackOilThermalDataSeabedImplAccessor.cs.
    internal static partial class StarfishTableAliases
    {
        internal const string BlackOilThermalData = "BlackOilThermalData";
    }

    // Used in FlowlineSeabedImplAccessor.UseDepthToWaterInterpolationMethodConditions.cs.
    internal static partial class StarfishTableColumns
    {
        internal const string STARFISHFLINE_USEDEPTH = "STARFISHFLINE_USEDEPTH";
        internal const string STARFISHFLINE_USEENVIRONMENTALDATA = "STARFISHFLINE_USEENVIRONMENTALDATA";
        internal const string STARFISHFLINE_USEGISDATA = "STARFISHFLINE_USEGISDATA";
        internal const string STARFISHFLINE_USEGLOBALSETTINGS = "STARFISHFLINE_USEGLOBALSETTINGS";
        internal const string STARFISHFLINE_WATERINTERPOLATIONMETHOD = "STARFISHFLINE_WATERINTERPOLATIONMETHOD";
    }

    // Used in SpecialSensObjectSeabedImpl.cs.
    internal static partial class StorageNames
    {
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string GASFLOWRATE = "GASFLOWRATE";
        internal const string GASSPECIFICGRAVITY = "GASSPECIFICGRAVITY";
        internal const string INLETPRESSURE = "INLETPRESSURE";
        internal const string ISCHOKED = "ISCHOKED";
        internal const string ISGASCYCLELIFT = "ISGASCYCLELIFT";
        internal const string ISSENSITIVITYENABLED = "ISSENSITIVITYENABLED";
        internal const string ISSENSITIVITYMULTIPLIER = "ISSENSITIVITYMULTIPLIER";
        internal const string LIQUIDFLOWRATE = "LIQUIDFLOWRATE";
        internal const string MASSFLOWRATE = "MASSFLOWRATE";
        internal const string MAXIMUMINJECTIONRATE = "MAXIMUMINJECTIONRATE";
        internal const string MINIMUMINJECTIONRATE = "MINIMUMINJECTIONRATE";
        internal const string MINVALVEINJECTIONDP = "MINVALVEINJECTIONDP";
        internal const string NAME = "NAME";
        internal const string OUTLETPRESSURE = "OUTLETPRESSURE";
        internal const string SENSITIVITYDESCRIPTION = "SENSITIVITYDESCRIPTION";
        internal const string SENSITIVITYNAME = "SENSITIVITYNAME";
        internal const string SENSITIVITYTYPEASNUMBER = "SENSITIVITYTYPEASNUMBER";
        internal const string SENSITIVITYUNITS = "SENSITIVITYUNITS";
        internal const string SENSITIVITYVALUES = "SENSITIVITYVALUES";
        internal const string SPECIALSENSOBJECT = "SPECIALSENSOBJECT";
        internal const string SURFACEGASPRESSURE = "SURFACEGASPRESSURE";
        internal const string SURFACEGASTEMPERATURE = "SURFACEGASTEMPERATURE";
        internal const string TARGETINJECTIONRATE = "TARGETINJECTIONRATE";
        internal const string UNITS = "UNITS";
        internal const string VALUES = "VALUES";
        internal const string VARIABLETYPEASNUMBER = "VARIABLETYPEASNUMBER";
        internal const string Version = "Version";
    }

    // Used in VpcGasLiftValve.cs.
    internal static partial class StringConstants
    {
        internal const string OdtObject_DurableId = "OdtObject_DurableId";
        internal const string VpcGasLiftValve_BellowArea = "VpcGasLiftValve_BellowArea";
        internal const string VpcGasLiftValve_Manufacturer = "VpcGasLiftValve_Manufacturer";
        internal const string VpcGasLiftValve_PortSize = "VpcGasLiftValve_PortSize";
        internal const string VpcGasLiftValve_Ptro = "VpcGasLiftValve_Ptro";
        internal const string VpcGasLiftValve_Series = "VpcGasLiftValve_Series";
        internal const string VpcGasLiftValve_ValveType = "VpcGasLiftValve_ValveType";
        internal const string VpcGasLiftValve_VpcRawData = "VpcGasLiftValve_VpcRawData";
    }

    // Used in ESPCatalogDataSeabedImplAccessor.cs.
    internal static partial class StringEntities
    {
        internal const string stringEntityPerformanceCurve = "stringEntityPerformanceCurve";
    }

    // Used in WellCalibrationOperation.cs.
    internal static partial class StringGeneralProperties
    {
        internal const string BottomHoleTemp = "BottomHoleTemp";
        internal const string BottomTemperature = "BottomTemperature";
        internal const string InflowPi = "InflowPi";
        internal const string SeparatorPressure = "SeparatorPressure";
        internal const string TopNodeTemperature = "TopNodeTemperature";
        internal const string VerticalLiftPi = "VerticalLiftPi";
        internal const string WhTemperature = "WhTemperature";
    }

    // Used in BackPressureCompletionModel.cs.
    internal static partial class StringKeyNames
    {
        internal const string ModelC_Gas = "ModelC_Gas";
        internal const string ModelNSlope_Gas = "ModelNSlope_Gas";
    }

    // Used in ESPCatalogDataSeabedImplAccessor.cs.
    internal static partial class StringRelationshipSides
    {
        internal const string stringRelationshipSideRoleFromESPCatalogData = "stringRelationshipSideRoleFromESPCatalogData";
    }

    // Used in ESPCatalogDataSeabedImplAccessor.cs.
    internal static partial class StringRelationships
    {
        internal const string stringRelationshipCurvesIsCurveDataFor = "stringRelationshipCurvesIsCurveDataFor";
    }

    // Used in WorkspaceDataRoot.cs.
    internal static partial class StringResources
    {
        internal const string PerformanceScopeRegion_CreateEmptyWorkspace = "PerformanceScopeRegion_CreateEmptyWorkspace";
        internal const string PerformanceScopeRegion_OpenExistingWorkspace = "PerformanceScopeRegion_OpenExistingWorkspace";
    }

    // Used in JunctionSeabedImplAccessor.cs.
    internal static partial class StringTable
    {
        internal const string PARA = "PARA";
        internal const string SD = "SD";
        internal const string SourceId = "SourceId";
    }

    // Used in Equipment.cs, NodalAnalysisOperation.cs, PackageValidatorImpl.cs, PipeHeatTransferSeabedImpl.cs and others.
    internal static partial class Strings
    {
        internal const string AccVarType_SC_Sys_Node = "AccVarType_SC_Sys_Node";
        internal const string AcceptableVaribleTypeNone = "AcceptableVaribleTypeNone";
        internal const string CoatingHeatTransferType = "CoatingHeatTransferType";
        internal const string CoatingProperties = "CoatingProperties";
        internal const string ColCOR = "ColCOR";
        internal const string ColId = "ColId";
        internal const string ColName = "ColName";
        internal const string ColOdtName = "ColOdtName";
        internal const string ColOdtType = "ColOdtType";
        internal const string ColOwnedParentId = "ColOwnedParentId";
        internal const string ColOwnedParentType = "ColOwnedParentType";
        internal const string ColScope = "ColScope";
        internal const string ColSurvey = "ColSurvey";
        internal const string ColTOR = "ColTOR";
        internal const string ColType = "ColType";
        internal const string EquipmentDoesntBelongToConnection = "EquipmentDoesntBelongToConnection";
        internal const string GroundConductivity = "GroundConductivity";
        internal const string IdParameter = "IdParameter";
        internal const string IncludeInsideFilmCoeff = "IncludeInsideFilmCoeff";
        internal const string IsUCalculated = "IsUCalculated";
        internal const string Name = "Name";
        internal const string OdtNameColumn_OT = "OdtNameColumn_OT";
        internal const string OdtTypeColumn_IN = "OdtTypeColumn_IN";
        internal const string OwnedParentRole = "OwnedParentRole";
        internal const string OwnedParentType = "OwnedParentType";
        internal const string PackageValidatorImpl_TrySetupFlashPackage_and_ = "PackageValidatorImpl_TrySetupFlashPackage_and_";
        internal const string PipeBurialDepth = "PipeBurialDepth";
        internal const string PipeConductivity = "PipeConductivity";
        internal const string PipeHeatTransferType = "PipeHeatTransferType";
        internal const string SurroundingFluidVelocity = "SurroundingFluidVelocity";
        internal const string Survey = "Survey";
        internal const string TableReferenceColumn_GS = "TableReferenceColumn_GS";
        internal const string TableReferenceColumn_OT = "TableReferenceColumn_OT";
        internal const string TableReferenceColumn_X = "TableReferenceColumn_X";
        internal const string TypeName = "TypeName";
        internal const string UCoeffUser = "UCoeffUser";
        internal const string UCoeffUserAir = "UCoeffUserAir";
        internal const string UCoeffUserWater = "UCoeffUserWater";
        internal const string UType = "UType";
        internal const string UTypeAir = "UTypeAir";
        internal const string UTypeWater = "UTypeWater";
        internal const string UseThermalSurvey = "UseThermalSurvey";
        internal const string Validation_TotalRunningTime = "Validation_TotalRunningTime";
        internal const string Validation_UnmasteredExceptionHandler = "Validation_UnmasteredExceptionHandler";
        internal const string Validation_ValidatorError = "Validation_ValidatorError";
        internal const string VersionInfo = "VersionInfo";
        internal const string connection = "connection";
        internal const string idGeothermalSurveySeabedInterface = "idGeothermalSurveySeabedInterface";
    }

    // Used in WellHeadSeabedImplAccessor.ModelAndNitrogenConditions.cs.
    internal static partial class Symbols
    {
        internal const string FLUID_ID = "FLUID_ID";
        internal const string MODEL_OBJECT_ID = "MODEL_OBJECT_ID";
        internal const string PIPE_MODEL_ID = "PIPE_MODEL_ID";
        internal const string SIMPLE_PIPE = "SIMPLE_PIPE";
        internal const string VALUE = "VALUE";
    }

    // Used in WellHeadSeabedImplAccessor.ModelAndNitrogenConditions.cs.
    internal static partial class SymbolsILP
    {
        internal const string MODEL_OBJECT_ID = "MODEL_OBJECT_ID";
        internal const string SIMPLE_PIPE = "SIMPLE_PIPE";
    }

    // Used in NetworkViewSeabedImpl.cs.
    internal static partial class SystemFields
    {
        internal const string VERSION_INFO = "VERSION_INFO";
    }

    // Used in ESPSeabedImplAccessor.HeadFactorToMinFlowRateConditions.cs.
    internal static partial class TABLE_ALIASES
    {
        internal const string ESP = "ESP";
        internal const string P1 = "P1";
        internal const string P3 = "P3";
        internal const string P9 = "P9";
    }

    // Used in CheckValveSeabedImplAccessor.cs.
    internal static partial class TE
    {
        internal static partial class AtomicAttributeName
        {
            internal const string Black = "Black";
            internal const string CentreX = "CentreX";
            internal const string CentreY = "CentreY";
            internal const string CheckValveSetting = "CheckValveSetting";
            internal const string Comment = "Comment";
            internal const string Expanded = "Expanded";
            internal const string Horizontal = "Horizontal";
            internal const string Id = "Id";
            internal const string OriginalLabel = "OriginalLabel";
            internal const string Value = "Value";
            internal const string White = "White";
        }
        internal static partial class Part
        {
            internal const string CheckValve = "CheckValve";
        }
        internal static partial class Path
        {
            internal const string CheckValve = "CheckValve";
        }
    }

    // Used in DetailedGeographicSurveySeabedImplAccessor.cs.
    internal static partial class TEObjectModel
    {
        internal const string ID_KEY = "ID_KEY";
    }

    // Used in ESPMotorCoefficientSeabedImpl.cs.
    internal static partial class TableAliasNames
    {
        internal const string ESPMotorCatalogData = "ESPMotorCatalogData";
    }

    // Used in DistributedCompletionModelSeabedImplAccessor.DeviationSkinToGravelPackPermeabilityConditions.cs.
    internal static partial class TableAliases
    {
        internal const string Location = "Location";
    }

    // Used in FetkovitchEquationModelSeabedImplAccessor.cs.
    internal static partial class TableName
    {
        internal const string self = "self";
    }

    // Used in DistributedCompletionModelSeabedImplAccessor.PerforationLengthToRatioTypeConditions.cs, PerforationGunSeabedImplAccessor.DiameterAndHardwareConditions.cs, ReciprocatingCompressorCurveDataSeabedImpl.cs, VFPTablesOperationSeabedImplAccessor.cs.
    internal static partial class TableNames
    {
        internal const string PERFORATIONGUN = "PERFORATIONGUN";
        internal const string PerfIntervalCoord = "PerfIntervalCoord";
        internal const string RECIPROCATING_COMPRESSOR_CATALOG_DATA = "RECIPROCATING_COMPRESSOR_CATALOG_DATA";
        internal const string RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM = "RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM";
        internal const string SingleBranchOperation = "SingleBranchOperation";
    }

    // Used in PipeHeatTransferSeabedImplAccessor.cs.
    internal static partial class TableRef
    {
        internal const string T1 = "T1";
    }

    // Used in CompressorCatalogDataSeabedImpl.cs, WellOptimizerOperationSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class Tables
    {
        internal const string COMPRESSOR_CATALOG_DATA = "COMPRESSOR_CATALOG_DATA";
        internal const string operation = "operation";
    }

    // Used in TaskExecutionSeabedImplAccessor.cs.
    internal static partial class TaskExecutionDataModelType
    {
        internal const string EntityName = "EntityName";
    }

    // Used in TaskExecutionSeabedImpl.cs.
    internal static partial class TaskExecutions
    {
        internal const string FKStudyRelationshipName = "FKStudyRelationshipName";
        internal const string InvolvedEntitiesRelationshipName = "InvolvedEntitiesRelationshipName";
        internal const string ResultsRelationshipName = "ResultsRelationshipName";
    }

    // Used in WellCalibrationOperation.cs.
    internal static partial class TaskNameStrings
    {
        internal const string SimulationTask = "SimulationTask";
    }

    // Used in SlidingSleeveSeabedImplAccessor.cs.
    internal static partial class ToolbookNames
    {
        internal const string BaseObjectTableName = "BaseObjectTableName";
    }

    // Used in FluidLinkSeabedImpl.DeleteAndFluidCollections.cs.
    internal static partial class TypeHelper
    {
        internal const string IntegerAverage = "IntegerAverage";
    }

    // Used in GLResponseOperation.cs.
    internal static partial class UnitAttribute
    {
        internal static partial class Units
        {
            internal const string Flowrate = "Flowrate";
            internal const string Pressure = "Pressure";
            internal const string Temperature = "Temperature";
            internal const string TrueVerticalDepth = "TrueVerticalDepth";
        }
    }

    // Used in DarcyCompletionModelSeabedImplAccessor.UseVogelBelowBubblepointToWellCompletionTypeConditions.cs.
    internal static partial class UnitType
    {
        internal const string UT_NODIM = "UT_NODIM";
    }

    // Used in ModelCalibrationOperation.cs.
    internal static partial class UserInterfaceStrings
    {
        internal const string optionUseModelDefaultHeatTransferOptions = "optionUseModelDefaultHeatTransferOptions";
    }

    // Used in PerforationGun.cs.
    internal static partial class Variable
    {
        internal const string ANALYSIS_OPERATION = "ANALYSIS_OPERATION";
        internal const string ANGLE = "ANGLE";
        internal const string API19BToRP43 = "API19BToRP43";
        internal const string API_TEST_EDITION = "API_TEST_EDITION";
        internal const string CARRIER_LONG_NAME = "CARRIER_LONG_NAME";
        internal const string CARRIER_NAME = "CARRIER_NAME";
        internal const string CHARGE_EXPLOS_CODE = "CHARGE_EXPLOS_CODE";
        internal const string CHARGE_EXPLOS_MASS = "CHARGE_EXPLOS_MASS";
        internal const string CHARGE_LINER = "CHARGE_LINER";
        internal const string CHARGE_LONG_NAME = "CHARGE_LONG_NAME";
        internal const string CHARGE_NAME = "CHARGE_NAME";
        internal const string CHARGE_NO = "CHARGE_NO";
        internal const string CHG_DIAM = "CHG_DIAM";
        internal const string DIAMETER = "DIAMETER";
        internal const string DURABLE__ID = "DURABLE__ID";
        internal const string ENT_HOLE_DIAMETER = "ENT_HOLE_DIAMETER";
        internal const string ENT_HOLE_I = "ENT_HOLE_I";
        internal const string EXP_API_ENT_HOLE = "EXP_API_ENT_HOLE";
        internal const string EXP_API_PEN = "EXP_API_PEN";
        internal const string HARDWARE_TYPE = "HARDWARE_TYPE";
        internal const string LONG_NAME = "LONG_NAME";
        internal const string NOM_SHOT_DEN = "NOM_SHOT_DEN";
        internal const string OFE_AVG_OPEN_PERF_VR = "OFE_AVG_OPEN_PERF_VR";
        internal const string PENETRATION_MODEL_OPTION = "PENETRATION_MODEL_OPTION";
        internal const string PENETRATION_MODEL_TYPE = "PENETRATION_MODEL_TYPE";
        internal const string PHASE_ANGLE_TYPE = "PHASE_ANGLE_TYPE";
        internal const string POSITION_TYPE = "POSITION_TYPE";
        internal const string REF_DOP = "REF_DOP";
        internal const string SCLOP_DEPTH = "SCLOP_DEPTH";
        internal const string SHOT_DEN = "SHOT_DEN";
        internal const string STANDOFF = "STANDOFF";
        internal const string STANDOFF_I = "STANDOFF_I";
        internal const string THICKNESS_I = "THICKNESS_I";
        internal const string TOTAL_PENE_I = "TOTAL_PENE_I";
        internal const string USE_API19BToRP43 = "USE_API19BToRP43";
        internal const string WEB_THICK = "WEB_THICK";
    }

    // Used in PQCurveSeabedImpl.cs.
    internal static partial class VersionableClassCollectionEntry
    {
        internal const string DOG_EXPORTABLE_ENTRY = "DOG_EXPORTABLE_ENTRY";
    }

    // Used in WellCurvesOperationSeabedImplAccessor.cs.
    internal static partial class WDMFacadeModel
    {
        internal const string WEBLINK = "WEBLINK";
    }

    // Used in RateConstraintItemSeabedImplAccessor.cs.
    internal static partial class WaterFlowRateConstants
    {
        internal const string KeyAttributeName = "KeyAttributeName";
    }

    // Used in TestParameterProvider.cs.
    internal static partial class WellDataScalarsProperties
    {
        internal const string BubbleTemperatureKey = "BubbleTemperatureKey";
        internal const string DewTemperatureKey = "DewTemperatureKey";
    }

    // Used in WellHeadSeabedImplAccessor.QueryProcessor.cs.
    internal static partial class WellHeadAccessorMetaData
    {
        internal static partial class Attribute
        {
            internal const string ClassTypeName = "ClassTypeName";
            internal const string PseudoWellHeadOutletEquipmentNAME = "PseudoWellHeadOutletEquipmentNAME";
        }
        internal static partial class Entity
        {
            internal const string EquipmentEntityName = "EquipmentEntityName";
            internal const string WellHeadEntityName = "WellHeadEntityName";
            internal const string WellHeadOutletEquipmentTableName = "WellHeadOutletEquipmentTableName";
            internal const string WellHeadTableWellSegmentName = "WellHeadTableWellSegmentName";
        }
    }

    // Used in WellHead.EquipmentLookups.cs.
    internal static partial class WellHeadGroup
    {
        internal static partial class PropertyNames
        {
            internal const string FlowPathOpenClosedType = "FlowPathOpenClosedType";
        }
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.AboveBbpCompressibilityAndDensityConditions.cs.
    internal static partial class WellboreModelConstants
    {
        internal const string AboveBBPCompressibilityAttribute = "AboveBBPCompressibilityAttribute";
        internal const string AboveBBPDensityAttribute = "AboveBBPDensityAttribute";
        internal const string CalibrationPointEntityName = "CalibrationPointEntityName";
        internal const string CalibrationPointOid = "CalibrationPointOid";
        internal const string SinglePointCalibrationEntityName = "SinglePointCalibrationEntityName";
        internal const string SinglePointCalibrationTableName = "SinglePointCalibrationTableName";
    }

    // Used in ValidationService.Implementation.cs.
    internal static partial class WkspAccessor
    {
        internal const string ApplicationActivateWkspCloseMessageCtxt = "ApplicationActivateWkspCloseMessageCtxt";
        internal const string TransactionManagerEmptyMessageCtxt = "TransactionManagerEmptyMessageCtxt";
        internal const string UnitChangeMessageCtxt = "UnitChangeMessageCtxt";
    }

    // Used in NetworkSeabedImpl.CachedQueriesByPathAndId.cs.
    internal static partial class XElements
    {
        internal const string _b_cbk5u = "_b_cbk5u";
        internal const string agi2j2yd = "agi2j2yd";
        internal const string al2ioi71 = "al2ioi71";
        internal const string c2qssk7u = "c2qssk7u";
        internal const string dkieiau = "dkieiau";
        internal const string f3slroi0 = "f3slroi0";
        internal const string h0jljg4x = "h0jljg4x";
        internal const string he4kv3 = "he4kv3";
        internal const string hr2i0xb5 = "hr2i0xb5";
        internal const string i6lotz1 = "i6lotz1";
        internal const string jinfikf = "jinfikf";
        internal const string k1o9mhp6 = "k1o9mhp6";
        internal const string m_qx0ys4 = "m_qx0ys4";
        internal const string nyesus = "nyesus";
        internal const string s_hhh8d = "s_hhh8d";
        internal const string sg4wc1 = "sg4wc1";
        internal const string xnwu4wk3 = "xnwu4wk3";
        internal const string xorst3 = "xorst3";
        internal const string yx74l = "yx74l";
        internal const string yymwws6_ = "yymwws6_";
        internal const string zpa5xm84 = "zpa5xm84";
    }

    // Used in WellTrajectorySeabedImplAccessor.cs.
    internal static partial class XmlModels
    {
        internal static partial class EdmNames
        {
            internal const string TrajectoryMeasurementEntityName = "TrajectoryMeasurementEntityName";
            internal const string WellTrajectoryEntityName = "WellTrajectoryEntityName";
        }
    }

    // Used in UserEquipment.cs.
    internal static partial class _AttributeTexts
    {
        internal const string AssociatedBlackOilFluid = "AssociatedBlackOilFluid";
        internal const string AssociatedCompositionalFluid = "AssociatedCompositionalFluid";
        internal const string AssociatedMFLFluid = "AssociatedMFLFluid";
        internal const string BlobData = "BlobData";
        internal const string DurableId = "DurableId";
        internal const string Fluids = "Fluids";
        internal const string SettingsValue = "SettingsValue";
        internal const string UserEquipmentEntryPoint = "UserEquipmentEntryPoint";
        internal const string UserEquipmentSource = "UserEquipmentSource";
        internal const string UserEquipmentType = "UserEquipmentType";
    }

    // Used in TubingSection.cs.
    internal static partial class _StandardDomainMetadata
    {
        internal const string AnnulusMaterialDensity = "AnnulusMaterialDensity";
        internal const string AnnulusMaterialType = "AnnulusMaterialType";
        internal const string BoreholeDiameter = "BoreholeDiameter";
        internal const string CementDensity = "CementDensity";
        internal const string CementThermalConductivity = "CementThermalConductivity";
        internal const string CementTop = "CementTop";
        internal const string Density = "Density";
        internal const string FluidThermalConductivity = "FluidThermalConductivity";
        internal const string Grade = "Grade";
        internal const string IsFlowPresentInside = "IsFlowPresentInside";
        internal const string SectionType = "SectionType";
        internal const string ThermalConductivity = "ThermalConductivity";
        internal const string TopMeasuredDepth = "TopMeasuredDepth";
        internal const string WellString = "WellString";
    }

    // Used in VpcGasLiftValveSeabedImplAccessor.cs.
    internal static partial class __AttributeLabels_
    {
        internal static partial class VpcGasLiftValve
        {
            internal const string BellowArea = "BellowArea";
            internal const string Manufacturer = "Manufacturer";
            internal const string ModelItemID = "ModelItemID";
            internal const string PortSize = "PortSize";
            internal const string Ptro = "Ptro";
            internal const string Series = "Series";
            internal const string ValveType = "ValveType";
            internal const string VpcRawData = "VpcRawData";
        }
    }

    // Used in VpcGasLiftValveSeabedImplAccessor.cs.
    internal static partial class __ConstantLabels_
    {
        internal const string _reference_ = "_reference_";
    }

    // Used in VpcGasLiftValveSeabedImplAccessor.cs.
    internal static partial class __EntityLabels_
    {
        internal const string VpcGasLiftValve = "VpcGasLiftValve";
    }

    // Used in GLDesignOperationSeabedImplAccessor.QueryFromCriteria.cs.
    internal static partial class a
    {
        internal const string aCATG_ = "aCATG_";
        internal const string aCATO_ = "aCATO_";
        internal const string aCD_ = "aCD_";
        internal const string aCF_ = "aCF_";
        internal const string aCPN_ = "aCPN_";
        internal const string aDAT_ = "aDAT_";
        internal const string aDES_ = "aDES_";
        internal const string aDPT_ = "aDPT_";
        internal const string aFLD_ = "aFLD_";
        internal const string aHTP78_ = "aHTP78_";
        internal const string aKBHP_ = "aKBHP_";
        internal const string aLADP_ = "aLADP_";
        internal const string aLCC_ = "aLCC_";
        internal const string aLOWP_ = "aLOWP_";
        internal const string aLROFFS_ = "aLROFFS_";
        internal const string aLR_ = "aLR_";
        internal const string aLVD_ = "aLVD_";
        internal const string aMINLQ_ = "aMINLQ_";
        internal const string aMINPTD_ = "aMINPTD_";
        internal const string aMNFCOD_ = "aMNFCOD_";
        internal const string aOPP_ = "aOPP_";
        internal const string aORFOPV_ = "aORFOPV_";
        internal const string aORFOVR_ = "aORFOVR_";
        internal const string aOTHP_ = "aOTHP_";
        internal const string aPD_ = "aPD_";
        internal const string aPTOP_ = "aPTOP_";
        internal const string aPTSI_ = "aPTSI_";
        internal const string aSCLPD_ = "aSCLPD_";
        internal const string aSGG_ = "aSGG_";
        internal const string aSOFF_ = "aSOFF_";
        internal const string aSPDOF_ = "aSPDOF_";
        internal const string aTGSF_ = "aTGSF_";
        internal const string aTHPV_ = "aTHPV_";
        internal const string aTINJFLT_ = "aTINJFLT_";
        internal const string aTRANF_ = "aTRANF_";
        internal const string aTTT_ = "aTTT_";
        internal const string aUBRA_ = "aUBRA_";
        internal const string aUNLDGRAD_ = "aUNLDGRAD_";
        internal const string aVDP_ = "aVDP_";
        internal const string aVO_ = "aVO_";
        internal const string aVSPCBRCF_ = "aVSPCBRCF_";
        internal const string aVSPC_ = "aVSPC_";
        internal const string aVSZ_ = "aVSZ_";
        internal const string aVTC_ = "aVTC_";
        internal const string aWAB_ = "aWAB_";
        internal const string aWEL_ = "aWEL_";
    }

    // Used in GLDesignOperationSeabedImplAccessor.QueryFromCriteria.cs.
    internal static partial class d
    {
        internal const string dcIID = "dcIID";
    }
}
