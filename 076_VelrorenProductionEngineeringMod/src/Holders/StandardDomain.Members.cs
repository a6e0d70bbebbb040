// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class ArrayDimensionSeabedImpl
    {
        private const string DefaultPartName = "DefaultPartName";
        private const string DescriptionAttributeName = "DescriptionAttributeName";
        private const string DictionaryKeyAttributeName = "DictionaryKeyAttributeName";
        private const string IndexAttributeName = "IndexAttributeName";
        private const string InsertDateAttributeName = "InsertDateAttributeName";
        private const string InsertUserAttributeName = "InsertUserAttributeName";
        private const string MeasurementAttributeName = "MeasurementAttributeName";
        private const string NameAttributeName = "NameAttributeName";
        private const string UpdateDateAttributeName = "UpdateDateAttributeName";
        private const string UpdateUserAttributeName = "UpdateUserAttributeName";
        private const string _IdAttributeName = "_IdAttributeName";
        private const string _tabularDataItemAttributeName = "_tabularDataItemAttributeName";
    }

    partial class BinaryDataItemSeabedImplAccessor
    {
        private const string ms_TableNameSeabedDataitem = "ms_TableNameSeabedDataitem";
    }

    partial class BinaryDataItemSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_TableNameSeabedDataitem = "ms_TableNameSeabedDataitem";
        }
    }

    partial class BlackOilFluidSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string _BlackOilFluid = "_BlackOilFluid";
            private const string _BlackOilFluidTypeName = "_BlackOilFluidTypeName";
            private const string _EnumValueParameterName = "_EnumValueParameterName";
            private const string _GOR = "_GOR";
            private const string _GWR = "_GWR";
            private const string _H2Fraction = "_H2Fraction";
            private const string _H2SFraction = "_H2SFraction";
            private const string _LGR = "_LGR";
            private const string _LiquidViscosityCalc = "_LiquidViscosityCalc";
            private const string _SingleValueParameterName = "_SingleValueParameterName";
        }
    }

    partial class CalibrationTestDataSeabedImpl
    {
        private const string CALIBRATION_TEST_DATA_ROOT_PART_MODEL_TYPE = "CALIBRATION_TEST_DATA_ROOT_PART_MODEL_TYPE";
        private const string GAS_RATIO_COL_NAME = "GAS_RATIO_COL_NAME";
        private const string GAS_VISCOSITY_COL_NAME = "GAS_VISCOSITY_COL_NAME";
        private const string GAS_Z_FACTOR_COL_NAME = "GAS_Z_FACTOR_COL_NAME";
        private const string OFVF_COL_NAME = "OFVF_COL_NAME";
        private const string OIL_DENSITY_COL_NAME = "OIL_DENSITY_COL_NAME";
        private const string OIL_VISCOSITY_COL_NAME = "OIL_VISCOSITY_COL_NAME";
        private const string PRESSURE_COL_NAME = "PRESSURE_COL_NAME";
        private const string REF_COMMENT_COL_NAME = "REF_COMMENT_COL_NAME";
        private const string SP_CALIBR_ID_COL_NAME = "SP_CALIBR_ID_COL_NAME";
        private const string WEIGHT_COL_NAME = "WEIGHT_COL_NAME";
    }

    partial class CoatingHeatTransfer
    {
        private const string IdAttributeName = "IdAttributeName";
    }

    partial class CompositionalFluidSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string AliasForPseudoTable = "AliasForPseudoTable";
        }
    }

    partial class CompressorCurveDataSeabedImplAccessor
    {
        private const string _DOID = "_DOID";
        private const string _Efficiency = "_Efficiency";
        private const string _Entity = "_Entity";
        private const string _Flowrate = "_Flowrate";
        private const string _Head = "_Head";
        private const string _MappedAttribute1 = "_MappedAttribute1";
        private const string _MappedAttribute2 = "_MappedAttribute2";
        private const string _MappedAttribute3 = "_MappedAttribute3";
        private const string _MappedAttribute4 = "_MappedAttribute4";
        private const string _MappedProperty1 = "_MappedProperty1";
        private const string _MappedProperty2 = "_MappedProperty2";
        private const string _MappedProperty3 = "_MappedProperty3";
        private const string _MappedProperty4 = "_MappedProperty4";
        private const string _MappedProperty5 = "_MappedProperty5";
        private const string _Power = "_Power";
        private const string _TableRefName = "_TableRefName";
    }

    partial class CompressorCurveDataSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string _CompressorCatalogData = "_CompressorCatalogData";
            private const string _ConstraintValue = "_ConstraintValue";
            private const string _DOID = "_DOID";
            private const string _Efficiency = "_Efficiency";
            private const string _Entity = "_Entity";
            private const string _Flowrate = "_Flowrate";
            private const string _Head = "_Head";
            private const string _Power = "_Power";
            private const string _SingletonConstraintValue = "_SingletonConstraintValue";
            private const string _TableRefName = "_TableRefName";
        }
    }

    partial class DataItemSeabedImplAccessor
    {
        private const string iR_ROOT_ALIAS = "iR_ROOT_ALIAS";
    }

    partial class DataItemSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string IMPL_PROPERTY_PATH_SEPARATOR_BACKSLASH = "IMPL_PROPERTY_PATH_SEPARATOR_BACKSLASH";
            private const string IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE = "IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE";
            private const string IMPL_PROPERTY_PATH_SEPARATOR_SINGLE = "IMPL_PROPERTY_PATH_SEPARATOR_SINGLE";
            private const string iR_ROOT_ALIAS = "iR_ROOT_ALIAS";
        }
    }

    partial class DetailedGeographicSurveySeabedImplAccessor
    {
        private const string ENTITY_TYPE_NAME = "ENTITY_TYPE_NAME";
        private const string ROOT_TABLE_ID = "ROOT_TABLE_ID";
    }

    partial class DetailedGeographicSurveySeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ENTITY_TYPE_NAME = "ENTITY_TYPE_NAME";
            private const string ROOT_TABLE_ID = "ROOT_TABLE_ID";
        }
    }

    partial class ESP
    {
        private const string FLOWKey = "FLOWKey";
        private const string HPKey = "HPKey";
        private const string VBKey = "VBKey";
    }

    partial class ESPSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string DefaultEntityName = "DefaultEntityName";
            private const string DefaultSchema = "DefaultSchema";
        }
    }

    partial class Equipment
    {
        private const string BOUNDARY_NODE = "BOUNDARY_NODE";
        private const string DATE = "DATE";
        private const string LOCATION = "LOCATION";
        private const string MODEL = "MODEL";
        private const string NAME = "NAME";
        private const string NETWORK = "NETWORK";
        private const string OPERATION_MODE = "OPERATION_MODE";
        private const string SCORE_REQUEST_SETPOINT = "SCORE_REQUEST_SETPOINT";
        private const string WELL = "WELL";
        private const string WELL_STRING = "WELL_STRING";
        private const string WORKSPACE_DATA_ROOT = "WORKSPACE_DATA_ROOT";
    }

    partial class FlowlineGeothermalSurveySeabedImpl
    {
        private const string PropertyName_FlowlineGeothermalSurvey = "PropertyName_FlowlineGeothermalSurvey";
    }

    partial class FlowlineSeabedImpl
    {
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery etfdw7yv3c9s00_s901;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fsde59si0rk6bolwzgp;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gej8pqop7ij5o5f2003;
        private const string m_commentAttribute = "m_commentAttribute";
        private const string m_deleteCasingAttribute = "m_deleteCasingAttribute";
        private const string m_deletedDetailedGeographicSurveysAttribute = "m_deletedDetailedGeographicSurveysAttribute";
        private const string m_deletedDeviationSurveysAttribute = "m_deletedDeviationSurveysAttribute";
        private const string m_deletedFlowlineGeothermalSurveysAttribute = "m_deletedFlowlineGeothermalSurveysAttribute";
        private const string m_deletedSimpleGeographicSurveysAttribute = "m_deletedSimpleGeographicSurveysAttribute";
        private const string m_diameterAddedAttribute = "m_diameterAddedAttribute";
        private const string m_diameterDefinedAttribute = "m_diameterDefinedAttribute";
        private const string m_discretizationAddedAttribute = "m_discretizationAddedAttribute";
        private const string m_discretizationDefinedAttribute = "m_discretizationDefinedAttribute";
        private const string m_insulationAddedAttribute = "m_insulationAddedAttribute";
        private const string m_insulationDefinedAttribute = "m_insulationDefinedAttribute";
        private const string m_isRiserAttribute = "m_isRiserAttribute";
        private const string m_layflightDrag1Attribute = "m_layflightDrag1Attribute";
        private const string m_layflightDrag2Attribute = "m_layflightDrag2Attribute";
        private const string m_layflightOffshoreAttribute = "m_layflightOffshoreAttribute";
        private const string m_lineIdAttribute = "m_lineIdAttribute";
        private const string m_pathAddedAttribute = "m_pathAddedAttribute";
        private const string m_pathDefinedAttribute = "m_pathDefinedAttribute";
        private const string m_pipeIdAttribute = "m_pipeIdAttribute";
        private const string m_projectAttribute = "m_projectAttribute";
        private const string m_riserTopAheadTemperatureAttribute = "m_riserTopAheadTemperatureAttribute";
        private const string m_riserTopTemperatureAttribute = "m_riserTopTemperatureAttribute";
        private const string m_shorelineBasedOnWaterDepthAttribute = "m_shorelineBasedOnWaterDepthAttribute";
        private const string m_shorelineDefinedAttribute = "m_shorelineDefinedAttribute";
        private const string m_shorelineWellTvdAttribute = "m_shorelineWellTvdAttribute";
        private const string m_soilAddedAttribute = "m_soilAddedAttribute";
        private const string m_soilDefinedAttribute = "m_soilDefinedAttribute";
        private const string m_sourceAttribute = "m_sourceAttribute";
        private const string m_superInsulateAddedAttribute = "m_superInsulateAddedAttribute";
        private const string m_superInsulateDefinedAttribute = "m_superInsulateDefinedAttribute";
        private const string m_surveyAddedAttribute = "m_surveyAddedAttribute";
        private const string m_surveyDefinedAttribute = "m_surveyDefinedAttribute";
        private const string m_temperatureGenerationRequiredAttribute = "m_temperatureGenerationRequiredAttribute";
        private const string m_versionInfoAttribute = "m_versionInfoAttribute";
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r0uyfjt7oa0bo3bhbif;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r9i_fodpgl05hx7hpac;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery tir_z8y_msvqgbm0b2n;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery v3i93uqkkodi_84b8ib;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel vug0wxcp;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wxw2g48gsm82i31kq3z;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery y2k4dn87omystvz7nqp;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery yridup6i_5hv5sfrv2e;
    }

    partial class FlowlineSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string CANONICAL_ENTITY_ALIAS = "CANONICAL_ENTITY_ALIAS";
        }
    }

    partial class FluidLinkAccessor
    {
        private const string AssociatedFluidProperty = "AssociatedFluidProperty";
        private const string AttachedFluidProperty = "Fluid";
        private const string InflowModelsProperty = "Inflow_Models";
    }

    partial class FluidLinkSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string MDM_ID_ATTRIBUTE_NAME = "MDM_ID_ATTRIBUTE_NAME";
            private const string MDM_OBJECT_IDENTIFIER = "MDM_OBJECT_IDENTIFIER";
            private const string NAMESPACE = "NAMESPACE";
            private const string SEABED_TABLE_REFERENCE = "SEABED_TABLE_REFERENCE";
        }
    }

    partial class FluidSeabedImpl
    {
        private const string ATTR_COMMENT = "ATTR_COMMENT";
        private const string ATTR_CONC_ACID_PH = "ATTR_CONC_ACID_PH";
        private const string ATTR_CONC_BASE_PH = "ATTR_CONC_BASE_PH";
        private const string ATTR_CONC_CO2 = "ATTR_CONC_CO2";
        private const string ATTR_MODEL_1 = "ATTR_MODEL_1";
        private const string ATTR_MODEL_10 = "ATTR_MODEL_10";
        private const string ATTR_MODEL_11 = "ATTR_MODEL_11";
        private const string ATTR_MODEL_12 = "ATTR_MODEL_12";
        private const string ATTR_MODEL_13 = "ATTR_MODEL_13";
        private const string ATTR_MODEL_2 = "ATTR_MODEL_2";
        private const string ATTR_MODEL_3 = "ATTR_MODEL_3";
        private const string ATTR_MODEL_4 = "ATTR_MODEL_4";
        private const string ATTR_MODEL_5 = "ATTR_MODEL_5";
        private const string ATTR_MODEL_6 = "ATTR_MODEL_6";
        private const string ATTR_MODEL_7 = "ATTR_MODEL_7";
        private const string ATTR_MODEL_8 = "ATTR_MODEL_8";
        private const string ATTR_MODEL_9 = "ATTR_MODEL_9";
        private const string ATTR_NAME = "ATTR_NAME";
        private const string ATTR_TEMPERATURE = "ATTR_TEMPERATURE";
        private const string ATTR_USE_STANDARD_FLUID = "ATTR_USE_STANDARD_FLUID";
        private const string ATTR_WELL_HEAD_1 = "ATTR_WELL_HEAD_1";
        private const string ATTR_WELL_HEAD_2 = "ATTR_WELL_HEAD_2";
        private const string ATTR_WELL_HEAD_3 = "ATTR_WELL_HEAD_3";
        private const string ATTR_WELL_HEAD_4 = "ATTR_WELL_HEAD_4";
        private const string ATTR_WELL_HEAD_5 = "ATTR_WELL_HEAD_5";
        private const string ATTR_ZONE_TYPE = "ATTR_ZONE_TYPE";
        private const string BJC_OID = "BJC_OID";
        private const string CLASS_TYPE = "CLASS_TYPE";
        private const string COMMENT = "COMMENT";
        private const string FLUID_LINK = "FLUID_LINK";
        private const string HAS_OVERRIDE = "HAS_OVERRIDE";
        private const string HUB_OID = "HUB_OID";
        private const string ID = "ID";
        private const string ID_FLUID_LINK = "ID_FLUID_LINK";
        private const string ID_INJECTOR = "ID_INJECTOR";
        private const string ID_MODEL = "ID_MODEL";
        private const string ID_SOURCE = "ID_SOURCE";
        private const string ID_USER_EQUIPMENT = "ID_USER_EQUIPMENT";
        private const string ID_WELL_HEAD = "ID_WELL_HEAD";
        private const string ID_ZONE = "ID_ZONE";
        private const string IMODEL_NUMBER = "IMODEL_NUMBER";
        private const string IS_BUILTIN_TEMPLATE = "IS_BUILTIN_TEMPLATE";
        private const string IS_TEMPLATE = "IS_TEMPLATE";
        private const string IS_UNIT_ENGLISH = "IS_UNIT_ENGLISH";
        private const string IS_USER_ARCHIVE_DEFINED = "IS_USER_ARCHIVE_DEFINED";
        private const string IS_VALID = "IS_VALID";
        private const string STARFISH_QUERY_PARAMETER_NAME = "STARFISH_QUERY_PARAMETER_NAME";
        private const string TARGET_ID = "TARGET_ID";
        private const string TARGET_TABLE = "TARGET_TABLE";
        private const string TEMPLATE_FLUID_ASSOC_RELATION_NAME = "TEMPLATE_FLUID_ASSOC_RELATION_NAME";
        private const string TYPE_NAME_INJECTOR = "TYPE_NAME_INJECTOR";
        private const string TYPE_NAME_MODEL = "TYPE_NAME_MODEL";
        private const string TYPE_NAME_SOURCE = "TYPE_NAME_SOURCE";
        private const string TYPE_NAME_USER_EQUIPMENT = "TYPE_NAME_USER_EQUIPMENT";
        private const string TYPE_NAME_WELL_HEAD = "TYPE_NAME_WELL_HEAD";
        private const string TYPE_NAME_ZONE = "TYPE_NAME_ZONE";
        private const string VERSION_INFO = "VERSION_INFO";
        private const string WASTE_CONCENTRATION = "WASTE_CONCENTRATION";
    }

    partial class GISBookmarkSeabedImplAccessor
    {
        private const string ModuleName = "ModuleName";
        private const string g_RootEntityName = "g_RootEntityName";
    }

    partial class GISBookmarkSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ModuleName = "ModuleName";
            private const string g_RootEntityName = "g_RootEntityName";
        }
    }

    partial class GISSettingsSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_DataMainAttrName = "ms_DataMainAttrName";
            private const string ms_DataSourceName = "ms_DataSourceName";
            private const string ms_RootTableAlias = "ms_RootTableAlias";
            private const string ms_TableOfElevationSettings_columnName = "ms_TableOfElevationSettings_columnName";
        }
    }

    partial class GravelPackSeabedImplAccessor
    {
        private const string PROP_GRAVELCASINGID = "PROP_GRAVELCASINGID";
        private const string PROP_GRAVELPACKDATASTOREKEY = "PROP_GRAVELPACKDATASTOREKEY";
        private const string PROP_GRAVELPACKDTLCOMMENTKEY = "PROP_GRAVELPACKDTLCOMMENTKEY";
        private const string PROP_GRAVELPACKIMPLNAME = "PROP_GRAVELPACKIMPLNAME";
        private const string PROP_GRAVELPACKUNITDEFKEY = "PROP_GRAVELPACKUNITDEFKEY";
        private const string PROP_GRAVELPERMEABILITY = "PROP_GRAVELPERMEABILITY";
        private const string PROP_GRAVELSCREENSIZE = "PROP_GRAVELSCREENSIZE";
        private const string PROP_GRAVELTUNNELLENGTH = "PROP_GRAVELTUNNELLENGTH";
        private const string PROP_RECID = "PROP_RECID";
    }

    partial class GravelPackSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string QueryOwningEntityAlias = "QueryOwningEntityAlias";
        }
    }

    partial class LocalConstraintItemSeabedImplAccessor
    {
        private const string ModelRootEntityDefn = "ModelRootEntityDefn";
        private const string RootTableName = "RootTableName";
    }

    partial class LocalConstraintItemSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ModelRootEntityDefn = "ModelRootEntityDefn";
        }
    }

    partial class MAOPModelSeabedImplAccessor
    {
        private const string MAOP_MODEL_ENTITY_NAME = "MAOP_MODEL_ENTITY_NAME";
        private const string MAOP_MODEL_TABLE_REF_NAME = "MAOP_MODEL_TABLE_REF_NAME";
    }

    partial class MAOPModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string MAOP_MODEL_ENTITY_NAME = "MAOP_MODEL_ENTITY_NAME";
            private const string MAOP_MODEL_TABLE_REF_NAME = "MAOP_MODEL_TABLE_REF_NAME";
        }
    }

    partial class MFLFluidSeabedImplAccessor
    {
        private const string ms_EntityName = "ms_EntityName";
    }

    partial class MFLFluidSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_EntityName = "ms_EntityName";
        }
    }

    partial class MeasurementPointSeabedImplAccessor
    {
        private const string ENTITY_NAME = "ENTITY_NAME";
        private const string TABLE_NAME = "TABLE_NAME";
    }

    partial class MeasurementPointSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string CONNECTEDTOSTARTEQUIPMENT = "CONNECTEDTOSTARTEQUIPMENT";
            private const string CONNECTION_DURABLEID_ATTRIBUTE = "CONNECTION_DURABLEID_ATTRIBUTE";
            private const string ENTITY_NAME = "ENTITY_NAME";
            private const string LOCATION_DURABLEID_ATTRIBUTE = "LOCATION_DURABLEID_ATTRIBUTE";
            private const string TABLE_NAME = "TABLE_NAME";
            private const string WELLSTRING_DURABLEID_ATTRIBUTE = "WELLSTRING_DURABLEID_ATTRIBUTE";
            private const string WELL_ATTRIBUTE = "WELL_ATTRIBUTE";
        }
    }

    partial class MelteToWetGasCompressorParameterBag
    {
        private const string OwgcFileSuffix = "OwgcFileSuffix";
        private const string PipelineModelFileFolder = "PipelineModelFileFolder";
        private const string PwpsdFileFolder = "PwpsdFileFolder";
        private const string PwpsdFileSuffix = "PwpsdFileSuffix";
    }

    partial class Model
    {
        private static bool exrh2sdpqeht79ap98x4mmij_t8dy9tym7t;
        private bool scvqqfo8c72k7nihzcgrg0t1je2k3n7eswuihynkda7_f3z8ohyow6kcem;
        private static bool zz78z9h76cfb5uc54mu5cqxb_4h7;
    }

    partial class ModelPropertySeabedImplAccessor
    {
        private const string cs_DataTableName = "cs_DataTableName";
        private const string cs_DataType = "cs_DataType";
    }

    partial class ModelSeabedImpl
    {
        private const string __nu__scenario = "__nu__scenario";
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery c5x4yocf41s8_8_7nov;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery clpl53a8vjdx09n8pim;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery dq95ycirw6hxlvvmtln;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel drm88gsj;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery euovsp5d1ndvuij8ajd;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery g0fotvj7bfue_g9052s;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery h3xzji6g6_49bhd8bih;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery hnrqfkappol_tb5eigz;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery hpesvp24ho8jlcsq0uj;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery hwu1esn80ux3jw3nj8e;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery kx_w0ibwg0xeo1quvdv;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery l3mkbr0udkyvkxd3rt6;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery l4pe2vafv5jpia4nyfu;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery m13jxcglyh3td5bbxbg;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery m2odbfdivu5keqdikv3;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery mwxamn2i7wa6ctwon7a;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery o4mv1bho3mectc7gpb3;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ooxyx1b8crkrzrn64ra;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery oso5vylo9lduvlnn5r1;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery p92cm013spr8evuv8qb;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pdqls5t7tfokrhxjp64;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pfsxeoo1zzpd9y024ee;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pnvld8gd98vknvj74aa;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pr3buoqtkxbm1anik9w;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pt23a22j3febv8k5m5d;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery rhrjhyocjqjtm2bw9mk;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery rv3ik8q85uis8x0b_lv;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery u6i0bvrqtw7a2pr7oh8;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ujga4blve7jcpmvm0_n;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery uvuz_rttzgqu08mxn0n;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery vj5tu700zh2u7frfgdu;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wwe_eewy_4kruafgqw9;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery yil9mty6it803i6gmd7;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ymkwl3ye1teoi8ct4_h;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery z_amuwr1b0q565wiues;
    }

    partial class ModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string SEABED_IDX_SERVERFIELD = "SEABED_IDX_SERVERFIELD";
            private const string SEABED_MODEL_TABLE_NAME = "SEABED_MODEL_TABLE_NAME";
            private const string SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD = "SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD";
            private const string SEABED_MODEL_USERDEFINED_BICS_SERVERFIELD = "SEABED_MODEL_USERDEFINED_BICS_SERVERFIELD";
            private const string SEABED_UNIT_SET_IDX_SERVERFIELD = "SEABED_UNIT_SET_IDX_SERVERFIELD";
            private const string SEABED_UNIT_SET_TABLE_NAME = "SEABED_UNIT_SET_TABLE_NAME";
            private const string _sCUEIdentifier14321 = "_sCUEIdentifier14321";
            private const string _sCUEIdentifier23056 = "_sCUEIdentifier23056";
            private const string _sCUEIdentifier64751 = "_sCUEIdentifier64751";
        }
    }

    partial class NetworkDiagramLayerPropertySeabedImplAccessor
    {
        private const string AttributeNameContainerDbId = "AttributeNameContainerDbId";
        private const string AttributeNameNetworkDiagramLayerDbId = "AttributeNameNetworkDiagramLayerDbId";
        private const string AttributeNameNetworkLayerTypeDbId = "AttributeNameNetworkLayerTypeDbId";
        private const string AttributeNamePrivate = "AttributeNamePrivate";
        private const string PropertyNameBeingAdded = "PropertyNameBeingAdded";
        private const string PropertyNameContainer = "PropertyNameContainer";
        private const string PropertyNameContainerDbId = "PropertyNameContainerDbId";
        private const string PropertyNameDbId = "PropertyNameDbId";
        private const string PropertyNameIsVisible = "PropertyNameIsVisible";
        private const string PropertyNameLayerType = "PropertyNameLayerType";
        private const string PropertyNamePrivate = "PropertyNamePrivate";
        private const string PropertyNamePrivateBeingAdded = "PropertyNamePrivateBeingAdded";
        private const string PropertyNamePrivateDbId = "PropertyNamePrivateDbId";
        private const string PropertyNamePrivateLayerType = "PropertyNamePrivateLayerType";
        private const string RootTableAlias = "RootTableAlias";
    }

    partial class NetworkDiagramLayerPropertySeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string PropertyNameDbId = "PropertyNameDbId";
            private const string PropertyNameIsVisible = "PropertyNameIsVisible";
            private const string PropertyNameLayerType = "PropertyNameLayerType";
            private const string RootTableAlias = "RootTableAlias";
        }
    }

    partial class NetworkSeabedImpl
    {
        private const string OriginCodePropertyName = "OriginCodePropertyName";
        private const string OriginatorPropertyName = "OriginatorPropertyName";
        private const string PanningXPropertyName = "PanningXPropertyName";
        private const string PanningYPropertyName = "PanningYPropertyName";
        private const string ShowGridPropertyName = "ShowGridPropertyName";
        private const string VersionInfoPropertyName = "VersionInfoPropertyName";
        private const string ZoomPropertyName = "ZoomPropertyName";
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery azzbvnvagsnwcik7non;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery b77kr1q4abyoqss74w3;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery c46xwcnvnm28l6wru6n;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery c7m817we24xjr3_bfxt;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cagb81vdac14hcj2ycx;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel cif9kb1n;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cl8dcha2eca4bfkwpsc;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cyrfza445l1miktp65o;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery d0fn6zwigmblxhcvc1y;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery dghmlildtgr5jlv9rcn;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery f20bmb2u7tyxys0t05o;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fg0d0kp33m_ky4k9sq6;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fg7po6yyswj2l_ehgtw;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery g55vnf6qad2f5punxcr;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gmxmv51pjvxt7todfzq;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gslei03g_yx_7uptx7j;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gu3s0jok5udthe3ut1p;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery hb2i5tii1kz24duybuo;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery iyx3kzj36b5295gwb9x;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery juik647avwizl4qyghe;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery l86rnjlepdw97oet3e_;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery lvnkspj1oj7wvij32aj;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery m6a5seii9zqhenjmbgi;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery mgbey1dboi7xenl4whm;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ng6aivpldoehm_p4wf_;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery nulrrvgl7wm79x8odv0;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery nw7149qvsbzdlgjldon;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery qguu413srsbqzpxl9eb;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery qjb751s89tgjbk9d7u8;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r4jxr7gyt9dgsuf7whi;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r7qve1tt3w6v64nbng4;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery rjdrra6j4425hbz3tc_;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s2dkptg70uv80vt744c;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery tzrhfchmnjzpy3ifv0v;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery u02xi64ls2bklw24zkn;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery v90lfqk4thk03kfjb5i;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery vmg56kntvlth2p5l8k0;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wfluf9un5q3sl8ivrr6;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wjkfl8f5snnvi9lh4i8;
    }

    partial class PIModelSeabedImplAccessor
    {
        private const string DCreationTimestamp = "DCreationTimestamp";
        private const string DCreationTimestampAttribute = "DCreationTimestampAttribute";
        private const string DDescription = "DDescription";
        private const string DDescriptionAttribute = "DDescriptionAttribute";
        private const string DGasPI = "DGasPI";
        private const string DIsGasModel = "DIsGasModel";
        private const string DItemId = "DItemId";
        private const string DLiquidPI = "DLiquidPI";
        private const string DModificationTimestamp = "DModificationTimestamp";
        private const string DModificationTimestampAttribute = "DModificationTimestampAttribute";
        private const string DName = "DName";
        private const string DNameAttribute = "DNameAttribute";
        private const string DPIModel = "DPIModel";
        private const string DUseVogelBelowBubblepoint = "DUseVogelBelowBubblepoint";
        private const string DUseVogelWaterCutCorrection = "DUseVogelWaterCutCorrection";
        private const string MainTableAlias = "MainTableAlias";
        private const string RootEntityName = "RootEntityName";
    }

    partial class PIModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string DGasPI = "DGasPI";
            private const string DIsGasModel = "DIsGasModel";
            private const string DItemId = "DItemId";
            private const string DLiquidPI = "DLiquidPI";
            private const string DUseVogelBelowBubblepoint = "DUseVogelBelowBubblepoint";
            private const string DUseVogelWaterCutCorrection = "DUseVogelWaterCutCorrection";
            private const string DoubleParameterName = "DoubleParameterName";
            private const string IntegerParameterName = "IntegerParameterName";
            private const string MainTableAlias = "MainTableAlias";
            private const string RootEntityName = "RootEntityName";
        }
    }

    partial class PerforationAnalysisOperationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string SEABED_PRIMARY_ALIAS = "SEABED_PRIMARY_ALIAS";
        }
    }

    partial class PerforationSeabedImplAccessor
    {
        private const string AttributeName30 = "AttributeName30";
        private const string AttributeName31 = "AttributeName31";
        private const string AttributeName32 = "AttributeName32";
        private const string AttributeName33 = "AttributeName33";
        private const string DiameterAttributeName = "DiameterAttributeName";
        private const string EntityTypeName = "EntityTypeName";
        private const string FluidEntryTypeAttributeName = "FluidEntryTypeAttributeName";
        private const string GeometryProfileTypeAttributeName = "GeometryProfileTypeAttributeName";
        private const string LengthAttributeName = "LengthAttributeName";
        private const string PenetrationDepthAttributeName = "PenetrationDepthAttributeName";
        private const string PhaseAngleAttributeName = "PhaseAngleAttributeName";
        private const string PrimaryKeyAttributeName = "PrimaryKeyAttributeName";
        private const string PropertyName10 = "PropertyName10";
        private const string PropertyName11 = "PropertyName11";
        private const string PropertyName12 = "PropertyName12";
        private const string PropertyName13 = "PropertyName13";
        private const string PropertyName14 = "PropertyName14";
        private const string PropertyName15 = "PropertyName15";
        private const string PropertyName16 = "PropertyName16";
        private const string PropertyName17 = "PropertyName17";
        private const string PropertyName18 = "PropertyName18";
        private const string PropertyName19 = "PropertyName19";
        private const string PropertyName20 = "PropertyName20";
        private const string PropertyName21 = "PropertyName21";
        private const string PropertyName22 = "PropertyName22";
        private const string PropertyName23 = "PropertyName23";
        private const string PropertyName24 = "PropertyName24";
        private const string PropertyName25 = "PropertyName25";
        private const string PropertyName26 = "PropertyName26";
        private const string PropertyName27 = "PropertyName27";
        private const string PropertyName28 = "PropertyName28";
        private const string PropertyName30 = "PropertyName30";
        private const string PropertyName31 = "PropertyName31";
        private const string PropertyName32 = "PropertyName32";
        private const string PropertyName33 = "PropertyName33";
        private const string PropertyName34 = "PropertyName34";
        private const string PropertyName35 = "PropertyName35";
        private const string PropertyName36 = "PropertyName36";
        private const string PropertyName37 = "PropertyName37";
        private const string PropertyName38 = "PropertyName38";
        private const string PropertyName39 = "PropertyName39";
        private const string PropertyName40 = "PropertyName40";
        private const string PropertyName41 = "PropertyName41";
        private const string SandGrainSizeAttributeName = "SandGrainSizeAttributeName";
        private const string SandProductionRatioAttributeName = "SandProductionRatioAttributeName";
        private const string ShotDensityAttributeName = "ShotDensityAttributeName";
        private const string TableAlias = "TableAlias";
    }

    partial class PerforationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string DiameterAttributeName = "DiameterAttributeName";
            private const string DoubleParameterName = "DoubleParameterName";
            private const string EntityTypeName = "EntityTypeName";
            private const string FluidEntryTypeAttributeName = "FluidEntryTypeAttributeName";
            private const string GeometryProfileTypeAttributeName = "GeometryProfileTypeAttributeName";
            private const string LengthAttributeName = "LengthAttributeName";
            private const string PenetrationDepthAttributeName = "PenetrationDepthAttributeName";
            private const string PhaseAngleAttributeName = "PhaseAngleAttributeName";
            private const string PrimaryKeyAttributeName = "PrimaryKeyAttributeName";
            private const string SandGrainSizeAttributeName = "SandGrainSizeAttributeName";
            private const string SandProductionRatioAttributeName = "SandProductionRatioAttributeName";
            private const string ShotDensityAttributeName = "ShotDensityAttributeName";
            private const string StringParameterName = "StringParameterName";
            private const string TableAlias = "TableAlias";
        }
    }

    partial class PipesimVersionSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_RootEntityReferenceName = "ms_RootEntityReferenceName";
        }
    }

    partial class PumpSeabedImplAccessor
    {
        private const string V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME = "V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME";
        private const string V0_CENTRIFUGALEXPANDERPUMP_TYPENAME = "V0_CENTRIFUGALEXPANDERPUMP_TYPENAME";
        private const string V0_CENTRIFUGALPUMP_TYPENAME = "V0_CENTRIFUGALPUMP_TYPENAME";
        private const string V0_PUMPMODEL_TYPENAME = "V0_PUMPMODEL_TYPENAME";
    }

    partial class PumpSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME = "V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME";
            private const string V0_CENTRIFUGALEXPANDERPUMP_TYPENAME = "V0_CENTRIFUGALEXPANDERPUMP_TYPENAME";
            private const string V0_CENTRIFUGALPUMP_TYPENAME = "V0_CENTRIFUGALPUMP_TYPENAME";
            private const string V0_PUMPMODEL_TYPENAME = "V0_PUMPMODEL_TYPENAME";
        }
    }

    partial class ReciprocatingCompressorCatalogDataSeabedImplAccessor
    {
        private const string CLASS_OBJECT_NAME = "CLASS_OBJECT_NAME";
        private const string R_ENTITY_TYPE_NAME = "R_ENTITY_TYPE_NAME";
        private const string R___OBJID__ = "R___OBJID__";
    }

    partial class ReciprocatingCompressorCatalogDataSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string CLASS_OBJECT_NAME = "CLASS_OBJECT_NAME";
            private const string R_ENTITY_TYPE_NAME = "R_ENTITY_TYPE_NAME";
            private const string R___OBJID__ = "R___OBJID__";
        }
    }

    partial class ReciprocatingCompressorCurveDataSeabedImplAccessor
    {
        private const string ATTR_DOM_SYSTEMATTRIBUTES = "ATTR_DOM_SYSTEMATTRIBUTES";
        private const string ATTR_INTERNAL_ID = "ATTR_INTERNAL_ID";
        private const string ATTR_PERFORMANCE_CURVE = "ATTR_PERFORMANCE_CURVE";
        private const string ATTR_PRESSURE = "ATTR_PRESSURE";
        private const string ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA = "ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA";
        private const string PART_ROOT_PART_REFERENCE = "PART_ROOT_PART_REFERENCE";
        private const string PROPERTY_DOM_CREATIONAUDIT = "PROPERTY_DOM_CREATIONAUDIT";
        private const string PROPERTY_DOM_LASTMODIFICATIONAUDIT = "PROPERTY_DOM_LASTMODIFICATIONAUDIT";
        private const string PROPERTY_DOM_SYSTEMATTRIBUTES = "PROPERTY_DOM_SYSTEMATTRIBUTES";
        private const string PROPERTY_INTERNAL_ID = "PROPERTY_INTERNAL_ID";
        private const string PROPERTY_PERFORMANCE_CURVE = "PROPERTY_PERFORMANCE_CURVE";
        private const string PROPERTY_PRESSURE = "PROPERTY_PRESSURE";
        private const string PROPERTY_RECIPROCATING_COMPRESSOR_CATALOG_DATA = "PROPERTY_RECIPROCATING_COMPRESSOR_CATALOG_DATA";
        private const string ROOT_ENTITY_TYPE_NAME = "ROOT_ENTITY_TYPE_NAME";
    }

    partial class ReciprocatingCompressorCurveDataSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ATTR_INTERNAL_ID = "ATTR_INTERNAL_ID";
            private const string ATTR_PRESSURE = "ATTR_PRESSURE";
            private const string ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID = "ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID";
            private const string CRITERIA_PARAM_NAME = "CRITERIA_PARAM_NAME";
            private const string PART_ROOT_PART_REFERENCE = "PART_ROOT_PART_REFERENCE";
            private const string ROOT_ENTITY_TYPE_NAME = "ROOT_ENTITY_TYPE_NAME";
        }
    }

    partial class ResultSeabedImplAccessor
    {
        private const string PropertyName_Comments = "PropertyName_Comments";
        private const string PropertyName_ContentType = "PropertyName_ContentType";
        private const string PropertyName_Description = "PropertyName_Description";
        private const string PropertyName_EndTime = "PropertyName_EndTime";
        private const string PropertyName_HasSpotReport = "PropertyName_HasSpotReport";
        private const string PropertyName_Id = "PropertyName_Id";
        private const string PropertyName_InsertDate = "PropertyName_InsertDate";
        private const string PropertyName_InsertUser = "PropertyName_InsertUser";
        private const string PropertyName_Name = "PropertyName_Name";
        private const string PropertyName_ResultType = "PropertyName_ResultType";
        private const string PropertyName_StartTime = "PropertyName_StartTime";
        private const string PropertyName_UpdateDate = "PropertyName_UpdateDate";
        private const string PropertyName_UpdateUser = "PropertyName_UpdateUser";
        private const string Tuple_Table_Name = "Tuple_Table_Name";
    }

    partial class ResultSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string Comments_attribute_name = "Comments_attribute_name";
            private const string ContentType_attribute_name = "ContentType_attribute_name";
            private const string Description_attribute_name = "Description_attribute_name";
            private const string EndTime_attribute_name = "EndTime_attribute_name";
            private const string HasSpotReport_attribute_name = "HasSpotReport_attribute_name";
            private const string Id_attribute_name = "Id_attribute_name";
            private const string InsertDate_attribute_name = "InsertDate_attribute_name";
            private const string InsertUser_attribute_name = "InsertUser_attribute_name";
            private const string Name_attribute_name = "Name_attribute_name";
            private const string ResultType_attribute_name = "ResultType_attribute_name";
            private const string StartTime_attribute_name = "StartTime_attribute_name";
            private const string TaskExecution_attribute_name = "TaskExecution_attribute_name";
            private const string Tuple_Table_Name = "Tuple_Table_Name";
            private const string UpdateDate_attribute_name = "UpdateDate_attribute_name";
            private const string UpdateUser_attribute_name = "UpdateUser_attribute_name";
        }
    }

    partial class SingleBranchOperationSeabedImpl
    {
        private const string AN_CALCULATION_VARIABLE_COLUMN = "AN_CALCULATION_VARIABLE_COLUMN";
        private const string CN_DURABLE_ID = "CN_DURABLE_ID";
        private const string EN_CALCULATION_VARIABLE = "EN_CALCULATION_VARIABLE";
        private const string EN_SPECIAL_SENS_OBJECT = "EN_SPECIAL_SENS_OBJECT";
        private const string PN_API_308_FLUIDDENS = "PN_API_308_FLUIDDENS";
        private const string PN_API_308_PRESS = "PN_API_308_PRESS";
        private const string PN_API_308_TEMPA = "PN_API_308_TEMPA";
        private const string PN_API_308_TEMPB = "PN_API_308_TEMPB";
        private const string PN_BRANCH_TERMINATOR_ID = "PN_BRANCH_TERMINATOR_ID";
        private const string PN_CALCULATIONVARIABLETYPE = "PN_CALCULATIONVARIABLETYPE";
        private const string PN_CALCULATION_VAR_ID = "PN_CALCULATION_VAR_ID";
        private const string PN_DP_COLOR = "PN_DP_COLOR";
        private const string PN_DP_CSM_ID = "PN_DP_CSM_ID";
        private const string PN_DP_DDP_NODE_NO = "PN_DP_DDP_NODE_NO";
        private const string PN_DP_PLATFORM_CATEGORY = "PN_DP_PLATFORM_CATEGORY";
        private const string PN_DP_SYMBOL = "PN_DP_SYMBOL";
        private const string PN_DP_TARGET = "PN_DP_TARGET";
        private const string PN_DP_X = "PN_DP_X";
        private const string PN_DP_Y = "PN_DP_Y";
        private const string PN_DURABLE_ID = "PN_DURABLE_ID";
        private const string PN_GASLIFT_SENS_ID = "PN_GASLIFT_SENS_ID";
        private const string PN_INFLOW_SENS_ID = "PN_INFLOW_SENS_ID";
        private const string PN_INFLOW_SYS_SENS_ID = "PN_INFLOW_SYS_SENS_ID";
        private const string PN_MODEL_ID = "PN_MODEL_ID";
        private const string PN_OPERATION_TYPE = "PN_OPERATION_TYPE";
        private const string PN_OPTIONS_ID = "PN_OPTIONS_ID";
        private const string PN_PARENT_ID = "PN_PARENT_ID";
        private const string PN_PRODUCER_ID = "PN_PRODUCER_ID";
        private const string PN_REVNO = "PN_REVNO";
        private const string PN_STUDY_ID = "PN_STUDY_ID";
        private const string PROP_DP_SYMBOL = "PROP_DP_SYMBOL";
        private const string PROP_DP_Y = "PROP_DP_Y";
        private const string PROP_MODEL = "PROP_MODEL";
        private const string PROP_OPERATION_TYPE = "PROP_OPERATION_TYPE";
        private const string PROP_PARENT = "PROP_PARENT";
        private const string PROP_STUDY = "PROP_STUDY";
        private const string TA_CALCULATION_VARIABLE = "TA_CALCULATION_VARIABLE";
        private const string TA_SPECIAL_SENS_OBJECT = "TA_SPECIAL_SENS_OBJECT";
    }

    partial class SinglePointCalibrationSeabedImpl
    {
        private const string Key = "Key";
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel jvboi1p6;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pl4e7mlrj_izlsh_hd8;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery plj7vif9gd8bz_6t59a;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery tuhzjo_v8exjg7uqrc2;
    }

    partial class SinglePointCalibrationSeabedImplAccessor
    {
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery i5rzmewr8sgorh8cngy;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel khss15t6;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery tzw29mne6ae0dxr__q8;
    }

    partial class SinglePointCalibrationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string CONPAQ_bcwCalibrationTypes = "CONPAQ_bcwCalibrationTypes";
            private const string EntityIdSpecifier = "EntityIdSpecifier";
            private const string JARL___ = "JARL___";
            private const string Lk_Zap = "Lk_Zap";
            private const string ServiceMethodCode = "ServiceMethodCode";
            private const string TableId = "TableId";
            private const string ___NODZLENO___DLL = "___NODZLENO___DLL";
        }
    }

    partial class SourceSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ATTRIB_BITMASK_NAME = "ATTRIB_BITMASK_NAME";
            private const string ATTRIB_FLUIDOVERRIDES_NAME = "ATTRIB_FLUIDOVERRIDES_NAME";
            private const string ATTRIB_GASRATIO_NAME = "ATTRIB_GASRATIO_NAME";
            private const string ATTRIB_GOREASON_NAME = "ATTRIB_GOREASON_NAME";
            private const string ATTRIB_PQCURVE_NAME = "ATTRIB_PQCURVE_NAME";
            private const string ATTRIB_SEABEDREPORTING_NAME = "ATTRIB_SEABEDREPORTING_NAME";
            private const string ATTRIB_WATERCUT_NAME = "ATTRIB_WATERCUT_NAME";
            private const string ATTRIB_WATERRATIO_NAME = "ATTRIB_WATERRATIO_NAME";
            private const string ATTRIB_WGR_NAME = "ATTRIB_WGR_NAME";
            private const string ENTITYDEF_SOURCE_SEABED_NAME = "ENTITYDEF_SOURCE_SEABED_NAME";
        }
    }

    partial class SpecialSensObjectSeabedImpl
    {
        private const string DefaultRelationShipName = "DefaultRelationShipName";
    }

    partial class SpotReportSeabedImplAccessor
    {
        private const string _SPOTREPORT_SEABED_ENTITYNAME = "_SPOTREPORT_SEABED_ENTITYNAME";
    }

    partial class SpotReportSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string _SPOTREPORT_COMPOSITIONDETAILS = "_SPOTREPORT_COMPOSITIONDETAILS";
            private const string _SPOTREPORT_CUMULATIVEVALUES = "_SPOTREPORT_CUMULATIVEVALUES";
            private const string _SPOTREPORT_CUSTOM = "_SPOTREPORT_CUSTOM";
            private const string _SPOTREPORT_CUSTOMKEYWORDS = "_SPOTREPORT_CUSTOMKEYWORDS";
            private const string _SPOTREPORT_CUSTOMREPORTNAME = "_SPOTREPORT_CUSTOMREPORTNAME";
            private const string _SPOTREPORT_FLOWINGFLUID = "_SPOTREPORT_FLOWINGFLUID";
            private const string _SPOTREPORT_FLOWMAP = "_SPOTREPORT_FLOWMAP";
            private const string _SPOTREPORT_HEATTRANSFERVALUES = "_SPOTREPORT_HEATTRANSFERVALUES";
            private const string _SPOTREPORT_MULTIPHASEFLOWVALUES = "_SPOTREPORT_MULTIPHASEFLOWVALUES";
            private const string _SPOTREPORT_PHASEENVELOPE = "_SPOTREPORT_PHASEENVELOPE";
            private const string _SPOTREPORT_PIGGINGVALUES = "_SPOTREPORT_PIGGINGVALUES";
            private const string _SPOTREPORT_SEABED_ENTITYNAME = "_SPOTREPORT_SEABED_ENTITYNAME";
            private const string _SPOTREPORT_SLUGGINGVALUES = "_SPOTREPORT_SLUGGINGVALUES";
            private const string _SPOTREPORT_STOCKTANKFLUID = "_SPOTREPORT_STOCKTANKFLUID";
        }
    }

    partial class SystemPerformanceOperationSeabedImplAccessor
    {
        private const string Attrname_INTERVALEND = "Attrname_INTERVALEND";
        private const string Attrname_INTERVALSTART = "Attrname_INTERVALSTART";
        private const string Attrname_LASTMODIFIEDBY = "Attrname_LASTMODIFIEDBY";
        private const string Attrname_LASTMODIFIEDDATE = "Attrname_LASTMODIFIEDDATE";
        private const string Attrname_MASTERID = "Attrname_MASTERID";
        private const string Attrname_MEAS_BOPD = "Attrname_MEAS_BOPD";
        private const string Attrname_MEAS_BPD = "Attrname_MEAS_BPD";
        private const string Attrname_MEAS_THP = "Attrname_MEAS_THP";
        private const string Attrname_MEAS_THT = "Attrname_MEAS_THT";
        private const string Attrname_OPERATION = "Attrname_OPERATION";
        private const string Attrname_PARTITION = "Attrname_PARTITION";
        private const string Attrname_REMOTEID = "Attrname_REMOTEID";
        private const string Attrname_THEORETICALID = "Attrname_THEORETICALID";
        private const string Attrname_VERSIONIDENTIFIER = "Attrname_VERSIONIDENTIFIER";
        private const string Attrname_WELLBOREID = "Attrname_WELLBOREID";
        private const string Propname_INTERVALEND = "Propname_INTERVALEND";
        private const string Propname_INTERVALSTART = "Propname_INTERVALSTART";
        private const string Propname_LASTMODIFIEDBY = "Propname_LASTMODIFIEDBY";
        private const string Propname_LASTMODIFIEDDATE = "Propname_LASTMODIFIEDDATE";
        private const string Propname_MEAS_BOPD = "Propname_MEAS_BOPD";
        private const string Propname_MEAS_BPD = "Propname_MEAS_BPD";
        private const string Propname_MEAS_THP = "Propname_MEAS_THP";
        private const string Propname_MEAS_THT = "Propname_MEAS_THT";
        private const string Propname_OPERATION = "Propname_OPERATION";
        private const string Propname_THEORETICALID = "Propname_THEORETICALID";
        private const string Propname_WELLBOREID = "Propname_WELLBOREID";
        private const string Rootname_TABLEREF_1 = "Rootname_TABLEREF_1";
    }

    partial class SystemPerformanceOperationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string Rootname_TABLEREF_1 = "Rootname_TABLEREF_1";
        }
    }

    partial class TabularDataItemSeabedImplAccessor
    {
        private const string DATA_ITEM_TYPE = "DATA_ITEM_TYPE";
        private const string ENTITY_NAME = "ENTITY_NAME";
        private const string ID = "ID";
        private const string KEY = "KEY";
        private const string NORM_CENTERBOARD_HEIGHT = "NORM_CENTERBOARD_HEIGHT";
        private const string NORM_CENTERBOARD_HEIGHT_UNIT = "NORM_CENTERBOARD_HEIGHT_UNIT";
        private const string NORM_CENTERBOARD_LENGTH = "NORM_CENTERBOARD_LENGTH";
        private const string NORM_CENTERBOARD_LENGTH_UNIT = "NORM_CENTERBOARD_LENGTH_UNIT";
        private const string NORM_CENTERBOARD_WIDTH = "NORM_CENTERBOARD_WIDTH";
        private const string NORM_CENTERBOARD_WIDTH_UNIT = "NORM_CENTERBOARD_WIDTH_UNIT";
        private const string NORM_CHESTY_HOLE_SIZE = "NORM_CHESTY_HOLE_SIZE";
        private const string NORM_CHESTY_HOLE_SIZE_UNIT = "NORM_CHESTY_HOLE_SIZE_UNIT";
    }

    partial class TabularDataItemSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ARRAY_ID = "ARRAY_ID";
            private const string ENTITY_NAME = "ENTITY_NAME";
            private const string ID = "ID";
            private const string PARAMETER_INDEX = "PARAMETER_INDEX";
        }
    }

    partial class TaskExecutionSeabedImplAccessor
    {
        private const string _TableAlias = "_TableAlias";
    }

    partial class TaskExecutionSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string _ParameterPrefix = "_ParameterPrefix";
            private const string _TableAlias = "_TableAlias";
        }
    }

    partial class TpaCorrosionModelSeabedImplAccessor
    {
        private const string SimpleTableReferenceName = "SimpleTableReferenceName";
    }

    partial class TpaCorrosionModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string SimpleTableReferenceName = "SimpleTableReferenceName";
        }
    }

    partial class TrajectoryMeasurementSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_Id = "ms_Id";
            private const string ms_ToOneRelationIndex = "ms_ToOneRelationIndex";
        }
    }

    partial class TubingSectionSeabedImplAccessor
    {
        private const string PropertyName_DomainParent = "PropertyName_DomainParent";
        private const string PropertyName_Ident = "PropertyName_Ident";
        private const string TableName = "TableName";
        private const string TypeName = "TypeName";
    }

    partial class TubingSectionSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string TableName = "TableName";
            private const string TypeName = "TypeName";
        }
    }

    partial class TwoPhaseSeparatorSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ALIAS_TWO_PHASE_SEPARATOR = "ALIAS_TWO_PHASE_SEPARATOR";
            private const string PARAM_NAME_Prefix = "PARAM_NAME_Prefix";
        }
    }

    partial class VogelModelSeabedImplAccessor
    {
        private const string AbsoluteOpenFlowPotential_PropertyName = "AbsoluteOpenFlowPotential_PropertyName";
        private const string LObjectType_AttributeName = "LObjectType_AttributeName";
        private const string LObjectType_PropertyName = "LObjectType_PropertyName";
        private const string Meta_Oid_PropertyName = "Meta_Oid_PropertyName";
        private const string ResourceName_AttributeName = "ResourceName_AttributeName";
        private const string ResourceURI_AttributeName = "ResourceURI_AttributeName";
        private const string SDebug_AttributeName = "SDebug_AttributeName";
        private const string SDebug_PropertyName = "SDebug_PropertyName";
        private const string TheThing_AliasName = "TheThing_AliasName";
        private const string TheThing_TypeName = "TheThing_TypeName";
        private const string VogelCoefficient_PropertyName = "VogelCoefficient_PropertyName";
        private const string __ResourceName_PropertyName = "__ResourceName_PropertyName";
        private const string __ResourceRelPath_PropertyName = "__ResourceRelPath_PropertyName";
        private const string __ResourceURI_PropertyName = "__ResourceURI_PropertyName";
    }

    partial class VogelModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string AbsoluteOpenFlowPotential_PropertyName = "AbsoluteOpenFlowPotential_PropertyName";
            private const string Meta_Oid_PropertyName = "Meta_Oid_PropertyName";
            private const string TheThing_AliasName = "TheThing_AliasName";
            private const string TheThing_TypeName = "TheThing_TypeName";
            private const string Unit_MeterCubedPerDay_Name = "Unit_MeterCubedPerDay_Name";
            private const string VogelCoefficient_PropertyName = "VogelCoefficient_PropertyName";
        }
    }

    partial class WaterTempVelocitySurveySeabedImpl
    {
        private const string AliasTableEPFlowline = "AliasTableEPFlowline";
        private const string AliasTableEPTemperatureSurvey = "AliasTableEPTemperatureSurvey";
    }

    partial class WellCalibrationOperationSeabedImplAccessor
    {
        private const string ms_ActualRootEntityTypeName = "ms_ActualRootEntityTypeName";
        private const string ms_CalibrationParameters_RootEntityPropertyName = "ms_CalibrationParameters_RootEntityPropertyName";
        private const string ms_CalibrationProcessType_RootEntityPropertyName = "ms_CalibrationProcessType_RootEntityPropertyName";
        private const string ms_ConstraintVirtualTableObject = "ms_ConstraintVirtualTableObject";
        private const string ms_FlowCorrelation_RootEntityPropertyName = "ms_FlowCorrelation_RootEntityPropertyName";
        private const string ms_FluidType_RootEntityPropertyName = "ms_FluidType_RootEntityPropertyName";
        private const string ms_HeatTransferOptions_RootEntityPropertyName = "ms_HeatTransferOptions_RootEntityPropertyName";
        private const string ms_Id_RootEntityPropertyName = "ms_Id_RootEntityPropertyName";
        private const string ms_OverrideHeatTransferOptions_RootEntityPropertyName = "ms_OverrideHeatTransferOptions_RootEntityPropertyName";
        private const string ms_PressureWeightFactor_RootEntityPropertyName = "ms_PressureWeightFactor_RootEntityPropertyName";
        private const string ms_TemperatureWeightFactor_RootEntityPropertyName = "ms_TemperatureWeightFactor_RootEntityPropertyName";
        private const string ms_TestData_RootEntityPropertyName = "ms_TestData_RootEntityPropertyName";
    }

    partial class WellCalibrationOperationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string ms_ActualRootEntityTypeName = "ms_ActualRootEntityTypeName";
            private const string ms_CalibrationProcessType_RootEntityPropertyName = "ms_CalibrationProcessType_RootEntityPropertyName";
            private const string ms_ConstraintVirtualTableObject = "ms_ConstraintVirtualTableObject";
            private const string ms_FlowCorrelation_AccessPropertyName = "ms_FlowCorrelation_AccessPropertyName";
            private const string ms_FluidType_RootEntityPropertyName = "ms_FluidType_RootEntityPropertyName";
            private const string ms_HeatTransferOptions_AccessPropertyName = "ms_HeatTransferOptions_AccessPropertyName";
            private const string ms_Id_RootEntityPropertyName = "ms_Id_RootEntityPropertyName";
            private const string ms_OverrideHeatTransferOptions_RootEntityPropertyName = "ms_OverrideHeatTransferOptions_RootEntityPropertyName";
            private const string ms_PressureWeightFactor_RootEntityPropertyName = "ms_PressureWeightFactor_RootEntityPropertyName";
            private const string ms_TemperatureWeightFactor_RootEntityPropertyName = "ms_TemperatureWeightFactor_RootEntityPropertyName";
        }
    }

    partial class WellCurvesOperationSeabedImplAccessor
    {
        private const string QueryAlias = "QueryAlias";
    }

    partial class WellCurvesOperationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string QueryAlias = "QueryAlias";
        }
    }

    partial class WellHead
    {
        private static global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.ICollection<global::System.Type>> DeepCopyNonOwnedProps;
        private static global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.ICollection<global::System.Type>> TraverseRootProps;
        private string ibn1x0m6q8q9izpdlu4gjufu2m8h7;
        private string jlakk5z9hgd41_ovnlugi9_qldig0a0;
    }

    partial class WellHeadSeabedImpl
    {
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery bvd96rudxl_0yfmlvrr;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cxde846tu0d20curv7r;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery d73dfev8r3jg0m0az3x;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery h8jrh5xsoclc21zzsze;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery j0ntimbs_v_3n7sb_hu;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery o57xpshh2guvi42t9hv;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ovmsyjkk3k8yoy_0q3_;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r0yepd68kez20orpp_j;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel r6ps5j1b;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery rgbnrbg4l6qsoopxwtj;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s8a7ybkamhpx5eqtujq;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery sq60q3jodqdwqxawy87;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery udifsclflq3w6ohnial;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery vme2ndwrbeqx107dfhx;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery vtmt5ipba8g9sl7ye7v;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery z387gqrsz0l2vt0zt2x;
    }

    partial class WellHeadSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string AliasNamespace = "AliasNamespace";
        }
    }

    partial class WellOptimizerOperationSeabedImpl
    {
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery i26rwbd_5dux4zz4q34;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery pr4417of4thovg8eiz9;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel x54lwcmi;
    }

    partial class WellOptimizerOperationSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string TABLE_ALIAS = "TABLE_ALIAS";
        }
    }

    partial class WellStringSeabedImpl
    {
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery a6pgwpe_10_mmkhdh53;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery boiu71h25gjw8s3nmgj;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery d0wr_tqtcufmq1042_z;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel dh4sp856;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery g0537jz3dwnim9wrubl;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gmc95xideeqhn1syxwd;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery isw6rhhirhh_vz0_yzh;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery j_kc0aablztfgyi6jj9;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery jeejgnzm3ig7dcx2qe7;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery k9x9l7wex7gob2pr3lp;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery kjoj0how43c6qz73ksi;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery kx8ul4z4wmvgwq3l412;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery leixbislsad_vo9aucx;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery lvl5p0oiuxs13c5jgyz;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery m3x8zhdtri9votbrxkb;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery n75mdarvdezewt_xzpu;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery nr4ixi4hi8ch_530k1k;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery psv6x_iy49_rpdfq871;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery q1xuati7bb1p28a9cop;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery r4buw4a2_gq8j6fy497;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery rf8ss3h2oyxc_ml2y24;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s8fc3lza_2thj7tyyg_;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery twpover7veoe35yts7d;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ur06es3uk0qe2ql6wbh;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wtl40kj_wfuao1sj7xa;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery wugvu7qhtuj4b1a7js4;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x90g_hxckjtkl1knioo;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery xcup5scrypajna5s0ef;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery zh88mz7qq45eyu67pb3;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery zk0go8odgxhm7cku8ax;
    }

    partial class WellStringSeabedImplAccessor
    {
        private const string Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q = "Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q";
        private const string Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q = "Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q";
        private const string Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q = "Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q";
        private const string Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q = "Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q";
        private const string DownholeEquipmentInverseEntityName = "DownholeEquipmentInverseEntityName";
        private const string HydrateSeabed_ATTR_ID_TkALsYj4RFGyGFCnwazwHA = "HydrateSeabed_ATTR_ID_TkALsYj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_ATTR_ID_TkEKQYj4RFGyGFCnwazwHA = "HydrateSeabed_ATTR_ID_TkEKQYj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_ATTR_ID_TkFiEQvm7fGB8UBJuxfuUg = "HydrateSeabed_ATTR_ID_TkFiEQvm7fGB8UBJuxfuUg";
        private const string HydrateSeabed_ATTR_ID_TkM8eIj4RFGyGFCnwazwHA = "HydrateSeabed_ATTR_ID_TkM8eIj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_ATTR_ID_TkSQYpCUPNFB8UBJuxfuUg = "HydrateSeabed_ATTR_ID_TkSQYpCUPNFB8UBJuxfuUg";
        private const string HydrateSeabed_ATTR_ID_TkXuHgvn9PFB8UBJuxfuUg = "HydrateSeabed_ATTR_ID_TkXuHgvn9PFB8UBJuxfuUg";
        private const string HydrateSeabed_ATTR_ID_TkjCQgvn9PFB8UBJuxfuUg = "HydrateSeabed_ATTR_ID_TkjCQgvn9PFB8UBJuxfuUg";
        private const string HydrateSeabed_ATTR_ID_TklUgYj4RFGyGFCnwazwHA = "HydrateSeabed_ATTR_ID_TklUgYj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_TAG_ID_TkALsYj4RFGyGFCnwazwHA = "HydrateSeabed_TAG_ID_TkALsYj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_TAG_ID_TkEKQYj4RFGyGFCnwazwHA = "HydrateSeabed_TAG_ID_TkEKQYj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_TAG_ID_TkFiEQvm7fGB8UBJuxfuUg = "HydrateSeabed_TAG_ID_TkFiEQvm7fGB8UBJuxfuUg";
        private const string HydrateSeabed_TAG_ID_TkM8eIj4RFGyGFCnwazwHA = "HydrateSeabed_TAG_ID_TkM8eIj4RFGyGFCnwazwHA";
        private const string HydrateSeabed_TAG_ID_TkSQYpCUPNFB8UBJuxfuUg = "HydrateSeabed_TAG_ID_TkSQYpCUPNFB8UBJuxfuUg";
        private const string HydrateSeabed_TAG_ID_TkXuHgvn9PFB8UBJuxfuUg = "HydrateSeabed_TAG_ID_TkXuHgvn9PFB8UBJuxfuUg";
        private const string HydrateSeabed_TAG_ID_TkjCQgvn9PFB8UBJuxfuUg = "HydrateSeabed_TAG_ID_TkjCQgvn9PFB8UBJuxfuUg";
        private const string HydrateSeabed_TAG_ID_TklUgYj4RFGyGFCnwazwHA = "HydrateSeabed_TAG_ID_TklUgYj4RFGyGFCnwazwHA";
        private const string MeasurementsInverseEntityName = "MeasurementsInverseEntityName";
        private const string SectionsInverseEntityName = "SectionsInverseEntityName";
        private const string WellStringInverseAttributeName = "WellStringInverseAttributeName";
        private const string WellstringDownholeEquipmentRelName = "WellstringDownholeEquipmentRelName";
        private const string WellstringMeasurementsRelName = "WellstringMeasurementsRelName";
        private const string WellstringSectionsRelName = "WellstringSectionsRelName";
        private const string objectId = "objectId";
    }

    partial class WellStringSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q = "Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q";
            private const string Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q = "Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q";
            private const string Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg = "Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg";
            private const string Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q = "Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q";
            private const string Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q = "Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q";
            private const string Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ = "Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ";
            private const string CheckValveSetting_Choice_TAG_ID_QTowkA9CXRiFocwi9KiP1Q = "CheckValveSetting_Choice_TAG_ID_QTowkA9CXRiFocwi9KiP1Q";
            private const string EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg = "EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg";
            private const string FlowDirectionType_Choice_TAG_ID_QToqUgA9CXRiFocwi9KiP1Q = "FlowDirectionType_Choice_TAG_ID_QToqUgA9CXRiFocwi9KiP1Q";
            private const string NamedItem_Name_TAG_ID_Q3QKQwA9CXRiFocwi9KiP1Q = "NamedItem_Name_TAG_ID_Q3QKQwA9CXRiFocwi9KiP1Q";
            private const string Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg = "Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg";
            private const string TubingSectionsType_Choice_TAG_ID_Q57RMOhyRHHaScN2dvCFw1Q = "TubingSectionsType_Choice_TAG_ID_Q57RMOhyRHHaScN2dvCFw1Q";
            private const string objectId = "objectId";
        }
    }

    partial class WellTrajectorySeabedImplAccessor
    {
        private const string TableAlias0 = "TableAlias0";
    }

    partial class WellTrajectorySeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private const string TableAlias0 = "TableAlias0";
        }
    }
}
