using System;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// The engine's error messages for the caller of a calculation: one callback at a time gets
    /// every message the engine notes (PsLink.OnNoteOfErrorMessage) until it is unregistered.
    /// </summary>
    public static class PnetNativeMethods
    {
        private static IDisposable _errorSubscription;

        /// <summary>
        /// Loads the engine libraries once, before the first model is opened.
        /// </summary>
        public static void PreloadLibrary()
        {
            PipesimCSLinkMethods.LoadLibrary();
        }

        /// <summary>
        /// Replaces the registered callback; the location is the engine's ("PSENGINE") and the
        /// message carries no task id, as the engine host reports them. Null registers none.
        /// </summary>
        public static void RegisterErrorCallback(EngineErrorCallback callback)
        {
            UnregisterErrorCallback();
            if (callback == null)
            {
                return;
            }

            _errorSubscription = PsLink.OnNoteOfErrorMessage.Subscribe(e =>
            {
                int taskId = 0;
                int severity = e.Severity;
                callback("PSENGINE", ref taskId, ref severity, e.ErrorMessage);
            });
        }

        public static void UnregisterErrorCallback()
        {
            _errorSubscription?.Dispose();
            _errorSubscription = null;
        }
    }
}
