/*
 * Wraps boundary-pair dictionaries as the response of the boundary pair factory function and
 * describes that response as metadata. The constructor stores the collection under the
 * BoundaryConditions key. MetaData lazily builds one shared description with a POST operation that
 * takes an empty request, plus BoundaryConditions and Warnings properties named by the same
 * constants.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for the boundary pair factory function.
    /// </summary>
    public class BoundaryPairFactoryResource : ResourceBase, IDurableIdProvider
    {
        private const string ClassName = "BoundaryPairFactory";
        private const string BoundaryConditions = "BoundaryConditions";
        /// <summary>
        /// Public link name made by prefixing the class name with $, giving $BoundaryPairFactory.
        /// </summary>
        public const string BoundaryPairFactory = "$" + ClassName;
        /// <summary>
        /// Operation URI query template that GetUri combines with the class name.
        /// </summary>
        private const string QueryString = "operation=Node?id={id}";
        
        /// <summary>
        /// Query string for the links.
        /// </summary>
        public new const string Operation = "$Operation";

        private static DomainObjectMetadata _metaData;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="boundaries">json objects that contains the boundary pairs</param>
        public BoundaryPairFactoryResource(IEnumerable<Dictionary<string, object>> boundaries)
        {
            Add(BoundaryConditions, boundaries);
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
					new SupportedOperationMetadata(ClassName,  "Gets the boundaries", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
						{
							// The POST carries no meaningful payload, so its input type is the
							// empty request resource's class name.
							InputType = EmptyRequestResource.MetaData.ClassMetaName
						},
				};

                _metaData = new DomainObjectMetadata(ClassName, typeof(BoundaryPairFactoryResource).FullName, supportedOperations)
                {
                    Description = "Gets the boundaries"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = BoundaryConditions,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = MetaData.ClassMetaName,
                        Target = typeof(BoundaryPairFactoryResource).Name,
                        Description = "Boundary conditions."
                    }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty()
                    {
                        Name = Warnings,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = "http://www.w3.org/2001/XMLSchema#string",
                        Description = "Boundary condition warnings.",
                        ParentName = _metaData.Name
                    }, string.Empty);

                return _metaData;
            }
        }
        
        /// <summary>
        /// Durable Id for searching warnings
        /// </summary>
        public DurableId DurableId { get; private set; }
    }
}
