using System;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Xunit;

// The module tests load WPF-typed code that Mono can't load; loading assemblies on other threads meanwhile can crash Mono's test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The desktop's start loads its modules by their "Type, Assembly" names (140's
    /// UiModuleInitializer: the shell module from App, the others from AppBootstrapper): each
    /// name must load from the assemblies that ship beside the desktop.
    /// </summary>
    [Collection("NuSystem")]
    public class DesktopModulesTests
    {
        [Fact]
        public void EveryModuleTheDesktopStartsLoadsBesideIt()
        {
            var names = UiModuleInitializer.GetModuleNamesFunc().Concat(UiModuleInitializer.GetDelayedModuleNamesFunc()).ToList();

            Assert.Contains(names, name => name.EndsWith(", Velroren.Production.Engineering.ESPDesign", StringComparison.Ordinal));
            Assert.Contains(names, name => name.EndsWith(", Velroren.Production.Engineering.PerforationAnalysis", StringComparison.Ordinal));
            Assert.All(names, name => Assert.True(typeof(IPipesimModule).IsAssignableFrom(Type.GetType(name, true))));
        }
    }
}
