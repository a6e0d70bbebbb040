using System;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    /// <summary>
    /// The desktop's command line as its start (063's App.OnStartup) reads it: the retry service is
    /// registered first, then the arguments decide the startup type and what is opened.
    /// </summary>
    [Collection("NuSystem")]
    public class CommandLineServiceTests : IDisposable
    {
        // A relative path: an argument that starts with '/' is taken for a switch, as on Windows.
        private readonly string file = Guid.NewGuid() + ".pips";
        private readonly RequestRetryService retries = new RequestRetryService();

        public CommandLineServiceTests()
        {
            File.WriteAllText(file, "");
            ServiceDirectory.AddService(typeof(IRequestRetryService), retries);
        }

        public void Dispose()
        {
            ServiceDirectory.RemoveService(typeof(IRequestRetryService));
            File.Delete(file);
        }

        [Fact]
        public void AnExistingFileStartsLocalWithTheSwitchesAndRetryValuesTaken()
        {
            var commandLine = new CommandLineService(new[] { "-NoHandler", file, "--MAX-RETRIES=250", "--base-retry-time=x", "/Unknown" });

            Assert.Equal(StartupTypes.Local, commandLine.StartupType);
            Assert.Equal(file, commandLine.StartupFilePath);
            Assert.True(commandLine.NoHandler);
            // Keys match in any case; the value is clamped by the service; a value that does not
            // parse leaves the default.
            Assert.Equal(250, commandLine.MaxRetries);
            Assert.Equal(RequestRetryService.MaxPossibleRetries, retries.MaxRetries);
            Assert.Equal(RequestRetryService.DefaultBaseRetryTime, retries.BaseRetryTime);
        }

        [Fact]
        public void ATestContainerReplacesTheStartupFileAndItsPatternsSelectTheTests()
        {
            var commandLine = new CommandLineService(new[] { file, "-testcontainer", "Tests.dll", "-Test", "^Open" });

            Assert.Equal("Tests.dll", commandLine.TestContainer);
            Assert.Empty(commandLine.StartupFilePath);
            Assert.Equal(StartupTypes.Empty, commandLine.StartupType);
            Assert.True(commandLine.MatchTest("openWorkspace"));
            Assert.False(commandLine.MatchTest("SaveOpen"));
            Assert.True(new CommandLineService(new string[0]).MatchTest("Anything"));
        }

        [Fact]
        public void TheCloudOrAServerIsChosenFromTheirArgumentsAndCloudWins()
        {
            var cloud = new CommandLineService(new[] { "pipscloud:ignored", "--open-cloud=pipscloud:abc", "--url=http://localhost", "--model=m1" });
            Assert.Equal(StartupTypes.ModelManagement, cloud.StartupType);
            Assert.Equal("abc", cloud.OpenFromCloud);

            var server = new CommandLineService(new[] { "--url=http://localhost", "--model=m1", "--version=7" });
            Assert.Equal(StartupTypes.Server, server.StartupType);
            Assert.Equal(new Version(7, 1), server.ServerVersion);

            Assert.Equal(StartupTypes.Empty, new CommandLineService(new[] { "--url=http://localhost", "--path=" + file + ".missing" }).StartupType);
        }
    }
}
