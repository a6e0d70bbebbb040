// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class ArrayDimensionSeabedImpl
    {
        internal const string ConcreteClassName = "ConcreteClassName";
        internal const string DescriptionSize = "DescriptionSize";
        internal const string DictionaryKeySize = "DictionaryKeySize";
        internal const string IdSize = "IdSize";
        internal const string IndexSize = "IndexSize";
        internal const string InsertDateSize = "InsertDateSize";
        internal const string InsertUserSize = "InsertUserSize";
        internal const string MeasurementSize = "MeasurementSize";
        internal const string NameSize = "NameSize";
        internal const string UpdateDateSize = "UpdateDateSize";
        internal const string UpdateUserSize = "UpdateUserSize";
        internal const string ms_ConcreteAlias = "ms_ConcreteAlias";
        internal const string ms_DescriptionColumn = "ms_DescriptionColumn";
        internal const string ms_DictionaryKeyColumn = "ms_DictionaryKeyColumn";
        internal const string ms_IdColumn = "ms_IdColumn";
        internal const string ms_IndexColumn = "ms_IndexColumn";
        internal const string ms_InsertDateColumn = "ms_InsertDateColumn";
        internal const string ms_InsertUserColumn = "ms_InsertUserColumn";
        internal const string ms_MeasurementColumn = "ms_MeasurementColumn";
        internal const string ms_NameColumn = "ms_NameColumn";
        internal const string ms_TabularDataItemColumn = "ms_TabularDataItemColumn";
        internal const string ms_UpdateDateColumn = "ms_UpdateDateColumn";
        internal const string ms_UpdateUserColumn = "ms_UpdateUserColumn";
    }

    partial class Attributes
    {
        internal static partial class WholeWellAttributes
        {
            internal const string PI = "PI";
        }
    }

    partial class BackPressureCompletionModel
    {
        internal const string PROP_B_Coefficient = "PROP_B_Coefficient";
        internal const string PROP_n_Coefficient = "PROP_n_Coefficient";
    }

    partial class BasicDeviationSurveySeabedImpl
    {
        internal static partial class Attributes
        {
            internal const string ms_GARREDEX_OBJECT_AS_FLOWLINE = "ms_GARREDEX_OBJECT_AS_FLOWLINE";
            internal const string ms_ID = "ms_ID";
        }
        internal const string ms_EntityName = "ms_EntityName";
        internal const string ms_TableName = "ms_TableName";
    }

    partial class BinaryDataItem
    {
        internal const string Attribute_DataItemId__DataItemId = "Attribute_DataItemId__DataItemId";
        internal const string Attribute_ExtensionName__BinaryDataItemExtensionName = "Attribute_ExtensionName__BinaryDataItemExtensionName";
        internal const string Attribute_Name__DataItemName = "Attribute_Name__DataItemName";
        internal const string Attribute_SoftwareVersionToBinaryDataItemAssocDataItemId__BinaryDataItemId = "Attribute_SoftwareVersionToBinaryDataItemAssocDataItemId__BinaryDataItemId";
        internal const string Property_Content = "Property_Content";
        internal const string Property_ContentChecksum = "Property_ContentChecksum";
        internal const string Property_DataItemId = "Property_DataItemId";
        internal const string Property_ExtensionName = "Property_ExtensionName";
        internal const string Property_LockStatus = "Property_LockStatus";
        internal const string Property_MimeType = "Property_MimeType";
        internal const string Property_Name = "Property_Name";
        internal const string Property_Notes = "Property_Notes";
        internal const string Property_NumberOfItems = "Property_NumberOfItems";
        internal const string Property_ReferenceToken = "Property_ReferenceToken";
        internal const string Property_Size = "Property_Size";
        internal const string Relationship_SoftwareVersionAssoc_Related_BinaryDataItemRole = "Relationship_SoftwareVersionAssoc_Related_BinaryDataItemRole";
        internal const string TypeName = "TypeName";
    }

    partial class BlackOilCalibration
    {
        internal const string EntityName = "EntityName";
    }

    partial class BlackOilFluid
    {
        internal const string ViscosityRef = "ViscosityRef";
        internal const string WaterCutRef = "WaterCutRef";
    }

    partial class BlackOilFluidAccessor
    {
        internal const string TableAlias = "TableAlias";
    }

    partial class BoosterParameterBag
    {
        internal static partial class AttributeId
        {
            internal const string Booster = "Booster";
            internal const string BoosterParameterBagLabel = "BoosterParameterBagLabel";
            internal const string BoosterParameterBagModelInterfaceSettings = "BoosterParameterBagModelInterfaceSettings";
            internal const string ReverseRelationshipsModified = "ReverseRelationshipsModified";
            internal const string VersionInfo = "VersionInfo";
        }
        internal static partial class AttributeName
        {
            internal const string Booster = "Booster";
            internal const string BoosterParameterBagLabel = "BoosterParameterBagLabel";
            internal const string BoosterParameterBagModelInterfaceSettings = "BoosterParameterBagModelInterfaceSettings";
            internal const string Id = "Id";
            internal const string ReverseRelationshipsModified = "ReverseRelationshipsModified";
        }
        internal static partial class AttributeNameDb
        {
            internal const string BoosterParameterBagLabel = "BoosterParameterBagLabel";
            internal const string BoosterParameterBagModelInterfaceSettings = "BoosterParameterBagModelInterfaceSettings";
            internal const string Id = "Id";
            internal const string ReverseRelationshipsModified = "ReverseRelationshipsModified";
        }
        internal static partial class CollectionName
        {
            internal const string Booster = "Booster";
            internal const string BoosterParameterBagListAsBooster = "BoosterParameterBagListAsBooster";
        }
        internal const string TableAlias = "TableAlias";
        internal const string TableName = "TableName";
    }

    partial class BoundaryPairAccessor
    {
        internal const string BEANSIZE = "BEANSIZE";
        internal const string BUNDLESEAGAP = "BUNDLESEAGAP";
        internal const string COMMENT = "COMMENT";
        internal const string CREATIONDATE = "CREATIONDATE";
        internal const string DATAPROVENANCESEABED_59 = "DATAPROVENANCESEABED_59";
        internal const string DATEMODIFIED = "DATEMODIFIED";
        internal const string DEPTH = "DEPTH";
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string ESSENTIAL = "ESSENTIAL";
        internal const string EXTENTXFARFIELD = "EXTENTXFARFIELD";
        internal const string EXTENTXNEARFIELD = "EXTENTXNEARFIELD";
        internal const string EXTENTYFARFIELD = "EXTENTYFARFIELD";
        internal const string EXTENTYNEARFIELD = "EXTENTYNEARFIELD";
        internal const string EntityName = "EntityName";
        internal const string HEATING = "HEATING";
        internal const string HEIGHT = "HEIGHT";
        internal const string INTERNALID = "INTERNALID";
        internal const string ITERATIONS = "ITERATIONS";
        internal const string MATERIAL = "MATERIAL";
        internal const string NODEXDIST = "NODEXDIST";
        internal const string NODEYDIST = "NODEYDIST";
        internal const string OVERALLLENGTH = "OVERALLLENGTH";
        internal const string OVERALLWIDTH = "OVERALLWIDTH";
        internal const string RADIAL = "RADIAL";
        internal const string RECORDID = "RECORDID";
        internal const string ROW = "ROW";
        internal const string SLBINTERNALNAME = "SLBINTERNALNAME";
        internal const string SLBPUBLICNAME = "SLBPUBLICNAME";
        internal const string SPOOLID = "SPOOLID";
        internal const string THERMALDATA = "THERMALDATA";
        internal const string THERMALDATAID = "THERMALDATAID";
        internal const string TIMEMODIFIED = "TIMEMODIFIED";
        internal const string WIDTH = "WIDTH";
        internal const string WSLINK = "WSLINK";
    }

    partial class BoundaryPairSeabedImpl
    {
        internal const string COL_Pressure = "COL_Pressure";
        internal const string COL_Temperature = "COL_Temperature";
        internal const string COL_UseGasRatio = "COL_UseGasRatio";
        internal const string COL_UsePQCurve = "COL_UsePQCurve";
        internal const string COL_UseWaterRatio = "COL_UseWaterRatio";
        internal const string COL_WaterCut = "COL_WaterCut";
        internal const string PN_Pressure = "PN_Pressure";
        internal const string PN_Temperature = "PN_Temperature";
        internal const string PN_UseGasRatio = "PN_UseGasRatio";
        internal const string PN_UsePQCurve = "PN_UsePQCurve";
        internal const string PN_UseWaterRatio = "PN_UseWaterRatio";
        internal const string PN_WaterCut = "PN_WaterCut";
    }

    partial class CalibrationCollection
    {
        internal const string CalibrationCollectionSeabed_Id_DOG_Element = "CalibrationCollectionSeabed_Id_DOG_Element";
        internal const string CalibrationCollectionSeabed_Name_DOG_Element = "CalibrationCollectionSeabed_Name_DOG_Element";
        internal const string CalibrationCollectionSeabed_NumPoints_DOG_Element = "CalibrationCollectionSeabed_NumPoints_DOG_Element";
        internal const string CalibrationCollectionSeabed_PointType_DOG_Element = "CalibrationCollectionSeabed_PointType_DOG_Element";
        internal const string Creator = "Creator";
        internal const string Deleter = "Deleter";
        internal const string EntityTypeName = "EntityTypeName";
    }

    partial class CalibrationFactorData
    {
        internal const string c_CalibrationFactorDefaultName = "c_CalibrationFactorDefaultName";
        internal const string c_CalibrationMaxRangeDefaultName = "c_CalibrationMaxRangeDefaultName";
        internal const string c_CalibrationMinRangeDefaultName = "c_CalibrationMinRangeDefaultName";
    }

    partial class CalibrationPoint
    {
        internal const string ACT_IND = "ACT_IND";
        internal const string BUG_ID = "BUG_ID";
        internal const string BUSN_UNIT_CD = "BUSN_UNIT_CD";
        internal const string CREAT_SOFTWR_APPL_ID = "CREAT_SOFTWR_APPL_ID";
        internal const string CREAT_USER_NM = "CREAT_USER_NM";
        internal const string CalibrationPointType = "CalibrationPointType";
        internal const string CalibrationTypeKey = "CalibrationTypeKey";
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string EntityName = "EntityName";
        internal const string LAST_UPDT_SOFTWR_APPL_ID = "LAST_UPDT_SOFTWR_APPL_ID";
        internal const string LAST_UPDT_TMS = "LAST_UPDT_TMS";
        internal const string LAST_UPDT_USER_NM = "LAST_UPDT_USER_NM";
        internal const string NAME = "NAME";
        internal const string ResidualKey = "ResidualKey";
    }

    partial class CatalogVersionAccessor
    {
        internal const string PN_CatalogEntry = "PN_CatalogEntry";
        internal const string PN_Comments = "PN_Comments";
        internal const string PN_Id = "PN_Id";
        internal const string PN_InsertDate = "PN_InsertDate";
        internal const string PN_InsertUser = "PN_InsertUser";
        internal const string PN_UpdateDate = "PN_UpdateDate";
        internal const string PN_UpdateUser = "PN_UpdateUser";
        internal const string PN_VersionNumber = "PN_VersionNumber";
    }

    partial class CheckValveAccessor
    {
        internal static partial class PropertyNames
        {
            internal const string CheckValveSetting = "CheckValveSetting";
        }
    }

    partial class CompletionModel
    {
        internal const string CALCULATE_SKIN_ATTRIBUTE_NAME = "CALCULATE_SKIN_ATTRIBUTE_NAME";
        internal const string COMPACTED_ZONE_PERMEABILITY_ATTRIBUTE_NAME = "COMPACTED_ZONE_PERMEABILITY_ATTRIBUTE_NAME";
        internal const string COMPACTED_ZONE_PERM_RATIO_ATTRIBUTE_NAME = "COMPACTED_ZONE_PERM_RATIO_ATTRIBUTE_NAME";
        internal const string COMPACTED_ZONE_SKIN_ATTRIBUTE_NAME = "COMPACTED_ZONE_SKIN_ATTRIBUTE_NAME";
        internal const string COMPACTED_ZONE_THICKNESS_ATTRIBUTE_NAME = "COMPACTED_ZONE_THICKNESS_ATTRIBUTE_NAME";
        internal const string COMPLETION_LENGTH_ATTRIBUTE_NAME = "COMPLETION_LENGTH_ATTRIBUTE_NAME";
        internal const string MODEL_CLASS_NAME = "MODEL_CLASS_NAME";
    }

    partial class CompletionTestPoint
    {
        internal const string DepthPropertyName = "DepthPropertyName";
    }

    partial class CompletionTestPointAccessor
    {
        internal static partial class PropertyNames
        {
            internal const string Temperature = "Temperature";
        }
    }

    partial class CompositionalFluidSeabedImpl
    {
        internal const string SaltWaterTemperatureAliasedColumnAlias = "SaltWaterTemperatureAliasedColumnAlias";
        internal const string ShowAllComponentsAliasedColumnAlias = "ShowAllComponentsAliasedColumnAlias";
    }

    partial class DarcyCompletionModel
    {
        internal static partial class EntityTypeDefinition
        {
            internal const string Name = "Name";
        }
        internal const string PROP_Mechanical_Skin = "PROP_Mechanical_Skin";
        internal const string PROP_Rate_Dependent_Gas_Skin = "PROP_Rate_Dependent_Gas_Skin";
        internal const string PROP_Rate_Dependent_Liquid_Skin = "PROP_Rate_Dependent_Liquid_Skin";
        internal const string PROP_Reservoir_Permeability = "PROP_Reservoir_Permeability";
        internal const string PROP_Reservoir_Thickness = "PROP_Reservoir_Thickness";
        internal static partial class PartDefinition
        {
            internal static partial class CalculateMechanicalSkinParameter
            {
                internal const string KeywordSeabed = "KeywordSeabed";
            }
            internal static partial class CalculateRateDependentSkinParameter
            {
                internal const string KeywordSeabed = "KeywordSeabed";
            }
            internal static partial class ChokeLengthParameter
            {
                internal const string KeywordSeabed = "KeywordSeabed";
            }
            internal static partial class CompactedZonePermRatioParameter
            {
                internal const string KeywordSeabed = "KeywordSeabed";
            }
            internal static partial class CompactedZonePermeabilityParameter
            {
                internal const string KeywordSeabed = "KeywordSeabed";
            }
            internal const string Name = "Name";
        }
    }

    partial class DarcyCompletionModelSeabedImpl
    {
        internal const string ENTITY_NAME = "ENTITY_NAME";
        internal const string FIELD_NAME_USEFRACTURESKIN = "FIELD_NAME_USEFRACTURESKIN";
        internal const string FIELD_NAME_USEGRAVELPACKSKIN = "FIELD_NAME_USEGRAVELPACKSKIN";
        internal const string FIELD_NAME_USEPARTIALPENETRATIONDEVIATIONSKIN = "FIELD_NAME_USEPARTIALPENETRATIONDEVIATIONSKIN";
        internal const string FIELD_NAME_USEPERFORATIONSKIN = "FIELD_NAME_USEPERFORATIONSKIN";
        internal const string FIELD_NAME_USEPSEUDOPRESSUREMETHOD = "FIELD_NAME_USEPSEUDOPRESSUREMETHOD";
        internal const string FIELD_NAME_USERELATIVEPERMEABILITY = "FIELD_NAME_USERELATIVEPERMEABILITY";
        internal const string FIELD_PROTOTYPE_USEFRACTURESKIN = "FIELD_PROTOTYPE_USEFRACTURESKIN";
        internal const string FIELD_PROTOTYPE_USEGRAVELPACKSKIN = "FIELD_PROTOTYPE_USEGRAVELPACKSKIN";
        internal const string FIELD_PROTOTYPE_USEPARTIALPENETRATIONDEVIATIONSKIN = "FIELD_PROTOTYPE_USEPARTIALPENETRATIONDEVIATIONSKIN";
        internal const string FIELD_PROTOTYPE_USEPERFORATIONSKIN = "FIELD_PROTOTYPE_USEPERFORATIONSKIN";
        internal const string FIELD_PROTOTYPE_USEPSEUDOPRESSUREMETHOD = "FIELD_PROTOTYPE_USEPSEUDOPRESSUREMETHOD";
        internal const string FIELD_PROTOTYPE_USERELATIVEPERMEABILITY = "FIELD_PROTOTYPE_USERELATIVEPERMEABILITY";
    }

    partial class DataItem
    {
        internal const string DescriptionDocString = "DescriptionDocString";
        internal const string ItemTypeDocString = "ItemTypeDocString";
        internal const string ResultDocString = "ResultDocString";
    }

    partial class DeWaardCorrosionModelAccessor
    {
        internal static partial class Constants
        {
            internal const string OwningClassIds = "OwningClassIds";
        }
    }

    partial class DetailedGeographicSurvey
    {
        internal const string DescriptionDocString = "DescriptionDocString";
        internal const string FlowlineDocString = "FlowlineDocString";
    }

    partial class DeviationSurveySeabedImpl
    {
        internal static partial class Columns
        {
            internal const string ms_DEVSUR_ID = "ms_DEVSUR_ID";
        }
    }

    partial class DistributedCompletionModel
    {
        internal const string MODEL_CLASS_NAME = "MODEL_CLASS_NAME";
    }

    partial class DistributedCompletionModelSeabedImpl
    {
        internal const string XCompletionModelTypeColumn = "XCompletionModelTypeColumn";
        internal const string XCompletionVerticalPermRatioColumn = "XCompletionVerticalPermRatioColumn";
        internal const string XDamagedZonePermRatioColumn = "XDamagedZonePermRatioColumn";
        internal const string XDamagedZonePermeabilityColumn = "XDamagedZonePermeabilityColumn";
        internal const string XDamagedZoneSkinColumn = "XDamagedZoneSkinColumn";
        internal const string XDamagedZoneThicknessColumn = "XDamagedZoneThicknessColumn";
        internal const string XDistributedCompletionModelTable = "XDistributedCompletionModelTable";
    }

    partial class ESPMotorCatalogDataAccessor
    {
        internal static partial class ESPMotorCatalogDataAccessorTypes
        {
            internal const string ESPMotorCatalogData = "ESPMotorCatalogData";
        }
    }

    partial class EmulsionCollection
    {
        internal const string EntityTable = "EntityTable";
        internal const string EntityTypeName = "EntityTypeName";
        internal const string InversionPointNearOilExpPropertyName = "InversionPointNearOilExpPropertyName";
        internal const string InversionPointNearOilPropertyName = "InversionPointNearOilPropertyName";
        internal const string InversionPointNearWaterPropertyName = "InversionPointNearWaterPropertyName";
        internal const string ViscosityModelPropertyName = "ViscosityModelPropertyName";
    }

    partial class EngineKeywords
    {
        internal const string CompressibilityUnit = "CompressibilityUnit";
        internal const string DrawdownProfileCode = "DrawdownProfileCode";
        internal const string FluidSubCode = "FluidSubCode";
        internal const string FractureHalfLengthSubCode = "FractureHalfLengthSubCode";
        internal const string FractureModelSubCode = "FractureModelSubCode";
        internal const string FracturePermeabilitySubCode = "FracturePermeabilitySubCode";
        internal const string FractureWidthSubCode = "FractureWidthSubCode";
        internal const string GasBasedRatioUnit = "GasBasedRatioUnit";
        internal const string GasCoefficientASubCode = "GasCoefficientASubCode";
        internal const string GasCoefficientAUnit = "GasCoefficientAUnit";
        internal const string GasCoefficientBSubCode = "GasCoefficientBSubCode";
        internal const string GasCoefficientBUnit = "GasCoefficientBUnit";
        internal const string GasDominantPhaseType = "GasDominantPhaseType";
        internal const string GasFluid = "GasFluid";
        internal const string GasPISubCode = "GasPISubCode";
        internal const string GasPIUnit = "GasPIUnit";
        internal const string GasRateUnit = "GasRateUnit";
        internal const string HalfLengthUnit = "HalfLengthUnit";
        internal const string JonesMainCode = "JonesMainCode";
        internal const string LiquidCoefficientASubCode = "LiquidCoefficientASubCode";
        internal const string LiquidCoefficientAUnit = "LiquidCoefficientAUnit";
        internal const string LiquidCoefficientBSubCode = "LiquidCoefficientBSubCode";
        internal const string LiquidCoefficientBUnit = "LiquidCoefficientBUnit";
        internal const string LiquidDominantPhaseType = "LiquidDominantPhaseType";
        internal const string LiquidFluid = "LiquidFluid";
        internal const string LiquidPISubCode = "LiquidPISubCode";
        internal const string LiquidPIUnit = "LiquidPIUnit";
        internal const string NonTransientModel = "NonTransientModel";
        internal const string PIMainCode = "PIMainCode";
        internal const string PermeabilityUnit = "PermeabilityUnit";
        internal const string PorositySubCode = "PorositySubCode";
        internal const string PorosityUnit = "PorosityUnit";
        internal const string ProfileSuffix = "ProfileSuffix";
        internal const string ProfileTrailer = "ProfileTrailer";
        internal const string RadiusUnit = "RadiusUnit";
        internal const string ReferencePressurePrefix = "ReferencePressurePrefix";
        internal const string ReferencePressureSeparator = "ReferencePressureSeparator";
        internal const string ReferencePressureSuffix = "ReferencePressureSuffix";
        internal const string ReferencePressureUnit = "ReferencePressureUnit";
        internal const string ReservoirPermeabilitySubCode = "ReservoirPermeabilitySubCode";
        internal const string ReservoirRadiusSubCode = "ReservoirRadiusSubCode";
        internal const string ReservoirThicknessSubCode = "ReservoirThicknessSubCode";
        internal const string SmallLengthUnit = "SmallLengthUnit";
        internal const string ThicknessUnit = "ThicknessUnit";
        internal const string TimeSubCode = "TimeSubCode";
        internal const string TimeUnit = "TimeUnit";
        internal const string TotalCompressibilitySubCode = "TotalCompressibilitySubCode";
        internal const string TransientModel = "TransientModel";
        internal const string ValueSeparator = "ValueSeparator";
        internal const string VogelOff = "VogelOff";
        internal const string VogelOn = "VogelOn";
        internal const string VogelSubCode = "VogelSubCode";
        internal const string VogelWaterCutCorrection = "VogelWaterCutCorrection";
        internal const string WaterOilRatioUnit = "WaterOilRatioUnit";
        internal const string WellboreDiameterSubCode = "WellboreDiameterSubCode";
    }

    partial class Equipment
    {
        internal const string pnLocation = "Location";
    }

    partial class EquipmentAccessor
    {
        internal static partial class PropertyNames
        {
            internal const string Black = "Black";
            internal const string CentreX = "CentreX";
            internal const string CentreY = "CentreY";
            internal const string Comment = "Comment";
            internal const string Expanded = "Expanded";
            internal const string Horizontal = "Horizontal";
            internal const string OriginalLabel = "OriginalLabel";
            internal const string Value = "Value";
            internal const string White = "White";
        }
    }

    partial class EquipmentSeabedImpl
    {
        internal const string ATT_CATEGORY = "ATT_CATEGORY";
        internal const string ATT_EQUIPMENT_ID = "ATT_EQUIPMENT_ID";
        internal const string ATT_IDENTIFIER = "ATT_IDENTIFIER";
        internal const string ATT_MASS = "ATT_MASS";
    }

    partial class FileBasedFluidAccessor
    {
        internal const string FileBasedFluidTabname = "FileBasedFluidTabname";
    }

    partial class FlowCorrelation
    {
        internal const string CorrelationProperty = "CorrelationProperty";
    }

    partial class FlowCorrelationSeabedImpl
    {
        internal const string BlockKeyName = "BlockKeyName";
        internal const string ConstPressureGradientName = "ConstPressureGradientName";
        internal const string ConstVertPressureGradName = "ConstVertPressureGradName";
        internal const string DPDZPredictorTableName = "DPDZPredictorTableName";
        internal const string EntityType = "EntityType";
        internal const string NetworkName = "NetworkName";
        internal const string SwapAnglename = "SwapAnglename";
        internal const string TableName = "TableName";
    }

    partial class FluidLinkSeabedImpl
    {
        internal const string EntityName = "EntityName";
        internal const string UseFluidOverridesPD = "UseFluidOverridesPD";
        internal const string UseFluidOverridesVP = "UseFluidOverridesVP";
        internal const string UseGasRatioPD = "UseGasRatioPD";
        internal const string UseGasRatioVP = "UseGasRatioVP";
        internal const string UseTestDataPD = "UseTestDataPD";
        internal const string UseTestDataVP = "UseTestDataVP";
        internal const string UseWaterRatioPD = "UseWaterRatioPD";
        internal const string UseWaterRatioVP = "UseWaterRatioVP";
        internal const string WGRPD = "WGRPD";
        internal const string WGRVP = "WGRVP";
        internal const string WaterCutPD = "WaterCutPD";
        internal const string WaterCutVP = "WaterCutVP";
    }

    partial class ForchheimerCompletionModel
    {
        internal const string PROP_Forchheimer_Coefficient_F = "PROP_Forchheimer_Coefficient_F";
        internal const string PROP_Forchheimer_Coefficient_f = "PROP_Forchheimer_Coefficient_f";
    }

    partial class GISSettingsSeabedImpl
    {
        internal const string DataModelName = "DataModelName";
    }

    partial class GaugeImpl
    {
        internal const string Xml_Type_PropertyName = "Xml_Type_PropertyName";
    }

    partial class GravelPackAccessor
    {
        internal const string DataType = "DataType";
        internal const string GravelCasingIdAttrName = "GravelCasingIdAttrName";
        internal const string GravelPermeabilityAttrName = "GravelPermeabilityAttrName";
        internal const string GravelScreenSizeAttrName = "GravelScreenSizeAttrName";
        internal const string GravelTunnelLengthAttrName = "GravelTunnelLengthAttrName";
        internal const string RecIdAttrName = "RecIdAttrName";
        internal const string RootEntityKeyAttrName = "RootEntityKeyAttrName";
    }

    partial class HydraulicFractureCompletionModel
    {
        internal const string PROP_Fracture_Half_Length = "PROP_Fracture_Half_Length";
        internal const string PROP_Fracture_Width = "PROP_Fracture_Width";
        internal const string PROP_Reservoir_Permeability = "PROP_Reservoir_Permeability";
        internal const string PROP_Reservoir_Thickness = "PROP_Reservoir_Thickness";
    }

    partial class Injector
    {
        internal const string FluidID = "FluidID";
    }

    partial class JonesCompletionModel
    {
        internal const string C1 = "C1";
        internal const string C2 = "C2";
        internal const string C4 = "C4";
        internal const string C5 = "C5";
        internal const string PROP_JonesCoefficientA = "PROP_JonesCoefficientA";
        internal const string PROP_JonesCoefficientAForGas = "PROP_JonesCoefficientAForGas";
        internal const string PROP_JonesCoefficientB = "PROP_JonesCoefficientB";
        internal const string PROP_JonesCoefficientBForGas = "PROP_JonesCoefficientBForGas";
    }

    partial class LocalConstraintItem
    {
        internal const string MAX_BEAN_SIZE = "MAX_BEAN_SIZE";
        internal const string MAX_FREQ = "MAX_FREQ";
        internal const string MAX_GAS_LIFT_RATE = "MAX_GAS_LIFT_RATE";
        internal const string MAX_LIQUID_RATE = "MAX_LIQUID_RATE";
        internal const string MAX_SPEED = "MAX_SPEED";
        internal const string MAX_TOTAL_GAS_RATE = "MAX_TOTAL_GAS_RATE";
        internal const string MIN_BEAN_SIZE = "MIN_BEAN_SIZE";
        internal const string MIN_FREQ = "MIN_FREQ";
        internal const string MIN_GAS_LIFT_RATE = "MIN_GAS_LIFT_RATE";
        internal const string MIN_LIQUID_RATE = "MIN_LIQUID_RATE";
        internal const string MIN_SPEED = "MIN_SPEED";
        internal const string MIN_TOTAL_GAS_RATE = "MIN_TOTAL_GAS_RATE";
        internal static partial class PropertyNames
        {
            internal const string Calc = "Calc";
            internal const string Checksum = "Checksum";
            internal const string Comment = "Comment";
            internal const string CompilableCommentDisplay = "CompilableCommentDisplay";
            internal const string CompilableCommentEdit = "CompilableCommentEdit";
            internal const string ConsoleWindowEditorAdditionalProperties = "ConsoleWindowEditorAdditionalProperties";
            internal const string CreatedBy = "CreatedBy";
            internal const string DateCreated = "DateCreated";
            internal const string DateLastModified = "DateLastModified";
            internal const string Filename = "Filename";
            internal const string ID = "ID";
            internal const string LastModifiedBy = "LastModifiedBy";
            internal const string LinkedItemDependsOnGraphPath = "LinkedItemDependsOnGraphPath";
            internal const string LinkedItemInfoGraphPath = "LinkedItemInfoGraphPath";
            internal const string Lock = "Lock";
            internal const string Name = "Name";
            internal const string NewChecksum = "NewChecksum";
            internal const string NewCompilableCommentDisplay = "NewCompilableCommentDisplay";
            internal const string NewCompilableCommentEdit = "NewCompilableCommentEdit";
            internal const string NewConsoleWindowEditorAdditionalProperties = "NewConsoleWindowEditorAdditionalProperties";
            internal const string NewExpansionEvents = "NewExpansionEvents";
            internal const string Origin = "Origin";
            internal const string OriginalID = "OriginalID";
            internal const string OwnerInstance = "OwnerInstance";
            internal const string Payload = "Payload";
            internal const string PropertiesOverride = "PropertiesOverride";
            internal const string SourceItemDependsOnGraphPath = "SourceItemDependsOnGraphPath";
            internal const string SourceItemInfoGraphPath = "SourceItemInfoGraphPath";
            internal const string Status = "Status";
            internal const string TargetItemDependsOnGraphPath = "TargetItemDependsOnGraphPath";
            internal const string TargetItemInfoGraphPath = "TargetItemInfoGraphPath";
            internal const string Temperature = "Temperature";
            internal const string Threshold = "Threshold";
            internal const string ValueChecksum = "ValueChecksum";
            internal const string ValueDwyerNumber = "ValueDwyerNumber";
            internal const string ValueErrorCount = "ValueErrorCount";
            internal const string ValueFilename = "ValueFilename";
            internal const string ValueFunctionErrorCount = "ValueFunctionErrorCount";
            internal const string ValueFunctionErrors = "ValueFunctionErrors";
            internal const string ValueFunctionName = "ValueFunctionName";
            internal const string ValueWarningCount = "ValueWarningCount";
            internal const string ValueWarnings = "ValueWarnings";
            internal const string Version = "Version";
        }
    }

    partial class MFLFluid
    {
        internal const string A1 = "A1";
        internal const string A2 = "A2";
    }

    partial class MFLFluidSeabedImpl
    {
        internal const string TypeName = "TypeName";
    }

    partial class Model
    {
        internal static partial class Strings
        {
            internal const string PrimePQCurve = "PrimePQCurve";
        }
    }

    partial class ModelCalibrationOperation
    {
        internal const string INITIAL_CASE_NAME = "INITIAL_CASE_NAME";
        internal const string OPTIMIZED_CASE_NAME = "OPTIMIZED_CASE_NAME";
        internal const string ORIGINAL_CASE_NAME = "ORIGINAL_CASE_NAME";
    }

    partial class ModelItem
    {
        internal const string DurableIdPropertyName = "DurableIdPropertyName";
        internal const string Label = "Label";
        internal static partial class PropertyNames
        {
            internal const string ISREADONLY = "ISREADONLY";
            internal const string MODELITEMID = "MODELITEMID";
            internal const string PARENTREFERENCENAME = "PARENTREFERENCENAME";
            internal const string STAMPINFORMATION = "STAMPINFORMATION";
        }
    }

    partial class ModelItemAccessor
    {
        internal const string IdAttributeName = "IdAttributeName";
        internal static partial class RelationshipNames
        {
            internal const string DataValues = "DataValues";
        }
    }

    partial class ModelItemSeabedImpl
    {
        internal const string ATT_DATE_CHANGED = "ATT_DATE_CHANGED";
        internal const string ATT_DESCRIPTION = "ATT_DESCRIPTION";
        internal const string kPartColumnName = "kPartColumnName";
    }

    partial class ModelItemSeabedImplAccessor
    {
        internal const string cs_DataModelName = "cs_DataModelName";
    }

    partial class ModelSeabedImpl
    {
        internal const string ModelEntityID = "ModelEntityID";
    }

    partial class MultiPhaseFlowCorrelation
    {
        internal const string CorrelationProperty = "CorrelationProperty";
        internal const string SourceProperty = "SourceProperty";
    }

    partial class MultiphaseBooster
    {
        internal static partial class AttributeId
        {
            internal const string Id = "Id";
        }
    }

    partial class MultiphaseBoosterAccessor
    {
        internal static partial class SimpleTableAliases
        {
            internal const string majorSqlTable = "majorSqlTable";
        }
    }

    partial class NamedItemSeabedImpl
    {
        internal const string ATT_CREATOR_UUID = "ATT_CREATOR_UUID";
        internal const string ATT_EFFICIENCY = "ATT_EFFICIENCY";
        internal const string ATT_EXTENDED_NAME = "ATT_EXTENDED_NAME";
        internal const string ATT_FIRST_CREATE_DATE = "ATT_FIRST_CREATE_DATE";
        internal const string ATT_NAME = "ATT_NAME";
        internal const string ATT_PRESSURE = "ATT_PRESSURE";
    }

    partial class NamedItemSeabedImplAccessor
    {
        internal static partial class TableReferenceIds
        {
            internal const string PerforationGunSeabed = "PerforationGunSeabed";
        }
    }

    partial class Network
    {
        internal const string DeepWaterPropertyName = "DeepWaterPropertyName";
    }

    partial class NodalAnalysisLimitsAccessor
    {
        internal const string ENTITY_NAME = "ENTITY_NAME";
        internal const string EXTRA1_ATTRIBUTE_NAME = "EXTRA1_ATTRIBUTE_NAME";
        internal const string EXTRA1_PROPERTY_NAME = "EXTRA1_PROPERTY_NAME";
        internal const string EXTRA2_ATTRIBUTE_NAME = "EXTRA2_ATTRIBUTE_NAME";
        internal const string EXTRA2_PROPERTY_NAME = "EXTRA2_PROPERTY_NAME";
        internal const string EXTRA3_ATTRIBUTE_NAME = "EXTRA3_ATTRIBUTE_NAME";
        internal const string EXTRA3_PROPERTY_NAME = "EXTRA3_PROPERTY_NAME";
        internal const string EXTRA4_ATTRIBUTE_NAME = "EXTRA4_ATTRIBUTE_NAME";
        internal const string EXTRA4_PROPERTY_NAME = "EXTRA4_PROPERTY_NAME";
        internal const string ID_ATTRIBUTE_NAME = "ID_ATTRIBUTE_NAME";
        internal const string ID_PROPERTY_NAME = "ID_PROPERTY_NAME";
        internal const string INFLOWPOINTS_ATTRIBUTE_NAME = "INFLOWPOINTS_ATTRIBUTE_NAME";
        internal const string INFLOWPOINTS_PROPERTY_NAME = "INFLOWPOINTS_PROPERTY_NAME";
        internal const string LIMITINFLOW_ATTRIBUTE_NAME = "LIMITINFLOW_ATTRIBUTE_NAME";
        internal const string LIMITINFLOW_PROPERTY_NAME = "LIMITINFLOW_PROPERTY_NAME";
        internal const string LIMITOUTFLOW_ATTRIBUTE_NAME = "LIMITOUTFLOW_ATTRIBUTE_NAME";
        internal const string LIMITOUTFLOW_PROPERTY_NAME = "LIMITOUTFLOW_PROPERTY_NAME";
        internal const string MAXFLOWRATETYPE_ATTRIBUTE_NAME = "MAXFLOWRATETYPE_ATTRIBUTE_NAME";
        internal const string MAXFLOWRATETYPE_PROPERTY_NAME = "MAXFLOWRATETYPE_PROPERTY_NAME";
        internal const string MAXGASRATE_ATTRIBUTE_NAME = "MAXGASRATE_ATTRIBUTE_NAME";
        internal const string MAXGASRATE_PROPERTY_NAME = "MAXGASRATE_PROPERTY_NAME";
        internal const string MAXLIQUIDRATE_ATTRIBUTE_NAME = "MAXLIQUIDRATE_ATTRIBUTE_NAME";
        internal const string MAXLIQUIDRATE_PROPERTY_NAME = "MAXLIQUIDRATE_PROPERTY_NAME";
        internal const string MAXMASSRATE_ATTRIBUTE_NAME = "MAXMASSRATE_ATTRIBUTE_NAME";
        internal const string MAXMASSRATE_PROPERTY_NAME = "MAXMASSRATE_PROPERTY_NAME";
        internal const string MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME = "MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME";
        internal const string MAXOUTFLOWPRESSURE_PROPERTY_NAME = "MAXOUTFLOWPRESSURE_PROPERTY_NAME";
        internal const string OUTFLOWPOINTS_ATTRIBUTE_NAME = "OUTFLOWPOINTS_ATTRIBUTE_NAME";
        internal const string OUTFLOWPOINTS_PROPERTY_NAME = "OUTFLOWPOINTS_PROPERTY_NAME";
    }

    partial class Operation
    {
        internal const string BOUNDARY_CONDITIONS = "BOUNDARY_CONDITIONS";
        internal const string OutputVariables = "OutputVariables";
        internal static partial class PropertyNames
        {
            internal const string CREATIONTIMESTAMP = "CREATIONTIMESTAMP";
            internal const string EXECUTIONTIMESTAMP = "EXECUTIONTIMESTAMP";
            internal const string EXPECTEDPREDECESSORIDS = "EXPECTEDPREDECESSORIDS";
            internal const string INVALIDATEDSINCENEWLYADDEDPREDECESSORID = "INVALIDATEDSINCENEWLYADDEDPREDECESSORID";
            internal const string ISVISUALOPERATION = "ISVISUALOPERATION";
            internal const string OPERATIONID = "OPERATIONID";
            internal const string POSITIONINORDERAFTER = "POSITIONINORDERAFTER";
            internal const string POSITIONINORDERBEFORE = "POSITIONINORDERBEFORE";
            internal const string STATUS = "STATUS";
            internal const string SUCCESSFULLEXECUTION = "SUCCESSFULLEXECUTION";
            internal const string TOPOLOGYDETAILS = "TOPOLOGYDETAILS";
        }
    }

    partial class OperationSeabedImpl
    {
        internal const string GasliftRateAttributeName = "GasliftRateAttributeName";
        internal const string IgnoreGlobalConstrainsAttributeName = "IgnoreGlobalConstrainsAttributeName";
        internal const string IgnoreLocalConstrainsAttributeName = "IgnoreLocalConstrainsAttributeName";
        internal const string InitialWellheadPressureAttributeName = "InitialWellheadPressureAttributeName";
        internal const string InjectionGasRateAttributeName = "InjectionGasRateAttributeName";
        internal const string TableName = "TableName";
    }

    partial class OutputVariables
    {
        internal static partial class ValueAtOperatingPoint
        {
            internal const string Name = "Name";
        }
    }

    partial class PCP
    {
        internal const string DischargePressurePropertyKey = "DischargePressurePropertyKey";
        internal const string DischargeTemperaturePropertyKey = "DischargeTemperaturePropertyKey";
        internal const string HeadFactorPropertyKey = "HeadFactorPropertyKey";
        internal const string IntakePressurePropertyKey = "IntakePressurePropertyKey";
        internal const string IntakeTemperaturePropertyKey = "IntakeTemperaturePropertyKey";
        internal const string OperationSpeedPropertyKey = "OperationSpeedPropertyKey";
        internal const string SlipFactorPropertyKey = "SlipFactorPropertyKey";
    }

    partial class PQCurveAccessor
    {
        internal static partial class CurveEntityName
        {
            internal const string FileNameQO = "FileNameQO";
            internal const string RootEntityName = "RootEntityName";
            internal const string RootEntityNameQO = "RootEntityNameQO";
        }
        internal static partial class CurvePropertyNames
        {
            internal const string FlowRateType = "FlowRateType";
            internal const string NumberOfPQDataValues = "NumberOfPQDataValues";
            internal const string PQCurveDataModelType = "PQCurveDataModelType";
            internal const string PQCurveId = "PQCurveId";
            internal const string PQCurveSource = "PQCurveSource";
            internal const string PQList = "PQList";
        }
    }

    partial class PVTFluidSeabedImpl
    {
        internal const string TypeName = "TypeName";
    }

    partial class PackerAccessor
    {
        internal const string PropLength = "PropLength";
        internal const string PropLongDescription = "PropLongDescription";
        internal const string PropOdMax = "PropOdMax";
        internal const string PropOdMaxRetLimit = "PropOdMaxRetLimit";
        internal const string PropRisk = "PropRisk";
    }

    partial class Parties
    {
        partial class Relationships
        {
            internal const string CalibrationPoints = "CalibrationPoints";
        }
    }

    partial class Perforation
    {
        internal const string TopMeasuredDepthPropertyName = "TopMeasuredDepthPropertyName";
    }

    partial class PerforationAnalysisOperation
    {
        internal const string ENTITY_QNAME = "ENTITY_QNAME";
    }

    partial class PerforationGunAccessor
    {
        internal const string QUERY_ENTITY_NAME = "QUERY_ENTITY_NAME";
    }

    partial class PipeBaseAccessor
    {
        internal const string HeatTransfer = "HeatTransfer";
    }

    partial class PipesimVersion
    {
        internal const string Attr_InsertDate = "Attr_InsertDate";
        internal const string Attr_InsertUser = "Attr_InsertUser";
        internal const string Attr_UpdateDate = "Attr_UpdateDate";
        internal const string Attr_UpdateUser = "Attr_UpdateUser";
    }

    partial class ReciprocatingCompressorCatalogDataAccessor
    {
        partial class QueryCriteria
        {
            internal const string ROOT_TABLE_NAME = "ROOT_TABLE_NAME";
        }
    }

    partial class Result
    {
        internal const string ClassTypeName = "ClassTypeName";
    }

    partial class ResultSeabedImpl
    {
        internal const string Id_attribute_name = "Id_attribute_name";
    }

    partial class RiskIndexLimitsSeabedImpl
    {
        internal const string ID_PROPERTY_KEY = "ID_PROPERTY_KEY";
        internal const string kBoTotalErosionLimitAttr = "kBoTotalErosionLimitAttr";
    }

    partial class SensitivityVariable
    {
        internal static partial class AlhanatiSafetyFactor
        {
            internal const string Name = "Name";
        }
        internal static partial class AnnulusArea
        {
            internal const string Name = "Name";
        }
        internal static partial class AnnulusDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class BVSkin
        {
            internal const string Name = "Name";
        }
        internal static partial class BubblePointPressure
        {
            internal const string Name = "Name";
        }
        internal static partial class DistFromTopOfShot
        {
            internal const string Name = "Name";
        }
        internal static partial class DistributedFrictionFactor
        {
            internal const string Name = "Name";
        }
        internal static partial class EqDeltaTemperature
        {
            internal const string Name = "Name";
        }
        internal static partial class EqDischargePressure
        {
            internal const string Name = "Name";
        }
        internal static partial class EqDischargeTemperature
        {
            internal const string Name = "Name";
        }
        internal static partial class EqDuty
        {
            internal const string Name = "Name";
        }
        internal static partial class EqEfficiency
        {
            internal const string Name = "Name";
        }
        internal static partial class EqPolytropicEfficiency
        {
            internal const string Name = "Name";
        }
        internal static partial class EqPressureDrop
        {
            internal const string Name = "Name";
        }
        internal static partial class EqProcessPressureRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class EqSpecificSpeed
        {
            internal const string Name = "Name";
        }
        internal static partial class GLRIncrease
        {
            internal const string Name = "Name";
        }
        internal static partial class GasMassFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class GasOilRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class GasVolumetricFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class GasWaterRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class GaslifRate
        {
            internal const string Name = "Name";
        }
        internal static partial class GasliftInjectionRate
        {
            internal const string Name = "Name";
        }
        internal static partial class HawkinsSkin
        {
            internal const string Name = "Name";
        }
        internal static partial class ImposedGasRate
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectedCO2Fraction
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectedN2Fraction
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectionCO2Fraction
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectionGLR
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectionGasN2Fraction
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectionGasSpecificGravity
        {
            internal const string Name = "Name";
        }
        internal static partial class InjectionWHP
        {
            internal const string Name = "Name";
        }
        internal static partial class InletSeparatorP
        {
            internal const string Name = "Name";
        }
        internal static partial class LGR
        {
            internal const string Name = "Name";
        }
        internal static partial class LiquidGasRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class LiquidMassFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class LiquidMassRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MASGasFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MASLiquidFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MASMassFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MaxInjectionGasRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MaxReciprocationRate
        {
            internal const string Name = "Name";
        }
        internal static partial class MultiplierAdderValue
        {
            internal const string Name = "Name";
        }
        internal static partial class NominalGaslift
        {
            internal const string Name = "Name";
        }
        internal static partial class OGR
        {
            internal const string Name = "Name";
        }
        internal static partial class OilFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class OilGasRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class OilMassFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class PH
        {
            internal const string Name = "Name";
        }
        internal static partial class PipeInnerDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class PipeOuterDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class PipeRoughness
        {
            internal const string Name = "Name";
        }
        internal static partial class Porosity
        {
            internal const string Name = "Name";
        }
        internal static partial class RodPumpDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class RodPumpSpeed
        {
            internal const string Name = "Name";
        }
        internal static partial class ShotDensity
        {
            internal const string Name = "Name";
        }
        internal static partial class TaperLength
        {
            internal const string Name = "Name";
        }
        internal static partial class TargetLiquidRate
        {
            internal const string Name = "Name";
        }
        internal static partial class TargetTotalRate
        {
            internal const string Name = "Name";
        }
        internal static partial class TubingInnerDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class TubingOuterDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class TubingRoughness
        {
            internal const string Name = "Name";
        }
        internal static partial class ValveCriticalPressureRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class ValveFlowCoefficient
        {
            internal const string Name = "Name";
        }
        internal static partial class ValveLiquidFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class ValveNominalDiameter
        {
            internal const string Name = "Name";
        }
        internal static partial class ValvePressureDrop
        {
            internal const string Name = "Name";
        }
        internal static partial class ValvePressureLoss
        {
            internal const string Name = "Name";
        }
        internal static partial class VelocityStressFraction
        {
            internal const string Name = "Name";
        }
        internal static partial class WaterCut
        {
            internal const string Name = "Name";
        }
        internal static partial class WaterFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class WaterGasRatio
        {
            internal const string Name = "Name";
        }
        internal static partial class WaterMassFlowRate
        {
            internal const string Name = "Name";
        }
        internal static partial class WellboreRadius
        {
            internal const string Name = "Name";
        }
    }

    partial class SingleBranchOperation
    {
        internal static partial class PropertyNames
        {
            internal const string ANNOTATIONS = "ANNOTATIONS";
            internal const string CHANGEHISTORY = "CHANGEHISTORY";
            internal const string DESCRIPTION = "DESCRIPTION";
            internal const string FEATURES = "FEATURES";
            internal const string HASDETAILS = "HASDETAILS";
            internal const string HASTIMESERIES = "HASTIMESERIES";
            internal const string LOG = "LOG";
            internal const string MODELITEMTYPE = "MODELITEMTYPE";
            internal const string NAME = "NAME";
        }
    }

    partial class SinglePointCalibration
    {
        internal const string ACT_IND = "ACT_IND";
        internal const string BUG_ID = "BUG_ID";
        internal const string BUSN_UNIT_CD = "BUSN_UNIT_CD";
        internal const string CREAT_SOFTWR_APPL_ID = "CREAT_SOFTWR_APPL_ID";
        internal const string CREAT_USER_NM = "CREAT_USER_NM";
        internal const string DESCRIPTION = "DESCRIPTION";
        internal const string EXP_PVT_CORR_FACT = "EXP_PVT_CORR_FACT";
        internal const string EXP_VOL_CORR_FACT = "EXP_VOL_CORR_FACT";
        internal const string LAST_UPDT_SOFTWR_APPL_ID = "LAST_UPDT_SOFTWR_APPL_ID";
        internal const string LAST_UPDT_TMS = "LAST_UPDT_TMS";
        internal const string LAST_UPDT_USER_NM = "LAST_UPDT_USER_NM";
        internal const string NAME = "NAME";
        internal const string OWNER_GROUP = "OWNER_GROUP";
        internal const string PRODNET_CORP_OBJID = "PRODNET_CORP_OBJID";
        internal const string PROJ_CORP_OBJID = "PROJ_CORP_OBJID";
        internal const string RUN_TIME_ACTIVE_IND = "RUN_TIME_ACTIVE_IND";
        internal const string SUBASSET_CORP_OBJID = "SUBASSET_CORP_OBJID";
        internal const string SYSTEM_OBJID = "SYSTEM_OBJID";
        internal const string SYS_CORP_OBJID = "SYS_CORP_OBJID";
        internal const string SinglePointCalibrationType = "SinglePointCalibrationType";
        internal const string UNIQ_ID = "UNIQ_ID";
        internal const string UOM_CD = "UOM_CD";
    }

    partial class SinglePointCalibrationAccessor
    {
        internal const string ATTRIBUTE_BUBBLEPOINTSATURATION_GAS = "ATTRIBUTE_BUBBLEPOINTSATURATION_GAS";
        internal const string ATTRIBUTE_CALIBRATIONFLUIDTYPE = "ATTRIBUTE_CALIBRATIONFLUIDTYPE";
        internal const string ATTRIBUTE_CALIBRATIONMODE = "ATTRIBUTE_CALIBRATIONMODE";
        internal const string ATTRIBUTE_ID_POINTS = "ATTRIBUTE_ID_POINTS";
        internal const string ENTITY_NAME = "ENTITY_NAME";
        internal const string PARAMETERNAME = "PARAMETERNAME";
        internal const string TABLE_NAME = "TABLE_NAME";
    }

    partial class Source
    {
        internal const string GLRPropertyKey = "GLRPropertyKey";
        internal const string GORPropertyKey = "GORPropertyKey";
        internal const string GWRPropertyKey = "GWRPropertyKey";
        internal const string LGRPropertyKey = "LGRPropertyKey";
        internal const string OGRPropertyKey = "OGRPropertyKey";
        internal static partial class Resource
        {
            internal const string COEFF_LAMBDA = "COEFF_LAMBDA";
        }
        internal const string WCPropertyKey = "WCPropertyKey";
        internal const string WGRPropertyKey = "WGRPropertyKey";
    }

    partial class StringResources
    {
        internal const string ErrorSettingPVTToolWrapper = "ErrorSettingPVTToolWrapper";
        internal const string UNSUPPORTED_VALUE = "UNSUPPORTED_VALUE";
    }

    partial class Study
    {
        internal const string MODEL_TYPE = "MODEL_TYPE";
    }

    partial class SystemAnalysisOperation
    {
        internal static partial class PropertyNames
        {
            internal const string FLOWRATETYPE = "FLOWRATETYPE";
            internal const string GASFLOWRATE = "GASFLOWRATE";
            internal const string INLETPRESSURE = "INLETPRESSURE";
            internal const string LIQUIDFLOWRATE = "LIQUIDFLOWRATE";
            internal const string MASSFLOWRATE = "MASSFLOWRATE";
            internal const string OUTLETPRESSURE = "OUTLETPRESSURE";
            internal const string SENSITIVITYMETHOD = "SENSITIVITYMETHOD";
        }
    }

    partial class TabularDataItemSeabedImpl
    {
        internal const string IdSize = "IdSize";
        internal const string ms_IdColumn = "ms_IdColumn";
    }

    partial class TaskExecution
    {
        internal const string MODEL_TYPE = "MODEL_TYPE";
        internal const string ROLEENDID = "ROLEENDID";
    }

    partial class TaskExecutionSeabedImpl
    {
        internal const string s_constComments = "s_constComments";
        internal const string s_constConfigurationReference = "s_constConfigurationReference";
        internal const string s_constDescription = "s_constDescription";
        internal const string s_constId = "s_constId";
        internal const string s_constInsertDate = "s_constInsertDate";
        internal const string s_constInsertUser = "s_constInsertUser";
        internal const string s_constIsTransient = "s_constIsTransient";
        internal const string s_constStatus = "s_constStatus";
        internal const string s_constSystemStudy = "s_constSystemStudy";
        internal const string s_constTaskName = "s_constTaskName";
        internal const string s_constType = "s_constType";
        internal const string s_constUpdateDate = "s_constUpdateDate";
        internal const string s_constUpdateUser = "s_constUpdateUser";
    }

    partial class TpaCorrosionModelAccessor
    {
        internal static partial class Attributes
        {
            internal const string CorrosionAssessmentYear = "CorrosionAssessmentYear";
            internal const string FluidVelocity = "FluidVelocity";
            internal const string ItemSourceDOGId = "ItemSourceDOGId";
            internal const string Name = "Name";
            internal const string OxygenConcentration = "OxygenConcentration";
            internal const string OxygenOrBacteria = "OxygenOrBacteria";
            internal const string PipeDeploymentYear = "PipeDeploymentYear";
            internal const string PowderOrDebris = "PowderOrDebris";
            internal const string PreExistingDamage = "PreExistingDamage";
            internal const string TotalCorrosionAnnualizedRate = "TotalCorrosionAnnualizedRate";
        }
        internal static partial class EntityDef
        {
            internal const string EntityName = "EntityName";
        }
    }

    partial class TrajectoryMeasurementAccessor
    {
        internal const string MaximumDogLegSeverityAttributeName = "MaximumDogLegSeverityAttributeName";
        internal const string MaximumDogLegSeverityPropertyName = "MaximumDogLegSeverityPropertyName";
        internal const string TrajectoryAzimuthAttributeName = "TrajectoryAzimuthAttributeName";
        internal const string TrajectoryAzimuthPropertyName = "TrajectoryAzimuthPropertyName";
        internal const string TrajectoryInclinationAttributeName = "TrajectoryInclinationAttributeName";
        internal const string TrajectoryInclinationPropertyName = "TrajectoryInclinationPropertyName";
        internal const string WellTrajectoryAttributeName = "WellTrajectoryAttributeName";
        internal const string WellTrajectoryPropertyName = "WellTrajectoryPropertyName";
    }

    partial class TrajectoryMeasurementSeabedImpl
    {
        internal static partial class ColumnNames
        {
            internal const string WellTrajectory = "WellTrajectory";
        }
    }

    partial class TubingPlug
    {
        internal const string SurrogateKeyProperty = "SurrogateKeyProperty";
        internal const string TableReference = "TableReference";
        internal const string TypeName = "TypeName";
    }

    partial class TwoPhaseSeparatorSeabedImpl
    {
        internal const string ATT_CONNECT_TO_SEPARATED_STREAM = "ATT_CONNECT_TO_SEPARATED_STREAM";
        internal const string ATT_PRODUCT_FLUID = "ATT_PRODUCT_FLUID";
        internal const string ATT_SEPARATED_FLUID = "ATT_SEPARATED_FLUID";
        internal const string ENT_TWO_PHASE_SEPARATOR = "ENT_TWO_PHASE_SEPARATOR";
    }

    partial class UserEquipment
    {
        internal static partial class XPropertyName
        {
            internal const string EquipmentEquipmentCreationDate = "EquipmentEquipmentCreationDate";
            internal const string EquipmentEquipmentCreationUser = "EquipmentEquipmentCreationUser";
            internal const string EquipmentEquipmentKeyInt = "EquipmentEquipmentKeyInt";
            internal const string EquipmentEquipmentModifiedDate = "EquipmentEquipmentModifiedDate";
            internal const string EquipmentEquipmentModifiedUser = "EquipmentEquipmentModifiedUser";
            internal const string UserEquipmentAssociatedBlackOilFluid = "UserEquipmentAssociatedBlackOilFluid";
            internal const string UserEquipmentAssociatedCompositionalFluid = "UserEquipmentAssociatedCompositionalFluid";
            internal const string UserEquipmentAssociatedMFLFluid = "UserEquipmentAssociatedMFLFluid";
            internal const string UserEquipmentEquipmentComment = "UserEquipmentEquipmentComment";
            internal const string UserEquipmentEquipmentEntryPoint = "UserEquipmentEquipmentEntryPoint";
            internal const string UserEquipmentEquipmentName = "UserEquipmentEquipmentName";
            internal const string UserEquipmentEquipmentSource = "UserEquipmentEquipmentSource";
            internal const string UserEquipmentEquipmentType = "UserEquipmentEquipmentType";
            internal const string UserEquipmentKeyInt = "UserEquipmentKeyInt";
            internal const string UserEquipmentModelItemCreationDate = "UserEquipmentModelItemCreationDate";
            internal const string UserEquipmentModelItemCreationUser = "UserEquipmentModelItemCreationUser";
            internal const string UserEquipmentModelItemModifiedUser = "UserEquipmentModelItemModifiedUser";
        }
    }

    partial class ValidationIssue
    {
        internal const string PATH_SEPARATOR = "PATH_SEPARATOR";
    }

    partial class WaterTempVelocitySurvey
    {
        internal const string FlowlinePropertyName = "FlowlinePropertyName";
        internal const string IsGlobalPropertyName = "IsGlobalPropertyName";
        internal const string SurveyDataPropertyName = "SurveyDataPropertyName";
    }

    partial class WaterTempVelocitySurveyPoint
    {
        internal const string CurrentVelocityPropertyName = "CurrentVelocityPropertyName";
        internal const string ElevationPropertyName = "ElevationPropertyName";
        internal const string TemperaturePropertyName = "TemperaturePropertyName";
        internal const string WaterTempVelocitySurveyPropertyName = "WaterTempVelocitySurveyPropertyName";
    }

    partial class WellCalibrationOperation
    {
        internal const string FileExtension = "FileExtension";
        internal const string WELL_BABU_DW_INFLOW_INTERCEPT_CALIBRATION = "WELL_BABU_DW_INFLOW_INTERCEPT_CALIBRATION";
        internal const string WELL_BABU_DW_PSEUDO_STEADYSTATE_S_CALIBRATION = "WELL_BABU_DW_PSEUDO_STEADYSTATE_S_CALIBRATION";
        internal const string WELL_BABU_INFLOW_INTERCEPT_CALIBRATION = "WELL_BABU_INFLOW_INTERCEPT_CALIBRATION";
        internal const string WELL_BABU_PSEUDO_STEADYSTATE_S_CALIBRATION = "WELL_BABU_PSEUDO_STEADYSTATE_S_CALIBRATION";
        internal const string WELL_BACKPRESSURE_CALIBRATION = "WELL_BACKPRESSURE_CALIBRATION";
        internal const string WELL_BACKPRESSURE_WATER_CALIBRATION = "WELL_BACKPRESSURE_WATER_CALIBRATION";
        internal const string WELL_DARCY_KEY = "WELL_DARCY_KEY";
        internal const string WELL_DARCY_MECHANICAL_SKIN_KEY = "WELL_DARCY_MECHANICAL_SKIN_KEY";
        internal const string WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY = "WELL_DARCY_RATE_DEPENDENT_GAS_SKIN_KEY";
        internal const string WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY = "WELL_DARCY_RATE_DEPENDENT_LIQUID_SKIN_KEY";
        internal const string WELL_DARCY_RESERVOIR_THICKNESS_KEY = "WELL_DARCY_RESERVOIR_THICKNESS_KEY";
        internal const string WELL_FETKOVITCH_HYDRO_CALIBRATION = "WELL_FETKOVITCH_HYDRO_CALIBRATION";
        internal const string WELL_FETKOVITCH_WATER_CALIBRATION = "WELL_FETKOVITCH_WATER_CALIBRATION";
        internal const string WELL_INFLOW_PI_GAS_HORIZONTAL_KEY = "WELL_INFLOW_PI_GAS_HORIZONTAL_KEY";
        internal const string WELL_INFLOW_PI_HORIZONTAL_KEY = "WELL_INFLOW_PI_HORIZONTAL_KEY";
        internal const string WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY = "WELL_INFLOW_PI_HORIZONTAL_LENGTH_KEY";
        internal const string WELL_JONES_CONING_CALIBRATION = "WELL_JONES_CONING_CALIBRATION";
        internal const string WELL_JONES_RATE_DEPENDENT_GAS_SKIN_CALIBRATION = "WELL_JONES_RATE_DEPENDENT_GAS_SKIN_CALIBRATION";
        internal const string WELL_JONES_RESERVOIR_LENGTH_CALIBRATION = "WELL_JONES_RESERVOIR_LENGTH_CALIBRATION";
        internal const string WELL_JONES_WATER_KEY = "WELL_JONES_WATER_KEY";
        internal const string WELL_JOSHI_CW_PSEUDO_STEADYSTATE_S_CALIBRATION = "WELL_JOSHI_CW_PSEUDO_STEADYSTATE_S_CALIBRATION";
        internal const string WELL_JOSHI_CW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION = "WELL_JOSHI_CW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION";
        internal const string WELL_JOSHI_DW_PSEUDO_STEADYSTATE_S_CALIBRATION = "WELL_JOSHI_DW_PSEUDO_STEADYSTATE_S_CALIBRATION";
        internal const string WELL_JOSHI_DW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION = "WELL_JOSHI_DW_STEADYSTATE_INFLOW_INTERCEPT_CALIBRATION";
        internal const string WELL_PI_GAS_KEY = "WELL_PI_GAS_KEY";
        internal const string WELL_PI_LIQUID_KEY = "WELL_PI_LIQUID_KEY";
        internal const string WELL_TRILINEAR_KFRAC_CALIBRATION = "WELL_TRILINEAR_KFRAC_CALIBRATION";
        internal const string WELL_TRILINEAR_KONES_CALIBRATION = "WELL_TRILINEAR_KONES_CALIBRATION";
        internal const string WELL_TRILINEAR_KWELL_CALIBRATION = "WELL_TRILINEAR_KWELL_CALIBRATION";
        internal const string WELL_TRILINEAR_MWELL_CALIBRATION = "WELL_TRILINEAR_MWELL_CALIBRATION";
        internal const string WELL_TRILINEAR_XE_CALIBRATION = "WELL_TRILINEAR_XE_CALIBRATION";
        internal const string WELL_VOGEL_HYDRO_CALIBRATION = "WELL_VOGEL_HYDRO_CALIBRATION";
        internal const string WELL_VOGEL_WATER_CALIBRATION = "WELL_VOGEL_WATER_CALIBRATION";
    }

    partial class WellCalibrationScalarItem
    {
        internal const string WellCalibrationScalarItemParameterPropertyKey = "WellCalibrationScalarItemParameterPropertyKey";
    }

    partial class WellCurvesOperation
    {
        internal const string FLOWRATEPOINTS = "FLOWRATEPOINTS";
    }

    partial class WellHead
    {
        internal const string AssociateFluidID = "AssociateFluidID";
        internal static partial class PropertyNames
        {
            internal const string AssociatedBlackOilFluid = "AssociatedBlackOilFluid";
            internal const string AssociatedCompositionalFluid = "AssociatedCompositionalFluid";
            internal const string AssociatedMFLFluid = "AssociatedMFLFluid";
            internal const string IsInjectionThroughOuterTubing = "IsInjectionThroughOuterTubing";
            internal const string Model = "Model";
        }
        internal const string WaterTemperaturePropertyName = "WaterTemperaturePropertyName";
    }

    partial class WellHeadAccessor
    {
        internal static partial class ModelItemMetaData
        {
            internal static partial class Attribute
            {
                internal const string ITEMNAMEName = "ITEMNAMEName";
            }
        }
    }

    partial class WellHeadSeabedImplAccessor
    {
        internal static partial class WellHeadMetaData
        {
            internal static partial class Attribute
            {
                internal const string EquipmentEquipmentIDName = "EquipmentEquipmentIDName";
            }
        }
    }

    partial class WellOptimizerOperationSeabedImpl
    {
        internal const string GenerateCurvesTypeAttributeName = "GenerateCurvesTypeAttributeName";
    }

    partial class WellTrajectory
    {
        internal const string Alias = "Alias";
    }

    partial class WellTrajectorySeabedImpl
    {
        internal static partial class ColumnNames
        {
            internal const string CalculateUsingTangentialMethod = "CalculateUsingTangentialMethod";
            internal const string DeviationReferenceDepthType = "DeviationReferenceDepthType";
            internal const string InternalId = "InternalId";
            internal const string Is2D = "Is2D";
            internal const string SurveyType = "SurveyType";
            internal const string TrajectoryType = "TrajectoryType";
        }
    }

    partial class ZoneLink
    {
        internal const string s_xName_Geometry_TotalProdThickness = "s_xName_Geometry_TotalProdThickness";
        internal const string s_xName_Geometry_TotalThickness = "s_xName_Geometry_TotalThickness";
    }
}
