/*
 * Builds three entity definitions for the query metadata model and registers each one with the
 * model through AddEntity. Each Define method follows the same order: create the entity under a
 * parent entity, add its own attributes beside the parent's, declare primary and foreign keys over
 * those attributes, then add relationships that reuse the foreign keys. For the first two
 * entities, relationships owned by other entities are also attached as restricting relationships.
 * Every name is produced by calling dh17u8.mf5ztghr with a text and an integer, and every lookup
 * repeats the exact pair used at registration. The methods read other entities through GetEntity,
 * so those entities must already be registered when each method runs.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel:Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
    {
        /// <summary>
        /// Defines an instantiable entity under the parent registered with the BaseEntity argument
        /// pair. It has one optional integer attribute, one foreign key over that attribute and one
        /// composition relationship that uses that key.
        /// </summary>
        private void DefineSharedTemperature()
        {
            // The parent returned by GetEntity is fetched again below for its attributes and
            // relationships, so it must be registered before this method is called. The false and
            // empty-string arguments match the pattern of the other methods, except that the
            // country entity passes a non-empty string.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SharedTemperature", 32150), base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.BaseEntity", 34571)), false, "", EntityModifier.INSTANTIABLE, EntityScope.PUBLIC);
            // The new attribute goes in the first array and the parent's Attributes collection is
            // passed beside it. Its settings array mixes strings and values and ends with
            // ChangeableType.CHANGEABLE_SHARED_READONLY, as every attribute here does except the
            // one on the country entity.
            @entity.SetAttributes(new IAttributeDefinition[]{new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:91ba.SettingsSequenceAlpha", 31204), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
			{
				JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
				0,
				JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
			})}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.BaseEntity", 34571)).Attributes);
            // Keys are set after the attributes because each key finds its member attributes with
            // GetAttribute on this entity. No attribute created here uses the Id argument pair, so
            // the primary key depends on the parent attributes passed to SetAttributes. The second
            // key array is empty and the third holds the foreign keys.
            @entity.SetKeys(new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541))
			}), new IEntityKey[0], new IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Fd60", 20464), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:91ba.SettingsSequenceAlpha", 31204))
				})
			});
            // The relationship takes @entity.ForeignKeys[0], the first key of the foreign array
            // given to SetKeys. SetKeys must therefore run first, and reordering that array
            // changes which key the relationship uses. It is a composition, ZERO_OR_MORE on this
            // side and ZERO_OR_ONE on the side named by the target argument pair, joined on the Id
            // pair; the parent's relationships are passed alongside.
            @entity.SetRelationships(new IRelationship[]
			{
				new Seabed_510_2013_MetaModel.Relationship(this, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Fd60", 20464), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, @entity, @entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0df0.SeabedConfiguration", 23221), JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541), true, false)
			}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.BaseEntity", 34571)).Relationships);
            // The restricting relationship is not created here but fetched by name from another
            // registered entity, so that entity must already hold a relationship under that
            // argument pair.
            @entity.SetRestrictingRelationships(new IRelationship[]
			{
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.Setting", 19079)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("ʑʷʰʴʧʻ", 706))
			});
            // Registration uses the same argument pair as the constructor, so later GetEntity
            // calls with that pair return this definition.
            base.AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SharedTemperature", 32150), @entity);
        }

        /// <summary>
        /// Defines a final entity under the Abstract parent, with five optional attributes, two
        /// foreign keys, one composition relationship and ten restricting relationships.
        /// </summary>
        private void DefineSeabedConfiguration()
        {
            // FINAL here, where the other two methods pass INSTANTIABLE.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SeabedConfiguration", 54922), base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Abstract", 11994)), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);
            // Four of the five attributes pass a non-empty fourth argument fetched through
            // mf5ztghr; the integer attribute with an empty string follows the pattern used in
            // DefineSharedTemperature. The first two integer attributes also carry an
            // AdditionalEnumValues entry followed by the same enum type argument pair. All five
            // settings arrays end with CHANGEABLE_SHARED_READONLY.
            @entity.SetAttributes(new IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:91ba.SeabedConfigurationType", 39537), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0df0.UnspecifiedType", 60029), new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("AdditionalEnumValues", 2165),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:2caa.Seabed_510_2013ConfigurationTypeEnum", 43434),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:5b44.CurrentSeabedConfigurationType", 23461), QueryDataTypes.INTEGER, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:75e0.NotUsedConfigurationType", 64453), new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("AdditionalEnumValues", 2165),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:2caa.Seabed_510_2013ConfigurationTypeEnum", 43434),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:91ba.CurrentSeabedConfigurationName", 39754), QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0df0.Undefined", 20509), new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:4b26.IsNewTemperatureSettingsSequenceApplied", 33369), QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
				}),
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:5b44.LastOutlet", 21011), QueryDataTypes.VARCHAR, Optionality.OPTIONAL, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:d8ff.E", 54919), new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_SHARED_READONLY
				})
			}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Abstract", 11994)).Attributes);
            // The primary key again relies on the inherited Id attribute. The first foreign key
            // spans the fourth and fifth attributes created above, in that order, so the
            // relationship below joins on that pair.
            @entity.SetKeys(new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541))
			}), new IEntityKey[0], new IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:f007.EntityId", 40097), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:4b26.IsNewTemperatureSettingsSequenceApplied", 33369)),
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:5b44.LastOutlet", 21011))
				}),
				new Seabed_510_2013_MetaModel.EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:60b6.CountryCode", 42330), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1f8f.SharedMediumCountry", 13346))
				})
			});
            // ForeignKeys[0] is the two-attribute key declared first above. The second foreign key
            // is not referenced by any relationship in this method, and the parent's relationships
            // are passed alongside the new one.
            @entity.SetRelationships(new IRelationship[]
			{
				new Seabed_510_2013_MetaModel.Relationship(this, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:f007.EntityId", 40097), false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, @entity, @entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:5cae.BaseTemperature", 26690), JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 1541), true, false)
			}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Abstract", 11994)).Relationships);
            // All ten restricting relationships come from the entity registered under the
            // NamedPipesimAddin argument pair. That entity and each named relationship must be
            // defined before this method runs, since every entry repeats the GetEntity lookup.
            @entity.SetRestrictingRelationships(new IRelationship[]
			{
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1843.SeabedConfigurationContainingTemperature", 5998)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:4962.SeabedConfigurationContainingHeadLossBend", 2077)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:10ef.SeabedConfigurationContainingHeadLossTee", 21000)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:2349.SeabedConfigurationContainingHeadLossPlow", 53011)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:4922.SeabedConfigurationContainingHeadLossOpenChoke", 37847)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:802c.SeabedConfigurationContainingHeadLossValve", 5276)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:2c07.SeabedConfigurationContainingHeadLoss", 20416)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:716f.SeabedConfigurationContainingSharedHeatTransferSettings", 10991)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0e74.SeabedConfigurationContainingSharedMediumCountry", 59394)),
				base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:08a0.NamedPipesimAddin", 37981)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:652b.SeabedConfigurationContainingSharedSeaTemperatureSettings", 28100))
			});
            // Registered under the same pair its constructor received, which is also the pair
            // DefineSharedTemperature names as its relationship target and DefineSharedCountry
            // lists as an enum value.
            base.AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SeabedConfiguration", 54922), @entity);
        }

        /// <summary>
        /// Defines an instantiable entity under the Shared parent, with one mandatory VARCHAR
        /// attribute, a three-attribute primary key, two two-attribute foreign keys and no
        /// relationships of its own.
        /// </summary>
        private void DefineSharedCountry()
        {
            // This is the only entity in the file given a non-empty fifth constructor argument.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase @entity = new Seabed_510_2013_MetaModel.Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SharedCountry", 11923), base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Shared", 56027)), false, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Standard element", 2787), EntityModifier.INSTANTIABLE, EntityScope.PUBLIC);
            // This attribute is MANDATORY, where all the others are optional, and its settings
            // array ends with CHANGEABLE_ALWAYS rather than the shared read-only value. Its
            // AdditionalEnumValues entry names the same argument pair under which
            // DefineSeabedConfiguration registers its entity.
            @entity.SetAttributes(new IAttributeDefinition[]
			{
				new Seabed_510_2013_MetaModel.Attribute(@entity, JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0947.ISO3166-1-Code", 13117), QueryDataTypes.VARCHAR, Optionality.MANDATORY, JetBrains.Annotations.dh17u8.mf5ztghr("ϿϞψϘωϒϋϏϒϔϕΛϒψΛϖϒψψϒϕϜΛϒϕΛϖϞϏϚΛϟϚϏϚ", 955), new object[]
				{
					JetBrains.Annotations.dh17u8.mf5ztghr("IS_SHARED_READ_ONLY", 29925),
					0,
					JetBrains.Annotations.dh17u8.mf5ztghr("AdditionalEnumValues", 2165),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SeabedConfiguration", 54922),
					JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Default", 8199),
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_ALWAYS
				})
			}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Shared", 56027)).Attributes);
            // The primary key combines three attributes, none of them created here, so all three
            // must come from the Shared parent's attributes. The first foreign key reuses the
            // first primary-key attribute together with the attribute created above, and the
            // second pairs two more inherited attributes.
            @entity.SetKeys(new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 45372), EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 45372)),
				@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:NewKeyId", 39312)),
				@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:OwnerEntityId", 44798))
			}), new IEntityKey[0], new IEntityKey[]
			{
				new Seabed_510_2013_MetaModel.EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:304c.Country", 11347), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Id", 45372)),
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0947.ISO3166-1-Code", 13117))
				}),
				new Seabed_510_2013_MetaModel.EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:3e5a.SharePointEntity", 24156), EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:4260.SharePointId", 18053)),
					@entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:0a26.SharePointListName", 42483))
				})
			});
            // An empty array, so the entity carries only the parent's relationships; unlike the
            // other two methods, this one sets no restricting relationships.
            @entity.SetRelationships(new IRelationship[0], base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:Shared", 56027)).Relationships);
            // Registered under the same argument pair its constructor received.
            base.AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("h.u.p.640:1.52u.SharedCountry", 11923), @entity);
        }
    }
}
