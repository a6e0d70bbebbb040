using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Xunit;
using Velroren.Production.Engineering.Results.Tests;
using static Velroren.Production.Engineering.Results.Tests.ModuleLoader;

namespace Velroren.Production.Engineering.PerforationAnalysis.Tests
{
    [Collection("NuSystem")]
    public class PerforationAnalysisModuleTests
    {
        /// <summary>The name the desktop's module loader starts the perforation analysis module by.</summary>
        private const string ModuleName = "Velroren.Production.Engineering.PerforationAnalysis.PerforationAnalysisModule, Velroren.Production.Engineering.PerforationAnalysis";

        /// <summary>
        /// The desktop's module loader, started once the model's system and database service are
        /// set up, creates the module by its name and starts it. Initialize first asks whether a WPF
        /// application hosts the module (to merge its data templates), which needs WPF: under Mono
        /// it stops there, before it registers the operation service and the validation navigator;
        /// the loader's shut down then disintegrates and disposes the module. Taken through the
        /// other steps by hand, Integrate runs and IntegratePresentation stops at the task it
        /// registers, whose images are WPF's.
        /// </summary>
        [Fact]
        public void The_module_loader_starts_the_module_by_name_and_shuts_it_down()
        {
            ModuleLoader.Start(new[] { ModuleName }, stop =>
            {
                AssertStopsForWpf(stop);
                Assert.Null(ServiceDirectory.GetService<IOperationService>(typeof(PerforationAnalysisOperation)));
            });

            var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(ModuleName, throwOnError: true));
            module.Integrate();
            AssertStopsForWpf(Record.Exception(() => module.IntegratePresentation()));
            module.Disintegrate();
            ((IDisposable)module).Dispose();
        }
    }
}
