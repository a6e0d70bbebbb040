/*
 * Runs a production data update for a request and turns the resulting status report into a
 * resource. Retry settings on the retry service are first reset, then overridden by each request
 * value that passes IsValid. Only after that does ProductionDataManager.Update run, with the model
 * type, study name, URL, partition, token and app key taken from the body. Messages are filtered
 * by type through the request's reporting flags, while logs and properties are copied in full. The
 * result is always wrapped as a successful option; whether the update itself worked is carried in
 * the resource's Succeeded flag.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.UpdateStatus;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class UpdateProdDataExecutor : IUpdateProdDataExecutor
    {
        public IFallibleOption<ProductionDataUpdateResource> Update(ProductionDataUpdateRequestBody requestBody, IStatus status)
        {
            var requestRetryService = ServiceDirectory.GetService<IRequestRetryService>();
            // Resetting first means a setting this request leaves out falls back to its default
            // instead of keeping a value assigned by an earlier call, should the same service
            // instance be reused.
            requestRetryService.ResetToDefault();
            // Each setting is applied only when IsValid accepts its value, so an invalid value
            // leaves the default in place.
            if (requestBody.IsValid(requestBody.MaxRetriesValue))
                requestRetryService.MaxRetries = requestBody.MaxRetriesValue;
            if (requestBody.IsValid(requestBody.MaxTimeValue))
                requestRetryService.MaxTime = requestBody.MaxTimeValue;
            if (requestBody.IsValid(requestBody.BaseRetryTimeValue))
                requestRetryService.BaseRetryTime = requestBody.BaseRetryTimeValue;
            if (requestBody.IsValid(requestBody.JitterFactorValue))
                requestRetryService.JitterFactor = requestBody.JitterFactorValue;

            var updateStatusReport = ProductionDataManager.Update(requestBody.ModelTypeValue, requestBody.ProductionStudyNameValue,
                requestBody.ModelUpdateUrlValue, requestBody.PartitionValue, requestBody.TokenValue, requestBody.AppKeyValue);

            List<ProductionDataUpdateMessageResource> messages = new List<ProductionDataUpdateMessageResource>();
            foreach (var message in updateStatusReport.Messages)
            {
                // With CanReportWarnings false, for example, warnings are dropped, while errors
                // and information messages follow their own flags.
                if (CanAddMessage(message, requestBody))
                {
                    messages.Add(new ProductionDataUpdateMessageResource(message.MessageType.ToString(), message.Message));
                }
            }

            List<ProductionDataUpdateLogResource> logs = new List<ProductionDataUpdateLogResource>();
            foreach (var log in updateStatusReport.Logs)
            {
                logs.Add(new ProductionDataUpdateLogResource(log.PropertyPath, log.DisplayValue()));
            }

            List<ProductionDataUpdatePropertyResource> properties = new List<ProductionDataUpdatePropertyResource>();
            foreach (var prop in updateStatusReport.Properties)
            {
                // The update status is sent as the text of its enum name.
                ProductionDataUpdatePropertyResource propResource = new ProductionDataUpdatePropertyResource(prop.PropertyName, prop.Equipment,
                    prop.UpdateStatus.ToString(), prop.Type, prop.DisplayName);

                properties.Add(propResource);
            }

            var result = new ProductionDataUpdateResource(updateStatusReport.Succeeded, updateStatusReport.StudyName, messages, logs, properties);

            return FallibleOption.Some(result);
        }

        /// <summary>
        /// A message type other than error, warning or information throws, which aborts the whole
        /// Update call instead of skipping that one message.
        /// </summary>
        private bool CanAddMessage(ProductionDataUpdateMessage msg, ProductionDataUpdateRequestBody requestBody)
        {
            switch (msg.MessageType)
            {
                case ProductionDataMessageTypes.Error:
                    return requestBody.CanReportErrors;
                case ProductionDataMessageTypes.Warning:
                    return requestBody.CanReportWarnings;
                case ProductionDataMessageTypes.Information:
                    return requestBody.CanReportInfo;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

    }
}
