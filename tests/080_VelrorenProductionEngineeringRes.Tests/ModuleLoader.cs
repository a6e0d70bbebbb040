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
    /// <summary>
    /// Test helper (also linked into 068's, 079's and 083's tests): the desktop's module loader
    /// started as the desktop starts it, and the stop a module's step makes where it needs WPF.
    /// </summary>
    internal static class ModuleLoader
    {
        /// <summary>
        /// Sets up the model's system and the database service, has the loader start the named
        /// modules, hands what the start stopped at (null if it ran through) to <paramref name="started"/>
        /// and shuts the loader down; the loader's names are put back and the system torn down after.
        /// </summary>
        public static void Start(string[] moduleNames, Action<Exception> started)
        {
            var names = UiModuleInitializer.GetModuleNamesFunc;
            UiModuleInitializer.GetModuleNamesFunc = () => moduleNames;
            try
            {
                Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out _));
                DatabaseSelector.StartDatabaseService();
                started(Record.Exception(() => UiModuleInitializer.Instance.Startup(false)));
                UiModuleInitializer.Instance.ShutDown();
            }
            finally
            {
                UiModuleInitializer.GetModuleNamesFunc = names;
                NuSystem.Teardown();
            }
        }

        public static void AssertStopsForWpf(Exception exception)
        {
            Assert.True(exception is TypeLoadException || exception is FileNotFoundException, exception?.ToString() ?? "no exception");
            Assert.Contains("Presentation", exception.ToString());
        }
    }
}
