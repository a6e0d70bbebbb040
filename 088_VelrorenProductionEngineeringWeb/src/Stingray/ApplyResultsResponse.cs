using System.Net;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Applies the results of an optimizer run back to the model (the optimized values of its
    /// last run); other operations have no results to apply.
    /// </summary>
    public class ApplyResultsResponse : IApplyResultsResponse
    {
        public HttpStatusCode Apply(IStatus status, IdTypePair idTypePair, IDomainObjectMetadataProvider iDomainObjectMetadataProvider)
        {
            var operation = OperationHandleHelper.GetOperation(idTypePair, iDomainObjectMetadataProvider, status);
            if (operation.IsNone)
            {
                return HttpStatusCode.NotFound;
            }

            var optimizer = operation.Value as WellOptimizerOperation;
            if (optimizer == null)
            {
                status.SignalError("Only the results of an optimizer operation can be applied");
                return HttpStatusCode.BadRequest;
            }

            return optimizer.ApplyResults(status).IsSome ? HttpStatusCode.OK : HttpStatusCode.BadRequest;
        }
    }
}
