using System;
using System.IO;
using Velroren.Production.Engineering.Common;
using Xunit;

namespace Velroren.Production.Engineering.Results.Tests
{
    public class ResultsModuleTests
    {
        /// <summary>The name the desktop's module loader starts the results module by.</summary>
        private const string ModuleName = "Velroren.Production.Engineering.Results.ResultsModule, Velroren.Production.Engineering.Results";

        /// <summary>
        /// The loader creates the module by its name and takes it through its lifecycle. Initialize
        /// registers the results manager's view (a WPF UserControl) and IntegratePresentation builds
        /// the results ribbon (WPF ribbon definitions and images) before it registers the fifteen
        /// result view providers: both need WPF, which Mono does not have, so under Mono they stop
        /// there; Integrate, Disintegrate and Dispose run.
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
            ((IDisposable)module).Dispose();
        }

        private static void AssertStopsForWpf(Exception exception)
        {
            Assert.True(exception is TypeLoadException || exception is FileNotFoundException, exception?.ToString() ?? "no exception");
            Assert.Contains("Presentation", exception.ToString());
        }
    }
}
