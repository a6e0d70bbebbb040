/*
 * Registers two entity definitions in the Seabed_510_2013 metamodel. The first is a line entity
 * whose Content attribute holds offsets and depths. The second is a SequenceKey entity built on
 * top of that line entity. Each method creates an Entity, then sets its attributes, keys and
 * relationships in that order, and finally adds it with AddEntity under the name given to the
 * constructor. Initialize_Seabed looks up SeabedLine_000000 through GetEntity for its base,
 * attributes and relationships, so it relies on Initialize_SeabedLine having added that entity
 * first.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    /// <summary>
    /// Metamodel definition for Seabed_510_2013.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        private void Initialize_Seabed()
        {
            // Derived from SeabedLine_000000 but marked FINAL, unlike the INSTANTIABLE base; both
            // use HISTORY scope.
            var type_Seabed_200000 = new Entity(this, "SequenceKey", GetEntity("SeabedLine_000000"), false, "", EntityModifier.FINAL, EntityScope.HISTORY);
            {
                // The three parent links are optional integers that are read-only by user default;
                // the base entity's attribute set is passed as the second argument.
                type_Seabed_200000.SetAttributes(new IAttributeDefinition[] 
                    { 
                        new Attribute(type_Seabed_200000, "ParentDeltaAltitude_050213", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "MinLength", 0, "ChangeableType", ChangeableType.USER_DEFAULT_READ_ONLY }), 
                        new Attribute(type_Seabed_200000, "ParentKey_100213", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "MinLength", 0, "ChangeableType", ChangeableType.USER_DEFAULT_READ_ONLY }), 
                        new Attribute(type_Seabed_200000, "ParentSequenceKey_070213", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "MinLength", 0, "ChangeableType", ChangeableType.USER_DEFAULT_READ_ONLY })
                    },
                    GetEntity("SeabedLine_000000").Attributes);
                // Keys must be set before relationships because the composition below reads
                // ForeignKeys[0], which is the ParentAssociation_070213 key built here on
                // ParentSequenceKey_070213; the middle key set is empty.
                type_Seabed_200000.SetKeys(
                    new EntityKey("SequenceKey", EntityKeyType.PRIMARY, new IAttributeDefinition[] { type_Seabed_200000.GetAttribute("SequenceKey") }), 
                    new IEntityKey[0], 
                    new IEntityKey[] { new EntityKey("ParentAssociation_070213", EntityKeyType.FOREIGN, new IAttributeDefinition[] { type_Seabed_200000.GetAttribute("ParentSequenceKey_070213") }) });
                // Only ParentAssociation_070213 is a composition bound to a real key, while the
                // two associations get foreign keys with no attributes; all three are zero-or-more
                // on this side and zero-or-one on the other.
                type_Seabed_200000.SetRelationships(new IRelationship[] 
                    {
                        new Relationship(this, "ParentAssociation_000213", true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, type_Seabed_200000, new EntityKey("ParentAssociation_000213", EntityKeyType.FOREIGN, new IAttributeDefinition[0]), Cardinality.ZERO_OR_ONE, "LinkedChildAssociations_050213", "SequenceKey", false, false), 
                        new Relationship(this, "ParentAssociation_070213", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, type_Seabed_200000, type_Seabed_200000.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "ChildAssociations_100203", "SequenceKey", true, false), 
                        new Relationship(this, "ParentReferenceAssociation_100213", true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, type_Seabed_200000, new EntityKey("ParentReferenceAssociation_100213", EntityKeyType.FOREIGN, new IAttributeDefinition[0]), Cardinality.ZERO_OR_ONE, "LinkedChildAssociations_050213", "SequenceKey", false, false)
                    }, 
                    GetEntity("SeabedLine_000000").Relationships);
                AddEntity("SequenceKey", type_Seabed_200000);
            }
        }

        private void Initialize_SeabedLine()
        {
            var type_SeabedLine_000000 = new Entity(this, "SeabedLine_000000", GetEntity("SeabedLine_000000"), false, "SeabedLine description", EntityModifier.INSTANTIABLE, EntityScope.HISTORY);
            {
                // Content is the only attribute declared here: a mandatory, read-only string whose
                // default value is "SequenceKey".
                type_SeabedLine_000000.SetAttributes(new IAttributeDefinition[] 
                    { 
                        new Attribute(type_SeabedLine_000000, "Content", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "The seabed line represented by offsets and depths", new object[] { "MinLength", 0, "DefaultValue", "SequenceKey", "ChangeableType", ChangeableType.READ_ONLY })
                    }, 
                    GetEntity("SeabedLine_000000").Attributes);
                // The primary key is compound over SequenceKey, Format and Interpolation, which
                // are looked up by GetAttribute rather than declared above; the two foreign keys
                // cover SequenceKey with Content, and Format with Interpolation.
                type_SeabedLine_000000.SetKeys(
                    new EntityKey("SequenceKey", EntityKeyType.PRIMARY, new IAttributeDefinition[] { type_SeabedLine_000000.GetAttribute("SequenceKey"), type_SeabedLine_000000.GetAttribute("Format"), type_SeabedLine_000000.GetAttribute("Interpolation") }), 
                    new IEntityKey[0], 
                    new IEntityKey[]
                    {
                        new EntityKey("ForeignKeyReferenceToParent_000000", EntityKeyType.FOREIGN, new IAttributeDefinition[] { type_SeabedLine_000000.GetAttribute("SequenceKey"), type_SeabedLine_000000.GetAttribute("Content") }), 
                        new EntityKey("ForeignKeyReferenceToParent_060213", EntityKeyType.FOREIGN, new IAttributeDefinition[] { type_SeabedLine_000000.GetAttribute("Format"), type_SeabedLine_000000.GetAttribute("Interpolation") })
                    });
                // Declares no relationships of its own and passes only the set read from
                // GetEntity.
                type_SeabedLine_000000.SetRelationships(
                    new IRelationship[0], 
                    GetEntity("SeabedLine_000000").Relationships);
                // Registered under the name that Initialize_Seabed later looks up.
                AddEntity("SeabedLine_000000", type_SeabedLine_000000);
            }
        }
    }
}
