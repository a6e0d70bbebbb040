/*
 * Defines two entries of the metamodel: an abstract seabed profile entity built on ProfileBase,
 * and an instantiable list entity built on GenericQueryHostItem. Each builder method creates the
 * Entity, then sets its attributes, then its keys, then its relationships, and only then registers
 * it with AddEntity. Keys look up attributes by name through GetAttribute, and relationships pick
 * foreign keys by position in ForeignKeys, so each step depends on the one before it. Both methods
 * read their parent entity through GetEntity, so that parent must already be registered when they
 * run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds and registers the abstract SeabedProfile definition; ProfileBase must already be
        /// registered because its entity, attributes and relationships are all read here.
        /// </summary>
        private void ci4z2v2m246kq9efathbv3w0n6()
        {
            EntityDefinitionBase entity = new Entity(this, "SeabedProfile", base.GetEntity("ProfileBase"), false, "", EntityModifier.ABSTRACT, EntityScope.DEFINITION);
            // The option arrays hold key/value pairs in alternating order. Every attribute here is
            // optional, has SIZE 0 and is user-changeable. CatenarySolution also carries a DOMAIN
            // pair. The second argument passes ProfileBase's attributes along with these own ones.
            entity.SetAttributes(
              new IAttributeDefinition[] {
                                           new Attribute(entity, "BetaGeneralMounding", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "BetaGeneralSediment", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CarlsenConstantK", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CarlsenFrictionCoeff", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CarlsenGapOpening", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CarlsenPeakFriction", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CarlsenPeakScours", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "CatenarySolution", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
                                                                                                                                                         ModelConstants.SIZE, 0,
                                                                                                                                                         ModelConstants.DOMAIN, "",
                                                                                                                                                         ModelConstants.CHANGEABLE, ChangeableType.USER
                                                                                                                                                     }),
                                           new Attribute(entity, "ClumpWeightHWHRatio", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "DistancefromtheRisertoUmbilical", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER }),
                                           new Attribute(entity, "LiftCableHangoffAngle", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.CHANGEABLE, ChangeableType.USER })
                                       }, GetEntity("ProfileBase").Attributes);

            // The arguments are the primary key, an empty second key group and the foreign keys.
            // Each foreign key wraps a single integer attribute declared above, so the attributes
            // must be set before this call or GetAttribute has nothing to resolve.
            entity.SetKeys(
              new EntityKey("", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("") }),
              new IEntityKey[] { },
              new IEntityKey[] {
                                 new EntityKey("DesignCriteriaRefId", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("ClumpWeightHWHRatio") }),
                                 new EntityKey("ExternalPickupReferenceId", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("DistancefromtheRisertoUmbilical") }),
                                 new EntityKey("WellboreReferenceId", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("LiftCableHangoffAngle") })
                               });

            // The relationships bind foreign keys by index, so ForeignKeys[0], [1] and [2] match
            // DesignCriteriaRefId, ExternalPickupReferenceId and WellboreReferenceId only because
            // of their order in the SetKeys call; reordering that array silently rebinds them.
            // Profile is an association to ProfileBase with an empty foreign key. The other three
            // are two compositions and one aggregation, and their trailing boolean flags differ.
            // ProfileBase's relationships are passed along as well.
            entity.SetRelationships(
              new IRelationship[] {
                                           new Relationship(this, "Profile", true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, entity, new EntityKey("Profile", EntityKeyType.FOREIGN, new IAttributeDefinition [] { }), Cardinality.ZERO_OR_ONE, "ProfileBase", "", false, false),
                                           new Relationship(this, "DesignCriteriaRefId", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "", "", true, false),
                                           new Relationship(this, "ExternalPickupReferenceId", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "", "", false, true),
                                           new Relationship(this, "WellboreReferenceId", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "", "", false, false)
                                       }, GetEntity("ProfileBase").Relationships);

            // Registration comes last, so the entity is stored only after it is fully configured.
            AddEntity("SeabedProfile", entity);
        }

        /// <summary>
        /// Builds and registers the instantiable SeabedProfileList definition on top of
        /// GenericQueryHostItem, which must already be registered.
        /// </summary>
        private void v077kcnva39lxjcs99zkk7nln07sy3()
        {
            EntityDefinitionBase entity = new Entity(this, "SeabedProfileList", base.GetEntity("GenericQueryHostItem"), false, "", EntityModifier.INSTANTIABLE, EntityScope.DEFINITION);
            // AppDisplayName is the only attribute declared here. It is mandatory, has DOMAIN
            // "SeabedProfile" and uses ChangeableType.ERROR rather than USER. All other attributes
            // come from GenericQueryHostItem.
            entity.SetAttributes(
                new IAttributeDefinition[] {
                                           new Attribute(entity, "AppDisplayName", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "", new object[] { ModelConstants.SIZE, 0, ModelConstants.DOMAIN, "SeabedProfile", ModelConstants.CHANGEABLE, ChangeableType.ERROR })
                                       } , 
                GetEntity("GenericQueryHostItem").Attributes);
            // AssetName, DefinitionName and DomainName are not declared in this method.
            // GetAttribute resolves them from the attribute set passed to SetAttributes, which
            // includes GenericQueryHostItem's. The primary key combines all three. ModelDefinition
            // pairs AssetName with AppDisplayName, and OwningAsset pairs DefinitionName with
            // DomainName.
            entity.SetKeys(
                new EntityKey("AssetName", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("AssetName"), entity.GetAttribute("DefinitionName"), entity.GetAttribute("DomainName") }),
                new IEntityKey[] { },
                new IEntityKey[] {
                                 new EntityKey("ModelDefinition", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("AssetName"), entity.GetAttribute("AppDisplayName") }),
                                 new EntityKey("OwningAsset", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("DefinitionName"), entity.GetAttribute("DomainName") })
                               });
            // The empty array adds no relationships of its own, so the entity has only those
            // passed from GenericQueryHostItem.
            entity.SetRelationships(
                new IRelationship[] {}, 
                GetEntity("GenericQueryHostItem").Relationships);
            // Stored under the same name given to the Entity constructor.
            AddEntity("SeabedProfileList", entity);
        }
    }
}
