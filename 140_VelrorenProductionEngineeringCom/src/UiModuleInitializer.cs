using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// Starts the desktop's modules (<see cref="IPipesimModule"/>) from their "Type, Assembly"
    /// names once the model's base system is set up, after the model's Ocean services
    /// (<see cref="ModelApiZeelandModule"/>: units, and coordinates unless
    /// <see cref="NoEsriNeeded"/>): each module is created and initialized, then all are
    /// integrated, then their presentation is integrated. <see cref="ShutDown"/> disintegrates
    /// them in the reverse order before the system is torn down.
    /// </summary>
    public sealed class UiModuleInitializer
    {
        private readonly List<IPipesimModule> modules = new List<IPipesimModule>();
        private bool oceanStarted;

        private UiModuleInitializer()
        {
        }

        public static UiModuleInitializer Instance { get; } = new UiModuleInitializer();

        /// <summary>Set by a host that runs without the map (GIS) module.</summary>
        public static bool NoEsriNeeded { get; set; }

        /// <summary>The modules started by <see cref="Startup"/>; a host may set its own.</summary>
        public static Func<IEnumerable<string>> GetModuleNamesFunc { get; set; } = GetDesktopModuleNames;

        /// <summary>The modules started only when <see cref="Startup"/> is asked for the delayed ones.</summary>
        public static Func<IEnumerable<string>> GetDelayedModuleNamesFunc { get; set; } = GetDesktopDelayedModuleNames;

        /// <summary>
        /// Loads and starts the modules of <see cref="GetModuleNamesFunc"/>, or with
        /// <paramref name="delayed"/> those of <see cref="GetDelayedModuleNamesFunc"/>. A name
        /// that does not load, or a module that fails, stops the start with its exception; a module
        /// whose Initialize failed is still disintegrated by <see cref="ShutDown"/>.
        /// </summary>
        public void Startup(bool delayed)
        {
            if (!delayed)
            {
                var ocean = ModelApiZeelandModule.Instance;
                if (!NoEsriNeeded)
                {
                    ModelApiZeelandModule.AddEsriModuleAndCoordinates();
                }

                ocean.Initialize();
                ocean.Integrate();
                ocean.IntegratePresentation();
                oceanStarted = true;
            }

            var names = (delayed ? GetDelayedModuleNamesFunc : GetModuleNamesFunc)?.Invoke() ?? Enumerable.Empty<string>();
            var started = new List<IPipesimModule>();
            foreach (var name in names)
            {
                var module = (IPipesimModule)Activator.CreateInstance(Type.GetType(name, true));
                modules.Add(module);
                started.Add(module);
                module.Initialize();
            }

            foreach (var module in started)
            {
                module.Integrate();
            }

            foreach (var module in started)
            {
                module.IntegratePresentation();
            }
        }

        /// <summary>Disintegrates (and disposes) the started modules, the last started first.</summary>
        public void ShutDown()
        {
            for (var i = modules.Count - 1; i >= 0; i--)
            {
                modules[i].Disintegrate();
                (modules[i] as IDisposable)?.Dispose();
            }

            modules.Clear();
            if (oceanStarted)
            {
                ModelApiZeelandModule.Instance.Disintegrate();
                ModelApiZeelandModule.Instance.Dispose();
                oceanStarted = false;
            }
        }

        private static IEnumerable<string> GetDesktopModuleNames()
        {
            yield return "Velroren.Production.Engineering.Shell.ShellModule, Velroren.Production.Engineering.Shell";
        }

        /// <summary>
        /// The desktop's modules that need the shell's services (views, ribbon, tasks) and its
        /// thread: its bootstrapper starts them once it has registered those services.
        /// </summary>
        private static IEnumerable<string> GetDesktopDelayedModuleNames()
        {
            yield return "Velroren.Production.Engineering.Simulation.SimulationModule, Velroren.Production.Engineering.Simulation";
            yield return "Velroren.Production.Engineering.Results.ResultsModule, Velroren.Production.Engineering.Results";
            if (!NoEsriNeeded)
            {
                yield return "Velroren.Production.Engineering.GISNetwork.GISModule, Velroren.Production.Engineering.GISNetwork";
            }

            yield return "Velroren.Production.Engineering.LogicalNetwork.Module, Velroren.Production.Engineering.LogicalNetwork";
            yield return "Velroren.Production.Engineering.ESPDesign.ESPDesignModule, Velroren.Production.Engineering.ESPDesign";
            yield return "Velroren.Production.Engineering.PerforationAnalysis.PerforationAnalysisModule, Velroren.Production.Engineering.PerforationAnalysis";
        }
    }
}
