using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using PipesimCSLink;
using Velroren.Production.Simulation;
using Xunit;

namespace Velroren.Production.EngineHost.Tests
{
    // The network engine pnet.dll can't be had (025's PipesimCLink.dll is the engine stand-in's),
    // and under Mono the WCF host stops where it asks each operation for its
    // DataContractSerializerOperationBehavior (Mono's contract description has none), so the pipe
    // never opens: the operations are called as a WCF call reaches them, behind the transport.
    public class EngineHostTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        static object Call(object target, string name, params object[] args)
        {
            var method = typeof(EngineService).GetMethod(name, Private, null, Array.ConvertAll(args, a => a.GetType()), null);
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void Host_ChecksItsParentsCloseEventBeforeStarting()
        {
            var baseName = "engine" + Guid.NewGuid().ToString("N");
            using (new EventWaitHandle(true, EventResetMode.ManualReset, @"Local\" + baseName + "-Close"))
            {
                var output = new StringWriter();
                var console = Console.Out;
                Console.SetOut(output);
                try { Call(null, "Main", (object)new[] { baseName, "-1", "" }); }
                finally { Console.SetOut(console); }

                Assert.DoesNotContain("Service starting", output.ToString());
            }
        }

        [Fact]
        public void Host_ExitsWithAnErrorOnAParentIdThatIsNoNumber()
        {
            var host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velroren.Production.EngineHost.exe");
            var start = new ProcessStartInfo("mono", "\"" + host + "\" engine" + Guid.NewGuid().ToString("N") + " parent")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                Assert.Equal(255, process.ExitCode);
                Assert.Contains("Fatal error when starting engine host", output);
                Assert.DoesNotContain("Service starting", output);
            }
        }

        [Fact]
        public void Host_StartedBesideItsParent_StopsWhereMonoLacksTheNamedPipeBinding()
        {
            var host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velroren.Production.EngineHost.exe");
            var arguments = "\"" + host + "\" engine" + Guid.NewGuid().ToString("N") + " " + Process.GetCurrentProcess().Id + " \"" + Path.GetTempPath() + "\"";
            using (var process = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                Assert.Equal(255, process.ExitCode);
                Assert.Contains("Service starting", output);
                Assert.Contains("Fatal error when starting engine host", output);
                Assert.DoesNotContain("Service listening", output);
            }
        }

        [Fact]
        public void NetworkSimulation_ReportsTheAbsentEngineAsEngineFaults()
        {
            // The engine path the host was started with (its third argument): 025's link loads
            // from the engine stand-in, the network engine pnet.dll is not there.
            var enginePath = Path.Combine(Path.GetTempPath(), "engine" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(enginePath);
            typeof(EngineService).GetField("EnginePath", Private).SetValue(null, enginePath);
            var service = new EngineService();

            var open = Assert.Throws<FaultException<EngineFault>>(() => service.Initialize(0));
            Assert.True(PsLink.IsLoaded);
            Assert.Equal("Simulation engine - fatal initialize error (EngineException: dll cannot be found: " + Path.Combine(enginePath, "pnet.dll") + ")", open.Detail.Message);

            var load = Assert.Throws<FaultException<EngineFault>>(() => service.LoadModel(Path.Combine(enginePath, "network.pips")));
            Assert.StartsWith("Simulation engine - fatal load error (", load.Detail.Message);
            var run = Assert.Throws<FaultException<EngineFault>>(() => service.Run());
            Assert.StartsWith("Simulation engine - fatal run error (", run.Detail.Message);
            // Results are read straight from the engine, which is not there.
            Assert.ThrowsAny<Exception>(() => service.GetBranchNames());
        }

        [Fact]
        public void EngineResultCodes_OnlySuccessAndWarningCodesPass()
        {
            foreach (var code in new[] { 0, 1, 2, 3, 101999, -101002 })
                Call(null, "CheckResult", code);

            var fault = Assert.Throws<FaultException<EngineFault>>(() => Call(null, "CheckResult", -1));
            Assert.Equal(-1, fault.Detail.ErrorCode);
            Assert.NotNull(fault.Detail.Location);

            // A call's own non-fatal code gives false; other codes still pass or fault.
            Assert.False((bool)Call(null, "CheckResult", 42, 42));
            Assert.True((bool)Call(null, "CheckResult", 0, 42));
            Assert.Throws<FaultException<EngineFault>>(() => Call(null, "CheckResult", 7, 42));
        }

        // A new stream is filled by the engine's initializer; without the engine one is made empty.
        static fman_stream_type Stream() => (fman_stream_type)FormatterServices.GetUninitializedObject(typeof(fman_stream_type));

        [Fact]
        public void StreamValues_FillTheEquipmentResultByItsResultPropertyNames()
        {
            var stream = Stream();
            stream.negative_pressure = true;
            stream.irate = 12.5;
            stream.ipres = 2.1e6;
            stream.ppchoice = 'F';
            stream.ptiert = new[] { 1, 0, 0, 0, 0, 0, 2 };
            var choke = new ChokeResult { Name = "CK-1", BeanSize = 0.02 };

            Call(new EngineService(), "GetStreamValues", choke, stream);

            Assert.True(choke.IsNegativePressure);
            Assert.Equal(12.5, choke.InputFlowrate);
            Assert.Equal(2.1e6, choke.InputPressure);
            Assert.Equal('F', choke.FlashingMethod);
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 2 }, choke.MassBalanceTableErrorCodes);
            // "ss_results_[" names no stream field, and the choke's own members are not stream values.
            Assert.Equal("CK-1", choke.Name);
            Assert.Equal(0.02, choke.BeanSize);
        }

        [Fact]
        public void BranchResults_GoOnTheWireInTheContractNamespacesTheClientReads()
        {
            var inlet = Stream();
            inlet.irate = 3.5;
            inlet.irtype = new[] { 'L', ' ', ' ', ' ' };
            var branch = new BranchData
            {
                Name = "Flowline 1",
                Index = 2,
                Profiles = new[] { new ProfileData { Name = "Pressure", EngineUnit = "Pa", Data = new[] { 2.0e6, 1.8e6 } } },
                InletStream = inlet,
                BranchResult = new BranchResult { Status = 1, TotalVolume = 4.2 }
            };
            var serializer = new DataContractSerializer(typeof(BranchData));
            var buffer = new MemoryStream();
            serializer.WriteObject(buffer, branch);

            // The client reads the message into its own copies of these contracts, by name and namespace.
            buffer.Position = 0;
            var xml = XDocument.Load(buffer).Root;
            XNamespace simulation = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation";
            XNamespace link = "http://schemas.datacontract.org/2004/07/PipesimCSLink";
            XNamespace arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
            Assert.Equal(simulation + "BranchData", xml.Name);
            Assert.Equal("Flowline 1", (string)xml.Element(simulation + "Name"));
            Assert.Equal("2", (string)xml.Element(simulation + "Index"));
            var profile = xml.Element(simulation + "Profiles").Element(simulation + "ProfileData");
            Assert.Equal("Pressure", (string)profile.Element(simulation + "Name"));
            Assert.Equal(new[] { "2000000", "1800000" }, profile.Element(simulation + "Data").Elements(arrays + "double").Select(e => e.Value));
            Assert.Equal("3.5", (string)xml.Element(simulation + "InletStream").Element(link + "irate"));
            Assert.Equal("1", (string)xml.Element(simulation + "BranchResult").Element(simulation + "Status"));
            Assert.Equal("4.2", (string)xml.Element(simulation + "BranchResult").Element(simulation + "TotalVolume"));
        }
    }
}
