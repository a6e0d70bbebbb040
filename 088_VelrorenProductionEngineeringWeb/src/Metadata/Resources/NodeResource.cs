/*
 * Describes a node for the Web API. An instance carries only a durable id, stored under
 * "NewInstance". The static MetaData lazily builds and caches a description that lists four
 * operations on nodes, GET, PATCH, POST and DELETE, and one object-reference property for that id.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Node base resource.
    /// </summary>
    public class NodeResource : ResourceBase
    {
        #region containment sensitive methods
        #region Meta data stuff
        private const string ClassName = "Node";

        private const string NewInstance = "NewInstance";

        #region query strings

        /// <summary>
        /// Appended by GetUri to address a single node by its id.
        /// </summary>
        private const string QueryString = "id={id}";

        #endregion

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The id is stored under NewInstance, which MetaData declares as an ObjectRef whose target
        /// is ModelItem.
        /// </summary>
        public NodeResource(DurableId id) 
        {
            Add(NewInstance, id);
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // GET, PATCH and DELETE address one node through the id={id} query, while POST
                // goes to the bare URI. GET and POST return the NodeBase type, and PATCH and
                // DELETE declare no result type. PATCH takes a patch request as input, and POST
                // takes a NodeBase description.
                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "Get all properties of a specific node.", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName("NodeBase"), GetUri(ClassName, QueryString)),
                    new SupportedOperationMetadata (ClassName, "Check if the node has specific properties, and/or modify their values.", 
                        SupportedOperationMetadata.OperationType.PATCH, null, GetUri(ClassName, QueryString))
                    {
                        InputType = PatchRequestResource.MetaData.ClassMetaName
                    },
                    new SupportedOperationMetadata (ClassName, "Create an instance.", SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName("NodeBase"), GetUri(ClassName))
                    {
                        InputType = DomainObjectMetadata.BuildClassName("NodeBase")
                    },
                    new SupportedOperationMetadata (ClassName, "Delete a node.", SupportedOperationMetadata.OperationType.DELETE, null, GetUri(ClassName, QueryString))
                };

                // The description is named Node, although the GET and POST result type is built
                // from NodeBase.
                _metaData = new DomainObjectMetadata(ClassName, typeof(NodeResource).FullName, operations)
                {
                    Description = "Node information."
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = NewInstance,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.ObjectRef,
                    Description = "The (Web API) identity of the equipment or domain object.",
                    Target = "ModelItem"
                }, "");
               
                return _metaData;
            }
        }
        #endregion
        #endregion
    }
}
