using System;
using Velroren.Production.Engineering.Common;
using Xunit;
using static Velroren.Production.Engineering.Results.Tests.ModuleLoader;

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
            ModuleLoader.Start(new[] { ModuleName }, AssertStopsForWpf);

            var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(ModuleName, throwOnError: true));
            module.Integrate();
            AssertStopsForWpf(Record.Exception(() => module.IntegratePresentation()));
            module.Disintegrate();
            ((IDisposable)module).Dispose();
        }
    }
}
