using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Desktop.Views.Shell;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The desktop's start as far as its services need it: App's settings task (the base system with the
    /// desktop's own factories, the database service, the modules through UiModuleInitializer). The shell
    /// module stops there at the catalog service (the SPAN catalog's file name is a hidden string, see 082),
    /// after it has registered the settings and state services that AppBootstrapper hands on.
    /// </summary>
    internal static class DesktopServicesStart
    {
        public static void Start()
        {
            Assert.Empty(NuSystem.SetupBase(new OdtSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager workspaceManager));
            DatabaseSelector.StartDatabaseService();
            Assert.Equal("path3", Assert.Throws<ArgumentNullException>(() => UiModuleInitializer.Instance.Startup(false)).ParamName);
            ProductionWorkspace.NuWorkspaceManager = workspaceManager;
        }

        public static void Stop()
        {
            UiModuleInitializer.Instance.ShutDown();
            NuSystem.Teardown();
        }
    }

    /// <summary>
    /// The unit system service as AppBootstrapper creates and registers it, over 075's unit settings and the
    /// shell's state and settings services. No workspace can be opened here (see 076's tests), so the
    /// workspace's global catalog is never written and setting the current workspace system does nothing.
    /// </summary>
    [Collection("NuSystem")]
    public class UnitSystemServiceTests : IDisposable
    {
        private readonly UnitSystemService service;
        private readonly OceanUnitServiceSettings unitSettings;
        private readonly ISettingsService settings;
        private readonly string folder;
        private readonly List<NotifyCollectionChangedEventArgs> changes = new List<NotifyCollectionChangedEventArgs>();
        private readonly List<string> shipped;

        public UnitSystemServiceTests()
        {
            DesktopServicesStart.Start();
            settings = ServiceDirectory.GetService<ISettingsService>();
            settings.DeleteValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString);
            unitSettings = ServiceDirectory.GetService<IUnitServiceSettings>() as OceanUnitServiceSettings;
            service = new UnitSystemService(unitSettings, ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<ISettingsService>());
            ServiceDirectory.AddService(typeof(IUnitSystemService), service);
            ServiceDirectory.AddService(typeof(IFieldUnitService), service);
            new UnitSystemsChangedSubscription(service, (sender, e) => changes.Add(e));
            shipped = service.UnitSystems.Select(s => s.Name).ToList();

            // The user's folder beside the user settings file: on Windows the settings service's first save
            // makes it; Mono's settings provider keeps its file elsewhere, so the test makes it.
            folder = (string)typeof(UnitSystemService).GetField("_unitSystemLocation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(folder, "*.unitsys.xml"))
            {
                File.Delete(file);
            }
        }

        public void Dispose()
        {
            // The units engine outlives the system's teardown within this process: the systems made here go.
            foreach (var made in unitSettings.CurrentCatalog.Systems.Where(s => !shipped.Contains(s.Name)).ToList())
            {
                ((IExtensibleUnitCatalog)unitSettings.CurrentCatalog).RemoveCustomUnitSystem((IExtensibleUnitSystem)made);
            }
            service.Dispose();
            DesktopServicesStart.Stop();
        }

        private IUnitCatalog Catalog => unitSettings.CurrentCatalog;

        private string Symbol(IUnitSystem system, string measurement) => system.GetUnit(Catalog.GetUnitMeasurement(measurement)).Symbol;

        private IExtensibleUnitSystem CreateFieldWithBar(string name) =>
            service.CreateUnitSystem(name, PipesimUnitsM.PipesimFieldString, "Field units, pressures in bar", new Dictionary<string, string> { { "Pressure", "bar" } });

        [Fact]
        public void ACustomSystemIsMadeFromItsReferenceSystemWithTheGivenMappings()
        {
            var system = CreateFieldWithBar("Field bar");

            Assert.Equal("Field bar", Catalog.GetSystem("Field bar").Name);
            Assert.Equal(new[] { PipesimUnitsM.PipesimFieldString, "Field units, pressures in bar" }, new[] { system.ReferenceUnitSystemName, system.Description });
            Assert.Equal("bar", Symbol(system, "Pressure"));
            // Measurements not mapped keep the reference system's units.
            Assert.Equal(Symbol(Catalog.GetSystem(PipesimUnitsM.PipesimFieldString), "Temperature"), Symbol(system, "Temperature"));
            Assert.False(service.IsBuiltInUnitSystem(system));
            Assert.True(service.IsBasedOnBuiltInUnitSystem(system));
            var added = Assert.Single(changes);
            Assert.Equal(NotifyCollectionChangedAction.Add, added.Action);
            Assert.Same(system, added.NewItems[0]);
        }

        [Fact]
        public void SavingWritesTheSystemIntoTheUsersFolder()
        {
            var system = CreateFieldWithBar("Field bar");

            service.SaveUnitSystem(system, false);

            var memo = UnitSystemMemo.ImportFromXml(Path.Combine(folder, "Field bar.unitsys.xml"));
            Assert.Equal(new[] { "Field bar", "Field units, pressures in bar", PipesimUnitsM.PipesimFieldString }, new[] { memo.Name, memo.Description, memo.ReferenceBaseName });
            Assert.Equal("bar", memo.Mappings["Pressure"]);
            Assert.True(memo.IsUserDefined);
        }

        [Fact]
        public void AWorkspaceOpeningReadsBackTheSystemsSavedInAnEarlierSession()
        {
            var system = CreateFieldWithBar("Field bar");
            service.SaveUnitSystem(system, false);
            // A new process: the units engine starts without the system.
            Dispose();
            DesktopServicesStart.Start();
            var state = ServiceDirectory.GetService<IStateService>();
            var catalog = ServiceDirectory.GetService<IUnitServiceSettings>().CurrentCatalog;
            var next = new UnitSystemService((OceanUnitServiceSettings)ServiceDirectory.GetService<IUnitServiceSettings>(), state, ServiceDirectory.GetService<ISettingsService>());
            ServiceDirectory.AddService(typeof(IUnitSystemService), next);
            var seen = new List<NotifyCollectionChangedAction>();
            next.UnitSystemsChanged += (sender, e) => seen.Add(e.Action);
            Assert.False(catalog.HasSystem("Field bar"));

            state.FireStateChangedEvent(new ActionEventArgs<string, object, object>(ProductionWorkspace.CurrentWorkspaceChangedKey, null, this));

            Assert.Equal("bar", Symbol(catalog.GetSystem("Field bar"), "Pressure"));
            // Read while the collection is cleared: one reset, no single additions.
            Assert.Equal(new[] { "Reset" }, seen.Select(a => a.ToString()));
            next.Dispose();
        }

        [Fact]
        public void RenamingMakesTheSystemAgainUnderTheNewName()
        {
            var system = CreateFieldWithBar("Field bar");
            service.SaveUnitSystem(system, false);
            changes.Clear();

            Assert.True(service.RenameUnitSystem("Site units", system, out string actualName));

            Assert.Equal("Site units", actualName);
            Assert.False(Catalog.HasSystem("Field bar"));
            Assert.Equal("bar", Symbol(Catalog.GetSystem("Site units"), "Pressure"));
            Assert.False(File.Exists(Path.Combine(folder, "Field bar.unitsys.xml")));
            Assert.Equal(new[] { "Remove", "Add" }, changes.Select(c => c.Action.ToString()));
            Assert.Equal("Field bar", changes[0].OldItems[0]);
        }

        [Fact]
        public void ANewDescriptionMakesTheSystemAgainAndTheDefault()
        {
            var system = CreateFieldWithBar("Field bar");

            Assert.True(service.UpdateDescriptionOfCustomUnitSystem("Site team units", system));

            var updated = (IExtensibleUnitSystem)Catalog.GetSystem("Field bar");
            Assert.Equal("Site team units", updated.Description);
            Assert.Equal("bar", Symbol(updated, "Pressure"));
            Assert.Equal("Site team units", service.DefaultUnitSystem.Description);
            Assert.Equal("Field bar", settings.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString));
        }

        [Fact]
        public void RemovingDeletesTheSystemItsFileAndItsChoiceAsDefault()
        {
            var system = CreateFieldWithBar("Field bar");
            service.SaveUnitSystem(system, false);
            service.DefaultUnitSystem = system;
            changes.Clear();

            service.RemoveUnitSystem(system);

            Assert.False(Catalog.HasSystem("Field bar"));
            Assert.False(File.Exists(Path.Combine(folder, "Field bar.unitsys.xml")));
            Assert.Null(settings.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString));
            Assert.Equal(PipesimUnitsM.PipesimFieldString, service.DefaultUnitSystem.Name);
            var removed = Assert.Single(changes);
            Assert.Equal(new object[] { NotifyCollectionChangedAction.Remove, "Field bar" }, new[] { removed.Action, removed.OldItems[0] });
        }

        [Fact]
        public void TheDefaultSystemIsTheUsersSavedChoiceElsePipesimField()
        {
            Assert.Equal(PipesimUnitsM.PipesimFieldString, service.DefaultUnitSystem.Name);

            service.DefaultUnitSystem = Catalog.GetSystem(PipesimUnitsM.PipesimMetricString);
            Assert.Equal(PipesimUnitsM.PipesimMetricString, settings.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString));
            Assert.Equal(PipesimUnitsM.PipesimMetricString, service.DefaultUnitSystem.Name);

            // No system deletes the choice; a saved name the catalog doesn't hold falls back.
            service.DefaultUnitSystem = null;
            Assert.Null(settings.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString));
            settings.SetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString, "Gone");
            Assert.Equal(PipesimUnitsM.PipesimFieldString, service.DefaultUnitSystem.Name);
        }

        [Fact]
        public void TheWorkspaceSystemIsTheUnitSettingsCurrentOneAndItsChangeIsAnnounced()
        {
            int announced = 0, settingsChanged = 0;
            var subscription = new UnitSystemChangedSubscription(service, (sender, e) => announced++);
            unitSettings.SettingsChanged += (sender, e) => settingsChanged++;
            Assert.Same(unitSettings.CurrentUISystem, service.CurrentWorkspaceUnitSystem);

            // The measure view's apply: the settings' listeners and the service's subscribers hear of it.
            service.FireUnitSettingsChangedEvent();
            Assert.Equal(new[] { 1, 1 }, new[] { announced, settingsChanged });

            // With no workspace open a new workspace system is not taken.
            service.CurrentWorkspaceUnitSystem = Catalog.GetSystem(PipesimUnitsM.PipesimMetricString);
            Assert.Equal("Canonical", service.CurrentWorkspaceUnitSystem.Name);
            Assert.Equal(1, announced);

            subscription.Dispose();
            service.FireUnitSettingsChangedEvent();
            Assert.Equal(new[] { 1, 2 }, new[] { announced, settingsChanged });
        }

        [Fact]
        public void ClosingAWorkspaceDropsItsCustomSystemForTheDefault()
        {
            var state = ServiceDirectory.GetService<IStateService>();
            var system = CreateFieldWithBar("Field bar");
            // What setting the workspace system does while a workspace is open.
            unitSettings.SetCurrentUISystem(system);

            state.FireStateChangedEvent(new ActionEventArgs<string, object, object>(ProductionWorkspace.WorkspaceClosedKey, null, this));

            Assert.False(Catalog.HasSystem("Field bar"));
            Assert.Equal(PipesimUnitsM.PipesimFieldString, service.CurrentWorkspaceUnitSystem.Name);

            // A built-in system stays the current one.
            unitSettings.SetCurrentUISystem(Catalog.GetSystem(PipesimUnitsM.PipesimMetricString));
            state.FireStateChangedEvent(new ActionEventArgs<string, object, object>(ProductionWorkspace.WorkspaceClosedKey, null, this));
            Assert.Equal(PipesimUnitsM.PipesimMetricString, service.CurrentWorkspaceUnitSystem.Name);
        }

        [Fact]
        public void ASystemOfACatalogThatIsNotExtensibleIsExportedAndClonedWithNoMappings()
        {
            // The Ocean catalog's own systems are not extensible.
            var system = Ocean.Core.CoreSystem.GetService<IUnitService>().GetCatalog("OSDD").Systems.First();
            Assert.False(system is IExtensibleUnitSystem);
            var memo = new UnitSystemMemo(system);

            var stream = new MemoryStream();
            memo.ExportToStream(stream);

            var read = UnitSystemMemo.ImportFromStream(stream);
            Assert.Equal(system.Name, read.Name);
            Assert.Empty(read.Mappings);
            Assert.Empty(((UnitSystemMemo)memo.Clone()).Mappings);
        }

        [Fact]
        public void ANameInUseGetsANumberAndBuiltInSystemsAreNotChanged()
        {
            var first = CreateFieldWithBar("Field bar");
            Assert.Equal(new[] { "Field bar 1", "Field bar 2" }, new[] { CreateFieldWithBar("Field bar").Name, CreateFieldWithBar("Field bar").Name });

            // A rename onto a name in use, or of a built-in system, is refused.
            Assert.False(service.RenameUnitSystem("Field bar 1", first, out string actualName));
            Assert.Equal("Field bar 1", actualName);
            Assert.Equal("Field units, pressures in bar", Catalog.GetSystem("Field bar").Description);
            var field = (IExtensibleUnitSystem)Catalog.GetSystem(PipesimUnitsM.PipesimFieldString);
            Assert.False(service.RenameUnitSystem("My field", field, out actualName));
            Assert.False(Catalog.HasSystem("My field"));

            // A built-in system, or an empty description, is not updated; a built-in system is not removed.
            Assert.False(service.UpdateDescriptionOfCustomUnitSystem("Mine", field));
            Assert.False(service.UpdateDescriptionOfCustomUnitSystem("", first));
            service.RemoveUnitSystem(field);
            Assert.True(Catalog.HasSystem(PipesimUnitsM.PipesimFieldString));
            Assert.Equal("Field units, pressures in bar", first.Description);

            // A reference system the catalog doesn't hold.
            Assert.Throws<NotFoundException>(() => service.CreateUnitSystem("Odd", "PIPESIM Field", null, new Dictionary<string, string>()));
        }
    }
}
