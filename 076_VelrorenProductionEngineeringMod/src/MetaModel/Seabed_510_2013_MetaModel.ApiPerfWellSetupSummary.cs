/*
 * Builds one entity definition for the meta model and registers it under its display name. The
 * entity gets five attributes, a composite primary key over four of them, and no relationships.
 * The key is assembled from attributes fetched by name with GetAttribute, so SetAttributes runs
 * before SetKeys.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    using System;
    using System.CodeDom.Compiler;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    /// <summary>
    /// Meta model definition.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
        private void ThisIsJustAUniqueMethodName() {
            // 510_2013 ApiPerf Summary -- Well Setup
            EntityDefinitionBase apiperf_setup_entity = new  Entity(
                this,
                "510_2013 ApiPerf Summary -- Well Setup",
                null,
                false,
                "Apiperf Setup",
                EntityModifier.INSTANTIABLE,
                 EntityScope.ENTITY);
            // Four mandatory VARCHAR identifiers and one optional INTEGER pressure. Every
            // attribute takes the same option pairs, MinLen 0 and Changeable NEVER. The second
            // array is passed empty.
            apiperf_setup_entity.SetAttributes(
            new IAttributeDefinition[] {
                new Attribute(apiperf_setup_entity, "Id", QueryDataTypes.VARCHAR,
                    Optionality.MANDATORY, "Key", new object[] {"MinLen", 0, "Changeable", ChangeableType.NEVER}),
                new Attribute(apiperf_setup_entity, "Well Name", QueryDataTypes.VARCHAR,
                    Optionality.MANDATORY, "Well Name", new object[] {"MinLen", 0, "Changeable", ChangeableType.NEVER}),
                new Attribute(apiperf_setup_entity, "Case Id", QueryDataTypes.VARCHAR,
                    Optionality.MANDATORY, "Production Case Id", new object[] {"MinLen", 0, "Changeable", ChangeableType.NEVER}),
                new Attribute(apiperf_setup_entity, "Node Name", QueryDataTypes.VARCHAR,
                    Optionality.MANDATORY, "Node Name", new object[] {"MinLen", 0, "Changeable", ChangeableType.NEVER}),
                new Attribute(apiperf_setup_entity, "Opt Tested Pressure", QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL, "Optimal Last Tested Completion Pressure", new object[] {"MinLen", 0, "Changeable", ChangeableType.NEVER}),
            },
            new IAttributeDefinition[0]);
            // The key is named "Node Name" but is composite, in the order Node Name, Id, Case Id,
            // Well Name. The optional pressure attribute is not part of it. The two further key
            // arrays are passed empty.
            apiperf_setup_entity.SetKeys(
                new EntityKey(
                    "Node Name",
                    EntityKeyType.PRIMARY,
                    new IAttributeDefinition[] {
                    apiperf_setup_entity.GetAttribute("Node Name"),
                    apiperf_setup_entity.GetAttribute("Id"),
                    apiperf_setup_entity.GetAttribute("Case Id"),
                    apiperf_setup_entity.GetAttribute("Well Name"),
                }),
                new IEntityKey[0],
                new IEntityKey[0]);
            // Both relationship arrays are empty, so no links to other entities are declared here.
            apiperf_setup_entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // Registered under the same string that was passed as the entity's name to the
            // constructor.
            AddEntity("510_2013 ApiPerf Summary -- Well Setup", apiperf_setup_entity);
        }
    }
}
