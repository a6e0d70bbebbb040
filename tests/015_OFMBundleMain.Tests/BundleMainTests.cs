using System;
using System.IO;
using AllaRix;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace OFMBundleMain.Tests
{
    public class BundleMainTests
    {
        private readonly TestEngine engine = new TestEngine();

        /// <summary>
        /// Starts the bootstrapper application as the engine's managed host does: from the
        /// assembly that BootstrapperCore.config names and its BootstrapperApplication attribute.
        /// </summary>
        private BundleMain Start()
        {
            Command command = default(Command);
            return Assert.IsType<BundleMain>(new BootstrapperApplicationFactory().Create(engine, ref command));
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void EngineHostCreatesBundleMainOverItsEngine()
        {
            engine.Strings["InstallerPlatform"] = "x86";

            BundleMain main = Start();

            Assert.True(main.Is32Bit());
            Assert.Equal("x86", main.engine.StringVariables["InstallerPlatform"]);
        }

        [Theory]
        [InlineData("2.0.0.0", RelatedOperation.MajorUpgrade, States.Failed)]   // same version: already installed
        [InlineData("3.0.0.0", RelatedOperation.Downgrade, States.Failed)]
        [InlineData("1.5.0.0", RelatedOperation.MinorUpdate, States.Failed)]
        [InlineData("1.0.0.0", RelatedOperation.MajorUpgrade, States.Upgrade)]
        public void RelatedBundleDecidesTheOperation(string found, RelatedOperation operation, States expected)
        {
            engine.Versions["WixBundleVersion"] = Engine.VersionToLong(new Version(2, 0, 0, 0));
            engine.Strings["InstallFolder"] = NewFolder();
            BundleMain main = Start();

            Result result = ((IBootstrapperApplication)main).OnDetectRelatedBundle("{B}", RelationType.Upgrade, string.Empty, true, Engine.VersionToLong(new Version(found)), operation);

            Assert.Equal(expected, main.BundleState);
            Assert.Equal(expected == States.Failed, result == Result.Cancel);
        }

        [Fact]
        public void MajorUpgradeStopsOnAnIncompatiblePlugin()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "registerplugin.xml"),
                "<Settings><ApplicationShell><InstallPath>" + folder + "\\</InstallPath>" +
                "<Plugin><Name>Reservoir Tools</Name></Plugin></ApplicationShell></Settings>");
            engine.Versions["WixBundleVersion"] = Engine.VersionToLong(new Version(2, 0, 0, 0));
            engine.Strings["InstallFolder"] = folder;
            engine.Strings["UpgradePipCriticalStop"] = "Other;reservoir tools";
            BundleMain main = Start();

            Result result = ((IBootstrapperApplication)main).OnDetectRelatedBundle("{B}", RelationType.Upgrade, string.Empty, true, Engine.VersionToLong(new Version(1, 0, 0, 0)), RelatedOperation.MajorUpgrade);

            Assert.Equal(Result.Cancel, result);
            Assert.Contains(engine.Lines, line => line.StartsWith("Error: reservoir tools was found on your system.", StringComparison.Ordinal));
        }

        [Theory]
        [InlineData(States.Install, "OFMHelp.msi", 0, RequestState.Present, RequestState.Absent)]
        [InlineData(States.Upgrade, "OFMHelp.msi", 1, RequestState.Absent, RequestState.Present)]
        [InlineData(States.Uninstall, "OFMHelp.msi", 1, RequestState.Present, RequestState.Absent)]
        [InlineData(States.Modify, "IntersectConnector", 0, RequestState.Present, RequestState.Repair)]
        [InlineData(States.Modify, "IntersectConnector", 0, RequestState.Absent, RequestState.Present)]
        [InlineData(States.Install, "IntersectConnector", 0, RequestState.Absent, RequestState.Absent)]
        public void PlanRequestsFollowTheOperationAndChoices(States state, string packageId, long installDocs, RequestState requested, RequestState expected)
        {
            engine.Numbers["InstallDocs"] = installDocs;
            BundleMain main = Start();
            main.BundleState = state;

            ((IBootstrapperApplication)main).OnPlanPackageBegin(packageId, ref requested);

            Assert.Equal(expected, requested);
        }

        [Theory]
        [InlineData(3, 1)]
        [InlineData(2, 0)]
        [InlineData(1, 1)]
        public void DetectCompleteSettlesTheCommandLineOptimizationFlag(long parsed, long settled)
        {
            engine.Numbers["OFMOptimization"] = parsed;

            ((IBootstrapperApplication)Start()).OnDetectComplete(0);

            Assert.Equal(settled, engine.Numbers["OFMOptimization"]);
        }

        [Fact]
        public void RestartTaskRerunsSetupWithAPostRebootLog()
        {
            string folder = NewFolder();
            engine.Strings["WixBundleLog"] = Path.Combine(folder, "Setup.log");

            Start().AddRestartTask();

            Assert.Contains("Scheduled task, Adding, Args: ' -l \"" + Path.Combine(folder, "SetupPostReboot.log") + "\"'", engine.Lines);
        }
    }
}
