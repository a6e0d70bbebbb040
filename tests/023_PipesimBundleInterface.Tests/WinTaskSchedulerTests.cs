using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleMain.Tests;
using PipesimBundleMain.Devices;
using PipesimBundleUI;
using Xunit;

namespace PipesimBundleInterface.Tests
{
    public class WinTaskSchedulerTests
    {
        /// <summary>
        /// The part of a bootstrapper application that the restart task reads: its engine and
        /// command line (none here).
        /// </summary>
        private sealed class Host : IBundleMain
        {
            public Host(TestEngine engine)
            {
                this.engine = (Engine)Activator.CreateInstance(typeof(Engine), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { engine }, null);
            }

            public Engine engine { get; }
            public Command command => default(Command);
            public Semaphore BundleSemaphore => throw new NotSupportedException();
            public RebootPage DoAReboot { get; set; }
            public States BundleState { get; set; }
            public bool SetupOk { get; set; }
            public string GetAssemblyLocation(string assemblyName) => throw new NotSupportedException();
            public string CheckForAvailableSpace(string requestedInstallDirectory) => throw new NotSupportedException();
            public void UpdateAbsentPresentPackage(string packageId, bool present) => throw new NotSupportedException();
            public bool Is32Bit() => throw new NotSupportedException();
            public void AddRestartTask() => WinTaskScheduler.AddRestartTask(this);
            public void RemoveRestartTask() => WinTaskScheduler.RemoveRestartTask(this);
        }

        private readonly TestEngine engine = new TestEngine();

        [Fact]
        public void RestartTaskRerunsThisProgramWithAPostRebootLog()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            engine.Strings["WixBundleLog"] = Path.Combine(folder, "Setup.log");
            string program = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;

            new Host(engine).AddRestartTask();

            Assert.Contains("Scheduled task, Adding, Path : '" + program + "'", engine.Lines);
            Assert.Contains("Scheduled task, Adding, Working dir : '" + Path.GetDirectoryName(program) + "'", engine.Lines);
            Assert.Contains("Scheduled task, Adding, Args: ' -l \"" + Path.Combine(folder, "SetupPostReboot.log") + "\"'", engine.Lines);
        }

        [Fact]
        public void RemovingWhenNoTaskIsRegisteredDoesNothing()
        {
            new Host(engine).RemoveRestartTask();

            Assert.Empty(engine.Lines);
        }
    }
}
