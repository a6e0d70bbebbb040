/*
 * Builds two concrete entity definitions in a metadata model and registers them. Each follows the
 * same fixed sequence: construct the entity under a parent fetched from the model, attach
 * attributes together with the parent's, declare keys, attach relationships, then add it to the
 * model under its name. Both entities are non-abstract, FINAL and STANDARD-scoped, and both use
 * the same parent lookup. The second entity also declares two foreign keys and two composition
 * relationships built on them. The first declares no relationships of its own but takes a
 * restricting relationship from another registered entity. Every lookup goes through
 * base.GetEntity or GetAttribute, so the referenced entities and attributes must already exist
 * when these steps run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Defines entity18 and adds five optional attributes on top of the parent's. It gives the
		/// entity a single-attribute primary key and empty arrays for the other keys, passes the
		/// parent's relationships without adding any, and records one restricting relationship
		/// taken from another entity. The parent entity and the entity that owns the restricting
		/// relationship are both found with base.GetEntity, so both must be registered before this
		/// runs.
		/// </summary>
		private void DefineEntity18()
		{
			// Declared as the base type, so SetAttributes, SetKeys and the other setters are
			// reached through EntityDefinitionBase while the object itself is the nested Entity
			// type.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity18;
			// The name argument is the same call, with the same string and number, that AddEntity
			// uses at the end. Changing one without the other would register the entity under a
			// name different from the one it was built with. Passing model: this ties the entity
			// to this model instance.
			entity18 = new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Entity(
					model: this,
					name: global::JetBrains.Annotations.dh17u8.mf5ztghr("癴瘞민瘎瘙瘎瘅瘀민瘍瘘瘉瘉", 11879),
					parent: base.GetEntity(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
					),
					isAbstract: false,
					changeable: "",
					modifier: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL,
					scope: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.STANDARD
				);
			// The first argument holds the entity's own attributes and the second the parent's
			// Attributes, so the entity receives both. Here the first attribute is INTEGER and the
			// other four are DOUBLE, all OPTIONAL. Each tag array ends with ChangeableType.ADMIN,
			// and the first attribute's tag array has two extra string entries (six instead of
			// four). Only the fifth attribute gets a non-empty string for its inverse relationship
			// logical name. Attributes must be set before SetKeys, because the key fetches its
			// attribute with GetAttribute.
			entity18.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity18,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橤橩樜橤横橥樾橭橫横横", 43915),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 16851),
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 2165),
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 43434),
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity18,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("樛樼檞樛樿檀樀樤橤橫", 18147),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 39914),
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity18,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橼橦樉橼查樚橦樦橤横横檀", 63017),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 23150),
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity18,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橡橥檉橡檈檛檅檆檅檆檉檙檅橩", 2207),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62424),
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity18,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 34889),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("\u0003' '#;#n>'>+n7'+\"*n=:<+ ):&", 78),
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
							}, base.GetEntity(
								name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
							).Attributes);
			// Sets a PRIMARY key over one attribute fetched from this entity by GetAttribute,
			// followed by two empty key arrays. The third array is the position DefineEntity19
			// uses for its FOREIGN keys, and here it is left empty. The lookup depends on
			// SetAttributes having already run, including the parent attributes passed in with it.
			entity18.SetKeys(key: new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.EntityKey(
								name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
								type: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
								attributes: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity18.GetAttribute(
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)
									)}
							), new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{}, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{})
			;
			// Passes an empty array for the entity's own relationships together with the parent's
			// Relationships, so the only relationships supplied here come from the parent.
			entity18.SetRelationships(relationships: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{}, parenttRelationships: base.GetEntity(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
					).Relationships)
			;
			// Fetches a different entity by name, takes one named relationship from it, and stores
			// that as the single restricting relationship. Unlike the other lookups in this
			// method, this one does not go through the parent entity, so that other entity and its
			// relationship must already exist in the model.
			entity18.SetRestrictingRelationships(restrictingRelationships: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{base.GetEntity(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘀瘰瘖瘱瘃瘺瘻瘮瘄瘥", 4359)
					).GetRelationship(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("癜癟癴癟癏瘘癞癚瘵瘍瘭", 42005)
					)}
				)
				;
			// Registration comes last, after attributes, keys and relationships are all set, so
			// the entity is fully built before it is added. The name argument matches the one
			// given to the constructor.
			base.AddEntity(name: global::JetBrains.Annotations.dh17u8.mf5ztghr("癴瘞민瘎瘙瘎瘅瘀민瘍瘘瘉瘉", 11879), entityDef: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity18);
		}

		/// <summary>
		/// Defines entity19 under the same parent as entity18, with six optional attributes, a
		/// primary key, two foreign keys and two composition relationships that use those keys. The
		/// steps must stay in this order: attributes before keys, because keys fetch attributes
		/// with GetAttribute, and keys before relationships, because the relationships index
		/// entity19.ForeignKeys.
		/// </summary>
		private void DefineEntity19()
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity19;
			// Uses the same constructor settings as entity18 apart from the name: non-abstract,
			// FINAL, STANDARD scope, and the parent fetched with the same GetEntity call.
			entity19 = new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Entity(
					model: this,
					name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橛橭檚橛檌檇檀橭檡橙橙檅", 46471),
					parent: base.GetEntity(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
					),
					isAbstract: false,
					changeable: "",
					modifier: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL,
					scope: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.STANDARD
				);
			// Creates four DOUBLE attributes followed by two INTEGER ones, all OPTIONAL. Each has
			// a four-entry tag array ending in ChangeableType.ADMIN and an empty literal as its
			// inverse relationship logical name. The parent's Attributes are passed alongside, as
			// in entity18. The two INTEGER attributes use the numeric arguments 16505 and 43398,
			// the same numbers passed to the GetAttribute calls of the two foreign keys below.
			entity19.SetAttributes(new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橜樥檍橜横檚檆檆橤橫", 9381),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("樛樼檞樛樿檀樀樤橤橫", 21644),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橫橞樖橫樟樔樛樚樔樚樜樟", 6124),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("ǹǈǀǝǈǟǌǙǘǟǈ", 429),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 16505),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Attribute(
									parent: entity19,
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橝樏檓橝横檏檓檔橫橫", 43398),
									queryDataType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									optionality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
									inverseRelationshipLogicalName: "",
									tags: new object[]{
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
										(object)0,
										global::JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
										(object)global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ADMIN
									}
								)
							}, base.GetEntity(
								name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
							).Attributes);
			// Builds the primary key exactly as in entity18, leaves the second array empty, and
			// puts two FOREIGN keys in the third, each over one attribute fetched by GetAttribute.
			// Their order matters. The first foreign key shares its name argument with the
			// relationship that reads ForeignKeys[0], and the second with the one that reads
			// ForeignKeys[1]. Reordering this array without reordering the relationships would
			// pair each relationship with the other key.
			entity19.SetKeys(key: new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.EntityKey(
								name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
								type: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
								attributes: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity19.GetAttribute(
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)
									)}
							), new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{}, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.EntityKey(
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("横檓檆橬檜橤檞", 34555),
									type: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
									attributes: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity19.GetAttribute(
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘞癏癗瘞癊癓癆癃瘴", 16505)
									)}
								)
								,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.EntityKey(
									name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橎檚檝横橣橜橞檔", 45905),
									type: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
									attributes: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{entity19.GetAttribute(
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("癊療塿癨癜癞癗瘶", 43398)
									)}
								)
							}
							)
			;
			// Creates two COMPOSITION relationships with entity19 as source, source cardinality
			// ZERO_OR_MORE and destination cardinality ZERO_OR_ONE. Neither is derived, and both
			// mark the destination logical name as contextual but not the source one. Each takes
			// its foreign key by position from entity19.ForeignKeys, which is why SetKeys must run
			// first. The parent's Relationships are passed alongside, as in entity18.
			entity19.SetRelationships(relationships: new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Relationship(
										model: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this,
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("横檓檆橬檜橤檞", 34555),
										derived: false,
										changeable: "",
										relType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
										sourceCardinality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
										source: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity19,
										foreingKey: entity19.ForeignKeys[0],
										destinationCardinality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE,
										inverseLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 48465),
										destinationLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
										destinationContextualDisplayLogicalName: true,
										sourceContextualDisplayLogicalName: false
									)
									,
			new global::Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel.Relationship(
										model: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)this,
										name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橎檚檝横橣橜橞檔", 45905),
										derived: false,
										changeable: "",
										relType: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
										sourceCardinality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
										source: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity19,
										foreingKey: entity19.ForeignKeys[1],
										destinationCardinality: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE,
										inverseLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 48465),
										destinationLogicalName: global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541),
										destinationContextualDisplayLogicalName: true,
										sourceContextualDisplayLogicalName: false
									)
				}, parenttRelationships: base.GetEntity(
						name: global::JetBrains.Annotations.dh17u8.mf5ztghr("瘺瘷瘌민瘶瘙瘓瘲瘸瘜瘺민瘲瘘瘖瘺瘻瘲瘮瘅", 48286)
					).Relationships)
			;
			// Registers the finished entity under the name used at construction. Unlike entity18,
			// this entity sets no restricting relationships before registration.
			base.AddEntity(name: global::JetBrains.Annotations.dh17u8.mf5ztghr("橛橭檚橛檌檇檀橭檡橙橙檅", 46471), entityDef: (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)entity19);
		}
	}
}
