using System.Collections.Generic;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// Pairs and unpairs wells into dual strings within an operation.
    /// </summary>
    public interface IDualStringEncoder
    {
        /// <summary>
        /// Takes 1 wellbore and 1 well and returns the DualStringResource showing the dual string results
        /// </summary>
        /// <param name="content"> the passed in string should be two node ids in a space delimited string </param>
        /// <param name="op">The operation containing the wellbore and wellcomponent.</param>
        /// <param name="idTypePairs">The operation containing the wellbore and wellcomponent.</param>
        /// <param name="provider">A helpful metadata provider to help associated IDs to the right wellcomponent/wellbore/operation nodes</param>
        /// <param name="status">The IStatus to write serialized results too</param>
        /// <returns>A DualString Resource showing valid and resulting dual string</returns>
        IFallibleOption<DualStringResource> PairWells(
            HttpContent content,
            IOperation op,
            IEnumerable<IdTypePair> idTypePairs,
            IModelItemProvider modelItemProvider,
            IDomainObjectMetadataProvider provider,
            IStatus status);

        /// <summary>
        /// Takes the passed in dual string nodeId, and a wellbore and well and returns the DualStringResource showing the unpaired results
        /// </summary>
        /// <param name="content"> the passed in string should be one dual string node id in a space delimited string </param>
        /// <param name="op">The operation containing the wellbore and wellcomponent. </param>
        /// <param name="idTypePairs">The idTypePairs to Unpair the well.</param>
        /// <param name="provider">A helpful metadata provider to help associated IDs to the right wellcomponent/wellbore/operation nodes</param>
        /// <param name="status">The IStatus to write serialized results too</param>
        /// <returns>A DualString Resource showing valid and resulting dual string</returns>
        IFallibleOption<DualStringResource> UnPairWells(
        HttpContent content,
        IOperation op,
        IEnumerable<IdTypePair> idTypePairs,
        IModelItemProvider modelItemProvider,
        IDomainObjectMetadataProvider provider,
        IStatus status);

        /// <summary>
        /// Resets every dual string pairing in the operation.
        /// </summary>
        IFallibleOption<DualStringResource> ResetAll(HttpContent content,
           IOperation op,
           IModelItemProvider modelItemProvider,
           IDomainObjectMetadataProvider provider,
           IStatus status);
    }
}
