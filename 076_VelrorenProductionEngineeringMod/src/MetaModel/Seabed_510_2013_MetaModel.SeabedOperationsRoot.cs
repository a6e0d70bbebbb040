/*
 * Builds the metadata for three entities, each in its own method, and registers each one with this
 * model under its name. Each method follows the same order: construct the entity with its base
 * entity, set attributes, set keys, set relationships, then call AddEntity. Two of the entities
 * call GetEntity for the "IdentifiedObject" or "ReferenceData" entity, so those must already be
 * registered in this model before these methods run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// SeabedOperationsRoot is FINAL and extends IdentifiedObject, adding one attribute and one
		/// outgoing relationship to what it inherits.
		/// </summary>
		private void DefineSeabedOperationsRootEntity()
		{
			// The base entity is looked up by name here and again in the calls below, so every
			// lookup must find the same registered IdentifiedObject definition.
			EntityDefinitionBase entity = new Entity(this, "SeabedOperationsRoot", this.GetEntity("IdentifiedObject"), false, "Root of the Seabed 510 entity", EntityModifier.FINAL, EntityScope.GLOBAL);
			// The attributes after the type, optionality and description are passed as alternating
			// property names and values, here maxLength and revChangeability; the second argument
			// supplies the attributes inherited from the base.
			entity.SetAttributes(new IAttributeDefinition[] {
				new Attribute(entity, "classDiscriminator", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "The classifier used to discriminate classes.", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE)
			}, this.GetEntity("IdentifiedObject").Attributes);
			// The "id" attribute is not declared above, so the primary key relies on it being
			// among the inherited attributes; SetAttributes must therefore run before this lookup.
			entity.SetKeys(new EntityKey("id", EntityKeyType.PRIMARY, entity.GetAttribute("id")), new EntityKey[0], new EntityKey[] {
				new EntityKey("classDiscriminator", EntityKeyType.FOREIGN, entity.GetAttribute("classDiscriminator"))
			});
			// The relationship points at IdentifiedObject by its "id" attribute, with zero-or-more
			// cardinality at both ends.
			entity.SetRelationships(new IRelationship[] {
				new Relationship(this, "classifier", true, "Root of the Seabed 510", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, entity, new EntityKey("classifier", EntityKeyType.FOREIGN), Cardinality.ZERO_OR_MORE, "IdentifiedObject", "id", false, false)
			}, this.GetEntity("IdentifiedObject").Relationships);
			this.AddEntity("SeabedOperationsRoot", entity);
		}
		
		/// <summary>
		/// SOTemperature extends ReferenceData and adds only a mandatory, read-only
		/// organisationRD_ID tagged with SeabedOperationsRoot as its associated entity.
		/// </summary>
		private void DefineSOTemperatureEntity()
		{
			EntityDefinitionBase entity = new Entity(this, "SOTemperature", this.GetEntity("ReferenceData"), false, "The temperature at a specified depth or time", EntityModifier.INSTANTIABLE, EntityScope.GLOBAL);
			entity.SetAttributes(new IAttributeDefinition[] {
				new Attribute(entity, "organisationRD_ID", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "The unique identifier for SOTemperature", "maxLength", 0, "associatedEntityName", "SeabedOperationsRoot", "revChangeability", ChangeableType.READ_ONLY)
			}, this.GetEntity("ReferenceData").Attributes);
			// The composite primary key combines referenceDataID, effectiveFromDate and segmentId,
			// none of which is declared in this method, so all three must come from the
			// ReferenceData attributes.
			entity.SetKeys(new EntityKey("referenceDataID", EntityKeyType.PRIMARY, entity.GetAttribute("referenceDataID"), entity.GetAttribute("effectiveFromDate"), entity.GetAttribute("segmentId")), new EntityKey[0], new EntityKey[] {
				new EntityKey("IdentifiedObject", EntityKeyType.FOREIGN, entity.GetAttribute("referenceDataID"), entity.GetAttribute("organisationRD_ID")),
				new EntityKey("parentToken", EntityKeyType.FOREIGN, entity.GetAttribute("parentSegmentId"), entity.GetAttribute("parentVersion"))
			});
			// No relationships of its own are added; only those of ReferenceData are passed on.
			entity.SetRelationships(new IRelationship[0], this.GetEntity("ReferenceData").Relationships);
			this.AddEntity("SOTemperature", entity);
		}
		
		/// <summary>
		/// SOWellReferenceData stands alone: it has no base entity and declares all of its ten
		/// attributes itself.
		/// </summary>
		private void DefineSOWellReferenceDataEntity()
		{
			// Passing null as the base means nothing is inherited, which is why empty arrays are
			// passed for the inherited attributes, keys and relationships below.
			EntityDefinitionBase entity = new Entity(this, "SOWellReferenceData", null, false, "Well reference data", EntityModifier.INSTANTIABLE, EntityScope.GLOBAL);
			entity.SetAttributes(new IAttributeDefinition[] {
				new Attribute(entity, "referenceDataID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "The unique identifier for the reference data element", "maxLength", 0, "revChangeability", ChangeableType.READ_ONLY),
				new Attribute(entity, "organisationRD_ID", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "The unique identifier for an organisation", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "userEmail", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "The user's email address", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "editDate", QueryDataTypes.DATE, Optionality.OPTIONAL, "The date and time that the user last edited the reference data", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "sourceInformation", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Source Information", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "fieldName", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "The name of the field", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "modelVersion", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "The name of the version of the model (only used for reference data sets in the Seabed model)", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "parentToken", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "parentToken", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "segmentId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "segmentId", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE),
				new Attribute(entity, "version", QueryDataTypes.INTEGER, Optionality.MANDATORY, "The version of the reference data", "maxLength", 0, "revChangeability", ChangeableType.READ_WRITE)
			}, new IAttributeDefinition[0]);
			// No primary key is given, and both key arrays are empty.
			entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
			entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
			this.AddEntity("SOWellReferenceData", entity);
		}
	}
}
