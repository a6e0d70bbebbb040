using System;
using System.IO;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.Results.Tests
{
    public class ResultsModuleTests
    {
        /// <summary>The name the desktop's module loader starts the results module by.</summary>
        private const string ModuleName = "Velroren.Production.Engineering.Results.ResultsModule, Velroren.Production.Engineering.Results";

        /// <summary>
        /// The desktop's module loader, started once the model's system and database service are
        /// set up, creates the module by its name and starts it: Initialize
        /// registers the results manager's view (a WPF UserControl), and IntegratePresentation
        /// builds the results ribbon (WPF ribbon definitions and images) before it registers the
        /// fifteen result view providers. Both need WPF, which Mono does not have, so under Mono
        /// the start stops at Initialize; the loader's shut down then disintegrates and disposes
        /// the module. Taken through the other steps by hand, Integrate runs and
        /// IntegratePresentation stops at WPF too.
        /// </summary>
        [Fact]
        public void The_module_loader_starts_the_module_by_name_and_shuts_it_down()
        {
            var names = UiModuleInitializer.GetModuleNamesFunc;
            UiModuleInitializer.GetModuleNamesFunc = () => new[] { ModuleName };
            try
            {
                Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out _));
                DatabaseSelector.StartDatabaseService();
                AssertStopsForWpf(Record.Exception(() => UiModuleInitializer.Instance.Startup(false)));
                UiModuleInitializer.Instance.ShutDown();
            }
            finally
            {
                UiModuleInitializer.GetModuleNamesFunc = names;
                NuSystem.Teardown();
            }

            var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(ModuleName, throwOnError: true));
            module.Integrate();
            AssertStopsForWpf(Record.Exception(() => module.IntegratePresentation()));
            module.Disintegrate();
            ((IDisposable)module).Dispose();
        }

        private static void AssertStopsForWpf(Exception exception)
        {
            Assert.True(exception is TypeLoadException || exception is FileNotFoundException, exception?.ToString() ?? "no exception");
            Assert.Contains("Presentation", exception.ToString());
        }
    }
}
