using Newtonsoft.Json.Linq;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// The body of a production data update: {"ModelType": "pipesim-network", "ProductionStudyName": ...,
    /// "ModelUpdateUrl": ..., "Partition": ..., "Token": ..., "AppKey": ..., "MaxRetries": 3, "MaxTime": ...,
    /// "BaseRetryTime": ..., "JitterFactor": 0.5, "CanReportErrors": true, "CanReportWarnings": ..., "CanReportInfo": ...}.
    /// A retry limit that is missing stays at -1, which is not valid, so the service's default holds.
    /// </summary>
    public class ProductionDataUpdateRequestBody
    {
        public string ModelTypeValue { get; private set; }
        public string ProductionStudyNameValue { get; private set; }
        public string ModelUpdateUrlValue { get; private set; }
        public string PartitionValue { get; private set; }
        public string TokenValue { get; private set; }
        public string AppKeyValue { get; private set; }
        public int MaxRetriesValue { get; private set; }
        public int MaxTimeValue { get; private set; }
        public int BaseRetryTimeValue { get; private set; }
        public double JitterFactorValue { get; private set; }
        public bool CanReportErrors { get; private set; }
        public bool CanReportWarnings { get; private set; }
        public bool CanReportInfo { get; private set; }

        public bool IsValid(int value)
        {
            return value >= 0;
        }

        public bool IsValid(double value)
        {
            return value >= 0;
        }

        public static ProductionDataUpdateRequestBody FromJson(JObject json)
        {
            return new ProductionDataUpdateRequestBody
            {
                ModelTypeValue = (string)json["ModelType"],
                ProductionStudyNameValue = (string)json["ProductionStudyName"],
                ModelUpdateUrlValue = (string)json["ModelUpdateUrl"],
                PartitionValue = (string)json["Partition"],
                TokenValue = (string)json["Token"],
                AppKeyValue = (string)json["AppKey"],
                MaxRetriesValue = (int?)json["MaxRetries"] ?? -1,
                MaxTimeValue = (int?)json["MaxTime"] ?? -1,
                BaseRetryTimeValue = (int?)json["BaseRetryTime"] ?? -1,
                JitterFactorValue = (double?)json["JitterFactor"] ?? -1,
                CanReportErrors = (bool?)json["CanReportErrors"] ?? true,
                CanReportWarnings = (bool?)json["CanReportWarnings"] ?? true,
                CanReportInfo = (bool?)json["CanReportInfo"] ?? true
            };
        }
    }
}
