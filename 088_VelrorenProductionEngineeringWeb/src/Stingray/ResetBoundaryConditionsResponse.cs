/*
 * Answers a reset-boundary-conditions request. It looks up the operation named by the request,
 * reloads that operation's boundary conditions from the model, and returns a resource listing each
 * resulting boundary pair as an "@id"/"@type" entry. Encode drives the flow and calls the private
 * LoadBoundaryConditionsFromModel before reading BoundaryConditions, so the list reflects the
 * reloaded values rather than any earlier user edits. Progress is reported through the IStatus
 * passed in.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Object which is response to reset boundary conditions resource
    /// </summary>
    public class ResetBoundaryConditionsResponse : IResetBoundaryConditionsResponse
    {
        /// <summary>
        /// Encode the resource
        /// </summary>
        /// <param name="idTypePair">main request data</param>
        /// <param name="provider">provider to retrieve and convert resources</param>
        /// <param name="urlHelper"></param>
        /// <param name="status">status</param>
        /// <returns></returns>
        public IFallibleOption<ResetBoundaryConditionsResource> Encode(IdTypePair idTypePair, IDomainObjectMetadataProvider provider,
            IUrlHelper urlHelper, IStatus status)
        {
            status.SignalMessage("Finding operation");
            IFallibleOption<IOperationExtension> operationOption = OperationHandleHelper.GetOperation(idTypePair, provider, status);
            // A missing operation ends the request with 400 Bad Request, and nothing is reset in
            // that case.
            if (operationOption.IsNone)
            {
                return FallibleOption.Failed<ResetBoundaryConditionsResource>(
                    new HttpResponseException(HttpStatusCode.BadRequest));
            }
            status.SignalMessage("Operation found, calling LoadBoundaryConditionsFromModel");
            var operation = operationOption.Value;
            // reset the user boundary conditions
            LoadBoundaryConditionsFromModel(operation as Operation, status);

            // Read only after the reload above, so the pairs enumerated here are the ones loaded
            // from the model.
            var boundaryPairs = operation.BoundaryConditions;

            var boundaryPairList = new List<object>();
            foreach (var boundaryPair in boundaryPairs)
            {
                IDictionary<string, object> temp = new Dictionary<string, object>();
                var resource = boundaryPair as INuIdentifiable;
                // Pairs that are not INuIdentifiable, or whose id cannot be encoded, are left out
                // silently, so the returned list may be shorter than BoundaryConditions.
                if (resource != null)
                {
                    var idResult = IdentityEncoder.Encode(urlHelper, resource.DurableId,
                        provider, status);
                    if (idResult.IsSome)
                    {
                        temp.Add("@id", idResult.Value);
                        // The type entry is the class metadata name of the pair's ObjectType,
                        // looked up through the provider.
                        var metadataResource = provider.GetDomainObject(boundaryPair.ObjectType);
                        temp.Add("@type", metadataResource.ClassMetaName);
                        boundaryPairList.Add(temp);
                    }
                }
            }
            var resetBoundaryConditionsResource =
                new ResetBoundaryConditionsResource(boundaryPairList);

            return FallibleOption.Some(resetBoundaryConditionsResource);
        }

        /// <summary>
        /// Loads BC from the model
        /// </summary>
        private static void LoadBoundaryConditionsFromModel(IOperationExtension operationExtension, IStatus status)
        {
            status.SignalMessage("Resetting the boundary conditions");

            // If the extension is not an Operation, the cast yields null and the null-conditional
            // call below skips the reset without error.
            var operation = operationExtension as Operation;

            // The transaction is passed as a factory lambda, so the operation opens it itself
            // rather than being handed one already open.
            operation?.LoadBoundaryConditionsFromModel(() => NuDataManager.NewTransaction(), new DoNothingBoundaryPairs());
        }
    }
}
