using System;
using System.Collections.Generic;
using System.IO;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Xunit;

namespace Velroren.Production.Engineering.PerforationAnalysis.Tests
{
    // The module as the desktop's module loader takes it through its life: created by its
    // "Type, Assembly" name, initialized, integrated, its presentation integrated, disintegrated.
    public class PerforationAnalysisModuleTests
    {
        /// <summary>
        /// Initialize first asks whether a WPF application hosts the module (to merge its data
        /// templates), which needs WPF: under Mono it stops there, before registering the operation
        /// service and the validation navigator. IntegratePresentation stops at the task it
        /// registers, whose images are WPF's; Integrate and Disintegrate run.
        /// </summary>
        [Fact]
        public void Lifecycle_StopsWhereTheModuleNeedsWpf()
        {
            var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(
                "Velroren.Production.Engineering.PerforationAnalysis.PerforationAnalysisModule, Velroren.Production.Engineering.PerforationAnalysis", true));

            var stop = Record.Exception(() => module.Initialize());
            Assert.True(stop is FileNotFoundException, stop?.ToString() ?? "no exception");
            Assert.Contains("PresentationFramework", stop.Message);
            Assert.Null(ServiceDirectory.GetService<IOperationService>(typeof(PerforationAnalysisOperation)));
            module.Integrate();
            Assert.IsAssignableFrom<TypeLoadException>(Record.Exception(() => module.IntegratePresentation()));
            module.Disintegrate();
        }
    }
}
