using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.SecurityProviderInterfaces;
using Velroren.Production.Ofm.SecurityProviderShim;
using Xunit;

namespace SecurityProviderShim.Tests
{
    /// <summary>
    /// Completes a connection string for data sources that name a connection.
    /// </summary>
    public class VaultProvider : ISecurityProvider
    {
        public string Name => "Vault";

        public void BeforeOpenWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile) => status.SignalMessage("before " + pathToWorkspaceFile);

        public void AfterOpenWorkspaceFile(int workspaceId, IStatus status, bool successfullyOpened) => status.SignalMessage("opened " + successfullyOpened);

        public void AfterCloseWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile) => status.SignalMessage("closed " + pathToWorkspaceFile);

        public bool TryCompleteConnectionString(int workspaceId, IStatus status, Dictionary<string, string> dataSourceProperties, string connectionString, out SecureString completedConnectionString)
        {
            completedConnectionString = dataSourceProperties.ContainsKey("ConnectionName") ? (connectionString + ";Password=pw" + workspaceId).ToSecureString() : null;
            return completedConnectionString != null;
        }
    }

    /// <summary>
    /// Fails on every call after opening.
    /// </summary>
    public class BrokenProvider : ISecurityProvider
    {
        public string Name => "Broken";

        public void BeforeOpenWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile) { }

        public void AfterOpenWorkspaceFile(int workspaceId, IStatus status, bool successfullyOpened) => throw new InvalidOperationException("provider down");

        public void AfterCloseWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile) { }

        public bool TryCompleteConnectionString(int workspaceId, IStatus status, Dictionary<string, string> dataSourceProperties, string connectionString, out SecureString completedConnectionString)
        {
            completedConnectionString = null;
            return false;
        }
    }

    /// <summary>
    /// The shim loads every provider of the assemblies in "secondaryproviders" beside it; this
    /// test assembly is copied there, so the two providers above are loaded.
    /// </summary>
    public class ProviderShimTests
    {
        static ProviderShimTests()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(ProviderShim).Assembly.Location), "secondaryproviders");
            Directory.CreateDirectory(folder);
            File.Copy(typeof(ProviderShimTests).Assembly.Location, Path.Combine(folder, "TestProviders.dll"), true);
        }

        [Fact]
        public void Workspace_events_reach_every_loaded_provider()
        {
            var shim = new ProviderShim();

            Assert.Contains("SecurityProviderShim.Tests.VaultProvider", shim.StartupStatus);
            Assert.Contains("before /data/field.ofm", shim.BeforeOpenWorkspaceFile(3, "/data/field.ofm"));
            Assert.Contains("closed /data/field.ofm", shim.AfterCloseWorkspaceFile(3, "/data/field.ofm"));
        }

        [Fact]
        public void A_provider_completes_the_connection_string_and_it_travels_encrypted()
        {
            var shim = new ProviderShim();

            var result = shim.TryCompleteConnectionString(7, new Dictionary<string, string> { { "ConnectionName", "Prod" } }, "Server=db;User ID=u");
            var none = shim.TryCompleteConnectionString(7, new Dictionary<string, string>(), "Server=db");

            Assert.Equal("Server=db;User ID=u;Password=pw7", result.Item2.ToUnSecureString());
            Assert.Equal("Server=db;User ID=u;Password=pw7", result.Item2.ToSecureString().ToUnsecureString());
            Assert.Null(none.Item2);
        }

        [Fact]
        public void A_failing_provider_is_reported_once_and_then_dropped()
        {
            var shim = new ProviderShim();

            string first = shim.AfterOpenWorkspaceFile(1, true);
            string second = shim.AfterOpenWorkspaceFile(1, true);

            Assert.Contains("ExceptionInvokingProvider", first);
            Assert.Contains("provider down", first);
            Assert.DoesNotContain("ExceptionInvokingProvider", second);
            Assert.Contains("opened True", second);
        }
    }
}
