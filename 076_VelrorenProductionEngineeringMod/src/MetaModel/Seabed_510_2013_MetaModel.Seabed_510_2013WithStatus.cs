/*
 * Registers two entity definitions in the metamodel, "seabed_510_2013" and
 * "seabed_510_2013_status", both derived from the "system_object" entity. Each builder runs the
 * same sequence: construct the Entity, set its attributes merged with the system_object
 * attributes, set its keys, set its relationships, and register it with AddEntity. The order
 * matters, because key setup looks up "pk" by name and the relationship setup reads the foreign
 * key created in the key step. Both builders need "system_object" to be registered before they
 * run.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds the record entity, whose nullable integer "id_seabed_status" is tied to a status
        /// row by a foreign key and a composition relationship.
        /// </summary>
        private void InitializeSeabed510_2013Entity()
        {
            // The entity is declared FINAL and PUBLIC and uses system_object as its base entity,
            // so the system_object columns are inherited alongside the ones listed below.
            EntityDefinitionBase __entity__1 = new Entity(
                this,
                "seabed_510_2013",
                base.GetEntity("system_object"),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.PUBLIC
            );

            // Each option array holds alternating name and value pairs: allowProjection is 0 and
            // mutability is WRITE_ONCE for every column. Only "id_seabed_510_2013" adds an
            // "identity" pair. Only "Location" has a non-empty fifth argument. Every column is
            // OPTIONAL. The second argument supplies the inherited system_object attributes.
            __entity__1.SetAttributes(new IAttributeDefinition[] {
                new Attribute(
                    __entity__1,
                    "#origin_information",
                    QueryDataTypes.TINYINT_ARRAY,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Name",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Ref No",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Part No",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Effective Date",
                    QueryDataTypes.DATE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "id_seabed_510_2013",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "identity", "int identity", "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Location",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "Location",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Code",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Data Reference",
                    QueryDataTypes.NVARCHAR,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "Date",
                    QueryDataTypes.DATE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__1,
                    "id_seabed_status",
                    QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                )
            }, GetEntity("system_object").Attributes);

            // "pk" is not among the attributes listed above, so this lookup depends on
            // SetAttributes having run first with the system_object attributes. The third array
            // holds the single foreign key, which the relationship below reads back as
            // ForeignKeys[0]. Adding another foreign key ahead of it would change which key that
            // index picks.
            __entity__1.SetKeys(
                new EntityKey("pk", EntityKeyType.PRIMARY, new IAttributeDefinition[] { __entity__1.GetAttribute("pk") }),   
                new IEntityKey[]{},
                new IEntityKey[]{ new EntityKey("Fk_510_2013_status", EntityKeyType.FOREIGN, new IAttributeDefinition[] { __entity__1.GetAttribute("id_seabed_status") })}
            );
            
            // The relationship has the same name as the foreign key. Its cardinalities let zero or
            // more records on this side point to at most one target, and the target is given as
            // "Status" with its "pk" column. The system_object relationships are passed along so
            // that inherited relationships are kept.
            __entity__1.SetRelationships(
                new IRelationship[] {
                    new Relationship(
                        this,
                        "Fk_510_2013_status",
                        false,
                        "",
                        RelationshipType.COMPOSITION,
                        Cardinality.ZERO_OR_MORE,
                        __entity__1,
                        __entity__1.ForeignKeys[0],
                        Cardinality.ZERO_OR_ONE,
                        "Status",
                        "pk",
                        true,
                        false
                    )
                },
                GetEntity("system_object").Relationships
            );

            // The registration name matches the name given to the constructor, and later GetEntity
            // lookups by this string rely on that.
            base.AddEntity("seabed_510_2013", __entity__1);
        }

        /// <summary>
        /// Builds the status entity, which holds four DOUBLE measurement columns and no foreign
        /// keys of its own.
        /// </summary>
        private void InitializeSeabed510_2013StatusEntity()
        {
            // Same base entity, modifier and scope as the record entity, so this one also inherits
            // the system_object columns, including "pk".
            EntityDefinitionBase __entity__2 = new Entity(
                this,
                "seabed_510_2013_status",
                base.GetEntity("system_object"),
                false,
                "",
                EntityModifier.FINAL,
                EntityScope.PUBLIC
            );

            // The column names are used exactly as written, including the trailing space in the
            // fourth name. Any lookup by name must reproduce that space to find the column.
            __entity__2.SetAttributes(new IAttributeDefinition[] {
                new Attribute(
                    __entity__2,
                    "Depth to top, mbsf - Casing outer diameter",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__2,
                    "Depth to base, mbsf - Casing inner diameter",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__2,
                    "Casing Weight",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                ),
                new Attribute(
                    __entity__2,
                    "Molecular Weight Casing Metal ",
                    QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL,
                    "",
                    new object[] { "allowProjection", 0, "mutability", ChangeableType.WRITE_ONCE }
                )
            }, GetEntity("system_object").Attributes);
            
            // Only a primary key on the inherited "pk" is declared here, and both other key arrays
            // are empty.
            __entity__2.SetKeys(
                new EntityKey("pk", EntityKeyType.PRIMARY, new IAttributeDefinition[] { __entity__2.GetAttribute("pk") }),
                new IEntityKey[]{},
                new IEntityKey[]{}
            );
            
            // No relationships of its own are declared, so this entity ends up with only the
            // relationships inherited from system_object.
            __entity__2.SetRelationships(
                new IRelationship[] {},
                GetEntity("system_object").Relationships
            );

            // Registered under its constructor name, which is the string that other code passes to
            // GetEntity to find this definition.
            base.AddEntity("seabed_510_2013_status", __entity__2);
        }
    }
}
