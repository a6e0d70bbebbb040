/*
 * Builds two entity definitions for the Seabed meta model, "Location" and "DrillingRigLocation",
 * each derived from the registered "cOGF_API_SEABED_LOCATIONType" entity. Each private builder
 * follows the same order: construct the entity, set its attributes, then its keys, then its
 * relationships, and finally register it with AddEntity. Keys look up attributes by name, so they
 * can only be set after SetAttributes has supplied both the declared and the base attributes.
 * Every GetEntity call here needs its entity registered beforehand, so these builders must run
 * after the base and referenced entities exist.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using System.Diagnostics.CodeAnalysis;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        private void gnazb78zba_3_ll2a5vsnedxb1y0xy3w9i()
        {
            // Location is marked FINAL, unlike DrillingRigLocation below, which is INSTANTIABLE;
            // both share the same base entity and PUBLIC scope.
            var entity = new Entity(this, "Location", GetEntity("cOGF_API_SEABED_LOCATIONType"), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);
            // All fourteen declared attributes are optional and always changeable. Each options
            // array reads as pairs of a SchemaConstants key and its value. Easting, elevation,
            // northing, x, y and z are in metres, latitude and longitude in degrees, and the rest
            // carry no unit. The base entity's attributes are passed alongside, so the entity ends
            // up with both sets.
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entity, "easting", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "elevation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "latitude", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Angle.DEGREE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "longitude", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Angle.DEGREE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "northing", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "x", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "y", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "z", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.Length.METRE, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "northSouthOffset", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "posSystem", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "mdCorrection", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "depthToMudline", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "epsgSRID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS}),
                new Attribute(entity, "depthToSurface", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, UnitMeasurementRegistry.UNDEFINED, new object[]{SchemaConstants.DefaultFieldName, 0, SchemaConstants.ChangeableType, ChangeableType.ALWAYS})
            }, GetEntity("cOGF_API_SEABED_LOCATIONType").Attributes);
            // UUID is not among the attributes declared above, so this lookup relies on the base
            // attribute set passed to SetAttributes. The empty arrays mean the entity has no
            // additional keys of the other two kinds.
            entity.SetKeys(new EntityKey("UUID", EntityKeyType.PRIMARY, new IAttributeDefinition[]{entity.GetAttribute("UUID")}), new IEntityKey[0], new IEntityKey[0]);
            // This self-referencing association lets a Location have at most one parent Location
            // and any number of children, joined through "location" and "UUID". The base entity's
            // relationships are supplied too.
            entity.SetRelationships(new IRelationship[]{new Relationship(this, "parent", true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, entity,
                new EntityKey("parent", EntityKeyType.FOREIGN, new IAttributeDefinition[0]), Cardinality.ZERO_OR_ONE, "location", "UUID", false, false)},
                GetEntity("cOGF_API_SEABED_LOCATIONType").Relationships);
            // These relationships are borrowed from the "cOGF_API_API_LOCATIONType" and
            // "Coordinate" entities, so both must already be registered when this runs.
            entity.SetRestrictingRelationships(new IRelationship[]{GetEntity("cOGF_API_API_LOCATIONType").GetRelationship("parent"), GetEntity("cOGF_API_API_LOCATIONType").GetRelationship("child"), GetEntity("Coordinate").GetRelationship("u0f29f99004ca42"),
                                    GetEntity("Coordinate").GetRelationship("H93d576a7bb3a47c98616b1e542493181"), GetEntity("Coordinate").GetRelationship("e18debe5411549c79e5de01b27c2522c")
            });
            // The entity only becomes visible to later GetEntity lookups once it is added here
            // under "Location".
            AddEntity("Location", entity);
        }

        private void n1ubki8tqhetjqgrh69z5d8wc3tr4i8dp5ei5x()
        {
            var entity = new Entity(this, "DrillingRigLocation", GetEntity("cOGF_API_SEABED_LOCATIONType"), false, "", EntityModifier.INSTANTIABLE, EntityScope.PUBLIC);
            entity.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entity, "UUID", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "PUBLIC.Location.UUID",
                                new object[]{ SchemaConstants.DefaultFieldName, 0, SchemaConstants.MaximumFieldLength, "Location",SchemaConstants.ChangeableType, ChangeableType.NEVER})
            }, GetEntity("cOGF_API_SEABED_LOCATIONType").Attributes);
            // The primary key named "rig" spans three attributes, and only UUID is declared here,
            // so "rig" and the others must come from the base attributes. The third argument holds
            // two foreign keys, one linking rig and UUID to a location and one linking parentUid
            // and pathFrom to a parent location.
            entity.SetKeys(new EntityKey("rig", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("rig"), entity.GetAttribute("uuid"),entity.GetAttribute("pathTo") }), new IEntityKey[0], new IEntityKey[]{
                new EntityKey("kLocationUuid", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entity.GetAttribute("rig"), entity.GetAttribute("UUID")}),
                new EntityKey("kParentLocation", EntityKeyType.FOREIGN, new IAttributeDefinition[]{entity.GetAttribute("parentUid"), entity.GetAttribute("pathFrom")}) });
            // No relationships of its own are declared. The entity only carries those inherited
            // from the base entity.
            entity.SetRelationships(new IRelationship[]{},
                GetEntity("cOGF_API_SEABED_LOCATIONType").Relationships);
            AddEntity("DrillingRigLocation", entity);
        }
    }
}
