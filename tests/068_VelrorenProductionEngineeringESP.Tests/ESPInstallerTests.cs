using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.PerforationAnalysis.Tests;
using Xunit;

namespace Velroren.Production.Engineering.ESPDesign.Tests
{
    /// <summary>
    /// The pump install that the ESP design view's install command runs, on a well whose domain
    /// objects come from the test (the model's data source can't start here), in the base system
    /// the desktop sets up. The install writes to the tubing it chose; the new pump's own objects
    /// would come from the model's facade registry, which only a started model has: there it stops,
    /// and the installer reports the failure in the user log.
    /// </summary>
    [Collection("NuSystem")]
    public class ESPInstallerTests : ILogger, IDisposable
    {
        private readonly DomainFakes _fakes = new DomainFakes();
        private readonly List<LogEntryItem> _log = new List<LogEntryItem>();
        private readonly StringWriter _trace = new StringWriter();
        private readonly TraceListener _listener;

        public ESPInstallerTests()
        {
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out _));
            NuLogger.RegisterLogger(this);
            _listener = new TextWriterTraceListener(_trace);
            Trace.Listeners.Add(_listener);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(_listener);
            NuSystem.Teardown();
        }

        void ILogger.Write(LogEntryItem logEntryItem) => _log.Add(logEntryItem);

        private WellString String(TubingSectionsType type, int sections) =>
            _fakes.Create<WellString>(("TubingSectionsType", type), ("Sections", Enumerable.Range(0, sections).Select(i => _fakes.Create<TubingSection>()).ToList()));

        private ESPDesignOperation Design(ModelItem context, string pump) =>
            _fakes.Create<ESPDesignOperation>(("DurableId", new DurableId("ESPDesignOperation", "1")), ("Context", context), ("PumpReference", pump), ("PumpDepth", 1500.0));

        private WellHead Well(params WellString[][] boreholes) =>
            _fakes.Create<WellHead>(("Boreholes", boreholes.Select(strings => _fakes.Create<Borehole>(("WellStrings", strings.ToList()))).ToList()));

        [Fact]
        public void InstallPump_WritesThePumpToTheFirstValidTubingAndStopsAtTheModelsRegistry()
        {
            // A casing and an empty tubing are passed over; the second borehole's tubing comes after.
            var chosen = String(TubingSectionsType.SecondTubing, 2);
            var well = Well(new[] { String(TubingSectionsType.Casing, 1), String(TubingSectionsType.Tubing, 0), chosen }, new[] { String(TubingSectionsType.Tubing, 1) });

            new ESPInstaller(Design(well, "DN1750")).InstallPump();

            Assert.Same(chosen, _fakes.WriteChecks.Single());
            var stop = _trace.ToString();
            Assert.Contains("WellString.CreateESP", stop);
            Assert.Contains("FacadeAccessor.GetFacadeAccessor", stop);
            var failed = _log.Single();
            Assert.Equal("Pump installation of DN1750 failed. Equipment is invalid or pump settings are incomplete (i.e. related data not available)", failed.Message);
            Assert.Equal(LogCategories.User, failed.Category);
        }

        [Fact]
        public void InstallPump_LogsWhyItInstallsNothing()
        {
            var valid = new[] { String(TubingSectionsType.Tubing, 1) };
            var cases = new[]
            {
                (Design(Well(valid), " "), "Missing pump. Pump reference cannot be empty."),
                (Design(Well(new[] { String(TubingSectionsType.Casing, 1), String(TubingSectionsType.Tubing, 0) }), "DN1750"), "The tubing does not exist"),
                (Design(_fakes.Create<Sink>(), "DN1750"), "The context of esp design should be a well head."),
            };

            foreach (var (design, message) in cases)
            {
                _log.Clear();
                new ESPInstaller(design).InstallPump();
                Assert.StartsWith(message + "\n", _log.Single().Message);
                Assert.Equal(TraceEventType.Error, _log.Single().Severity);
            }

            Assert.Empty(_fakes.WriteChecks);
        }
    }
}
