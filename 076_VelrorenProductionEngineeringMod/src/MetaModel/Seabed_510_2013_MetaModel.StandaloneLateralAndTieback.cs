/*
 * Adds three entity definitions to the Seabed_510_2013 metamodel, and each is built in the same
 * fixed order. An Entity is created under a parent that is fetched from the model. Its own
 * attributes are set together with the parent's attribute list, and its keys are built by looking
 * those attributes up by name. Its relationships are set together with the parent's relationships,
 * and the finished definition is registered with AddEntity. Keys need the attributes to be set
 * first, and the one relationship reads the foreign key list, so the calls cannot be reordered.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Builds an instantiable entity whose parent is looked up from the model, so that parent
		/// must already be registered before this runs.
		/// </summary>
		private void DefineStandaloneLateralBranch()
		{
			// Unlike the other two definitions here, this one uses EntityModifier.INSTANTIABLE and
			// is given a non-empty label argument.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr(""/*"Standalone_Lateral_Branch"*/, 37962), base.GetEntity(dh17u8.mf5ztghr(""/*"EntityWithGuid"*/, 56027)), false, dh17u8.mf5ztghr(""/*"Standalone_Lateral_Branch"*/, 32561), EntityModifier.INSTANTIABLE, EntityScope.UI_LOCAL);
			// Declares one mandatory VARCHAR attribute with a fixed default value and passes the
			// parent's attributes as the second argument. The metadata array alternates a key with
			// its value, and here it marks the attribute ENDO rather than EXO.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Located_Branch_AB"*/, 13117), QueryDataTypes.VARCHAR, Optionality.MANDATORY, default_value: dh17u8.mf5ztghr("ϿϞψϘωϒϋϏϒϔϕΛϒψΛϖϒψψϒϕϜΛϒϕΛϖϞϏϚΛϟϚϏϚ", 955), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr("", 2165),
					dh17u8.mf5ztghr("", 36662),
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.ENDO
				})
			}, base.GetEntity(dh17u8.mf5ztghr(""/*"EntityWithGuid"*/, 56027)).Attributes);
			// The primary key is made of three attributes found by GetAttribute on this entity,
			// none of which is declared in the array above, so they must come from the parent list
			// passed to SetAttributes. The middle key list is left empty. The foreign keys follow
			// in a fixed order: the first reuses one primary key attribute plus the attribute
			// declared above, and the second uses two further looked-up attributes.
			entityDefinitionBase.SetKeys(new EntityKey(dh17u8.mf5ztghr(""/*"Associated_Well_UUID"*/, 45372), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Associated_Well_UUID"*/, 45372)),
				entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Lateral_Branch_UUID"*/, 39312)),
				entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Associated_Well_MD"*/, 44798))
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey(dh17u8.mf5ztghr(""/*"Lat_branch_is_Well_Completion_FK"*/, 11347), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Associated_Well_UUID"*/, 45372)),
					entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Located_Branch_AB"*/, 13117))
				}),
				new EntityKey(dh17u8.mf5ztghr(""/*"Optionally_starts_here_FK"*/, 24156), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Primary_Lat_Branch_UUID"*/, 18053)),
					entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Primary_Lat_Branch_MD"*/, 42483))
				})
			});
			// Declares no relationships of its own; the parent's relationships are passed along
			// unchanged.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity(dh17u8.mf5ztghr(""/*"EntityWithGuid"*/, 56027)).Relationships);
			// The registration uses the same name lookup as the constructor, so the definition is
			// stored under the name it was created with.
			base.AddEntity(dh17u8.mf5ztghr(""/*"Standalone_Lateral_Branch"*/, 37962), entityDefinitionBase);
		}

		/// <summary>
		/// Defines a final entity whose parent is a different base entity from the one used above.
		/// It carries seven optional EXO attributes describing a position and direction.
		/// </summary>
		private void DefineTiebackLocatorAndOrientation()
		{
			// EntityModifier.FINAL is used with an empty label, the same as the orientation
			// specification below.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr(""/*"TiebackLocatorAndOrientation"*/, 61826), base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)), false, "", EntityModifier.FINAL, EntityScope.UI_LOCAL);
			// All seven attributes are optional, and each metadata array has the same shape: a
			// default-value key with 0, then a changeable key with EXO. Five are DOUBLE and two
			// are NVARCHAR. The parent's attributes are passed as the inherited list.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Azimuth"*/, 12901), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 41644), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Deviation_From_Vertical"*/, 41382), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 56468), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Direction_Compass_Angle_Ref"*/, 36533), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr(""/*"Direction_Compass_Angle_Ref"*/, 36533), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Verbose_Orientation"*/, 27060), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 20464), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Lateral_Distance_In_Horizontal_Plane"*/, 35211), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 32838), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"MD_Along_Hole"*/, 39073), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 59514), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"TVD"*/, 37275), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 31591), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				})
			}, base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)).Attributes);
			// The primary key is a single attribute that is not declared above, so it has to be
			// resolved from the parent's attributes. There are no entries in either of the other
			// two key lists.
			entityDefinitionBase.SetKeys(new EntityKey(dh17u8.mf5ztghr(""/*"UUID"*/, 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"UUID"*/, 1541))
			}), new IEntityKey[0], new IEntityKey[0]);
			// Declares no relationships of its own and only carries over the parent's
			// relationships.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)).Relationships);
			// Registers the tieback entity under the same name lookup that the relationship target
			// in DefineStandaloneOrientationSpecification uses.
			base.AddEntity(dh17u8.mf5ztghr(""/*"TiebackLocatorAndOrientation"*/, 61826), entityDefinitionBase);
		}

		/// <summary>
		/// Builds a second final entity under the same parent as the tieback entity. It adds one
		/// foreign key and a composition relationship that points at the tieback entity.
		/// </summary>
		private void DefineStandaloneOrientationSpecification()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, dh17u8.mf5ztghr(""/*"StandaloneOrientationSpecification"*/, 23837), base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)), false, "", EntityModifier.FINAL, EntityScope.UI_LOCAL);
			// Declares five optional EXO attributes: three DOUBLE and two INTEGER. The last
			// INTEGER attribute is the one the foreign key below is built on.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Azimuth_OBS"*/, 32899), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 41328), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Direction_z_angle"*/, 7521), QueryDataTypes.INTEGER, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 46239), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Deviation_Angle_OBS"*/, 2047), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 6401), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Distance_in_Horizontal_plane_OBS"*/, 51710), QueryDataTypes.DOUBLE, Optionality.OPTIONAL, default_value: dh17u8.mf5ztghr("", 43689), new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				}),
				new Attribute(entityDefinitionBase, dh17u8.mf5ztghr(""/*"Projection_In_Plane_ID"*/, 2354), QueryDataTypes.INTEGER, Optionality.OPTIONAL, default_value: "", new object[]
				{
					dh17u8.mf5ztghr(""/*"AttributeDefinition.DEFAULT_VALUE"*/, 29925),
					0,
					dh17u8.mf5ztghr(""/*"AttributeDefinition.CHANGEABLE"*/, 8199),
					ChangeableType.EXO
				})
			}, base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)).Attributes);
			// Besides the single-attribute primary key, the only foreign key is built from the
			// INTEGER attribute declared last above. It is the first and only entry in the foreign
			// key list, which the relationship below depends on.
			entityDefinitionBase.SetKeys(new EntityKey(dh17u8.mf5ztghr(""/*"UUID"*/, 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"UUID"*/, 1541))
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey(dh17u8.mf5ztghr(""/*"Has_Cartesian_coordinates_FK"*/, 31421), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute(dh17u8.mf5ztghr(""/*"Projection_In_Plane_ID"*/, 2354))
				})
			});
			// The relationship takes ForeignKeys[0], so adding another foreign key ahead of it in
			// SetKeys would change which key it binds to. It is a weak composition with
			// ZERO_OR_MORE cardinality on this side and ZERO_OR_ONE on the target side, and the
			// target is named with the same lookup used to register the tieback entity.
			entityDefinitionBase.SetRelationships(new IRelationship[]
			{
				new Relationship(this, dh17u8.mf5ztghr(""/*"Has_Cartesian_coordinates_FK"*/, 31421), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, entityDefinitionBase.ForeignKeys[0], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr(""/*"TiebackLocatorAndOrientation"*/, 61826), dh17u8.mf5ztghr(""/*"UUID"*/, 1541), isWeakReference: true, attributeExoticGenerated: false)
			}, base.GetEntity(dh17u8.mf5ztghr(""/*"RevisionTimeStampedEntity"*/, 48286)).Relationships);
			// Registering last means the definition is only added to the model once its
			// attributes, keys and relationships are all in place.
			base.AddEntity(dh17u8.mf5ztghr(""/*"StandaloneOrientationSpecification"*/, 23837), entityDefinitionBase);
		}
	}
}
