/*
 * Finds the auth token request file and reads its client id. The path is resolved once and cached.
 * A copy in the user's application data folder wins; otherwise the file name is joined to the
 * running assembly's folder without checking that it exists. ClientId reads that file lazily on
 * first use and keeps its "client_id" value.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    public class AuthTokenConfigService : IAuthTokenConfigService
    {
        private const string AuthTokenRequestFileName = "AuthTokenRequest.json";
        private string _requestJsonFilePath = string.Empty;
        private string _clientId = string.Empty;

        public string RequestJsonFilePath
        {
            get
            {
                // A cached path skips the lookup, so a file added to the user folder later is not
                // picked up.
                if (!string.IsNullOrEmpty(_requestJsonFilePath))
                {
                    return _requestJsonFilePath;
                }

                //Check if the user has specified the config in the local application data folder
                //This will help engineers who want to configure their own account

                var localUserConfig = GetLocalConfig();
                if (!string.IsNullOrWhiteSpace(localUserConfig))
                {
                    _requestJsonFilePath = localUserConfig;
                    return _requestJsonFilePath;
                }

                var currentLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (currentLocation == null)
                {
                    throw new ArgumentNullException("Expected to find AuthTokenRequest.json");
                }

                // Existence is not checked here; a missing file surfaces later as a read failure
                // in GetClientId.
                _requestJsonFilePath = Path.Combine(currentLocation, AuthTokenRequestFileName);
                return _requestJsonFilePath;
            }
        }

        // Get client id
        public string ClientId
        {
            get
            {
                // An empty or null id triggers another read, so each access retries the file until
                // an id is found.
                if (string.IsNullOrEmpty(_clientId))
                {
                    GetClientId();
                }

                return _clientId;
            }
        }

        private void GetClientId()
        {
            var location = RequestJsonFilePath;
            try
            {
                var json = File.ReadAllText(location);
                var userCredConfig = JsonConvert.DeserializeObject<AuthTokenConfigJson>(json);
                // A file without client_id sets the id to null, which the getter returns and then
                // retries on the next access.
                _clientId = userCredConfig.ClientId;
            }
            catch (Exception ex)
            {
                // Read or parse failures are only logged, so the id stays empty and the getter
                // returns an empty string.
                NuLogger.Error($"Failed to read {location}: {ex.Message}");
            }
        }

        private static string GetLocalConfig()
        {
            var directoryService = ServiceDirectory.GetService<IDirectoryService>();
            var localFolder = directoryService.AppDataPipesimFolder;
            var fileName = Path.Combine(localFolder, AuthTokenRequestFileName);
            if (!File.Exists(fileName))
            {
                return string.Empty;
            }

            return fileName;
        }

        /// <summary>
        /// Only client_id is bound; other keys in the file are ignored.
        /// </summary>
        private class AuthTokenConfigJson
        {
            [JsonProperty(PropertyName = "client_id")]
            public string ClientId { get; set; }
        }
    }
}
