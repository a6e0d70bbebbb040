/*
 * Acknowledges a request to apply simulation results to the model by returning only an HTTP status
 * code, with no body properties. MetaData lazily builds and caches one POST operation whose result
 * type is versioned through the two-argument BuildClassName, and sets a fixed ApiId.
 */
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Operation.
    /// </summary>
    public class OperationApplyResultsResource : ResourceBase
    {
        #region constructor

        private static DomainObjectMetadata _metaData;


        private const string ClassName = "OperationApplyResults";


        /// <summary>
        /// Apply results
        /// </summary>
        public const string ApplyResults = "$OperationApplyResults";

        /// <summary>
        /// Suffix passed to BuildClassName to version the result type name.
        /// </summary>
        private const string Version = "_2019.2";


        /// <summary>
        /// The caller chooses the status, and nothing else is stored.
        /// </summary>
        public OperationApplyResultsResource(HttpStatusCode code)
        {
            Code = code;
        }

        #endregion


        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                var operations = new[] { 
                    new SupportedOperationMetadata (ClassName, "Applies the simulation run results back to the model.", SupportedOperationMetadata.OperationType.POST,
                        BuildClassName(ClassName, Version), GetUri(ClassName))
                };

                // ApiId is a literal that spells ClassName followed by the Version text, so
                // changing either constant does not update it.
                _metaData = new DomainObjectMetadata(ClassName, typeof(OperationApplyResultsResource).FullName, operations)
                {
                    Description = "Applies the simulation run results back to the model.",
                    ApiId = "OperationApplyResults_2019.2"
                };

                return _metaData;
            }
        }
    }
}
