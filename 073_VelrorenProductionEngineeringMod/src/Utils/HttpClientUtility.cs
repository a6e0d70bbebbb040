using System.Net.Http.Headers;
namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
    /// <summary>
    /// Common header information added to http requests
    /// </summary>
    internal static class HttpClientUtility
    {
        public const string ContractId = "velroren-contract-id";
        public const string DataPartitionId = "velroren-partition-id";
        public const string BearerId = "Bearer";
		public const string AppKeyId = "appkey";
		public const string XApiKey = "X-Api-Key";

        /// <summary>
        /// Adds X-Api-Key header.
        /// </summary>
        /// <param name="headers">HttpRequestHeaders from HttpRequestMessage</param>
        /// <param name="xApiKey">Your X-Api-Key</param>
        public static void AddXApiKey(HttpRequestHeaders headers, string xApiKey)
		{
			AddHeaderIfNotEmpty(headers, XApiKey, xApiKey);
		}

         /// <summary>
        /// Adds ContractId header
        /// </summary>
        public static void AddContractId(HttpRequestHeaders headers, string id)
        {
            AddHeaderIfNotEmpty(headers, ContractId, id);
        }

        public static void AddDataPartitionId(HttpRequestHeaders headers, string id)
        {
            AddHeaderIfNotEmpty(headers, DataPartitionId, id);
        }

        /// <summary>
        /// Unlike the others, this always sets the header, even when the token is empty, replacing
        /// any previous Authorization value.
        /// </summary>
        public static void AddBearer(HttpRequestHeaders headers, string token)
        {
            headers.Authorization = new AuthenticationHeaderValue(BearerId, token);
        }
        public static void AddAppKey(HttpRequestHeaders headers, string key)
        {
            AddHeaderIfNotEmpty(headers, AppKeyId, key);
        }

        public static void AddDefaultAcceptEncoding(HttpRequestHeaders headers)
        {
            AddHeaderIfNotEmpty(headers, "accept-encoding", "gzip, deflate, br");
        }

        public static void AddDefaultAccept(HttpRequestHeaders headers)
        {
            AddHeaderIfNotEmpty(headers, "accept", "application/json");
        }

        public static void AddDefaultContentType(HttpRequestHeaders headers)
        {
            // Content-Type is a content header, so it is tried without validation here; the
            // request headers may decline it, and the content's own headers carry the type.
            headers.TryAddWithoutValidation("Content-Type", "application/json");
        }

        /// <summary>
        /// Add appends rather than replaces, so calling any helper twice sends the header twice.
        /// </summary>
        static void AddHeaderIfNotEmpty(HttpRequestHeaders headers, string id_tag, string id)
        {
            if (string.IsNullOrWhiteSpace(id)) return;
            headers.Add(id_tag, id);
        }
    }
    
}
