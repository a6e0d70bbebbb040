/*
 * Registers three entity definitions in a query meta-model: an abstract Seabed_510 entity, a final
 * OilFieldInfo entity and a final Seabed_510_Line entity. Each builder constructs an Entity, sets
 * its own attributes alongside the attributes of the entity it was created from, declares keys and
 * relationships, then registers it by name through AddEntity. The builders look up other entities
 * by name through GetEntity, so LengthElement, SystemElement, Spline, InletSegment and Riser must
 * already be registered before these run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		void km5rbj6iyyrdgq3iqbvujo8()
		{
			var seabedEntity = new Entity(
				this,
				@"Seabed_510",
				GetEntity(@"LengthElement"),
				false,
				@"",
				EntityModifier.ABSTRACT,
				EntityScope.LOCAL
			);

			var idAttribute = new Attribute(seabedEntity as IEntityDefinition, @"Id", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, @"", new object[] { @"Length", 0, @"Unit", 0x2 });
			var oilFieldIdAttribute = new Attribute(seabedEntity as IEntityDefinition, @"OilFieldId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, @"", new object[] { @"Length", 0, @"Unit", 0x2 });

			seabedEntity.SetAttributes(new IAttributeDefinition[]
			{
				idAttribute,
				oilFieldIdAttribute
			}
			, GetEntity(@"LengthElement").Attributes);
			// The primary key is built from the Id attribute added above, and one foreign key is
			// declared over OilFieldId.
			seabedEntity.SetKeys(
				new EntityKey(
					@"Id",
					EntityKeyType.PRIMARY,
					new []{ seabedEntity.GetAttribute(@"Id") }
				),
				new IEntityKey[]{}
				,
				new IEntityKey[]{
					new EntityKey(
						@"FK_Seabed_510_OilFieldInfo",
						EntityKeyType.FOREIGN,
						new []{ seabedEntity.GetAttribute(@"OilFieldId") }
					)
				}
			);
			// ForeignKeys[0] is the FK_Seabed_510_OilFieldInfo key declared just above, so
			// reordering the foreign keys would attach this relationship to the wrong key; it
			// points at OilFieldInfo's Id column.
			seabedEntity.SetRelationships(
				new IRelationship[]{
					new Relationship(
						this,
						@"FK_Seabed_510_OilFieldInfo",
						false,
						@"",
						RelationshipType.COMPOSITION,
						Cardinality.ZERO_OR_MORE,
						seabedEntity as IEntityDefinition,
						seabedEntity.ForeignKeys[0],
						Cardinality.ZERO_OR_ONE,
						@"OilFieldInfo",
						@"Id",
						true,
						false
					)
				}
			, GetEntity(@"LengthElement").Relationships);
			AddEntity(@"Seabed_510", seabedEntity);
		}

		void wyq50_sav5gnqcuj5_edbn6323zp3n_b7()
		{
			var oilFieldInfoEntity = new Entity(
				this,
				@"OilFieldInfo",
				GetEntity(@"SystemElement"),
				false,
				@"",
				EntityModifier.FINAL,
				EntityScope.LOCAL
			);

		    // No attributes of its own are added, so the Id used for the primary key below must
		    // come from SystemElement's attributes.
		    oilFieldInfoEntity.SetAttributes(
		        new IAttributeDefinition[] {},
		        GetEntity(@"SystemElement").Attributes
		    );
			oilFieldInfoEntity.SetKeys(new EntityKey(@"Id", EntityKeyType.PRIMARY, new []{ oilFieldInfoEntity.GetAttribute(@"Id") }), new IEntityKey[]{} ,new IEntityKey[]{});
			oilFieldInfoEntity.SetRelationships(new IRelationship[]{}, GetEntity(@"SystemElement").Relationships);
			// These relationships are read from InletSegment and Riser, so both entities, with
			// those named relationships set, must be registered before this builder runs.
			oilFieldInfoEntity.SetRestrictingRelationships(
				new IRelationship[]{
					GetEntity(@"InletSegment").GetRelationship(@"FK_InletSegment_OilFieldInfo"),
					GetEntity(@"Riser").GetRelationship(@"FK_Riser_OilFieldInfo")
				}
			);
			AddEntity(@"OilFieldInfo", oilFieldInfoEntity);
		}

		void oaropgldzw2777epk5e3rj7()
		{
			var lineEntity = new Entity(
				this,
				@"Seabed_510_Line",
				GetEntity(@"Spline"),
				false,
				@"",
				EntityModifier.FINAL,
				EntityScope.LOCAL
			);

			var minFlowCondColdRedialAttribute = new Attribute(lineEntity as IEntityDefinition, @"MinFlowCondColdRedial", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, @"MinFlowCondColdRedial", new object[] { @"Length", 0, @"Unit", 0x2 });

			lineEntity.SetAttributes(new IAttributeDefinition[]
			{
				minFlowCondColdRedialAttribute
			}
			, GetEntity(@"Spline").Attributes);
			// StartPointId, EndPointId and OilFieldId are not added by this builder, so
			// GetAttribute can only find them among Spline's attributes passed in above.
			lineEntity.SetKeys(
				new EntityKey(
					@"Id",
					EntityKeyType.PRIMARY,
					new []{ lineEntity.GetAttribute(@"Id") }
				),
				new IEntityKey[]{}
				,
				new IEntityKey[]{
					new EntityKey(
						@"FK_Seabed_510_Line_InletSegment",
						EntityKeyType.FOREIGN,
						new []{ lineEntity.GetAttribute(@"StartPointId") }
					),
					new EntityKey(
						@"FK_Seabed_510_Line_Riser",
						EntityKeyType.FOREIGN,
						new []{ lineEntity.GetAttribute(@"EndPointId") }
					),
					new EntityKey(
						@"FK_Seabed_510_Line_OilFieldInfo",
						EntityKeyType.FOREIGN,
						new []{ lineEntity.GetAttribute(@"OilFieldId") }
					)
				}
			);
			// No relationship objects are created for the three foreign keys; only Spline's
			// relationships are carried over.
			lineEntity.SetRelationships(
			   new IRelationship[]{},
			   GetEntity(@"Spline").Relationships);
			AddEntity(@"Seabed_510_Line", lineEntity);
		}
	}
}
