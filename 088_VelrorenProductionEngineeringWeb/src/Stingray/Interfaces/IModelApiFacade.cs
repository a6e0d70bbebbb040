using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;



namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// Entry point for model-level queries: operation keywords, top nodes, filtering and
    /// boundaries.
    /// </summary>
    public interface IModelApiFacade
    {
        /// <summary>
        /// Generates an odt dictionary of PipesimIO keyword information for a given operation
        /// </summary>
        /// <param name="modelGetter">Provider of the current model</param>
        /// <param name="urlHelper">To decorate the result with URLs</param>
        /// <param name="status">Status to return errors in</param>
        /// <param name="idTypePair">Targeted network operation id and type pair</param>
        /// <param name="iDomainObjectMetadataProvider">Metadata provider to help resolve ids to the right nodes</param>
        /// <param name="recalcFlowpaths">Whether or not flowpaths should be recalculated before generating this data</param>
        IFallibleOption<IOdtDictionary> GetNetworkOperationKeywords(
            IDomainObjectGetter<Velroren.Production.Engineering.Model.StandardDomain.Model> modelGetter, 
            IUrlHelper urlHelper, 
            IStatus status,
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider iDomainObjectMetadataProvider,
            bool recalcFlowpaths = false);

        /// <summary>
        /// Encodes the top nodes of the current model as a search resource.
        /// </summary>
        IFallibleOption<SearchResource> GetTopNodes(
            IDomainObjectGetter<Velroren.Production.Engineering.Model.StandardDomain.Model> modelGetter,
            IBasicEncoder basicEncoder,
            IUrlHelper urlHelper, 
            IStatus status,
            IDomainObjectMetadataProvider provider);

        /// <summary>
        /// The filter map is a list of pairs, not a dictionary, so the same key may appear more
        /// than once and order is kept. The property filter limits which properties are encoded.
        /// </summary>
        IFallibleOption<SearchResource> Filter(
            List<KeyValuePair<string, IEnumerable<string>>> filterMap,
            IEnumerable<string> propertyFilter,
            IDomainObjectGetter<Velroren.Production.Engineering.Model.StandardDomain.Model> modelGetter,
            IUrlHelper urlHelper,
            IStatus status,
            IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, 
            IContextController contextController,
            IControllerExtensions controllerExtensions,
            bool includeRelatedNodes = false);

        /// <summary>
        /// Gives one dictionary per boundary of the network operation.
        /// </summary>
        IFallibleOption<IEnumerable<Dictionary<string, object>>> GetNetworkOperationBoundaries(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status);
    }
}
