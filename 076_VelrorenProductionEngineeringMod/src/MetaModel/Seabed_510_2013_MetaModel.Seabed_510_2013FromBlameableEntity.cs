namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
#region Namespace imports
using System;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Exceptions;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Messages.Managed;
using Velroren.Production.Engineering.EngineService.Client.CLR;
using Velroren.Production.Engineering.Simulation.PVTServicesWrapper;
#endregion
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        // ***************************************************
        // For internal usage only
        // ***************************************************
        private void BuildEntity_0000Seabed_510_2013()
        {
            // Define Entity 
            EntityDefinitionBase entityDefinition = new Entity(this, EntityNames.Seabed_510_2013, GetEntity(EntityNames.BlameableEntity), false, string.Empty, EntityModifier.FINAL, EntityScope.PUBLIC);

            // Define Attributes.
            entityDefinition.SetAttributes(
                      new IAttributeDefinition[] {
                            new Attribute(entityDefinition, AttributeNames.QuestionId, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.QuestionId_TypeID, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.Seabed_FactorCor_Initial, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.BuiltIn, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, AttributeNames.BuiltIn,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDescription, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_TypeID, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_Version, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnitsDefaultValueID, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_ProductID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_HardwareKeyHash, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_ModeID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_TestDataSetSerial, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_Timestamp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_UTCTimestamp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_CachedAtTime, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_CachedAtTimeUTC, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_UserID, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_UserCachedAtTimeUTC, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_CacheServerInstanceID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUnits_RequestClientHostName, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterLowerRangeLimit, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterUpperRangeLimit, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterTolerance, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_TypeID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_Version, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_HardwareKeyHash, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_ModeID, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_TestDataSetSerial, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_Timestamp, QueryDataTypes.INTEGER, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.COLUMN_DEFAULT_VALUE, "0", ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_UTCTimestamp, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_CachedAtTimeUTC, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, SchemaElementType.ATTRIBUTE,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ConfigurableParams_CableTypeID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ConfigurableParams_CableThicknessID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ElectricalAmpacityQuestionValueID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.FluidDependentAmpacityQuestionValueID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.FluidDependentAttenuationQuestionValueID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.OverallHeatTransferCoefficientQuestionValueID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.OverallHeatTransferCoefficient_FinalQuestionValueID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.Unit_BasicID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER }),
                            new Attribute(entityDefinition, AttributeNames.ParameterDataType_ProductID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, string.Empty,
                          new object[] { ExtendedObjectTags.ExtendedObjectTag_COLUMN_NAME, 0, ExtendedObjectTags.CHANGEABLE, ChangeableType.NOT_CHANGEABLE_BY_USER })
                      }, GetEntity(EntityNames.BlameableEntity).Attributes);

            // Define Entity Keys
            entityDefinition.SetKeys(
                        new EntityKey(AttributeNames.QuestionId, EntityKeyType.PRIMARY, 
                             entityDefinition.GetAttribute(AttributeNames.QuestionId)),
                        new IEntityKey[] {}, 
                        new IEntityKey[] {
                        new EntityKey(AttributeNames.ConfigurableParams_CableTypeID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ConfigurableParams_CableTypeID)),
                        new EntityKey(AttributeNames.ConfigurableParams_CableThicknessID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ConfigurableParams_CableThicknessID)),
                        new EntityKey(AttributeNames.ElectricalAmpacityQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ElectricalAmpacityQuestionValueID)),
                        new EntityKey(AttributeNames.ElectricalAttenuationQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ElectricalAttenuationQuestionValueID)),
                        new EntityKey(AttributeNames.FluidDependentAmpacityQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.FluidDependentAmpacityQuestionValueID)),
                        new EntityKey(AttributeNames.ElectricalAmpacity_FinalQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ElectricalAmpacity_FinalQuestionValueID)),
                        new EntityKey(AttributeNames.FluidDependentAttenuationQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.FluidDependentAttenuationQuestionValueID)),
                        new EntityKey(AttributeNames.OverallHeatTransferCoefficientQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.OverallHeatTransferCoefficientQuestionValueID)),
                        new EntityKey(AttributeNames.OverallHeatTransferCoefficient_FinalQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.OverallHeatTransferCoefficient_FinalQuestionValueID)),
                        new EntityKey(AttributeNames.ParameterUnits_ProductID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.Unit_BasicID)),
                        new EntityKey(AttributeNames.ParameterDataType_ProductID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ParameterDataType_ProductID)),
                        new EntityKey(AttributeNames.ElectricalAttenuation_FinalQuestionValueID, EntityKeyType.FOREIGN, 
                              entityDefinition.GetAttribute(AttributeNames.ElectricalAttenuation_FinalQuestionValueID))
                      });

            // Define Relationships
            entityDefinition.SetRelationships(
                      new IRelationship[] {
                          new Relationship(this, AttributeNames.ConfigurableParams_CableTypeID, false, string.Empty, 
                              RelationshipType.AGGREGATION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, EntityNames.ConfigurableParameters_20131, AttributeNames.QuestionId, false, false),
                          new Relationship(this, AttributeNames.ConfigurableParams_CableThicknessID, false, string.Empty, 
                              RelationshipType.AGGREGATION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[1], Cardinality.ZERO_OR_ONE, EntityNames.ConfigurableParameters_20131, AttributeNames.QuestionId, false, false),
                          new Relationship(this, AttributeNames.ElectricalAmpacityQuestionValueID, false, string.Empty, 
                              RelationshipType.AGGREGATION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[2], Cardinality.ZERO_OR_ONE, EntityNames.QuestionValuesABC_20130, AttributeNames.QuestionId, false, false),
                          new Relationship(this, AttributeNames.FluidDependentAmpacityQuestionValueID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[4], Cardinality.ZERO_OR_ONE, EntityNames.QuestionValuesABCD_20130, AttributeNames.QuestionId, true, false),
                          new Relationship(this, AttributeNames.FluidDependentAttenuationQuestionValueID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[6], Cardinality.ZERO_OR_ONE, EntityNames.QuestionValuesAB_2013, AttributeNames.QuestionId, false, true),
                          new Relationship(this, AttributeNames.OverallHeatTransferCoefficientQuestionValueID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[7], Cardinality.ZERO_OR_ONE, EntityNames.QuestionValuesAB_2013, AttributeNames.QuestionId, false, true),
                          new Relationship(this, AttributeNames.OverallHeatTransferCoefficient_FinalQuestionValueID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[8], Cardinality.ZERO_OR_ONE, EntityNames.QuestionValuesAB_2013, AttributeNames.QuestionId, false, true),
                          new Relationship(this, AttributeNames.ParameterUnits_ProductID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[9], Cardinality.ZERO_OR_ONE, EntityNames.Product, AttributeNames.QuestionId, false, true),
                          new Relationship(this, AttributeNames.Seabed_FactorCor_Initial, true, string.Empty, 
                              RelationshipType.ASSOCIATION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, new EntityKey(AttributeNames.Seabed_FactorCor_Initial, EntityKeyType.FOREIGN, new IAttributeDefinition[] {}), Cardinality.ZERO_OR_ONE, EntityNames.BlameableEntity, AttributeNames.QuestionId, false, false),
                          new Relationship(this, AttributeNames.ParameterDataType_ProductID, false, string.Empty, 
                              RelationshipType.COMPOSITION,
                              Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[10], Cardinality.ZERO_OR_ONE, EntityNames.Product, AttributeNames.QuestionId, false, true)
                      }, GetEntity(EntityNames.BlameableEntity).Relationships);
            // Add this entity Definition to the IModel
            AddEntity(EntityNames.Seabed_510_2013, entityDefinition);
        }
    }
}
