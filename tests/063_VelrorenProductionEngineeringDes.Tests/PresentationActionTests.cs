using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Actions;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The model's side of the desktop's start (App.SettingsReadyTask): NuSystem.SetupBase with the
    /// desktop's system factory, the database service, and the module loader's model modules
    /// (units, coordinates, the model). The desktop's UI modules need WPF, so none is named here.
    /// </summary>
    public sealed class DesktopModelStart : IDisposable
    {
        private readonly Func<IEnumerable<string>> _moduleNames = UiModuleInitializer.GetModuleNamesFunc;

        public DesktopModelStart()
        {
            NuSystem.SetupBase(new OdtSystemFactory(), new PipesimSystemFactory(), out var workspaceManager);
            DatabaseSelector.StartDatabaseService();
            UiModuleInitializer.GetModuleNamesFunc = Enumerable.Empty<string>;
            UiModuleInitializer.Instance.Startup(false);
            ProductionWorkspace.NuWorkspaceManager = workspaceManager;
        }

        public void Dispose()
        {
            UiModuleInitializer.Instance.ShutDown();
            UiModuleInitializer.GetModuleNamesFunc = _moduleNames;
            NuSystem.Teardown();
        }
    }

    /// <summary>
    /// The network editing jobs of the desktop's PresentationService (connect, insert, split, move,
    /// copy and paste, delete) and the layout jobs, as far as they run here.
    /// </summary>
    [Collection("NuSystem")]
    public class PresentationActionTests : IClassFixture<DesktopModelStart>
    {
        [Fact]
        public void TheEditingServiceAndTheItemPresentationItsActionsReadStopAtTheirWpfTypedMembers()
        {
            // Created as AppBootstrapper registers them, over the licence manager of 070.
            var licence = new LicenseManager(() => { }, () => { }, () => { }, () => { }, () => { }, () => { }, () => { }, () => { });
            var connections = new PresentationConnectionService(Task.FromResult(licence));

            // IPresentationService.RegisterCommand takes an ImageSource (PresentationCore).
            Assert.Throws<TypeLoadException>(() => new PresentationService(connections));

            // Connect, disconnect and the moves read each item's ModelItemPresentation, whose
            // IPresentation hands out ImageSources: even a connect of nothing stops there.
            var connect = new ConnectAction(ModelItemType.Flowline, null, ModelItemPort.Out, null, ModelItemPort.In, true, connections);
            using (var batch = new DomainRuleBatch())
            {
                batch.Add(connect);
                Assert.Throws<TypeLoadException>(() => batch.Commit());
            }
        }

        [Fact]
        public void TheLayoutJobsStopBeforeTheyHaveANetworkSinceNoModelCanBeCreatedHere()
        {
            // The new-model command: the workspace's temporary file is kernel32's, which Mono lacks.
            var e = Assert.Throws<EntryPointNotFoundException>(() => WorkspaceDataRoot.Create(WorkspaceType.Network, message => { }));
            Assert.Contains("GetTempFileName", e.StackTrace.Split('\n')[0]);

            // With no model open, the fixer of older projects' layouts (which the web API calls
            // once a model is open) has no model to read its option from, and the layout
            // services, made per network, get none.
            Assert.Null(DataHelper.GetCurrentWorkspaceModel());
            Assert.Throws<NullReferenceException>(() => new LegacyProjectLayoutFixer().Fix());
            Assert.Equal("network", Assert.Throws<ArgumentNullException>(() => new PositionServiceFactory().Create(null)).ParamName);
        }

        [Fact]
        public void AnEditRunsTheRulesItsActionsBreakAndTheirFollowUpsOnceARoundLeavingOutExcludedOnesThenCommitsWithItsMarker()
        {
            // Every network edit of PresentationService runs through such a batch.
            var ran = new List<string>();
            var marker = new object();
            INuTransaction transaction = null;
            var committed = false;
            var edit = new Step("edit", ran, t =>
            {
                transaction = t;
                t.TransactionCommitted += (s, e) => committed = true;
            }, new Step("rule", ran, null, new Step("follow-up", ran), new LeftOut(ran)), new Step("rule", ran), new LeftOut(ran));
            using (var batch = new DomainRuleBatch(marker))
            {
                batch.ExcludeDomainRule<LeftOut>();
                batch.Add((IDomainAction)edit);
                batch.Commit();
            }

            Assert.Equal(new[] { "edit", "rule", "follow-up" }, ran);
            Assert.True(committed);
            Assert.Same(marker, transaction.Tag);
        }

        [Fact]
        public void ResamplingAFlowlineRouteStopsAtTheDesktopsCoordinateService()
        {
            // Registered as the desktop registers it: its Web Mercator is not in the projection
            // engine here, so measuring a stretch of the route stops.
            ServiceDirectory.AddService(typeof(ICoordinateConversionService), new CoordinateConversionService());
            try
            {
                var route = new List<GeographicPoint> { new GeographicPoint(0, 0), new GeographicPoint(1000, 0) };
                var e = Assert.Throws<Exception>(() => ElevationIntervalUtility.CreateIntervals(route, 100, 10, out _));
                Assert.StartsWith("Id = CoordinateSystemInstanceNotFound", e.Message);
            }
            finally
            {
                ServiceDirectory.RemoveService(typeof(ICoordinateConversionService));
            }
        }

        [Fact]
        public void AFlowlineRouteGetsEvenlySpacedPointsAtMostTheIntervalApartWithinItsLimit()
        {
            ServiceDirectory.AddService(typeof(ICoordinateConversionService), new RouteInDegrees());
            try
            {
                // About 1113 m along the equator: twelve stretches of at most 100 m.
                var route = new List<GeographicPoint> { new GeographicPoint(0, 0), new GeographicPoint(0.01, 0) };
                var points = ElevationIntervalUtility.CreateIntervals(route, 100, 11, out var error).Item2;
                Assert.Null(error);
                Assert.Equal(13, points.Count);
                Assert.Equal(0.0025, points[3].X, 12);
                Assert.Equal(GeographicPointType.Linear, points[3].GeographicType);
                Assert.Same(route[1], points[12]);

                Assert.Equal(route, ElevationIntervalUtility.CreateIntervals(route, 0, 11, out error).Item2);

                // A point given twice adds no stretch and leaves the limit as it is.
                var twice = new List<GeographicPoint> { route[0], new GeographicPoint(0, 0), route[1] };
                points = ElevationIntervalUtility.CreateIntervals(twice, 100, 10, out error).Item2;
                Assert.Equal("Too many intermediate points limit is 10", error);
                Assert.Equal(twice, points);
            }
            finally
            {
                ServiceDirectory.RemoveService(typeof(ICoordinateConversionService));
            }
        }

        /// <summary>An edit or a rule: it notes that it ran and returns the rules it breaks; rules of one name are equal.</summary>
        private class Step : IDomainAction, IDomainRule
        {
            private readonly string _name;
            private readonly List<string> _ran;
            private readonly Action<INuTransaction> _onRun;
            private readonly IDomainRule[] _breaks;

            public Step(string name, List<string> ran, Action<INuTransaction> onRun = null, params IDomainRule[] breaks)
            {
                _name = name;
                _ran = ran;
                _onRun = onRun;
                _breaks = breaks;
            }

            public IEnumerable<IDomainRule> Execute(INuTransaction t)
            {
                _ran.Add(_name);
                _onRun?.Invoke(t);
                return _breaks;
            }

            public override bool Equals(object obj) => obj is Step other && other._name == _name;

            public override int GetHashCode() => _name.GetHashCode();
        }

        private sealed class LeftOut : Step
        {
            public LeftOut(List<string> ran) : base("left out", ran)
            {
            }
        }

        /// <summary>A coordinate service for a route whose points are already longitudes and latitudes.</summary>
        private sealed class RouteInDegrees : ICoordinateConversionService
        {
            public bool IsWgs84Compatible(string wkt) => true;
            public void ConvertFromProjectedToGeographic(ref double[,] points) { }
            public void ConvertFromGeographicToProjected(ref double[,] points) { }
            public void ConvertFromProjectedToSIUnit(double x, double y, out double convertedX, out double convertedY) => throw new NotSupportedException();
            public void ConvertFromSIUnitToProjected(double x, double y, out double convertedX, out double convertedY) => throw new NotSupportedException();
            public double ConvertProjectedXToLongitudeSIUnit(double projectValue) => throw new NotSupportedException();
            public double ConvertProjectedYToLatitudeSIUnit(double projectValue) => throw new NotSupportedException();
            public double ConvertLongitudeSIUnitToProjectedX(double siValue) => throw new NotSupportedException();
            public double ConvertLatitudeSIUnitToProjectedY(double siValue) => throw new NotSupportedException();
        }
    }
}
