/*
 * Resolves an id/type pair to an operation object, then finds the file service registered for that
 * operation's runtime type. GetOperation supplies the IOperationExtension that
 * GetOperationFileService needs. Each failure path signals an error on the caller's status with an
 * empty Guid and returns a failed option holding an HttpResponseException with BadRequest, so
 * callers can stop at the first failed step.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Properties;
using System.Net;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    internal static class OperationHandleHelper
    {
        public static IFallibleOption<IOperationExtension> GetOperation(this IdTypePair idTypePair,
            IDomainObjectMetadataProvider provider, IStatus status)
        {
            var domainObject = provider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);
            if (domainObject.IsNone)
            {
                status.SignalError(Guid.Empty, StringResources.OperationIsNull);
                return
                    FallibleOption.Failed<IOperationExtension>(
                        new HttpResponseException(HttpStatusCode.BadRequest));
            }
            // A found domain object that does not implement IOperationExtension is handled exactly
            // like a missing one, with the same message and status code.
            var operationHandle = domainObject.Value as IOperationExtension;
            if (operationHandle == null)
            {
                status.SignalError(Guid.Empty, StringResources.OperationIsNull);
                return
                    FallibleOption.Failed<IOperationExtension>(
                        new HttpResponseException(HttpStatusCode.BadRequest));
            }
            return FallibleOption.Some(operationHandle);
        }

        public static IFallibleOption<IOperationFileService> GetOperationFileService(IOperationExtension networkOperation, IStatus status)
        {
            // The lookup is keyed by the operation's concrete runtime type together with the
            // IOperationService contract, and the result is cast to IOperationFileService; only a
            // null result takes the failure path below.
            var networkOperationService = (IOperationFileService)ServiceDirectory.GetService(networkOperation.GetType(), typeof(IOperationService));
            if (networkOperationService == null)
            {
                status.SignalError(Guid.Empty, StringResources.OperationServiceIsNull);
                return
                    FallibleOption.Failed<IOperationFileService>(
                        new HttpResponseException(HttpStatusCode.BadRequest));
            }
            return FallibleOption.Some(networkOperationService);
        }
    }
}
