/*
 * Holds one process-wide IActiveSystem behind the static Instance. Instance stays null until
 * Initialize runs, and each later call swaps in a new object. Dispose stops the wrapped system and
 * then clears it.
 */
using System;
using Velroren.Production.Common.ActiveServices;
using InstanceDiagnostics = Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class PipesimActiveSystem : IDisposable
    {
        private static PipesimActiveSystem instance;
        public static PipesimActiveSystem Instance
        {
            get
            {
                return instance;
            }
            private set
            {
                instance = value;
            }
        }

        public static void Initialize()
        {
            Instance = new PipesimActiveSystem();
        }

        IActiveSystem activeSystem;
        public IActiveSystem ActiveSystem
        {
            get
            {
                return activeSystem;
            }
            private set
            {
                activeSystem = value;
            }
        }

        public PipesimActiveSystem()
        {
            // The system is built with the status object returned by DoNothing.
            ActiveSystem = Velroren.Production.Common.ActiveServices.ActiveSystem.Create(InstanceDiagnostics.Status.DoNothing());
        }

        public void Dispose()
        {
            if (ActiveSystem != null)
            {
                // Wait blocks, so Dispose returns only after StopSystem completes.
                ActiveSystem.StopSystem().Wait();
                // Clearing the reference makes a second Dispose call skip the stop.
                ActiveSystem = null;
            }
        }
    }
}
