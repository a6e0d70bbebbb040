/*
 * Two builders of the partial metamodel each define one entity: they create it under a parent
 * entity, set its attributes, then its keys and then its relationships, and finally register it
 * with AddEntity. Each passes the parent's attributes and relationships along with its own, so the
 * new entity also carries inherited members such as the "Name" attribute used in its primary key.
 * The keys look attributes up on the entity, so attributes are set first. The relationships take
 * foreign keys by index, so keys are set before them. Any parent or referenced entity must already
 * be registered, because GetEntity looks it up by name.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the MetaModel of Standard domain.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines OriginalCalculationSet as a FINAL entity derived from StatisticalSample.
        /// </summary>
        private void CreateOriginalCalculationSet()
        {
            // StatisticalSample is looked up here and twice more below, once for its attributes
            // and once for its relationships.
            var entity = new Entity(this, "OriginalCalculationSet", GetEntity("StatisticalSample"), false, "", EntityModifier.FINAL, EntityScope.DEFAULT);
            // Every attribute here is optional and gets the same trailing option array. The fifth
            // argument repeats the attribute name, except for PressDepth, FromAge and ToAge, where
            // it is empty.
            entity.SetAttributes(new IAttributeDefinition[] {
                new Attribute(entity, "PressDepth", QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "Description", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Description", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "ProjectName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "ProjectName", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "Weight", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Weight", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "Depth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Depth", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "FromAge", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "ToAge", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL })
            }, GetEntity("StatisticalSample").Attributes);
            // The primary key is on Name, which is not declared above and so comes from the
            // StatisticalSample attributes passed to SetAttributes. The second key set is empty,
            // and the two foreign keys keep FromAge before ToAge.
            entity.SetKeys(
                new EntityKey("Name", EntityKeyType.PRIMARY, new[] { entity.GetAttribute("Name") }),
                new IEntityKey[0],
                new IEntityKey[] {
                    new EntityKey("FromAge", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("FromAge") }),
                    new EntityKey("ToAge", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("ToAge") })
                });
            // ForeignKeys[0] and ForeignKeys[1] follow the declaration order above, so FromAge
            // gets index 0 and ToAge gets index 1. Reordering the keys would pair each
            // relationship with the other column. Both relationships are compositions,
            // zero-or-more on one side and zero-or-one on the other, and reference "Name".
            entity.SetRelationships(new IRelationship[] {
                new Relationship(this, "FromAge", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "FkTo_t_d_OriginalCalcuSet", "Name", true, false),
                new Relationship(this, "ToAge", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "FkTo_t_d_OriginalCalcuSet", "Name", true, false)
            }, GetEntity("StatisticalSample").Relationships);
            // Both restricting relationships are read from EngCalculationSet, so that entity has
            // to be registered before this method runs.
            entity.SetRestrictingRelationships(new IRelationship[] { GetEntity("EngCalculationSet").GetRelationship("FKTo_EngCalculationSet"), GetEntity("EngCalculationSet").GetRelationship("FKToSeabed_510_2013_ConfiguredSetOfCalcls") });

            // After this call, later builders can reach the entity through
            // GetEntity("OriginalCalculationSet").
            AddEntity("OriginalCalculationSet", entity);
        }

        /// <summary>
        /// Defines ReferenceParameters as a FINAL entity derived from Elc.BaseReferenceParameters.
        /// </summary>
        private void CreateReferenceParameters()
        {
            var entity = new Entity(this, "ReferenceParameters", GetEntity("Elc.BaseReferenceParameters"), false, "", EntityModifier.FINAL, EntityScope.DEFAULT);
            // BottomDepth passes "Depth" as its fifth argument rather than its own name.
            // BOPPressure is the only attribute whose option array has the extra "ToObject",
            // "FIELD" pair.
            entity.SetAttributes(new IAttributeDefinition[] {
                new Attribute(entity, "BottomDepth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Depth", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "Chlorinity", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Chlorinity", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "pH", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "pH", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "Co2SetPoint", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Co2SetPoint", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "TemperatureCorrelation", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "TemperatureCorrelation", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "WaterDepth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "WaterDepth", new object[] { "ChangeableState", 0, "isChangeable", ChangeableType.OPTIONAL }),
                new Attribute(entity, "BOPPressure", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "BOPPressure", new object[] { "ChangeableState", 0, "ToObject", "FIELD", "isChangeable", ChangeableType.OPTIONAL })
            }, GetEntity("Elc.BaseReferenceParameters").Attributes);
            // This entity has a primary key on Name, no second keys and three foreign keys, for
            // Co2SetPoint, Co2Value and pH.
            entity.SetKeys(
                new EntityKey("Name", EntityKeyType.PRIMARY, new[] { entity.GetAttribute("Name") }),
                new IEntityKey[0],
                new IEntityKey[] {
                    new EntityKey("Co2SetPoint", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("Co2SetPoint") }),
                    new EntityKey("Co2Value", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("Co2Value") }),
                    new EntityKey("pH", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("pH") })
                });
            // The entity declares no relationships of its own, so its foreign keys are not tied to
            // any relationship here. Only the parent's relationships are passed on.
            entity.SetRelationships(new IRelationship[] { }, GetEntity("Elc.BaseReferenceParameters").Relationships);

            // Registers the entity under the same name given to its constructor.
            AddEntity("ReferenceParameters", entity);
        }
    }
}
