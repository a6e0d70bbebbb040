using System;
using System.IO;
using Velroren.Production.Engineering.Common;
using Xunit;

// The module test loads WPF-typed code that Mono can't load; loading assemblies on other threads meanwhile has crashed Mono's test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Production.Engineering.GISNetwork.Tests
{
    public class ModuleTests
    {
        /// <summary>The name the desktop's module loader starts the GIS module by.</summary>
        private const string ModuleName = "Velroren.Production.Engineering.GISNetwork.GISModule, Velroren.Production.Engineering.GISNetwork";

        /// <summary>
        /// The loader creates the module by its name and takes it through its lifecycle. Initialize
        /// makes the map's settings and ribbon view model, merges the module's data templates into
        /// the WPF application's resources and registers the ribbon, the option page and the map
        /// views: its body names WPF types, which Mono does not have, so under Mono it stops before
        /// it starts; Integrate, IntegratePresentation and Disintegrate run.
        /// </summary>
        [Fact]
        public void TheModuleLoaderCreatesTheModuleByNameAndTakesItThroughItsLifecycle()
        {
            var type = Type.GetType(ModuleName, throwOnError: true);
            var module = Assert.IsAssignableFrom<IPipesimModule>(Activator.CreateInstance(type));

            var stop = Record.Exception(() => module.Initialize());
            Assert.True(stop is TypeLoadException || stop is FileNotFoundException, stop?.ToString() ?? "no exception");
            Assert.Contains("Presentation", stop.ToString());
            module.Integrate();
            module.IntegratePresentation();
            module.Disintegrate();
            ((IDisposable)module).Dispose();
            Assert.Null(GISModule.GISRibbonVM);
        }
    }
}
