/*
 * Represents one case listed in a project, carrying its name and number, and publishes the schema
 * for that shape. The constructor sets the Id directly from the given id and adds Name and Number.
 * MetaData lazily builds one shared description with a GET operation and matching Name and Number
 * properties.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for cases to be listed in a project.
    /// </summary>
    public class CaseResource : ResourceBase,IResourceIdentifiable
    {
        /// <summary>
        /// Built once by the getter and then reused for every read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string ClassName = "Case";
        private const string Name = "Name";
        private const string Number = "Number";
        /// <summary>
        /// GET URI query template, with {id} standing for the case id.
        /// </summary>
        private const string QueryString = "id={id}";
    
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="branchName">the case name </param>
        /// <param name="branchId">the id of the case)</param>
        /// <param name="number">the case number</param>
        public CaseResource(string branchName, string branchId, int number)
        {
            // The parameters are named branchName and branchId but supply the case's name and Id,
            // and the id is used as given, unlike BranchResource, which prefixes it.
            Id = branchId;
            Add(Name, branchName);
            // Number is stored as an int, matching the Integer property declared in the metadata.
            Add(Number, number);
        }

        /// <summary>
        /// Get the meta data description of the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var supportedOperations = new[]
                 {
                    new SupportedOperationMetadata(ClassName, "Case operations", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                 };
                _metaData = new DomainObjectMetadata(ClassName, typeof(CaseResource).FullName, supportedOperations)
                {
                    Description = "Case Resource"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Name,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.String,
                        Target = typeof(CaseResource).Name,
                        Description = "Name of the case."
                    }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Number,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.Integer,
                        Target = typeof(CaseResource).Name,
                        Description = "Number of the case."
                    }, string.Empty);

                return _metaData;
            }
        }

        /// <summary>
        /// Gets or sets the Id of the object
        /// </summary>
        public string Id { get; private set; }
    }
}
