using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    /// <summary>
    /// The model service at the launch's callback address. GET {url}/models/{model id}/file gives
    /// the model file, POST {url}/models takes a model file as multipart form data and answers the
    /// new model as JSON, and the model update address gives the production data update as JSON.
    /// Every request carries the bearer token, the data partition, the contract and the app key. A
    /// failed answer is recorded in the launch data's errors.
    /// </summary>
    internal class CloudModelService : BaseCloudService
    {
        private readonly IFileUtil _fileUtil;

        public CloudModelService(LaunchData launchData, IFileUtil fileUtil) : base(launchData)
        {
            _fileUtil = fileUtil;
        }

        /// <summary>
        /// Writes the model file into the staging folder and returns its path; empty on failure.
        /// </summary>
        public string GetPipsFile()
        {
            using (var httpClient = CreateHttpClient())
            {
                var response = httpClient.LoggingGet(UrlModels + "/" + ModelId + "/file");
                if (!response.IsSuccessStatusCode)
                {
                    AddError(response);
                    return string.Empty;
                }

                var pipsFile = Path.Combine(_launchData.StagingFolder, ModelId + FileTransferService.PipesimCaseExtension);
                File.WriteAllBytes(pipsFile, response.Content.ReadAsByteArrayAsync().Result);
                _launchData.PipsFileName = pipsFile;
                return pipsFile;
            }
        }

        /// <summary>
        /// Uploads the model file of the staging folder, links the new model to the launch's entity
        /// and returns it; null on failure.
        /// </summary>
        public CloudModel Post()
        {
            var pipsFile = _fileUtil.FindModelFile(_launchData.StagingFolder);
            if (pipsFile == null)
            {
                _launchData.Errors.Add("No model file in " + _launchData.StagingFolder);
                return null;
            }

            using (var httpClient = CreateHttpClient())
            using (var content = new MultipartFormDataContent())
            {
                content.Add(new ByteArrayContent(File.ReadAllBytes(pipsFile)), "file", Path.GetFileName(pipsFile));
                var response = httpClient.LoggingPost(UrlModels, content);
                if (!response.IsSuccessStatusCode)
                {
                    AddError(response);
                    return null;
                }

                var model = JsonConvert.DeserializeObject<CloudModel>(HttpResponseMessageHelper.GetString(response));
                _launchData.PublishedModel = model;
                if (!string.IsNullOrEmpty(_launchData.EntityId))
                {
                    new EntityMappingService(_launchData).Post(model, _launchData.EntityId);
                }

                return model;
            }
        }

        public void GetModelUpdateJSON()
        {
            using (var httpClient = CreateHttpClient())
            {
                var response = httpClient.LoggingGet(UpdateProdDataUrl);
                if (response.IsSuccessStatusCode)
                {
                    _launchData.ModelUpdateJSON = HttpResponseMessageHelper.GetString(response);
                }
                else
                {
                    AddError(response);
                }
            }
        }

        /// <summary>
        /// Posts the object as JSON to its end point and returns the object the service answers.
        /// </summary>
        public T CreateNewCloudType<T>(T cloudObject) where T : ICloudType
        {
            using (var httpClient = CreateHttpClient())
            {
                var body = new StringContent(JsonConvert.SerializeObject(cloudObject), Encoding.UTF8, "application/json");
                var response = httpClient.LoggingPost(cloudObject.EndPoint, body);
                if (!response.IsSuccessStatusCode)
                {
                    AddError(response);
                    return default(T);
                }

                return JsonConvert.DeserializeObject<T>(HttpResponseMessageHelper.GetString(response));
            }
        }

        /// <summary>
        /// Deletes the object at {end point}/{id}.
        /// </summary>
        public void DeleteCloudType<T>(T cloudObject) where T : ICloudType
        {
            using (var httpClient = CreateHttpClient())
            {
                var response = httpClient.LoggingDelete(cloudObject.EndPoint.TrimEnd('/') + "/" + cloudObject.Id);
                if (!response.IsSuccessStatusCode)
                {
                    AddError(response);
                }
            }
        }

        private HttpClient CreateHttpClient()
        {
            var httpClient = GetHttpClient();
            HttpClientUtility.AddBearer(httpClient.DefaultRequestHeaders, _launchData.AccessToken);
            HttpClientUtility.AddDataPartitionId(httpClient.DefaultRequestHeaders, _launchData.DataPartitionId);
            HttpClientUtility.AddContractId(httpClient.DefaultRequestHeaders, _launchData.ContractId);
            HttpClientUtility.AddAppKey(httpClient.DefaultRequestHeaders, _launchData.AppKey);
            return httpClient;
        }
    }
}
