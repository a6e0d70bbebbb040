/*
 * Registers four entity definitions in the seabed metamodel: one for an MDT point and three for
 * polyline points and pipe section catalogues. Each Define method follows the same sequence. It
 * looks up a parent entity with GetEntity, creates an Entity that extends it, and sets its own
 * attributes merged with the parent's. It then declares keys that refer to those attributes by
 * name, sets relationships alongside the inherited ones, and registers the result with AddEntity.
 * Every parent or related entity named here must already be registered before the matching method
 * runs.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Builds the instantiable SeabedMdt entity on top of PointBase_20260213, adding one
		/// mandatory text reference attribute.
		/// </summary>
		private void DefineSeabedMdt()
		{
			// Unlike the other three definitions in this file, this one uses INSTANTIABLE rather
			// than FINAL.
			EntityDefinitionBase entityDefinition = new MetaModel.Seabed_510_2013_MetaModel.Entity(this, "SeabedMdt", GetEntity("PointBase_20260213"), false, "", EntityModifier.INSTANTIABLE, EntityScope.MODEL);
			// The metadata array is a flat list of name/value pairs; these six items form three
			// pairs. MinLength "1" together with MANDATORY means MdtRef cannot be empty, and
			// NON_CHANGEABLE fixes it once it is set.
			entityDefinition.SetAttributes(new IAttributeDefinition[1]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "MdtRef", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "This attribute represents the reference to other entity instance, indicated in the target relationship. This attribute can be assigned with any handle and if the handle was not provided, it will be considered as a dangling reference (indicates a data consistency error). Users are expected to support dangling references in case if such dangling references detected in a scenario (or a snapshot).", new object[6]
				{
					"AppDefault",
					0,
					"MinLength",
					"1",
					"Changeable",
					ChangeableType.NON_CHANGEABLE
				})
			}, GetEntity("PointBase_20260213").Attributes);
			// Only MdtRef is declared in this method, so the other key attributes (SeabedMDTKey,
			// ProjectHandle, PointHandle, BaseHandle, BaseRef) must come from the PointBase
			// attributes merged in above. Because keys are resolved by GetAttribute, SetAttributes
			// has to run first. The primary key is composite, made of three attributes, and each
			// foreign key pairs two attributes.
			entityDefinition.SetKeys(new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SeabedMDTKey", EntityKeyType.PRIMARY, new IAttributeDefinition[3]
			{
				entityDefinition.GetAttribute("SeabedMDTKey"),
				entityDefinition.GetAttribute("ProjectHandle"),
				entityDefinition.GetAttribute("PointHandle")
			}), Array.Empty<IEntityKey>(), new MetaModel.Seabed_510_2013_MetaModel.EntityKey[2]
			{
				new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SeabedMdt_MdtRefKey", EntityKeyType.FOREIGN, new IAttributeDefinition[2]
				{
					entityDefinition.GetAttribute("SeabedMDTKey"),
					entityDefinition.GetAttribute("MdtRef")
				}),
				new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SeabedMdt_PointBaseKey", EntityKeyType.FOREIGN, new IAttributeDefinition[2]
				{
					entityDefinition.GetAttribute("BaseHandle"),
					entityDefinition.GetAttribute("BaseRef")
				})
			});
			// No relationships are added here; only those inherited from PointBase_20260213 are
			// carried over.
			entityDefinition.SetRelationships(Array.Empty<IRelationship>(), GetEntity("PointBase_20260213").Relationships);
			AddEntity("SeabedMdt", entityDefinition);
		}

		/// <summary>
		/// Builds the final PolylinePointBasic entity on P50Point_20200808, adding four optional,
		/// read-only double coordinates, each with an application default of 0.
		/// </summary>
		private void DefinePolylinePointBasic()
		{
			EntityDefinitionBase entityDefinition = new MetaModel.Seabed_510_2013_MetaModel.Entity(this, "PolylinePointBasic_20200810", GetEntity("P50Point_20200808"), false, "", EntityModifier.FINAL, EntityScope.MODEL);
			entityDefinition.SetAttributes(new IAttributeDefinition[4]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Xi", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "The X axis coordinate of the node. The coordinate system is the same as that used to render the Segments and / or Polygon associated with this point.", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Yi", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "The Y axis coordinate of the node. The coordinate system is the same as that used to render the Segments and / or Polygon associated with this point.", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Zi", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "The Z axis coordinate of the node. The coordinate system is the same as that used to render the Segments and / or Polygon associated with this point.", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "R", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Radial component for the coordinates in the model scope. Currently value of this attribute is the same as Xi.", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				})
			}, GetEntity("P50Point_20200808").Attributes);
			// SectionCatalogHandle is not among the four attributes declared here, so it has to be
			// supplied by the inherited P50Point attributes. This entity declares no foreign keys.
			entityDefinition.SetKeys(new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SectionCatalogHandle", EntityKeyType.PRIMARY, new IAttributeDefinition[1]
			{
				entityDefinition.GetAttribute("SectionCatalogHandle")
			}), Array.Empty<IEntityKey>(), Array.Empty<IEntityKey>());
			entityDefinition.SetRelationships(Array.Empty<IRelationship>(), GetEntity("P50Point_20200808").Relationships);
			// The restricting relationship is fetched from PolylineBasic_20200810 by name, so that
			// entity and its PolylineToPolylinePointBasic relationship must exist before this
			// method is called.
			entityDefinition.SetRestrictingRelationships(new IRelationship[1]
			{
				GetEntity("PolylineBasic_20200810").GetRelationship("PolylineToPolylinePointBasic")
			});
			AddEntity("PolylinePointBasic_20200810", entityDefinition);
		}

		/// <summary>
		/// Builds the final PipeSectionCatalogBasic entity on SectionCatalogBasic_20200729, adding
		/// read-only Name, Code and ClassId attributes.
		/// </summary>
		private void DefinePipeSectionCatalogBasic()
		{
			EntityDefinitionBase entityDefinition = new MetaModel.Seabed_510_2013_MetaModel.Entity(this, "PipeSectionCatalogBasic_20200206", GetEntity("SectionCatalogBasic_20200729"), false, "", EntityModifier.FINAL, EntityScope.MODEL);
			entityDefinition.SetAttributes(new IAttributeDefinition[3]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Name", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Code", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Code", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "ClassId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				})
			}, GetEntity("SectionCatalogBasic_20200729").Attributes);
			// The single foreign key consists of ClassId alone. The relationship below takes it by
			// index, so it must stay the first entry in this array.
			entityDefinition.SetKeys(new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SectionCatalogHandle", EntityKeyType.PRIMARY, new IAttributeDefinition[1]
			{
				entityDefinition.GetAttribute("SectionCatalogHandle")
			}), Array.Empty<IEntityKey>(), new MetaModel.Seabed_510_2013_MetaModel.EntityKey[1]
			{
				new MetaModel.Seabed_510_2013_MetaModel.EntityKey("PipeSectionCatalogBasic_SectionGeometryHandleKey", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinition.GetAttribute("ClassId")
				})
			});
			// Because SetKeys ran first, ForeignKeys[0] is the key just declared. The relationship
			// is a composition with ZERO_OR_MORE on one side and ZERO_OR_ONE on the other. It
			// targets this same entity by name through its SectionCatalogHandle, with insert
			// enabled and delete disabled.
			entityDefinition.SetRelationships(new IRelationship[1]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Relationship(this, "PipeSectionCatalogBasic_SectionGeometryHandleKey", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "PipeSectionCatalogBasic_20200206", "SectionCatalogHandle", insert: true, delete: false)
			}, GetEntity("SectionCatalogBasic_20200729").Relationships);
			AddEntity("PipeSectionCatalogBasic_20200206", entityDefinition);
		}

		/// <summary>
		/// Builds the final PipeSectionLibrary entity on the same SectionCatalogBasic parent,
		/// adding read-only Name and an integer WaterDensity.
		/// </summary>
		private void DefinePipeSectionLibrary()
		{
			EntityDefinitionBase entityDefinition = new MetaModel.Seabed_510_2013_MetaModel.Entity(this, "PipeSectionLibrary_OBRONOR-20170721", GetEntity("SectionCatalogBasic_20200729"), false, "", EntityModifier.FINAL, EntityScope.MODEL);
			entityDefinition.SetAttributes(new IAttributeDefinition[2]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "Name", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Name", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				}),
				new MetaModel.Seabed_510_2013_MetaModel.Attribute(entityDefinition, "WaterDensity", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[4]
				{
					"AppDefault",
					0,
					"Changeable",
					ChangeableType.READ_ONLY
				})
			}, GetEntity("SectionCatalogBasic_20200729").Attributes);
			// The foreign key reuses the name of the catalogue entity's key but is built from
			// WaterDensity. The key name is local to this entity's definition.
			entityDefinition.SetKeys(new MetaModel.Seabed_510_2013_MetaModel.EntityKey("SectionCatalogHandle", EntityKeyType.PRIMARY, new IAttributeDefinition[1]
			{
				entityDefinition.GetAttribute("SectionCatalogHandle")
			}), Array.Empty<IEntityKey>(), new MetaModel.Seabed_510_2013_MetaModel.EntityKey[1]
			{
				new MetaModel.Seabed_510_2013_MetaModel.EntityKey("PipeSectionCatalogBasic_SectionGeometryHandleKey", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinition.GetAttribute("WaterDensity")
				})
			});
			// ForeignKeys[0] is the WaterDensity key set just above. The relationship points at
			// PipeSectionCatalogBasic_20200206 by name, so for that target to be found it is
			// expected to be registered before this entity.
			entityDefinition.SetRelationships(new IRelationship[1]
			{
				new MetaModel.Seabed_510_2013_MetaModel.Relationship(this, "PipeSectionCatalogBasic_SectionGeometryHandleKey", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "PipeSectionCatalogBasic_20200206", "SectionCatalogHandle", insert: true, delete: false)
			}, GetEntity("SectionCatalogBasic_20200729").Relationships);
			// This entity is registered under the exact name passed to its constructor, as are the
			// other three definitions in this file, so lookups by that name return this
			// definition.
			AddEntity("PipeSectionLibrary_OBRONOR-20170721", entityDefinition);
		}
	}
}
