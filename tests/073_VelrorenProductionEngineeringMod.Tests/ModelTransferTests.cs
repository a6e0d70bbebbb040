using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download;
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Infrastructure;
using Xunit;

namespace Velroren.Production.Engineering.Model.Cloud.Tests
{
    public class ModelTransferTests : CloudHost
    {
        private const string ModelId = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";

        /// <summary>Launch data as the launch's ModelDownloadUpload builds it, which also registers the HTTP services.</summary>
        private LaunchData Launch(string staging)
        {
            new ModelDownloadUpload(new CloudLaunchInputData(), new CloudTokenService());
            return new LaunchData(new TokenCache(new CloudTokenService()))
            {
                CallbackUrl = Service.Url,
                ModelId = ModelId,
                AccessToken = Token(60),
                DataPartitionId = "dp1",
                StagingFolder = staging
            };
        }

        [Fact]
        public void AModelIsDownloadedFromTheAddressOfAnOpenMessageWithTheUsersToken()
        {
            var archive = new byte[] { 80, 75, 3, 4, 1, 2, 3 };
            Service.Reply("GET", "/files/model.zip", n => (200, "application/zip", archive));
            File.WriteAllText(Path.Combine(Directories.AppDataPipesimFolder, "AuthTokenRequest.json"), "{\"client_id\":\"desktop-client\"}");
            Register(typeof(IModelManagementConfigurationService), new ModelManagementConfigurationService());
            Register(typeof(IAuthTokenConfigService), new AuthTokenConfigService());
            var open = new JObject
            {
                ["type"] = "OpenModel",
                ["message"] = new JObject
                {
                    ["api"] = new JObject { ["modelFiles"] = Service.Url + "/files/model.zip" },
                    ["dataPartition"] = "dp1",
                    ["model"] = new JObject { ["id"] = "m-1", ["caseName"] = "Base" }
                }
            };
            var message = OpenModelMessage.FromBase64(Convert.ToBase64String(Encoding.UTF8.GetBytes(open.ToString())));
            var token = Token(60);
            var progress = new System.Collections.Generic.List<string>();

            var zip = DownloadService.DownloadModel(message, token, info => progress.Add(info.Info)).Result;

            Assert.Equal(archive, File.ReadAllBytes(zip));
            Assert.StartsWith(Directories.GetOrCreateTemporaryFolder(null), zip);
            var request = Assert.Single(Service.Requests);
            Assert.Equal("Bearer " + token, request.Headers["Authorization"]);
            Assert.Equal("dp1", request.Headers["velroren-partition-id"]);
            Assert.Equal("desktop-client", request.Headers["X-Api-Key"]);
            Assert.Equal(new[] { "Starting to download model", "Download complete" }, progress);
        }

        [Fact]
        public void AModelIsDownloadedIntoTheStagingFolderAndUploadedAsANewModelOfTheEntity()
        {
            var staging = Directories.GetOrCreateTemporaryFolder("staging");
            Service.Reply("GET", "/models/" + ModelId + "/file", n => (200, "application/octet-stream", Encoding.UTF8.GetBytes("model v1")));
            Service.Reply("POST", "/models", 201, "{\"id\":\"m-2\",\"cloudType\":\"pipesim-well\"}");
            Service.Reply("POST", "/entity-mappings", 200, "{}");
            var launch = Launch(staging);
            launch.EntityId = "e-9";

            Assert.True(new FileTransfer().Download(launch));
            var pips = new FileUtil().FindModelFile(staging);
            Assert.Equal("model v1", File.ReadAllText(pips));

            File.WriteAllText(pips, "model v2");
            Assert.True(new FileTransfer().Upload(launch));

            Assert.Equal("m-2", launch.PublishedModel.Id);
            var upload = Service.Requests.Single(r => r.Method == "POST" && r.Path == "/models");
            Assert.Contains("model v2", upload.BodyText);
            Assert.Contains(Path.GetFileName(pips), upload.BodyText);
            Assert.Equal("dp1", upload.Headers["velroren-partition-id"]);
            var mapping = JObject.Parse(Service.Requests.Single(r => r.Path == "/entity-mappings").BodyText);
            Assert.Equal("e-9", (string)mapping["entityId"]);
            Assert.Equal("m-2", (string)mapping["modelId"]);
        }

        [Fact]
        public void ARefusedTransferIsReportedWithTheServicesAnswer()
        {
            var staging = Directories.GetOrCreateTemporaryFolder("staging");
            File.WriteAllText(Path.Combine(staging, "Well.pips"), "model");
            Service.Reply("POST", "/models", 401, "token rejected");
            var launch = Launch(staging);

            Assert.False(new FileTransfer().Upload(launch));
            Assert.Null(launch.PublishedModel);
            Assert.Contains("token rejected", launch.Errors);

            launch.Errors.Clear();
            Assert.False(new FileTransfer().Download(launch));
            Assert.Contains(launch.Errors, error => error.EndsWith("(Wrong Url?)"));
        }

        [Fact]
        public void TheProductionDataUpdateIsFetchedFromTheModelUpdateAddress()
        {
            Service.Reply("GET", "/update", 200, "{\"wells\":[]}");
            var loader = new ModelDownloadUpload(new CloudLaunchInputData { ModelUpdateUrl = Service.Url + "/update", AccessToken = Token(60) }, new CloudTokenService());

            Assert.Equal("{\"wells\":[]}", loader.GetModelUpdateJSON());
            Assert.Empty(loader.Errors);
        }

        [Fact]
        public void ALaunchDownloadChecksTheModelIdAndTheAddressBeforeAnyRequest()
        {
            var badId = new ModelDownloadUpload(new CloudLaunchInputData { CallbackUrl = "https://models.velroren.com", ModelId = "model-1", AccessToken = Token(60) }, new CloudTokenService());
            Assert.False(badId.Download());
            Assert.Equal(ErrorTypes.ModelIdError, Assert.Single(badId.Errors).ErrorType);

            var unapproved = new ModelDownloadUpload(new CloudLaunchInputData { CallbackUrl = Service.Url, ModelId = ModelId, AccessToken = Token(60) }, new CloudTokenService());
            Assert.False(unapproved.Download());
            Assert.Equal(ErrorTypes.UrlError, Assert.Single(unapproved.Errors).ErrorType);
            Assert.Empty(Service.Requests);
        }

        [Fact]
        public void ALaunchFromAFileAddressCopiesTheModelIntoTheStagingFolder()
        {
            var source = Path.Combine(Directories.Root, "Local.pips");
            File.WriteAllText(source, "local model");
            var loader = new ModelDownloadUpload(new CloudLaunchInputData { CallbackUrl = new Uri(source).AbsoluteUri }, new CloudTokenService());

            Assert.True(loader.Download());

            Assert.Equal("local model", File.ReadAllText(loader.PipsFile));
            Assert.NotEqual(source, loader.PipsFile);
        }
    }
}
