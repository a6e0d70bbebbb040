/*
 * Fetches the results of a well calibration for one operation. The operation URI given at
 * construction is passed to the base helper to build the request URL, and ConstructResponse parses
 * the reply into a WellCalibrationResultsResponse.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration
{
    internal class WellCalibrationResultsResource : ResourceBase<DataModels.Public.WellCalibration.IWellCalibrationResultsResponse>
    {
        private readonly Uri _operationUri;

        /// <summary>
        /// Unlike the other calibration resources, it stores no service and sends no request body
        /// of its own; the operation URI is its only state.
        /// </summary>
        public WellCalibrationResultsResource(INetworkFacade networkFacade, Uri operationUri) : base(networkFacade)
        {
            _operationUri = operationUri;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellCalibrationResultsId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.WellCalibrationResultsGetOperationId;

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            var uri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return uri;
        }

        /// <summary>
        /// Exceptions from the response constructor become None and nothing is written to status.
        /// The map is passed on as it is, including when it is null.
        /// </summary>
        protected override IStrictOption<DataModels.Public.WellCalibration.IWellCalibrationResultsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            try
            {
                var response = new DataModels.Public.WellCalibration.WellCalibrationResultsResponse(responseContent);
                return StrictOption.Some<DataModels.Public.WellCalibration.IWellCalibrationResultsResponse>(response);
            }
            catch (Exception)
            {
                return StrictOption.None<DataModels.Public.WellCalibration.IWellCalibrationResultsResponse>();
            }
        }
    }
}
