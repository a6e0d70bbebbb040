using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Unity;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using Xunit;

namespace Velroren.Production.Engineering.WebApiHost.Tests
{
    /// <summary>
    /// The host started as its client starts it: mono, the host executable, flags and a model path;
    /// its status goes to stderr as JSON and its exit code tells where it stopped.
    /// </summary>
    public class HostStartTests
    {
        private static int Start(string arguments, out string status)
        {
            var host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velroren.Production.Engineering.WebApiHost.exe");
            var start = new ProcessStartInfo("mono", "\"" + host + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                status = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                return process.ExitCode;
            }
        }

        [Fact]
        public void AFlagItDoesNotKnowOrAMissingModelEndsItWithCode2()
        {
            string status;
            var model = Path.GetTempFileName();

            Assert.Equal(2, Start("-port:x \"" + model + "\"", out status));
            Assert.Contains("Unknown flag or value: -port:x", status);

            Assert.Equal(2, Start("-nocache /no/such/model.pips", out status));
            Assert.Contains("The model /no/such/model.pips does not exist", status);
        }

        [Fact]
        public void WithItsFlagsValidItChecksOutItsLicenceAndStopsWhereTheModelServicesStart()
        {
            string status;
            var model = Path.GetTempFileName();

            var code = Start("-port:0 -nocache \"" + model + "\"", out status);

            // The licence stand-in refuses; then the model services' first step, the Windows DLL
            // search path (kernel32), is missing under Mono, so the server never starts.
            Assert.Contains("No licence could be checked out for the feature PIPESIM_Python_Toolkit.", status);
            Assert.Contains("System.EntryPointNotFoundException: SetDllDirectory", status);
            Assert.Equal(7, code);
        }

        [Fact]
        public void ItsClientTakesItForItsHostStartsItAndReportsThatItStoppedBeforeItsServer()
        {
            // 089's client checks the host's file name, starts it with the model (Mono runs the
            // managed executable) and waits for the address entry, which this host never reaches.
            var host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velroren.Production.Engineering.WebApiHost.exe");
            var status = Status.AnyReadable("client");

            var service = WebApiClient.PipesimWebApiClient.OpenLocalPipesimModel(host, Path.GetTempFileName(), status);

            Assert.True(service.IsNone);
            var entry = Assert.Single(StatusReader.Realize(status).Flatten(), e => e.Kind == StatusEntryKind.Error);
            Assert.Equal("Failed to start PIPESIM Web API Host for model.", entry.Message);
        }

        [Fact]
        public void PastTheDllSearchPathItsContainerStopsAtTheDomainObjectsMetadata()
        {
            // The container the server is started with: the domain objects' metadata is read from
            // a resource of 076 whose name is a hidden string, and which is not in the repo.
            var program = Assembly.Load("Velroren.Production.Engineering.WebApiHost").GetType("Velroren.Production.Engineering.WebApiHost.Program");
            var configure = program.GetMethod("ConfigureContainer", BindingFlags.NonPublic | BindingFlags.Static);

            var e = Assert.Throws<TargetInvocationException>(() => configure.Invoke(null, new object[] { new UnityContainer(), null, false, Status.AnyReadable("host") }));

            Assert.IsType<ArgumentNullException>(e.InnerException);
            Assert.Contains("DomainObjectMetadataProvider.LoadSourceXml", e.InnerException.StackTrace);
        }
    }
}
