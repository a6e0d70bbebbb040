/*
 * Loads cloud connection and token-tool settings from a JSON configuration file and builds open
 * and save URLs from them. The constructor prefers a file in the application data folder reported
 * by the directory service and falls back to one next to the executing assembly. On any read or
 * parse failure it applies hard-coded defaults. The save URLs are assembled on every read from the
 * project, case and case type held by the model status service at that moment, so they change as
 * that service's state changes.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Cloud
{
    public class ModelManagementConfigurationService : IModelManagementConfigurationService
    {
        /// <summary>
        /// Shape of the JSON file. Keys come from the JsonProperty attributes, so the delfiAuthUrl
        /// key fills TokensCliUrl.
        /// </summary>
        private class ModelManagementJson
        {
            [JsonProperty(PropertyName = "delfiCloudUrl")]
            public string DelfiCloudUrl { get; set; }
            [JsonProperty(PropertyName = "tokensCliFilePath")]
            public string TokensCliFilePath { get; set; }
            [JsonProperty(PropertyName = "tokensCliProcessTimeoutInSeconds")]
            public int TokensCliProcessTimeoutInSeconds { get; set; }
            [JsonProperty(PropertyName = "tokensCliRegValueName")]
            public string TokensCliRegValueName { get; set; }
            [JsonProperty(PropertyName = "delfiAuthUrl")]
            public string TokensCliUrl { get; set; }
            [JsonProperty(PropertyName = "delfiAuthVersion")]
            public string DelfiAuthVersion { get; set; }
            /// <summary>
            /// A missing key or a null value leaves IsPts false.
            /// </summary>
            [JsonProperty(PropertyName = "isPts", NullValueHandling = NullValueHandling.Ignore)]
            public bool IsPts { get; set; }
        }
        private const string DelfiConfigurationFileName = "DelfiConfiguration.json";

        private const string PipesimWellAndNetworkIdentifier = "modelTypes=pipesim-well,pipesim-network";
        private const string EndpointName = "olga";
        private const string UrlVersion = "1.2.0";

        public string TokensCliFilePath { get; private set; }
        public string TokensCliRegValueName { get; private set; }
        public string TokensCliUrl { get; private set; }
        public string DelfiAuthVersion { get; private set; }
        public int TokensCliProcessTimeoutInSeconds { get; private set; }
        public string ModelManagementFolder => "DownloadFromModelManagement";
        public string DelfiCloudUrl { get; private set; }
        /// <summary>
        /// Appends the endpoint name, the version and the open path to DelfiCloudUrl, with a query
        /// that selects both case types.
        /// </summary>
        public string DelfiOpenUrl => DelfiCloudUrl + "/" + EndpointName + "/" + UrlVersion + "/open?" + PipesimWellAndNetworkIdentifier;

        public string DelfiPublishUrl => PublishUrl(false);

        public string DelfiPublishAsUrl => PublishUrl(true);

        public bool IsPts { get; private set; }
        /// <summary>
        /// Uses the network identifier unless CurrentCaseType is exactly the well identifier; the
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        private string PublishUrl(bool isPublishAs)
        {
            string pipesimIdentifier = "pipesim-network";
            var pipsStatusServiceInstance = ServiceDirectory.GetService<IPipsModelStatusService>();
            if ("pipesim-well" == pipsStatusServiceInstance.CurrentCaseType)
                pipesimIdentifier = "pipesim-well";

            string publishAsQueryCondition = isPublishAs ? "isPublishAs=true" : "isPublishAs=false";

            // Produces DelfiCloudUrl/olga/1.2.0/save? followed by isPublishAs,
            // hasCaseChanges=true, projectName, caseName and modelTypes, in that order.
            return DelfiCloudUrl + "/" + EndpointName + "/" + UrlVersion + "/save?"
                                 + publishAsQueryCondition
                                 + "&hasCaseChanges=true&projectName=" + pipsStatusServiceInstance.CurrentProjectId
                                 + "&caseName=" + pipsStatusServiceInstance.CurrentCaseId + "&modelTypes=" + pipesimIdentifier;
        }

        /// <summary>
        /// The local file is used only if it exists. Otherwise the default path is tried, and an
        /// empty default path makes ReadAllText throw, which leads to the defaults.
        /// </summary>
        public ModelManagementConfigurationService()
        {
            var configurationFile = GetLocalConfig();
            if (string.IsNullOrWhiteSpace(configurationFile))
            {
                configurationFile = GetDefaultConfig();
            }
            else
            {
                NuLogger.Info("Config file: " + configurationFile + " ");
            }

            try
            {
                var jsonContent = File.ReadAllText(configurationFile);
                var modelManagemetJsonConfig = JsonConvert.DeserializeObject<ModelManagementJson>(jsonContent);
                TokensCliFilePath = modelManagemetJsonConfig.TokensCliFilePath;
                TokensCliRegValueName = modelManagemetJsonConfig.TokensCliRegValueName;
                TokensCliUrl = modelManagemetJsonConfig.TokensCliUrl;
                DelfiAuthVersion = modelManagemetJsonConfig.DelfiAuthVersion;
                TokensCliProcessTimeoutInSeconds = modelManagemetJsonConfig.TokensCliProcessTimeoutInSeconds;
                DelfiCloudUrl = modelManagemetJsonConfig.DelfiCloudUrl;
                // Either the file flag or the DELFI_PTS environment variable can turn IsPts on;
                // neither can turn the other off.
                IsPts = modelManagemetJsonConfig.IsPts || IsDelfiPts();
            }
            catch (Exception ex)
            {
                // Also reached when the file is empty, because DeserializeObject then returns null
                // and the first property read throws.
                NuLogger.Error("Failed to read " + DelfiConfigurationFileName + ": " + ex.Message);
                NuLogger.Warn("Default Delfi configurations will be used.");
                // The defaults do not set IsPts, so it stays false after a failed read even when
                // the environment variable is set.
                SetDefaultValues();
            }
        }

        [ExcludeFromCodeCoverage]
        private static string GetDefaultConfig()
        {
            var executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!string.IsNullOrEmpty(executingPath))
            {
                return Path.Combine(executingPath, DelfiConfigurationFileName);
            }
            NuLogger.Error("Failed to find executing location (ModelManagementConfigurationService)");
            return string.Empty;
        }

        private static string GetLocalConfig()
        {
            var directoryService = ServiceDirectory.GetService<IDirectoryService>();
            var path = directoryService.AppDataPipesimFolder;
            // An empty return tells the constructor to use the file next to the executing assembly
            // instead.
            var delfiConfigurationNextTo = Path.Combine(path, DelfiConfigurationFileName);
            if (!File.Exists(delfiConfigurationNextTo))
            {
                return string.Empty;
            }

            return delfiConfigurationNextTo;
        }

        [ExcludeFromCodeCoverage]
        private void SetDefaultValues()
        {
            TokensCliFilePath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Fennovik\\DELFI Authorizer";
            TokensCliRegValueName = "TokensCliPath";
            TokensCliUrl = "https://tokens.service.example/tokens";
            DelfiAuthVersion = "v3";
            DelfiCloudUrl = "https://portal.service.example";
            TokensCliProcessTimeoutInSeconds = 90;
        }

        private static bool IsDelfiPts()
        {
            // ToLower makes the match case-insensitive, so "TRUE" and "True" both count; an unset
            // variable gives null and therefore false.
            var enviromentVariable = Environment.GetEnvironmentVariable("DELFI_PTS")?.ToLower();
            return enviromentVariable == "true";
        }
    }
}
