/*
 * Builds one entity definition and registers it with the model. The entity is derived from a
 * parent entity read from the model. It gets seven optional attributes on top of those the parent
 * supplies, then a primary key, no unique keys and two foreign keys, then two relationships that
 * point back at the entity itself. Order matters: keys look attributes up by name, so attributes
 * must be set first, and relationships index into the foreign keys, so keys must come before them.
 */
#pragma warning disable 1591
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
	using System.Diagnostics.CodeAnalysis;
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Immutable;
	using System.Data;
	using System.Xml.Serialization;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Impl;
	using Velroren.Production.Engineering.Model.Infrastructure.Util;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using JetBrains.Annotations;
	
	using PROPNAME = Velroren.Production.Engineering.Model.StandardDomain.StandardDomainProperties;


	public sealed partial class Seabed_510_2013_MetaModel : ModelBase {

		/// <summary>
		/// The parent entity is read from the model three times with the same key, so it has to be
		/// added to the model before this runs.
		/// </summary>
		private void AddSeabedEntityDefinition() {
			// Created final and public, with the same parent whose attributes and relationships
			// are merged in below.
			EntityDefinitionBase entity = new Entity(this, dh17u8.mf5ztghr("", 64019), base.GetEntity(dh17u8.mf5ztghr("", 48054)), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);

			// All seven attributes are optional and share identical option values. The parent's
			// attributes are passed as the second argument alongside them.
			entity.SetAttributes(new IAttributeDefinition[] {
				new Attribute(entity, dh17u8.mf5ztghr("", 10749), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 5766),
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 52606), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, dh17u8.mf5ztghr("", 52606),
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 33298), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "",
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 16866), QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "",
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 19867), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "",
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 31204), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS }),
				new Attribute(entity, dh17u8.mf5ztghr("", 22246), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
					new object[] { dh17u8.mf5ztghr("", 29925), 0, dh17u8.mf5ztghr("", 8199), ChangeableType.ALWAYS })
			}, base.GetEntity(dh17u8.mf5ztghr("", 48054)).Attributes);

			// The primary-key attribute is not among the seven declared above, so its lookup
			// depends on the attributes taken from the parent. The two foreign keys sit on the two
			// INTEGER attributes, in this order.
			entity.SetKeys(
				new EntityKey(dh17u8.mf5ztghr("", 1541), EntityKeyType.PRIMARY,
					new IAttributeDefinition[] { entity.GetAttribute(dh17u8.mf5ztghr("", 1541)) }),
				new IEntityKey[0],
				new IEntityKey[] {
					new EntityKey(dh17u8.mf5ztghr("", 20464), EntityKeyType.FOREIGN,
						new IAttributeDefinition[] { entity.GetAttribute(dh17u8.mf5ztghr("", 31204)) }),
					new EntityKey(dh17u8.mf5ztghr("", 5023), EntityKeyType.FOREIGN,
						new IAttributeDefinition[] { entity.GetAttribute(dh17u8.mf5ztghr("", 22246)) })
				});

			// ForeignKeys[0] and ForeignKeys[1] follow the order given to SetKeys, so reordering
			// the foreign keys would swap which key backs the composition and which the
			// aggregation. Each relationship reuses its foreign key's name.
			entity.SetRelationships(new IRelationship[] {
				new Relationship(this, dh17u8.mf5ztghr("", 20464), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE,
					entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 23221), dh17u8.mf5ztghr("", 1541), false, true),
				new Relationship(this, dh17u8.mf5ztghr("", 5023), false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE,
					entity, entity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, dh17u8.mf5ztghr("", 41922), dh17u8.mf5ztghr("", 1541), false, false)
			}, base.GetEntity(dh17u8.mf5ztghr("", 48054)).Relationships);

			// Registered under the same key the entity was constructed with.
			base.AddEntity(dh17u8.mf5ztghr("", 64019), entity);
		}

	}
}

#pragma warning restore 1591
