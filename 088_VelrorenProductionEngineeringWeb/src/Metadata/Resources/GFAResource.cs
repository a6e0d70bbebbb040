using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// The gfaResource for composition and MFL Fluid 
    /// </summary>
    public class GFAResource : ResourceBase
    {
        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;
        
        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "GFA";

        /// <summary>
        /// The query string
        /// </summary>
        private const string QueryString = "fluid=Node?id={id}";

        /// <summary>
        /// The GFA
        /// </summary>
        public const string GFA = "GFA";

        /// <summary>
        /// The fluid
        /// </summary>
        public const string FluidArtifact = "$FluidArtifact";

        /// <summary>
        /// Initializes a new instance of the <see cref="GFAResource"/> class.
        /// </summary>
        /// <param name="gfa">The gradient fraction artifact.</param>
        public GFAResource(string gfa)
        {
            // The GFA value is passed through as a single string; no parsing or check happens
            // here.
            Add(GFA, gfa);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The operation is an Eval with an empty request body, so the fluid node is chosen
                // only through the fluid query string.
                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Gets the GFA for a CompositionalFluid", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                    {
                        // EmptyRequestResource marks that the Eval needs a body of no fields,
                        // while the node id still travels in the URI.
                        InputType = EmptyRequestResource.MetaData.ClassMetaName
                    }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(GFAResource).FullName, supportedOperations) {Description = "GFA for Compositional/MFL Fluid"};
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = GFA,
                    Type = DomainObjectPropertyType.String,
                    Description = "GFA for Compositional/MFL Fluid",
                    ParentName = ClassName
                });

                return _metaData;
            }
        }
    }
}
