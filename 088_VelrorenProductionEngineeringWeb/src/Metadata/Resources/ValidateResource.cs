/*
 * Shapes validation results for the API and describes them in schema metadata. ValidateResource
 * holds a list of ValidationIssueResource entries. It advertises a GET for project-wide issues and
 * a POST that takes a ValidateRequestResource for chosen domain objects. ValidationIssueResource
 * first passes the issue to ValidationIssueMessageHelper.FormatValidationMessage. It then copies
 * the path, message, message type and property, and turns the root item and property owner into
 * durable ids when they are ModelItem instances. Both classes build their metadata once on first
 * read, cache it, and give it an ApiId made of the class name plus a version suffix.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class ValidateResource : ResourceBase
    {
        #region Constants & static fields

        private const string ClassName = "Validate";
        private const string Issues = "Issues";
        private static DomainObjectMetadata _metaData;
        /// <summary>
        /// This suffix is used both in the return type name built by BuildClassName and in ApiId,
        /// so the operations and the metadata carry the same versioned name.
        /// </summary>
        private const string Version = "_2019.3";

		#endregion Constants

		#region Constructors

		public ValidateResource(List<ValidationIssueResource> issues)
		{
			// No emptiness check is made here, unlike the template payload, so an empty list is
			// still passed to Add under Issues.
			Add(Issues, issues);
		}

		#endregion Constructors

		#region Properties

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null) return _metaData;

				// Both operations share the URI and the versioned return type. They differ only in
				// HTTP method and in the POST declaring an input type.
				var opMetadata = new[]
				{
					new SupportedOperationMetadata(
						parentName: ClassName,
						description: "Gets validation issues of the project",
						method: SupportedOperationMetadata.OperationType.GET,
						returnType: BuildClassName(ClassName, Version),
						webServiceUri: GetUri(ClassName)),
					new SupportedOperationMetadata(
						parentName: ClassName,
						description: "Gets the validation issues for specified domain objects",
						method: SupportedOperationMetadata.OperationType.POST,
						returnType: BuildClassName(ClassName, Version),
						webServiceUri: GetUri(ClassName))
					{
						InputType = ValidateRequestResource.MetaData.ClassMetaName
					}
				};

				_metaData = new DomainObjectMetadata(
					name: ClassName,
					fullName: typeof(ValidateResource).FullName,
					operations: opMetadata)
				{
					Description = "Payload for returning validation issues."
				};

				// ApiId joins ClassName with the Version suffix, while Name stays the plain
				// ClassName, so the versioned and unversioned names differ.
				_metaData.ApiId = ClassName + Version;

				_metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Issues,
                        Type = DomainObjectPropertyType.Enumerable,
                        Description = "List of validation issues.",
                        CustomType = ValidationIssueResource.MetaData.ClassMetaName,
                        Target = typeof(ValidationIssueResource).Name,
                        ParentName = _metaData.Name
                    });
				return _metaData;
			}
		}

		#endregion Properties
	}

	public class ValidationIssueResource : ResourceBase
	{
		#region Constants & static fields

		/// <summary>
		/// This name comes from the type name at type initialization, so it follows any rename of
		/// the class. The other resources use literal strings instead.
		/// </summary>
		private static readonly string ClassName = typeof(ValidationIssueResource).Name;
		private static DomainObjectMetadata _metaData;
		private const string Version = "_2019.3";
        private const string Path = "Path";
        private const string Message = "Message";
        private const string MessageType = "MessageType";
        private const string Property = "Property";
        private const string PropertyOwner = "PropertyOwner";
        private const string RootItem = "RootItem";
        private const string RedirectTo = "RedirectTo";

        #endregion Constants & static fields

        #region Properties

        public static DomainObjectMetadata MetaData
	    {
	        get
	        {
	            if (_metaData != null) return _metaData;

	            _metaData = new DomainObjectMetadata(
	                name: ClassName,
	                fullName: typeof(ValidationIssueResource).FullName,
	                operations: Enumerable.Empty<SupportedOperationMetadata>())
	            {
	                Description = "Describes the properties of a validation issue."
	            };

	            _metaData.ApiId = ClassName + Version;

	            // Path's description is the key string itself rather than prose.
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = Path,
	                Type = DomainObjectPropertyType.String,
	                Description = Path,
	                ParentName = _metaData.Name
	            });
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = Message,
	                Type = DomainObjectPropertyType.String,
	                Description = "The issue's message",
	                ParentName = _metaData.Name
	            });
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = MessageType,
	                Type = DomainObjectPropertyType.String,
	                Description = "The type of the message:Error, info,..",
	                ParentName = _metaData.Name
	            });
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = Property,
	                Type = DomainObjectPropertyType.String,
	                Description = "The name of the issue property",
	                ParentName = _metaData.Name
	            });
	            // PropertyOwner and RootItem are declared as references to ModelItem, matching the
	            // DurableId values the constructor stores for them.
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = PropertyOwner,
	                Type = DomainObjectPropertyType.ReferenceToObject,
	                Description = "The (Web API) identity of the equipment or domain object corresponding the owner of the issue.",
	                Target = "ModelItem",
	                ParentName = _metaData.Name
	            });

	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = RootItem,
	                Type = DomainObjectPropertyType.ReferenceToObject,
	                Description = "The (Web API) identity of the equipment or domain object corresponding the parent of the issue.",
	                Target = "ModelItem",
	                ParentName = _metaData.Name
	            });
	            _metaData.AddProperty(new DomainObjectMetadataProperty
	            {
	                Name = RedirectTo,
	                Type = DomainObjectPropertyType.ReferenceToObject,
	                Description = "The (Web API) identity of the equipment or domain object corresponding the RedjirectTo of the issue.",
	                Target = "ModelItem",
	                ParentName = _metaData.Name
	            });

	            return _metaData;
	        }
	    }

	    #endregion Properties

	    #region Constructors

	    public ValidationIssueResource(ValidationIssue issue)
        {
            // This runs before any field of issue is read, so any change it makes to issue shows
            // up in the values copied below.
            ValidationIssueMessageHelper.FormatValidationMessage(issue);
            // Path, Message and Property are added only when non-null, so a missing value produces
            // no entry rather than a null one.
            if(issue.Path != null) Add(Path, issue.Path);
            if (issue.Message != null) Add(Message, issue.Message);

            // MessageType is always added, with no null check.
            Add(MessageType, issue.MessageType);

            if (issue.Property != null) Add(Property, issue.Property);
            // Only ModelItem instances contribute here; a null or any other type leaves the entry
            // out. The stored value is the item's DurableId, not the item itself.
            var rootItem = issue.RootItem as ModelItem;
            if (rootItem != null)
            {
                Add(RootItem, rootItem.DurableId);
            }
            var propertyOwner = issue.PropertyOwner as ModelItem;
            if (propertyOwner != null)
            {
                Add(PropertyOwner, propertyOwner.DurableId);
            }
        }

        #endregion

    }
}
