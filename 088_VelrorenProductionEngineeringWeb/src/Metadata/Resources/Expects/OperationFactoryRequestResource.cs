/*
 * Describes, as schema metadata, the body a client sends to ask for an operation: an operation
 * type, a nodal point position, a name, links to a study and an involved node, and a collision
 * policy. The static MetaData getter builds one DomainObjectMetadata on its first read, adds each
 * property description to it, stores it in _metaData and returns that same instance on every later
 * read. Property names come from the public string constants, except the name field, which is a
 * literal. Reading MetaData also reads NodeBaseClassResource.MetaData, whose name becomes the link
 * target of the two object properties.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System;
    using System.Linq;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.WebApi.Stingray;

    /// <summary>
    /// Body of operation factory requests
    /// </summary>
    public class OperationFactoryRequestResource : ResourceBase
    {
        /// <summary>
        /// Schema name of this body; passed to the metadata constructor and used as ParentName on
        /// the string and enum properties.
        /// </summary>
        private const string ClassName = "OperationRequest";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Name of study to create
        /// </summary>
        public const string Study = "Study";

        /// <summary>
        /// Link to type
        /// </summary>
        public const string OperationType = "OperationType";

        /// <summary>
        /// Link to involved node
        /// </summary>
        public const string InvolvedNode = "InvolvedNode";

        /// <summary>
        /// Conflict resolution option
        /// </summary>
        public const string CollisionPolicy = "CollisionPolicy";

        /// <summary>
        /// Nodal point position.
        /// </summary>
        public const string NodalPointPosition = "NodalPointPosition";

        /// <summary>
        /// Gets the metadata
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // A non-null cache means the schema was already built, so returning it keeps one
                // instance and no property is added a second time.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Created with an empty list of supported operations, so the schema only describes
                // fields; the Description is set in the initializer.
                _metaData = new DomainObjectMetadata(ClassName, typeof(OperationFactoryRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                            {
                                Description = "Body of OperationFactory requests"
                            };

                // Enum properties are declared as strings with IsEnum set, and EnumType holds the
                // enum's full type name, here the namespace-qualified name of OperationTypeEnum.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = OperationType,
                                          IsEnum = true,
                                          EnumType = typeof(OperationTypeEnum).FullName,
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "Operation request type.",
                                          ParentName = ClassName
                                      });

                // Same enum pattern, with the allowed values taken from WellNodalPointPosition.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = NodalPointPosition,
                                          IsEnum = true,
                                          EnumType = typeof(WellNodalPointPosition).FullName,
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "Nodal Point Position.",
                                          ParentName = ClassName
                                      });

                // The field name is the literal Name, not one of the constants, so code that reads
                // the body has no constant to refer to for it.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = "Name",
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "Name of study to create",
                                          ParentName = ClassName
                                      });

                // Study and InvolvedNode are object links whose Target is the name reported by
                // NodeBaseClassResource.MetaData, so this read builds that schema first if it is
                // not built yet. ParentName here comes from _metaData.Name, not from ClassName.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = Study,
                                          Type = DomainObjectPropertyType.OBJECT,
                                          Description = "Link to study",
                                          Target = NodeBaseClassResource.MetaData.Name,
                                          ParentName = _metaData.Name
                                      });

                // Same link form as Study, for the node the operation involves.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = InvolvedNode,
                                          Type = DomainObjectPropertyType.OBJECT,
                                          Description = "Link to involved node",
                                          Target = NodeBaseClassResource.MetaData.Name,
                                          ParentName = _metaData.Name
                                      });

                // Enum property whose allowed values come from CollisionPolicyEnum.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = CollisionPolicy,
                                          IsEnum = true,
                                          EnumType = typeof(CollisionPolicyEnum).FullName,
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "Conflict resolution option",
                                          ParentName = ClassName
                                      });

                // Later reads skip everything above and return this instance.
                return _metaData;
            }
        }
    }
}
