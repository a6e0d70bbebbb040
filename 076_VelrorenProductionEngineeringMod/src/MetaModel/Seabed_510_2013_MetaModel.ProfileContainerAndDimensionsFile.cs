/*
 * Builds two entity definitions for this metamodel, each created, given attributes, keys and
 * relationships, and then registered through AddEntity under the identifier string it was
 * constructed with. The Container entity is abstract and public, and reuses the attributes and
 * relationships of the "Object" entity, so "Object" must already be registered when
 * CreateProfileContainerEntity runs. The dimensions-file entity is instantiable and global, with
 * no base entity and nothing inherited. In both methods SetAttributes must come before SetKeys,
 * because the keys fetch their attributes by name with GetAttribute.
 */
#pragma warning disable 109
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel{

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase{

		private void CreateProfileContainerEntity()
		{
			// The third argument makes "Object" the base entity, so it can only be instantiated
			// through entities derived from it.
			EntityDefinitionBase entity = new Entity(this, "brdigvhzjdrf1j7w7ezozpa", GetEntity("Object"), false, "Container", EntityModifier.ABSTRACT, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope)(EntityScope.PUBLIC));
			// Object's attribute set is passed as the second argument, next to the four attributes
			// declared here.
			entity.SetAttributes(new IAttributeDefinition[]{
				new Attribute(entity, "Version", QueryDataTypes.NVARCHAR, Optionality.MANDATORY, "Version of this subsea profile", new object[]{"MinLength", (global::System.Int32)(0), "Description", "", "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)}),
				new Attribute(entity, "GUID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "GUID", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)}),
				new Attribute(entity, "Id", QueryDataTypes.INTEGER, Optionality.MANDATORY, "Id", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.NonChangeable)}),
				new Attribute(entity, "Name", QueryDataTypes.NVARCHAR, Optionality.MANDATORY, "Name of the Container", new object[]{"MinLength", (global::System.Int32)(0), "Description", "Names of containers can be changed by the user", "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)})},
				GetEntity("Object").Attributes);

			// The primary key is Id alone, and the two empty arrays leave the other key sets
			// empty.
			entity.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entity.GetAttribute("Id")}), new IEntityKey[0], new IEntityKey[0]);
			// Container declares no relationships of its own and passes on those of Object.
			entity.SetRelationships(new IRelationship[0], GetEntity("Object").Relationships);
			
			// The registration key repeats the identifier given to the constructor; the two
			// strings have to match.
			AddEntity("brdigvhzjdrf1j7w7ezozpa", entity);
		}


		private void CreateProfileDimensionsFileEntity()
		{
			// The null base means this entity inherits no attributes or relationships.
			EntityDefinitionBase entity = new Entity(this, "fzbpso9hn7myrb_8y12idre5z8p", null, false, "External (extensional) file of subsea profile dimensions -SSBD 5.10 2013", EntityModifier.INSTANTIABLE, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope)(EntityScope.GLOBAL));
			entity.SetAttributes(new IAttributeDefinition[]{
				new Attribute(entity, "Description", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Brief textual description of files contents", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)}),
				new Attribute(entity, "File version", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Version identification for the file", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)}),
				new Attribute(entity, "File name", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "For reference only and not used by PIPESIM", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)}),
				new Attribute(entity, "Dimension count", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Internal use only", new object[]{"MinLength", (global::System.Int32)(0), "ChangeableType", (ChangeableType)(ChangeableType.ControlChangeableParameter)})},
				new IAttributeDefinition[0]);

			// The key is named "File version" but combines File version and Description, so two
			// files with the same version and different descriptions count as distinct.
			entity.SetKeys(new EntityKey("File version", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entity.GetAttribute("File version"), entity.GetAttribute("Description")}), new IEntityKey[0], new IEntityKey[0]);
			entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
			
			AddEntity("fzbpso9hn7myrb_8y12idre5z8p", entity);
		}
	}
}
#pragma warning restore 109
