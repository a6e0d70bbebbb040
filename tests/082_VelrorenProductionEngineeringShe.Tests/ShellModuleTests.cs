using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Xunit;

namespace Velroren.Production.Engineering.Shell.Tests
{
    /// <summary>
    /// Starts the model's system and the Ocean modules as the model converter does, then the shell
    /// module as the desktop and the converter do (ShellModule.Initialize); disintegrates it after
    /// each test.
    /// </summary>
    public sealed class ModelSystem : IDisposable
    {
        public ModelSystem()
        {
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager workspaceManager));
            DatabaseSelector.StartDatabaseService();
            ModelApiZeelandModule.Instance.Initialize();
            ModelApiZeelandModule.Instance.Integrate();
        }

        public void Dispose()
        {
            ModelApiZeelandModule.Instance.Disintegrate();
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }
    }

    [Collection("NuSystem")]
    public class ShellModuleTests : IClassFixture<ModelSystem>, IDisposable
    {
        private readonly ShellModule shell = new ShellModule();

        public ShellModuleTests(ModelSystem system)
        {
            // Initialize registers every shell service up to the catalog service, whose SPAN
            // catalog file name is a hidden string (CoreResourceStrings reads no resource for it),
            // so creating it stops there.
            var stop = Assert.Throws<ArgumentNullException>(() => shell.Initialize());
            Assert.Equal("path3", stop.ParamName);
        }

        public void Dispose()
        {
            shell.Disintegrate();
        }

        [Fact]
        public void InitializeRegistersTheShellServicesUpToTheCatalogServiceAndDisintegrateRemovesThem()
        {
            Assert.IsType<Services.SettingsService>(ServiceDirectory.GetService<ISettingsService>());
            Assert.NotNull(ServiceDirectory.GetService<IStateService>());
            Assert.IsType<Services.StudyService>(ServiceDirectory.GetService<IStudyService>());
            Assert.IsType<ValidationService>(ServiceDirectory.GetService<IValidationService>());
            Assert.NotNull(ServiceDirectory.GetService<IAdvancedWellCopyPasteService>());
            Assert.NotNull(ServiceDirectory.GetService<IMdbExchangeServiceFactory>());
            Assert.NotNull(ServiceDirectory.GetService<IResultViewProviderService>());
            Assert.NotNull(ServiceDirectory.GetService<IEnginePathProviderService>());
            Assert.IsType<CatalogNameService>(ServiceDirectory.GetService<ICatalogNameService>());
            Assert.Null(ServiceDirectory.GetService<ICatalogService>());
            // No workspace is open: the study service has no studies.
            Assert.Null(ServiceDirectory.GetService<IStudyService>().CurrentStudy);
            Assert.Empty(ServiceDirectory.GetService<IStudyService>().Studies);

            shell.Disintegrate();

            Assert.Null(ServiceDirectory.GetService<ISettingsService>());
            Assert.Null(ServiceDirectory.GetService<IStateService>());
            Assert.Null(ServiceDirectory.GetService<IStudyService>());
            Assert.Null(ServiceDirectory.GetService<IValidationService>());
            Assert.Null(ServiceDirectory.GetService<IEnginePathProviderService>());
            Assert.Throws<ArgumentNullException>(() => shell.Initialize());
        }

        [Fact]
        public void TheStateServiceHandsEachStateChangeToItsSubscribers()
        {
            var stateService = ServiceDirectory.GetService<IStateService>();
            var seen = new List<string>();
            Action<ActionEventArgs<string, object, object>> handler = e => seen.Add(e.Key);
            stateService.Subscribe(handler, true);

            stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(CoreConstants.WorkspaceReady, null, this));
            stateService.SetJunctionConvertedTo(null, this);
            stateService.SetJunctionConvertedTo(new Model.Infrastructure.Data.DurableId("source", "J-1"), this);
            stateService.Unsubscribe(handler);
            stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>(CoreConstants.WorkspaceClosed, null, this));

            // A junction change with no junction fires nothing; none reaches an unsubscribed handler.
            Assert.Equal(new[] { CoreConstants.WorkspaceReady, "ConvertTo" }, seen);
        }

        [Fact]
        public void TheEngineDirectoryIsKeptInTheSettingsUnlessItIsTheDefault()
        {
            var paths = ServiceDirectory.GetService<IEnginePathProviderService>();
            var settings = ServiceDirectory.GetService<ISettingsService>();
            int changes = 0;
            paths.EngineDirectoryChanged += (sender, e) => changes++;

            paths.EngineDirectory = "/opt/engines";
            Assert.Equal("/opt/engines", paths.EngineDirectory);
            Assert.Equal("/opt/engines", settings.GetValue("EngineDirectory"));

            paths.EngineDirectory = paths.DefaultEngineDirectory;
            Assert.Null(settings.GetValue("EngineDirectory"));
            Assert.Equal(paths.DefaultEngineDirectory, paths.EngineDirectory);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void ASettingComesFromItsEnvironmentVariableBeforeTheSavedValue()
        {
            var settings = ServiceDirectory.GetService<ISettingsService>();
            settings.SetValue("Units", "Field");
            Assert.Equal("Field", settings.GetValueOrDefault<string>("Units"));
            Assert.Equal(7, settings.GetValueOrDefault("Missing", 7));

            Environment.SetEnvironmentVariable("PIPESIM_General_Units", "Metric");
            try
            {
                Assert.Equal("Metric", settings.GetValue("Units"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PIPESIM_General_Units", null);
            }
            settings.DeleteValue("Units");
            Assert.Null(settings.GetValue("Units"));
        }
    }
}
