/*
 * Defines TimeBasedEntity within the partial metamodel class. It is an abstract, project-scoped
 * entity derived from BaseModel, with optional StartDate and EndDate date attributes, a primary
 * key over the PrimaryKey attribute, and BaseModel's relationships; it is then registered under
 * its name. The nested private Entity, Relationship, Attribute and EntityKey classes only forward
 * their constructor arguments to the query-metadata base classes, giving this metamodel short
 * names for building its constructs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using MetaModelBase = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

public sealed partial class Seabed_510_2013_MetaModel
{
    /// <summary>
    /// Relies on BaseModel being resolvable through GetEntity when this runs, since it is looked up
    /// for the base entity, its attributes and its relationships.
    /// </summary>
    void Seabed_510_2013_MetaModel_Hosting_abd()
    {
        // The false argument is the bulk flag.
        var @TimeBasedEntity = new Entity(
            this,
            "TimeBasedEntity",
            GetEntity("BaseModel"),
            false,
            "Base type for all models that are time-dependent.",
            EntityModifier.ABSTRACT,
            EntityScope.PROJECT);
        // The two new attributes are passed together with BaseModel's attributes. Each carries the
        // trailing properties DisplayOrder 0 and ChangeableType ALWAYS as alternating name and
        // value arguments.
        @TimeBasedEntity.SetAttributes(new IAttributeDefinition[]
                {
                    new Attribute(
                        @TimeBasedEntity,
                        "StartDate",
                        QueryDataTypes.DATE,
                        Optionality.OPTIONAL,
                        "Start date used for this case.",
                        "DisplayOrder", 0, "ChangeableType", Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS),
                    new Attribute(
                        @TimeBasedEntity,
                        "EndDate",
                        QueryDataTypes.DATE,
                        Optionality.OPTIONAL,
                        "End date used for this case.",
                        "DisplayOrder", 0, "ChangeableType", Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS)
                }, GetEntity("BaseModel").Attributes);

        // PrimaryKey is not one of the two attributes declared here, so its lookup depends on the
        // BaseModel attributes given to SetAttributes; SetKeys therefore comes after
        // SetAttributes. The two further key arrays are empty.
        @TimeBasedEntity.SetKeys(
            new EntityKey(
                "PrimaryKey",
                EntityKeyType.PRIMARY,
                new IAttributeDefinition[] { @TimeBasedEntity.GetAttribute("PrimaryKey") }),
            new IEntityKey[0],
            new IEntityKey[0]);

        // No relationships of its own are declared; only BaseModel's are passed.
        @TimeBasedEntity.SetRelationships(new IRelationship[0], GetEntity("BaseModel").Relationships);
        // Registration happens last, once attributes, keys and relationships are all set.
        AddEntity("TimeBasedEntity", @TimeBasedEntity);
    }

    #region Factory methods for building constructs of this model

    [ExcludeFromCodeCoverage]
    private class Entity : Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase
    {
        public Entity(
            [NotNull] IModel metaModel,
            [NotNull] string name,
            [NotNull] IEntityDefinition baseEntity,
            bool bulk,
            [NotNull] string description,
            [NotNull] EntityModifier modifier,
            EntityScope scope) :
            base(
                metaModel,
                name,
                baseEntity,
                bulk,
                description,
                modifier,
                scope)
        {
        }
    }

    [ExcludeFromCodeCoverage]
    private class Relationship : Infrastructure.Toolkit.Query.MetaData.RelationshipBase
    {
        /// <summary>
        /// Takes the target entity and its key as resolved objects.
        /// </summary>
        public Relationship(
            [NotNull] IModel metaModel,
            [NotNull] string name,
            bool associative,
            [NotNull] string description,
            RelationshipType relationshipType,
            Cardinality sourceCardinality,
            [NotNull] IEntityDefinition sourceEntity,
            [NotNull] IEntityKey sourceEntityKey,
            Cardinality targetCardinality,
            [NotNull] IEntityDefinition targetEntity,
            [NotNull] IEntityKey targetEntityKey,
            bool isCascade,
            bool isControl) :
            base(
                metaModel,
                name,
                associative,
                description,
                relationshipType,
                sourceCardinality,
                sourceEntity,
                sourceEntityKey,
                targetCardinality,
                targetEntity,
                targetEntityKey,
                isCascade,
                isControl)
        {
        }

        /// <summary>
        /// Takes the target entity and key by name instead of as objects; the remaining arguments
        /// match the other constructor.
        /// </summary>
        public Relationship(
            [NotNull] IModel metaModel,
            [NotNull] string name,
            bool associative,
            [NotNull] string description,
            RelationshipType relationshipType,
            Cardinality sourceCardinality,
            [NotNull] IEntityDefinition sourceEntity,
            [NotNull] IEntityKey sourceEntityKey,
            Cardinality targetCardinality,
            [NotNull] string targetEntityName,
            [NotNull] string targetEntityKeyName,
            bool isCascade,
            bool isControl) :
            base(
                metaModel,
                name,
                associative,
                description,
                relationshipType,
                sourceCardinality,
                sourceEntity,
                sourceEntityKey,
                targetCardinality,
                targetEntityName,
                targetEntityKeyName,
                isCascade,
                isControl)
        {
        }
    }

    [ExcludeFromCodeCoverage]
    private class Attribute : Infrastructure.Toolkit.Query.MetaData.AttributeDefinitionBase
    {
        /// <summary>
        /// Binds the attribute to an entity object; trailing properties are forwarded unchanged.
        /// </summary>
        public Attribute(
            [NotNull] IEntityDefinition entity,
            [NotNull] string attributeName,
            QueryDataTypes dataType,
            Optionality optionality,
            [NotNull] string description,
            params object[] properties) :
            base(
                entity,
                attributeName,
                dataType,
                optionality,
                description,
                properties)
        {
        }

        /// <summary>
        /// Names the owning entity by string within the given metamodel instead of passing the
        /// entity object.
        /// </summary>
        public Attribute(
            [NotNull] IModel metaModel,
            [NotNull] string entityName,
            [NotNull] string attributeName,
            QueryDataTypes dataType,
            Optionality optionality,
            [NotNull] string description,
            params object[] properties) :
            base(
                metaModel,
                entityName,
                attributeName,
                dataType,
                optionality,
                description,
                properties)
        {
        }
    }

    [ExcludeFromCodeCoverage]
    private class EntityKey : Infrastructure.Toolkit.Query.MetaData.EntityKeyBase
    {
        /// <summary>
        /// Forwards the key name, its type and the attributes that make it up.
        /// </summary>
        public EntityKey([NotNull] string name, EntityKeyType entityKeyType, IAttributeDefinition[] attributes)
            : base(name, entityKeyType, attributes)
        {
        }
    }

    #endregion
}
