/*
 * Represents a branch listed in a case, with its name and its equipment resources, and provides
 * the schema description for that shape. The constructor assigns an Id built from the simulation
 * results metadata name and the branch id, then adds Name and BranchEquipments. MetaData lazily
 * builds one shared description that points its BranchEquipments property at the
 * BranchEquipmentResource metadata.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for branch to be listed in a case
    /// </summary>
    public class BranchResource : ResourceBase,IResourceIdentifiable
    {
        /// <summary>
        /// Shared by all instances and built once by the MetaData getter.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        private const string ClassName = "Branch";
        private const string BranchEquipments = "BranchEquipments";
        private const string Name = "Name";
        /// <summary>
        /// Template for the GET operation's URI, with {id} standing for the branch id.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="branchEquipments">the branch equipment</param>
        /// <param name="branchName">the branch name</param>
        /// <param name="branchId">the id of the branch)</param>
        public BranchResource(IEnumerable<BranchEquipmentResource> branchEquipments, string branchName, string branchId)
        {
            // The Id is the results metadata name with an id query appended, and the branch id is
            // concatenated as given; for example, a name SimulationResults and branchId B1 give
            // SimulationResults?id=B1.
            Id = SimulationResultsResource.MetaData.Name + "?id=" + branchId;            
            Add(Name, branchName);
            Add(BranchEquipments, branchEquipments);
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
                    new SupportedOperationMetadata(ClassName, "Branch operations", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                 };
                _metaData = new DomainObjectMetadata(ClassName, typeof(BranchResource).FullName, supportedOperations)
                {
                    Description = "Branch Resource"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Name,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.String,
                        Target = typeof(BranchResource).Name,
                        Description = "Name of the branch."
                    }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = BranchEquipments,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = BranchEquipmentResource.MetaData.ClassMetaName,
                        Target = typeof(BranchEquipmentResource).Name,
                        Description = "Equipments in branch."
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
