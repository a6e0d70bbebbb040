/*
 * Builds the metadata definition of EightPointsEntity, a point record that extends PointEntity,
 * and registers it in this meta model under that name. The method first creates the entity against
 * the PointEntity definition. It then attaches its own attributes together with PointEntity's,
 * declares keys that refer to columns from both sets, and adds a composition relationship that
 * reuses the first foreign key. Each step reads state set by the step before it, so the calls must
 * stay in this order.
 */
using System;
using System.CodeDom.Compiler;
using System.Dynamic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel: ModelBase
    {
        /// <summary>
        /// Takes no input and returns nothing; its effect is the registration done by the AddEntity
        /// call at the end. It looks up PointEntity by name three times, so that definition must
        /// already be retrievable from GetEntity when this runs. Otherwise the reads of its
        /// Attributes and Relationships below cannot succeed.
        /// </summary>
        void _INIT_ENTITIES_16()
        {
			// The entity is created with the PointEntity definition, the FINAL modifier and
			// PROJECT scope. The name string has to match the one passed to AddEntity at the end,
			// since lookups such as GetEntity go by name.
			EntityDefinitionBase entity = new Entity(this,"EightPointsEntity",  GetEntity ("PointEntity"), false, "",EntityModifier.FINAL, EntityScope.PROJECT);

            // Every attribute here is optional and carries its options as name and value pairs,
            // with Default set to 0 and ChangeableType set to LIMITED. Three of the INTEGER
            // attributes add a decisionSourceIdentifiers pair between those two. The NVARCHAR
            // attributes percentOfrDPdZIsUsed and threshold pass
            // DefaultValueBehaviour.EMPTY_STRING where the others pass an empty string. None of
            // Id, OwnerId, ConfigurationRecordId or the Pipesim attributes named by the keys below
            // is declared in this list, so they have to resolve through the PointEntity attributes
            // given as the second argument.
            entity.SetAttributes(new IAttributeDefinition[] {
				new Attribute(entity,"z6PerCent", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z5PerCent", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z570", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z2110", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z1325", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"pncmJoinFieldName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z1030", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"percentOfrDPdZIsUsed", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,DefaultValueBehaviour.EMPTY_STRING ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z150", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"threshold", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,DefaultValueBehaviour.EMPTY_STRING ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z2445", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z199", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z690", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z6105", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"pncmJoinFieldType", QueryDataTypes.INTEGER, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "decisionSourceIdentifiers" ,"eSTIMATED", "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"t2110", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"t1030", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"t1325", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"t1950", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k12075", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k10175", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"mdr", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z150225Whp8625Wp", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"axialLoad", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k7625", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"zCsgInterval", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z50950", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"t1314", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z2425", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z6775", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z1950", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z10230100", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k951100Csg", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"waveCurrentCombo", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"csgCasing", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k1314", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k1324", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z13supportedLbTfm25Csg", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z5950", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"velrorenStressTornadoType", QueryDataTypes.INTEGER, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "decisionSourceIdentifiers" ,"notAssigned", "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z105135", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k10175Csg", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k1950", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z1314", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"stressTornado", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k330", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k440", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"swProblemsPressureExceeded", QueryDataTypes.INTEGER, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "decisionSourceIdentifiers" ,"rLE_APPROVED", "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k8625", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"k13supportedLbTfm25Csg", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"z9030", QueryDataTypes.DOUBLE, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED}),
				new Attribute(entity,"dataPointEntityId", QueryDataTypes.INTEGER, Optionality.OPTIONAL,"" ,new Object[]{ "Default", (int)0, "ChangeableType", ChangeableType.LIMITED})},
                    GetEntity("PointEntity").Attributes);
            // This call must come after SetAttributes, because every key resolves its columns
            // through entity.GetAttribute, and the inherited columns only exist on the entity once
            // that call has run. The primary key is Id, the second argument is an empty key array,
            // and the foreign keys follow. SimulationId is the one composite key, spanning
            // PipesimSimulationId and then PipesimScenarioId. PointEntityId is placed first
            // because the relationship below reads ForeignKeys[0].
            entity.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {entity.GetAttribute("Id")}), new IEntityKey[]{},
                new IEntityKey[]
                {
                    new EntityKey("PointEntityId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("dataPointEntityId")}),
                    new EntityKey("SimulationId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("PipesimSimulationId"),entity.GetAttribute("PipesimScenarioId")}),
                    new EntityKey("SavedFileId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("PipesimFileParsingSummaryId")}),
                    new EntityKey("PipesimFileParsingSummaryId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("PipesimFileParsingSummaryId")}),
                    new EntityKey("PipesimScenarioId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("PipesimScenarioId")}),
                    new EntityKey("ProfileId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("PipesimProfileId")}),
                    new EntityKey("OwnerId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("OwnerId")}),
                    new EntityKey("ConfigurationRecordId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {entity.GetAttribute("ConfigurationRecordId")})
                }
                );

            // Declares a composition named PointEntityId, with ZERO_OR_MORE on this entity's side
            // and ZERO_OR_ONE on the other. It binds to the first foreign key, the one on
            // dataPointEntityId, and targets the Id of DataPointEntity. Moving another key to the
            // front of the foreign-key array above would bind this relationship to a different
            // column. PointEntity's relationships are passed in as well, in the same way as its
            // attributes.
            entity.SetRelationships(new Relationship[]{
                new Relationship(this,"PointEntityId",false,"",RelationshipType.COMPOSITION,Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "DataPointEntity", "Id", false, true)
                }, GetEntity("PointEntity").Relationships);

            // Registers the finished definition last, after its attributes, keys and relationships
            // are all set. The name used here must stay identical to the one given to the
            // constructor.
            AddEntity("EightPointsEntity", entity);
        }
    }
}
