using System.Collections.Generic;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.UpdateStatus
{
    /// <summary>
    /// Written for the build: the report of one production data update, as the web API hands it
    /// back. It is registered as a model logger while the update runs, so every message logged
    /// meanwhile is kept with its kind; the update fills in the study, the log entries it wrote, the requested properties
    /// with their outcome, the response entries no request used, and whether it succeeded.
    /// </summary>
    public class UpdateProductionDataStatusReport : ILogger
    {
        public string StudyName { get; set; }

        public bool Succeeded { get; set; }

        public List<ProductionDataUpdateMessage> Messages { get; } = new List<ProductionDataUpdateMessage>();

        public List<ProductionDataProperty> Properties { get; } = new List<ProductionDataProperty>();

        public List<ProductionDataPropertyResponse> UnusedResponseProperties { get; } = new List<ProductionDataPropertyResponse>();

        /// <summary>The production log entries this update wrote.</summary>
        public List<ProductionLogData> Logs { get; } = new List<ProductionLogData>();

        public void Write(LogEntryItem logEntryItem)
        {
            Messages.Add(new ProductionDataUpdateMessage(logEntryItem.Message, ToMessageType(logEntryItem.Severity)));
        }

        private static ProductionDataMessageTypes ToMessageType(TraceEventType severity)
        {
            switch (severity)
            {
                case TraceEventType.Critical:
                case TraceEventType.Error:
                    return ProductionDataMessageTypes.Error;
                case TraceEventType.Warning:
                    return ProductionDataMessageTypes.Warning;
                default:
                    return ProductionDataMessageTypes.Information;
            }
        }
    }

    /// <summary>A message of the update and its kind.</summary>
    public class ProductionDataUpdateMessage
    {
        public ProductionDataUpdateMessage(string message, ProductionDataMessageTypes messageType)
        {
            Message = message;
            MessageType = messageType;
        }

        public string Message { get; }

        public ProductionDataMessageTypes MessageType { get; }
    }

    /// <summary>A requested property and what the update did with it.</summary>
    public class ProductionDataProperty
    {
        public string Equipment { get; set; }

        public string PropertyName { get; set; }

        public string Type { get; set; }

        public string DisplayName { get; set; }

        public ProductionDataPropertyUpdateStatusTypes UpdateStatus { get; set; }
    }
}
