/*
 * Builds four entity definitions in the Seabed_510_2013 metamodel and registers each one by name
 * with AddEntity. Every method follows the same steps: it constructs an Entity over a parent
 * looked up with GetEntity, sets its own attributes plus the parent's, sets its keys, sets its
 * relationships plus the parent's, and then registers the entity. Keys are built from attributes
 * fetched by name, so SetAttributes must run before SetKeys. Three of the entities are looked up
 * from MaterialItem, MaterialProperty or AccessoriesMaterial, so those must already be registered
 * when the methods run. AccessoriesMaterial in particular must be added before
 * AccessoriesMaterialItem and AccessoriesMaterial2AccessoriesMaterialRelationship are defined.
 */
#pragma warning disable 1591
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
   using System;

   using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		private void DefineCompositeKeyEntity()
		{
			// AccessoriesMaterial is the only entity in these methods marked INSTANTIABLE; the two
			// entities that extend it are marked FINAL.
			EntityDefinitionBase entity=  new Seabed_510_2013_MetaModel.Entity( this, "AccessoriesMaterial", base.GetEntity( "MaterialItem" ), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.INSTANCE );

			// The only attribute declared here is a mandatory, FIXED VARCHAR named OBJECTID. GID,
			// StandardKeyDB, IdentificationDB, MaterialItemGID and MaterialItemOBJECTID are
			// fetched by name in the keys below, so they have to come from the MaterialItem
			// attribute list passed as the second argument.
			entity.SetAttributes( new IAttributeDefinition [] { 
			new Seabed_510_2013_MetaModel.Attribute( entity, "OBJECTID", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "#Identity between Object and Relationship table#", "Length", 0, "IndexRequired", "MaterialItem", "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.FIXED  )
			 }, GetEntity( "MaterialItem" ).Attributes );

			// The primary key is named GID but spans three attributes. The second argument is an
			// empty key array. The third holds two foreign keys: one pairs GID with OBJECTID, and
			// the other pairs MaterialItemGID with MaterialItemOBJECTID for the link to
			// MaterialItem.
			entity.SetKeys(
			   new Seabed_510_2013_MetaModel.EntityKey( "GID",
						  EntityKeyType.PRIMARY,
						  new IAttributeDefinition []
						  {
							  entity.GetAttribute("GID"),							entity.GetAttribute("StandardKeyDB"),							entity.GetAttribute("IdentificationDB")						  }
					),
			  new IEntityKey [0],
			   new IEntityKey []
			   {								   new Seabed_510_2013_MetaModel.EntityKey( "AccessoriesMaterialIdentitykey",
									EntityKeyType.FOREIGN,
									new IAttributeDefinition []
									{
										entity.GetAttribute("GID"),										entity.GetAttribute("OBJECTID")									}
								),								   new Seabed_510_2013_MetaModel.EntityKey( "AccessoriesMaterialForeignKey_MaterialItem",
									EntityKeyType.FOREIGN,
									new IAttributeDefinition []
									{
										entity.GetAttribute("MaterialItemGID"),										entity.GetAttribute("MaterialItemOBJECTID")									}
								),				}
						);

			// The entity declares no relationships of its own and takes only those of
			// MaterialItem.
			entity.SetRelationships( new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship [0], GetEntity( "MaterialItem" ).Relationships );

		    // The registration name matches the name given to the constructor, and the two methods
		    // that extend this entity look it up under that same string.
		    AddEntity( "AccessoriesMaterial", entity );
		}
		private void DefineRestrictedEntity()
		{
			// AccessoriesMaterialItem extends AccessoriesMaterial rather than MaterialItem, so it
			// receives the attribute and relationship lists that AccessoriesMaterial built in
			// turn.
			EntityDefinitionBase entity=  new Seabed_510_2013_MetaModel.Entity( this, "AccessoriesMaterialItem", base.GetEntity( "AccessoriesMaterial" ), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.INSTANCE );

			// Adds CategoryName as NVARCHAR and seven DOUBLE attributes. All eight are OPTIONAL
			// and CHANGEABLE, with Length 0.
			entity.SetAttributes( new IAttributeDefinition [] { 
										  new Seabed_510_2013_MetaModel.Attribute( entity, "CategoryName", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "ItemCost", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "ItemDesignFactor", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "X", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "Y", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "Z", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "XDSide", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE ),new Seabed_510_2013_MetaModel.Attribute( entity, "YDSide", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE )
									 }, GetEntity( "AccessoriesMaterial" ).Attributes );

			// The primary key here is OBJECTID alone, and both other key arrays are empty. Unlike
			// SetAttributes and SetRelationships, SetKeys is given no list from the parent.
			entity.SetKeys(
			   new Seabed_510_2013_MetaModel.EntityKey( "OBJECTID",
						  EntityKeyType.PRIMARY,
						  new IAttributeDefinition []
						  {
							  entity.GetAttribute("OBJECTID")						  }
					),
			  new IEntityKey [0],
			  new IEntityKey [0]
						);

			entity.SetRelationships( new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship [0], GetEntity( "AccessoriesMaterial" ).Relationships );

			// The restricting relationship is fetched by name from MaterialItem, not from the
			// direct parent. A relationship named SpecificMaterialSourceAccessoriesMaterial must
			// therefore be defined on MaterialItem before this runs.
			entity.SetRestrictingRelationships( new IRelationship [] { 
							GetEntity( "MaterialItem" ).GetRelationship( "SpecificMaterialSourceAccessoriesMaterial" )   
							} );

		    AddEntity( "AccessoriesMaterialItem", entity );
		}
		private void DefinePropertyEntity()
		{
			// This entity extends MaterialProperty, not AccessoriesMaterial, and reaches
			// AccessoriesMaterial only through the foreign key declared below.
			EntityDefinitionBase entity=  new Seabed_510_2013_MetaModel.Entity( this, "PropertyOfAccessoriesMaterial", base.GetEntity( "MaterialProperty" ), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.INSTANCE );

			// Adds an optional INTEGER GID whose IndexRequired value is "false".
			entity.SetAttributes( new IAttributeDefinition [] { 
										  new Seabed_510_2013_MetaModel.Attribute( entity, "GID", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "IndexRequired", "false", "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE )
										 }, GetEntity( "MaterialProperty" ).Attributes );

			// The foreign key to AccessoriesMaterial uses the single attribute
			// Validate_1_Attrib_1. That attribute is not declared in this method, so it must be
			// among the MaterialProperty attributes merged in above.
			entity.SetKeys(
			   new Seabed_510_2013_MetaModel.EntityKey( "OBJECTID",
						  EntityKeyType.PRIMARY,
						  new IAttributeDefinition []
						  {
							  entity.GetAttribute("OBJECTID")						  }
					),
			  new IEntityKey [0],
			   new IEntityKey []
			   {								   new Seabed_510_2013_MetaModel.EntityKey( "PropertyOfAccessoriesMaterialForeignKey_AccessoriesMaterial",
									EntityKeyType.FOREIGN,
									new IAttributeDefinition []
									{
										entity.GetAttribute("Validate_1_Attrib_1")									}
								),				}
						);

			entity.SetRelationships( new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship [0], GetEntity( "MaterialProperty" ).Relationships );

		    AddEntity( "PropertyOfAccessoriesMaterial", entity );
		}
		private void DefineCompositionEntity()
		{
			// Like AccessoriesMaterialItem, this entity extends AccessoriesMaterial, and it is the
			// only entity in these methods that declares a relationship of its own.
			EntityDefinitionBase entity=  new Seabed_510_2013_MetaModel.Entity( this, "AccessoriesMaterial2AccessoriesMaterialRelationship", base.GetEntity( "AccessoriesMaterial" ), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.INSTANCE );

			// AccessoriesIdentityDBRelationship is a FIXED VARCHAR. OriginIdentityDB is a
			// CHANGEABLE INTEGER and is the column that the foreign key below is built on.
			entity.SetAttributes( new IAttributeDefinition [] { 
										  new Seabed_510_2013_MetaModel.Attribute( entity, "AccessoriesIdentityDBRelationship", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.FIXED ),new Seabed_510_2013_MetaModel.Attribute( entity, "OriginIdentityDB", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", "Length", 0, "ChangeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE )
									 }, GetEntity( "AccessoriesMaterial" ).Attributes );

			// The foreign key has the same name as the relationship created below and holds only
			// OriginIdentityDB.
			entity.SetKeys(
			   new Seabed_510_2013_MetaModel.EntityKey( "OBJECTID",
						  EntityKeyType.PRIMARY,
						  new IAttributeDefinition []
						  {
							  entity.GetAttribute("OBJECTID")						  }
					),
			  new IEntityKey [0],
			   new IEntityKey []
			   {								   new Seabed_510_2013_MetaModel.EntityKey( "SourceAccessoriesIdentityDBRelationship",
									EntityKeyType.FOREIGN,
									new IAttributeDefinition []
									{
										entity.GetAttribute("OriginIdentityDB")									}
								),				}
						);

			// ForeignKeys[0] selects the first foreign key, which with the single key passed to
			// SetKeys above is SourceAccessoriesIdentityDBRelationship. This step therefore has to
			// follow SetKeys, and reordering that key array would change which key is bound. The
			// entity appears on both ends of the COMPOSITION, with ZERO_OR_MORE on one side and
			// ZERO_OR_ONE on the other. This lets one record of the entity point to another
			// through OriginIdentityDB.
			entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship [] { 
							new Seabed_510_2013_MetaModel.Relationship( this, "SourceAccessoriesIdentityDBRelationship", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "#Child Inverse#", "OBJECTID", true, false) 
							} , GetEntity( "AccessoriesMaterial" ).Relationships );

		    // Registers the entity under the same name given to its constructor.
		    AddEntity( "AccessoriesMaterial2AccessoriesMaterialRelationship", entity );
		}
	}
}
