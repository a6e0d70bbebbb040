using System;
using System.IO;
using Velroren.Production.Engineering.Common;
using Xunit;

namespace Velroren.Production.Engineering.LogicalNetwork.Tests
{
    public class ModuleTests
    {
        /// <summary>The name the desktop's module loader starts the schematic module by.</summary>
        private const string ModuleName = "Velroren.Production.Engineering.LogicalNetwork.Module, Velroren.Production.Engineering.LogicalNetwork";

        /// <summary>
        /// The loader creates the module by its name and takes it through its lifecycle. Initialize
        /// builds the network ribbon's buttons and registers the diagram view, and
        /// IntegratePresentation registers the junction conversion commands with their icons: both
        /// need WPF (the ribbon definitions' and the commands' images), which Mono does not have,
        /// so under Mono they stop there; Integrate and Disintegrate run.
        /// </summary>
        [Fact]
        public void The_module_loader_creates_the_module_by_name_and_takes_it_through_its_lifecycle()
        {
            var type = Type.GetType(ModuleName, throwOnError: true);
            var module = Assert.IsAssignableFrom<IPipesimModule>(Activator.CreateInstance(type));

            AssertStopsForWpf(Record.Exception(() => module.Initialize()));
            module.Integrate();
            AssertStopsForWpf(Record.Exception(() => module.IntegratePresentation()));
            module.Disintegrate();

            // Dispose swallows the failure of unsubscribing from services it never got.
            ((IDisposable)module).Dispose();
        }

        private static void AssertStopsForWpf(Exception exception)
        {
            Assert.True(exception is TypeLoadException || exception is FileNotFoundException, exception?.ToString() ?? "no exception");
            Assert.Contains("Presentation", exception.ToString());
        }
    }
}
