/*
 * Holds the parameters of one model download or upload and the results the transfer code writes
 * back, such as the update JSON, the published model and the error list. Its access token getter
 * returns the stored token while it still has enough lifetime left. Otherwise it asks the token
 * cache for one and records the cache's error message. The setter only stores the given value, so
 * a token passed in at launch is used until it nears expiry.
 */
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Cloud
{
    public class LaunchData
    {
        /// <summary>
        /// Used for every token read once the stored token is blank or close to expiry; set once in
        /// the constructor.
        /// </summary>
        private readonly TokenCache _tokenCache;
        private string _accessToken;

        public string AccessTokenErrorMessage { get; private set; } = string.Empty;
        /// <summary>
        /// ModelDownloadUpload copies these messages after a failed transfer and clears the list
        /// before each of its operations.
        /// </summary>
        public List<string> Errors { get; } = new List<string>();

        public LaunchData(TokenCache tokenCache)
        {
            _tokenCache = tokenCache;
        }

        public string CallbackUrl { get; set; }

        public string ModelUpdateUrl { get; set; }

        public string AppKey { get; set; }

        public bool ExportAllWells { get; set; }

        public string ModelUpdateJSON { get; set; }

        public string ModelId { get; set; }

        public CloudModel CurrentModel { get; set; }
        public CloudModel PublishedModel { get; set; }


        public string DataPartitionId { get; set; }
        public string ContractId { get; set; }

        public string AccessToken
        {
            get
            {
                // The stored token is reused only when it is non-blank and HasValidTokenLifetime
                // finds more than MinimumTimeInMinutes left (5 by default). A token fetched from
                // the cache is returned but not written back to _accessToken, so each later read
                // goes to the cache again.
                if (!string.IsNullOrWhiteSpace(_accessToken) && TokenValidationService.HasValidTokenLifetime(_accessToken))
                {
                    return _accessToken;
                }
                var token = _tokenCache.GetToken();
                // Refreshed on every cache fetch, so Download can append the cause when the
                // returned token is empty.
                AccessTokenErrorMessage = _tokenCache.ErrorMessage;
                return token;
            }
            set
            {
                _accessToken = value;
            }
        }

        public string EntityId { get; set; }

        public string StagingFolder { get; set; }

        public string PipsFileName { get; set; }

        public string PassThrough { get; set; }

        public void DisplayDownloadParameters()
        {
            NuLogger.Info("Download is called with:");
            NuLogger.Info("url: " + CallbackUrl);
            NuLogger.Info("modelupdateurl: " + ModelUpdateUrl);
            NuLogger.Info("model: " + ModelId);
            NuLogger.Info("entity: " + EntityId);
            NuLogger.Info($"extract-all-wells:{ExportAllWells}");
            NuLogger.Info("partition:" + DataPartitionId);
            NuLogger.Info("pass-through:" + PassThrough);
            // Reads the field rather than the AccessToken property, so logging never triggers a
            // cache fetch.
            NuLogger.Info("token: " + GetMaskedString(_accessToken));
            TokenCache.LogToken(_accessToken);
            NuLogger.Info("appkey:" + GetMaskedString(AppKey));

        }

        private static string GetMaskedString(string originalString)
        {
            if (string.IsNullOrWhiteSpace(originalString))
            {
                return "<empty>";
            }
            // Keeps the first character and replaces the rest with at most 20 asterisks, so "abcd"
            // becomes "a***" and every string longer than 21 characters looks the same length.
            return originalString.Substring(0, 1) + new string('*', System.Math.Min(20, originalString.Length - 1));
        }
    }
}
