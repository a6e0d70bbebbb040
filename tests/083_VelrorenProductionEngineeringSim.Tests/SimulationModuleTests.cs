using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Services;
using Xunit;
using Velroren.Production.Engineering.Results.Tests;
using static Velroren.Production.Engineering.Results.Tests.ModuleLoader;

namespace Velroren.Production.Engineering.Simulation.Tests
{
    [Collection("NuSystem")]
    public class SimulationModuleTests
    {
        private const string ShellModuleName = "Velroren.Production.Engineering.Shell.ShellModule, Velroren.Production.Engineering.Shell";
        private const string ModuleName = "Velroren.Production.Engineering.Simulation.SimulationModule, Velroren.Production.Engineering.Simulation";

        /// <summary>
        /// The desktop's module loader starts the shell module before this one. The shell's
        /// Initialize registers the state service and stops at the catalog service (see 082's
        /// tests), so the loader stops before this module. Taken on through its steps by hand with
        /// the shell's services in place, Initialize registers the plot variable and output
        /// variable catalog services and the operation and nodal analysis issue navigators, and
        /// stops at the well calibration navigator, which holds the WPF view service; Integrate
        /// subscribes to the state service; IntegratePresentation builds the ribbon, which needs
        /// WPF too, so under Mono no task is registered. Disintegrate and Dispose end it.
        /// </summary>
        [Fact]
        public void The_module_loader_starts_the_module_and_it_registers_its_services_until_its_ribbon_needs_wpf()
        {
            ModuleLoader.Start(new[] { ShellModuleName, ModuleName }, startStop =>
            {
                var stop = Assert.IsType<ArgumentNullException>(startStop);
                Assert.Equal("path3", stop.ParamName);
                Assert.NotNull(ServiceDirectory.GetService<IStateService>());
                Assert.Null(ServiceDirectory.GetService<IPlotVariableService>());

                var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(ModuleName, throwOnError: true));
                AssertStopsForWpf(Record.Exception(() => module.Initialize()));
                var plotVariables = ServiceDirectory.GetService<IPlotVariableService>();
                Assert.IsType<PlotVariableService>(plotVariables);
                Assert.Equal("Catalogs", Path.GetFileName(plotVariables.CatalogLocation));
                Assert.IsType<OutputVariableCatalogService>(ServiceDirectory.GetService<IOutputVariableCatalogService>());
                Assert.Equal("OperationValidationIssueNavigator", ServiceDirectory.GetService<IValidationIssueNavigator>(typeof(Operation)).GetType().Name);
                Assert.IsType<NodalAnalysisValidationIssueNavigator>(ServiceDirectory.GetService<IValidationIssueNavigator>(typeof(NodalAnalysisOperation)));

                module.Integrate();
                AssertStopsForWpf(Record.Exception(() => module.IntegratePresentation()));
                module.Disintegrate();
                ((IDisposable)module).Dispose();
            });
        }

        /// <summary>
        /// A simulation task builds its operation from the model of the open workspace, made
        /// through 076; creating that model stops at the Windows temp file call (see 076's tests).
        /// The tasks themselves do not load under Mono: each is a TaskBase, whose images are WPF
        /// image sources, so the module could register them, and a launch with no selection report
        /// the task's message for it, only where WPF runs.
        /// </summary>
        [Fact]
        public void The_simulation_tasks_do_not_load_without_wpf()
        {
            var types = Assert.Throws<ReflectionTypeLoadException>(() => typeof(SimulationModule).Assembly.GetTypes()).Types;
            var tasks = types.Where(type => type != null && type.Namespace == "Velroren.Production.Engineering.Simulation.Tasks" && type.Name.EndsWith("Task") && !type.IsAbstract).ToList();
            Assert.Equal(15, tasks.Count);
            Assert.All(tasks, task =>
            {
                var e = Assert.Throws<TypeLoadException>(() => Activator.CreateInstance(task, nonPublic: true));
                Assert.Contains("TaskBase", e.Message);
            });
        }
    }
}
