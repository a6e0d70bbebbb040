using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Xunit;

namespace Velroren.Production.Engineering.Model.Cloud.Tests
{
    public class PublishAndSignInTests : CloudHost
    {
        /// <summary>The desktop's project files: the saved project to publish.</summary>
        private sealed class ProjectFiles : IProjectFilesService
        {
            public string File;
            public string GetPipsProjectFileForPublish() => File;
        }

        /// <summary>The desktop's web view: keeps what it is sent.</summary>
        private sealed class WebView : IWebViewCoreMessenger
        {
            public CreateModelAdditionalData Data;
            public readonly List<string> Contents = new List<string>();
            public void SendMessage(WebViewMessage msg) { }
            public void SendMessage(MsgType msgType, object message = null) { }

            public void SendModelDataToWebView(CreateModelAdditionalData modelData, List<FileStream> streams, MsgType msgType = MsgType.ModelInfo)
            {
                Data = modelData;
                Contents.AddRange(streams.Select(stream => new StreamReader(stream).ReadToEnd()));
            }
        }

        private class ModelMessage : IModelMessage
        {
            public string Id { get; set; }
            public string CaseName { get; set; }
            public string CaseType { get; set; }
            public string ProjectName { get; set; }
            public bool UpdateOperationalDataOnStartup { get; set; }
            public int Version { get; set; }
            public string ModelFolderName => null;
        }

        [Fact]
        public void ThePublishedCaseSendsTheSavedProjectToTheWebViewAsAChildOfTheOpenModel()
        {
            var project = Path.Combine(Directories.Root, "Network.pips");
            File.WriteAllText(project, "network");
            Register(typeof(IProjectFilesService), new ProjectFiles { File = project });
            var status = new PipsModelStatusService();
            status.OnModelOpenedFromModelManagement(new OpenModelMessage { Model = new ModelMessage { Id = "m-1", Version = 3, CaseName = "Base", CaseType = "pipesim-network" } }, new[] { project });
            Register(typeof(IPipsModelStatusService), status);
            var webView = new WebView();

            new PublishService().Publish(webView, new PublishCaseMessage { CaseId = "c-1", CaseName = "Base", ProjectName = "North", PipProjectName = "North.pips", UploadSimulation = true });

            Assert.Equal(new[] { "m-1", "3" }, new[] { webView.Data.ParentModelId, webView.Data.ModelVersionId });
            Assert.Equal("c-1", webView.Data.CaseId);
            Assert.True(webView.Data.UploadSimulation);
            var file = Assert.Single(webView.Data.Files);
            Assert.Equal("North.pips", file.Filename);
            Assert.Equal(7, file.Length);
            Assert.Equal(new[] { "network" }, webView.Contents);

            status.OnModelOpened(project, PipsModelTypeEnum.Catalog, "pipesim-network");
            new PublishService().Publish(webView, new PublishCaseMessage { PipProjectName = "North.pips" });
            Assert.Null(webView.Data.ParentModelId);
        }

        [Fact]
        public void AValidTokenOnTheCommandLineSignsTheUserIn()
        {
            var token = Token(60);
            Register(typeof(IPipesimFileService), new CommandLineService(new[] { "--token=" + token }));
            Register(typeof(ITokenTimer), new DispatcherTokenTimer());

            var auth = new CloudAuthManager();

            Assert.True(auth.IsAuthorized);
            Assert.Equal(token, auth.GetTokenInfo().Token);
            Assert.True(auth.GetTokenInfo().TokenRetrievedSuccessfully);
        }

        [Fact]
        public void AnExpiredTokenLeavesTheUserSignedOutWithTheReason()
        {
            Register(typeof(IPipesimFileService), new CommandLineService(new[] { "--token=" + Token(2) }));
            Register(typeof(ITokenTimer), new DispatcherTokenTimer());

            var auth = new CloudAuthManager();

            Assert.False(auth.IsAuthorized);
            Assert.False(auth.GetTokenInfo().TokenRetrievedSuccessfully);
            Assert.Contains("not available", auth.ErrorMessage);
        }
    }
}
