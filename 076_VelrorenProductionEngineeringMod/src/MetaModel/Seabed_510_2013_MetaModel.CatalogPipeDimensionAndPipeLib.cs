/*
 * Registers three entity definitions in the metamodel, each built the same way. Each method
 * creates an Entity under a parent fetched with base.GetEntity, attaches its own attributes
 * together with the parent's, declares primary and foreign keys over those attributes, passes on
 * the parent's relationships, and stores the result with base.AddEntity under the id it was
 * constructed with. Every step looks up already registered entities by id, so each parent, and
 * each entity supplying restricting relationships, must be added before these methods run. Within
 * a method, SetAttributes comes before SetKeys because the keys resolve attributes through
 * GetAttribute, mostly ones inherited from the parent.
 */
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Defines entity 52530 as a final, read-write child of 48286 that adds two DOUBLE columns
		/// and one NVARCHAR column, all optional, and reuses an inherited attribute as its primary
		/// key.
		/// </summary>
		private void DefineCatalogPipeDimensionEntity()
		{
			// The id 52530 here matches the one passed to AddEntity at the end, which keeps the
			// definition reachable through later GetEntity(52530) lookups.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, 52530, base.GetEntity(48286), false, "Catalog_Data_Definition_CR.t510_pipedim_iso_Item", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.ReadWrite);
			// Each option array is read as name/value pairs: a display-name entry of 0 and a
			// Changeable flag set to Hidden. The parent's attribute collection is passed
			// alongside, so the entity carries both sets.
			@entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(@entity, 54070, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 6233, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 52606, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 52606, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 58770, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 58770, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				})
			}, base.GetEntity(48286).Attributes);
			// Attribute 1541 is not among the three declared above and can only come from the
			// attributes inherited from 48286, which is why the attribute list must already be
			// set. Both remaining key arrays are empty.
			@entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(1541, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				@entity.GetAttribute(1541)
			}), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0], new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0]);
			@entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[0], base.GetEntity(48286).Relationships);
			// Registration comes last, after attributes, keys and relationships are all in place.
			base.AddEntity(52530, @entity);
		}

		/// <summary>
		/// Defines entity 52752 under parent 11994 with five optional columns. Unlike the other two
		/// methods, it also attaches restricting relationships drawn from other entities.
		/// </summary>
		private void DefineRestrictedCatalogEntity()
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, 52752, base.GetEntity(11994), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.ReadWrite);
			// The two INTEGER columns also carry a "#Display" option of "dropdownlist", while the
			// three DOUBLE columns have none. All five are marked Hidden.
			@entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(@entity, 37107, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 56194, new object[]
				{
					"#LocalizedDisplayName", 0,
					"#Display", "dropdownlist",
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 56824, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 27694, new object[]
				{
					"#LocalizedDisplayName", 0,
					"#Display", "dropdownlist",
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 20527, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 56142, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 51597, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 21531, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, 19930, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, 19930, new object[]
				{
					"#LocalizedDisplayName", 0,
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Hidden
				})
			}, base.GetEntity(11994).Attributes);
			// The primary key again rests on inherited attribute 1541. Foreign key 42330 is built
			// over attribute 13346, which is also not declared here and must come from 11994.
			@entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(1541, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				@entity.GetAttribute(1541)
			}), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0], new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey(42330, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					@entity.GetAttribute(13346)
				})
			});
			@entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[0], base.GetEntity(11994).Relationships);
			// These relationships are fetched by name, five from entity 19140 and one from 34294.
			// Both entities, with relationships under exactly these names, must already be
			// registered when this runs.
			@entity.SetRestrictingRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]
			{
				base.GetEntity(19140).GetRelationship("16fg_l76oyf8crzg5v9w0"),
				base.GetEntity(19140).GetRelationship("16ewyy4vk5hvn1to_kyixj"),
				base.GetEntity(19140).GetRelationship("xd_4gmwecpxovtgj945xoo"),
				base.GetEntity(19140).GetRelationship("105ehid76o9pj7c6_r7"),
				base.GetEntity(19140).GetRelationship("gst13otx58cv_qa4bqwaja"),
				base.GetEntity(34294).GetRelationship("xbgn6cpyrpw2b87j_ape")
			});
			base.AddEntity(52752, @entity);
		}

		/// <summary>
		/// Defines entity 10418 under parent 56027. It is INSTANTIABLE where the other two are
		/// FINAL, and it adds a single mandatory column.
		/// </summary>
		private void DefinePipeLibMetaEntity()
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, 10418, base.GetEntity(56027), false, "Standard_Domain_Model.PipeLibMeta", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.ReadWrite);
			// Unlike every other attribute in this file, this VARCHAR one receives a string of
			// '|'-separated .NET type names in the position where the others take a number. It is
			// also the only Changeable attribute, shown as "text".
			@entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(@entity, 13117, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "System.Double|System.Double|System.Double|System.Double|System.Double|System.Double|Velroren.Production.Engineering.Model.Standard.ValueObject.ItemWeightMaterialModel|System.String|System.String|System.Double|System.Double|System.Boolean|System.Boolean|System.Double|System.Double|System.String|System.String|System.Double|System.Double|Velroren.Production.Engineering.Model.Standard.ValueObject.MOPModel|Velroren.Production.Engineering.Model.Standard.ValueObject.GradeModel|System.String", new object[]
				{
					"#LocalizedDisplayName", 0,
					"#Display", "text",
					"Changeable", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Changeable
				})
			}, base.GetEntity(56027).Attributes);
			// The primary key is composite over 45372, 39312 and 44798, all inherited from 56027.
			// Foreign key 11347 pairs 45372, which is also in the primary key, with the new column
			// 13117, so that column has to be set before this call. Foreign key 24156 uses two
			// more inherited attributes, 18053 and 42483.
			@entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(45372, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				@entity.GetAttribute(45372),
				@entity.GetAttribute(39312),
				@entity.GetAttribute(44798)
			}), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0], new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey(11347, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					@entity.GetAttribute(45372),
					@entity.GetAttribute(13117)
				}),
				new Seabed_510_2013_MetaModel.EntityKey(24156, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
				{
					@entity.GetAttribute(18053),
					@entity.GetAttribute(42483)
				})
			});
			// The entity defines no relationships of its own and only passes on those of 56027.
			@entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[0], base.GetEntity(56027).Relationships);
			base.AddEntity(10418, @entity);
		}

	}
}
