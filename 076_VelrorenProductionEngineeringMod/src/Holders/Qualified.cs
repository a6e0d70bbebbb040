// Written for the build: constant holders that callers name with their namespace and that no
// part declares. Each constant is a name (of an entity, attribute, column, key or text) whose
// real value the model's hidden strings held; it stands here as its own member name.

namespace Velroren.Production.Engineering.Model
{
    // Used in FluidComponentSeabedImplAccessor.Generated.cs.
    internal static partial class Contracts
    {
        internal static partial class Helper
        {
            internal static partial class ModelEntityNames
            {
                internal const string FluidComponent = "FluidComponent";
            }
        }
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.BelowBbpGasZAndLiveOilViscosityConditions.cs.
    internal static partial class Standard
    {
        internal static partial class Tables
        {
            internal const string SINGLEPOINTCALIBRATION = "SINGLEPOINTCALIBRATION";
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    // Used in Model.SeawaterGradientsAndFluids.cs.
    internal static partial class Messages
    {
        internal static partial class ModelMessages
        {
            internal const string ERR_UPDATING_WELL_CHANGES = "ERR_UPDATING_WELL_CHANGES";
        }
    }

    // Used in Impl.Bv.Build.cs.
    internal static partial class ModelManager
    {
        internal const string AttributeAPI19BToRP43URI = "AttributeAPI19BToRP43URI";
        internal const string AttributeCarrierLongNameURI = "AttributeCarrierLongNameURI";
        internal const string AttributeCarrierNameURI = "AttributeCarrierNameURI";
        internal const string AttributeChargeDiameterURI = "AttributeChargeDiameterURI";
        internal const string AttributeChargeExplosiveCodeURI = "AttributeChargeExplosiveCodeURI";
        internal const string AttributeChargeExplosiveMassURI = "AttributeChargeExplosiveMassURI";
        internal const string AttributeChargeLinerURI = "AttributeChargeLinerURI";
        internal const string AttributeChargeLongNameURI = "AttributeChargeLongNameURI";
        internal const string AttributeChargeNameURI = "AttributeChargeNameURI";
        internal const string AttributeChargeNoURI = "AttributeChargeNoURI";
        internal const string AttributeDiameterURI = "AttributeDiameterURI";
        internal const string AttributeEntranceHoleDiameterZeroStandoffURI = "AttributeEntranceHoleDiameterZeroStandoffURI";
        internal const string AttributeLongNameURI = "AttributeLongNameURI";
        internal const string AttributeModifiedAPIEntranceHoleDiameterURI = "AttributeModifiedAPIEntranceHoleDiameterURI";
        internal const string AttributeModifiedAPIPenetrationURI = "AttributeModifiedAPIPenetrationURI";
        internal const string AttributeNominalShotDensityURI = "AttributeNominalShotDensityURI";
        internal const string AttributeOffsetAngleURI = "AttributeOffsetAngleURI";
        internal const string AttributeOpenPerforationsURI = "AttributeOpenPerforationsURI";
        internal const string AttributeReferenceAlphaURI = "AttributeReferenceAlphaURI";
        internal const string AttributeReferenceDOPURI = "AttributeReferenceDOPURI";
        internal const string AttributeScallopDepthURI = "AttributeScallopDepthURI";
        internal const string AttributeSectionICasingThicknessURI = "AttributeSectionICasingThicknessURI";
        internal const string AttributeSectionIEntranceHoleDiameterURI = "AttributeSectionIEntranceHoleDiameterURI";
        internal const string AttributeSectionIStandOffURI = "AttributeSectionIStandOffURI";
        internal const string AttributeSectionITotalPenetrationURI = "AttributeSectionITotalPenetrationURI";
        internal const string AttributeShotDensityURI = "AttributeShotDensityURI";
        internal const string AttributeStandOffURI = "AttributeStandOffURI";
        internal const string AttributeUseAPI19BToRP43URI = "AttributeUseAPI19BToRP43URI";
        internal const string AttributeWebThicknessURI = "AttributeWebThicknessURI";
        internal const string PerforationGunSeabedEntityURI = "PerforationGunSeabedEntityURI";
    }

    // Used in ResultsHelper.VisualizationFiles.cs (the unit and type of unitless result items).
    internal static partial class Constants
    {
        internal static partial class UnitName
        {
            internal const string none = "none";
        }
    }

    // Used in CalibrationFactorDataSeabedImplAccessor.cs.
    internal static partial class Streamline
    {
        internal static partial class Transformation
        {
            internal static partial class CalibrationFactorTransformation
            {
                internal const string TARGET_TYPE = "TARGET_TYPE";
            }
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    // Used in EmulsionPointSeabedImplAccessor.cs.
    internal static partial class Constants
    {
        internal const string BackingEntityId = "BackingEntityId";
        internal const string BackingParentEntityId = "BackingParentEntityId";
        internal const string BackingRootEntityId = "BackingRootEntityId";
        internal const string BackingTypeName = "BackingTypeName";
        internal const string ERDMSId = "ERDMSId";
        internal const string ModelStateProperty = "ModelStateProperty";
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit
{
    // Used in BoreholeHeatTransferValidator.cs.
    internal static partial class OdtToolkit
    {
        internal static partial class Schema
        {
            internal static partial class Borehole
            {
                internal static partial class BoreholeSchemaWH
                {
                    internal const string NM_ATTR_AmbientTemperature = "NM_ATTR_AmbientTemperature";
                    internal const string NM_ATTR_CasingLength = "NM_ATTR_CasingLength";
                    internal const string NM_ATTR_GroundDensity = "NM_ATTR_GroundDensity";
                    internal const string NM_ATTR_MeasuredDistance = "NM_ATTR_MeasuredDistance";
                    internal const string NM_ATTR_TvdAxisOffsetSE = "NM_ATTR_TvdAxisOffsetSE";
                    internal const string NM_ATTR_UValue = "NM_ATTR_UValue";
                }
            }
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    // Used in SinglePointCalibrationSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class AbstractEntity
    {
        internal const string TypeAttrib = "TypeAttrib";
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    // Used in Zone.cs.
    internal static partial class Constants
    {
        internal static partial class ApiExceptionMessages
        {
            internal const string FLUID_TYPE_DOES_NOT_MATCH_MODEL_FLUIDTYPE = "FLUID_TYPE_DOES_NOT_MATCH_MODEL_FLUIDTYPE";
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    // Used in WellHeadSeabedImplAccessor.MakeQueryFromCriteria.cs.
    internal static partial class AttributeSchema
    {
        internal static partial class WellHead2
        {
            internal static partial class AlhanatiCheck
            {
                internal const string Value = "Value";
            }
            internal static partial class AmbientTemperature
            {
                internal const string Value = "Value";
            }
            internal static partial class Comments
            {
                internal const string Value = "Value";
            }
            internal static partial class GasFlowRate
            {
                internal const string Value = "Value";
            }
            internal static partial class GasSpecificGravity
            {
                internal const string Value = "Value";
            }
            internal static partial class IsBuiltinTemplate
            {
                internal const string Value = "Value";
            }
            internal static partial class IsInjectionThroughOuterTubing
            {
                internal const string Value = "Value";
            }
            internal static partial class IsMultiPointing
            {
                internal const string Value = "Value";
            }
            internal static partial class IsTemplate
            {
                internal const string Value = "Value";
            }
            internal static partial class LiquidFlowRate
            {
                internal const string Value = "Value";
            }
            internal static partial class MassFlowRate
            {
                internal const string Value = "Value";
            }
            internal static partial class MaximumInjectionRate
            {
                internal const string Value = "Value";
            }
            internal static partial class MinValveInjectionDP
            {
                internal const string Value = "Value";
            }
            internal static partial class MinimumInjectionRate
            {
                internal const string Value = "Value";
            }
            internal static partial class OverrideCorrosion
            {
                internal const string Value = "Value";
            }
            internal static partial class SurfaceGasPressure
            {
                internal const string Value = "Value";
            }
            internal static partial class SurfaceGasTemperature
            {
                internal const string Value = "Value";
            }
            internal static partial class TargetInjectionRate
            {
                internal const string Value = "Value";
            }
            internal static partial class TempCorrectionStartingDepth
            {
                internal const string Value = "Value";
            }
            internal static partial class TemperatureCorrection
            {
                internal const string Value = "Value";
            }
            internal static partial class TestRackTemperature
            {
                internal const string Value = "Value";
            }
            internal static partial class TuningFactor
            {
                internal const string Value = "Value";
            }
            internal static partial class UseGasliftValve
            {
                internal const string Value = "Value";
            }
            internal static partial class WellheadDepth
            {
                internal const string Value = "Value";
            }
        }
    }

    // Used in DistributedCompletionModelSeabedImplAccessor.GravelPackSkinToLocationXPosConditions.cs.
    internal static partial class OperatorFunctions
    {
        internal const string CONDITIONAL = "CONDITIONAL";
    }

    // Used in UnstructureDataItemSeabedImplAccessor.cs.
    internal static partial class ParameterMode
    {
        internal const string IN = "IN";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Used in BoreholeHeatTransferValidator.cs.
    internal static partial class Event
    {
        internal static partial class Connection
        {
            internal static partial class DistributedTrajectoryGradient
            {
                internal const string NM_ATTR_GradientType = "NM_ATTR_GradientType";
            }
        }
    }

    // Used in SinglePointCalibrationSeabedImpl.ScpQueries.cs.
    internal static partial class IApiConstantDefinition
    {
        internal const string SCP_CALFACTORS_SEA_BED_Field = "SCP_CALFACTORS_SEA_BED_Field";
        internal const string SCP_MIDPOINT_DIA_SEA_BED_OP_Field = "SCP_MIDPOINT_DIA_SEA_BED_OP_Field";
        internal const string SCP_MIDPT_DENSITY_SEABED_OP_Field = "SCP_MIDPT_DENSITY_SEABED_OP_Field";
        internal const string SCP_MIDPT_HLDP_SEA_BED_OP_Field = "SCP_MIDPT_HLDP_SEA_BED_OP_Field";
        internal const string SCP_MIDPT_VELOCITY_SEA_BED_OP_Field = "SCP_MIDPT_VELOCITY_SEA_BED_OP_Field";
    }

    // Used in WellHeadSeabedImplAccessor.GasLiftAndTemplateConditions.cs.
    internal static partial class StarfishSeabed
    {
        internal static partial class Entities
        {
            internal static partial class NDOUBLEEntity
            {
                internal static partial class NDOUBLESchemaEntity
                {
                    internal static partial class Attributes
                    {
                        internal const string DoubleValue_qname = "DoubleValue_qname";
                    }
                }
            }
            internal static partial class NINTEGERBOOLEANEntity
            {
                internal static partial class NINTEGERBOOLEANSchemaEntity
                {
                    internal static partial class Attributes
                    {
                        internal const string Value_qname = "Value_qname";
                    }
                }
            }
            internal static partial class NVARCHAR3Entity
            {
                internal static partial class NVARCHAR3SchemaEntity
                {
                    internal static partial class Attributes
                    {
                        internal const string TextValue_qname = "TextValue_qname";
                    }
                }
            }
            internal static partial class WellHeadSeabedEntity
            {
                internal const string QualifiedName = "QualifiedName";
            }
        }
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
    // Used in PIModel.cs, VogelModel.cs.
    internal static partial class UIText
    {
        internal const string PIModelTitle = "PIModelTitle";
        internal const string VogelModelTitle = "VogelModelTitle";
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Used in ESPTestParameterDefaultValueProvider.cs.
    internal static partial class Constants
    {
        internal const string ESP_Frequency = "ESP_Frequency";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.GorFactorConditionFromExecutionLog.cs.
    internal static partial class EntityName
    {
        internal const string ExecutionLogRecord = "ExecutionLogRecord";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.GorFactorConditionFromExecutionLog.cs.
    internal static partial class Key
    {
        internal const string Id = "Id";
    }

    // Used in Borehole.cs.
    internal static partial class Modelstrings
    {
        internal const string AdvancedBoreholeAssumptions_A1 = "AdvancedBoreholeAssumptions_A1";
        internal const string GetLongestTubingString_No_Long_String_Exists = "GetLongestTubingString_No_Long_String_Exists";
        internal const string GetShortestTubingString_No_short_string_exists = "GetShortestTubingString_No_short_string_exists";
        internal const string GetTubularSections_Tubing_HolderType_Type_is_not_supported = "GetTubularSections_Tubing_HolderType_Type_is_not_supported";
        internal const string InitName_casing = "InitName_casing";
        internal const string InitName_tubing = "InitName_tubing";
        internal const string InnerTubingManager_Borehole_does_not_have_inner_tubing = "InnerTubingManager_Borehole_does_not_have_inner_tubing";
        internal const string OuterTubingManager_Borehole_does_not_have_outer_tubing = "OuterTubingManager_Borehole_does_not_have_outer_tubing";
        internal const string default_Borehole_2 = "default_Borehole_2";
    }

    // Used in CalibrationPointSeabedImpl.cs.
    internal static partial class PropertyNames
    {
        internal const string COLLECTION_ID = "COLLECTION_ID";
        internal const string Comment = "Comment";
        internal const string ID = "ID";
        internal const string Pressure = "Pressure";
        internal const string PressureGauge = "PressureGauge";
        internal const string Temperature = "Temperature";
        internal const string Value = "Value";
    }

    // Used in WellCalibrationPublishResults.cs.
    internal static partial class StandardDomainStrings
    {
        internal const string WellCalibrationError_badValueParse = "WellCalibrationError_badValueParse";
    }

    // Used in InletOutletTestParameters.cs.
    internal static partial class UnitStrings
    {
        internal const string Pressure = "Pressure";
        internal const string Temperature = "Temperature";
    }

    // Used in SinglePointCalibrationSeabedImplAccessor.GorFactorConditionFromExecutionLog.cs.
    internal static partial class VariableName
    {
        internal const string IdExecutionLogRecordRelation = "IdExecutionLogRecordRelation";
    }
}
