/*
 * Builds the response payload for a template creation call and describes its shape for the API
 * schema. TemplateResource turns each created object into a TemplateCreatedNodeResource. Each of
 * those records the created object's durable id and, when present, the id it was created at. Each
 * class also has a MetaData property that builds, caches and returns a DomainObjectMetadata
 * describing its properties. For TemplateResource this includes the POST operation that takes a
 * TemplateRequestResource.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Stingray;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	public class TemplateResource : ResourceBase
	{
		#region Constants & static fields

		/// <summary>
		/// One constant serves as the metadata name, the operation's parent name and the argument
		/// to GetUri, so changing it renames all three together.
		/// </summary>
		private const string ClassName = "Template";
	    private const string CreatedNodes = "CreatedNodes";
	    private static DomainObjectMetadata _metaData;

        #endregion Constants

        #region Constructors

        public TemplateResource( IEnumerable<CreateByExampleCreatedObject> createdObjects)
        {
            // Select is deferred, so nodes is a query, not a list. Any() runs the projection only
            // for the first element, and the query itself is what gets stored. Each later
            // enumeration builds fresh TemplateCreatedNodeResource objects.
            var nodes = createdObjects.Select(c => new TemplateCreatedNodeResource(c));
            // With an empty input, no CreatedNodes entry is added at all. A null input makes
            // Select throw ArgumentNullException.
            if (nodes.Any())
            {
                Add(CreatedNodes, nodes);
            }
	    }

		#endregion Constructors

		#region Properties

		public static DomainObjectMetadata MetaData
		{
			get
			{
				// The first read constructs the metadata and stores it in _metaData. Later reads
				// return that same instance.
				if (_metaData != null) return _metaData;

				var opMetadata = new[]
				{
					new SupportedOperationMetadata(
						parentName: ClassName,
						description: "Creates a template",
						method: SupportedOperationMetadata.OperationType.POST,
						returnType: null,
						webServiceUri: GetUri(ClassName))
					{
						// Reading TemplateRequestResource.MetaData here also builds that class's
						// metadata if it has not been built yet.
						InputType = TemplateRequestResource.MetaData.ClassMetaName
					}
				};

				_metaData = new DomainObjectMetadata(
					name: ClassName,
					fullName: typeof(TemplateResource).FullName,
					operations: opMetadata)
				{
					Description = "Description of the template."
				};

				// The key and element type match what the constructor adds under CreatedNodes.
				_metaData.AddProperty(
					new DomainObjectMetadataProperty
					{
						Name = CreatedNodes,
                        Type = DomainObjectPropertyType.Enumerable,
                        CustomType = TemplateCreatedNodeResource.MetaData.ClassMetaName,
                        Target = typeof(TemplateCreatedNodeResource).Name,
                        Description = "Created nodes.",
						ParentName = ClassName
					});
				return _metaData;
			}
		}

		#endregion Properties
	}

    public class TemplateCreatedNodeResource : ResourceBase
    {
        #region Constants & static fields

        private const string ClassName = "TemplateCreatedNode";
        private const string CreatedNode = "CreatedNode";
        private const string InputId = "InputId";
        private static DomainObjectMetadata _metaData;
        #endregion

        #region Constructors

        public TemplateCreatedNodeResource(CreateByExampleCreatedObject createdObject)
        {
            // The created object is read through INuIdentifiable so its DurableId can be stored as
            // the CreatedNode value.
            INuIdentifiable nuidObj = createdObject.CreatedObject as INuIdentifiable;
            
            Add(CreatedNode, nuidObj.DurableId);

            // InputId is only written when AtId is non-null, so consumers must treat it as
            // optional even though the metadata always lists it.
            if (createdObject.AtId != null)
                Add(InputId, createdObject.AtId);
        }

        #endregion

        #region Properties

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null) return _metaData;

                _metaData = new DomainObjectMetadata(
                    name: ClassName,
                    fullName: typeof(TemplateCreatedNodeResource).FullName,
                    operations: Enumerable.Empty<SupportedOperationMetadata>())
                {
                    Description = "Description of the TemplateCreateNode."
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = CreatedNode,
                    Type = DomainObjectPropertyType.ReferenceToObject,
                    Description = "The (Web API) identity of the equipment or domain object.",
                    Target = "ModelItem",
                    ParentName = _metaData.Name
                });
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = InputId,
                    Type = DomainObjectPropertyType.String,
                    Description = "The id of the parent object",
                    ParentName = _metaData.Name
                });

                return _metaData;
            }
        }
        #endregion
    }
}
