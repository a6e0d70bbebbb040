/*
 * Drives the catalogue's plug-in assemblies through the ModuleState life cycle.
 * GetEnabledComponents lazily asks the catalogue for assemblies and wraps those declaring
 * components in AssemblyHandler objects. It then advances them to Initialized and builds component
 * information for each handler that has not failed. AdvanceToState moves one state at a time, asks
 * every handler to make each step, and records the runner's State afterwards; SetState and Dispose
 * both go through it. Transitions only go forward: a target below the current State is rejected by
 * SetState and ignored by AdvanceToState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Resources;
using Velroren.Production.Common.PackMan.Internals;

namespace Velroren.Production.Common.PackMan
{
    public class PlugInRunner : IDisposable
    {
        public PlugInRunner(PackageManager manager, PackageCatalog catalog)
        {
            Manager = manager;
            Catalog = catalog;
            _applicationObjectsByState = new object[(int)ModuleState.Disposed + 1];
            State = ModuleState.None;
        }

        public PackageManager Manager { get; protected set; }

        public PackageCatalog Catalog { get; protected set; }

        /// <summary>
        /// Passed to every handler on each transition, so it should be set before SetState or
        /// GetEnabledComponents; Dispose passes null instead.
        /// </summary>
        public object ApplicationObject { get; set; }

        // This is where stuff really starts so we need to advance through...
        // - Creation
        // - Initialization
        public ModuleState State { get; protected set; }

        /// <summary>
        /// Throws for a target below the current State or beyond Disposed, and allows the current
        /// state itself. Transition failures appear only in status, because the bool from
        /// AdvanceToState is discarded.
        /// </summary>
        public void SetState(ModuleState newState, IStatus status)
        {
            if (newState < State || newState > ModuleState.Disposed)
            {
                throw new ArgumentOutOfRangeException("newState");
            }

            AdvanceToState(newState, ApplicationObject, status);
        }

        public IEnumerable<LoadedComponentInformation> GetEnabledComponents(IStatus status)
        {
            // Built on the first call and cached; the status passed on later calls is not used.
            if (_enabledComponents == null)
            {
                ComputeEnabledComponents(status);
            }

            return _enabledComponents;
        }

        /// <summary>
        /// Handlers are created only once. If the catalogue returns null, both lists stay empty and
        /// the method returns before any state change.
        /// </summary>
        internal void ComputeEnabledComponents(IStatus status)
        {
            if (_enabledAssemblyHandlers == null)
            {
                _enabledAssemblyHandlers = new List<AssemblyHandler>();
                _enabledComponents = new List<LoadedComponentInformation>();

                var enabledAssemblies = Catalog.GetEnabledAssemblies(Manager, status);
                if (enabledAssemblies == null)
                {
                    return;
                }

                foreach (var meta in enabledAssemblies)
                {
                    // There may be some assemblies that get returned, but are
                    // they actually Plug In assemblies?
                    if (meta != null && meta.Components.Count() > 0)
                    {
                        AssemblyHandler handler = new AssemblyHandler(meta);
                        _enabledAssemblyHandlers.Add(handler);
                    }
                }
            }

            // Go to the initialized state explicitly since
            // we need to validate some attributes.
            AdvanceToState(ModuleState.Initialized, ApplicationObject, status);

            // Only add components for assemblies that have validated correctly...
            foreach (var handler in _enabledAssemblyHandlers)
            {
                // Components of failed handlers are never created.
                if (!handler.IsFailed)
                {
                    foreach (var meta in handler.Metadata.Components)
                    {
                        // Each component gets its own information object, which shares its
                        // assembly's handler.
                        LoadedComponentInformation info = new LoadedComponentInformation(handler);
                        info.Initialize(Manager, meta, status);
                        _enabledComponents.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true without work for a target below State. Otherwise each loop asks NextState
        /// for the next step, advances every handler to it, sets State and stops after any step
        /// with a failure. Example: if NextState steps None to Created and a handler fails there,
        /// State ends at Created and false is returned.
        /// </summary>
        private bool AdvanceToState(ModuleState newState, object applicationObject, IStatus status)
        {
            if (newState < State)
            {
                return true;
            }

            bool success = true;
            ModuleState advancingState;

            string baseStatusFormat = (Resources.Resources.PlugInRunner_AdvanceToState_Advancing_plug_in_modules_from_the_ + State + Resources.Resources.PlugInRunner_AdvanceToState__to_the_ + newState + Resources.Resources.PlugInRunner_AdvanceToState__state);
            using (var baseStatus = status.EnterIsolatedRegion(baseStatusFormat, ""))
            {
                // Advance by one state each loop to make sure
                // we hit each state.
                do
                {
                    advancingState = ModuleHandler.NextState(State, newState);

                    if (State == advancingState)
                    {
                        // This can happen when the ModuleState enumeration incorrectly defines a state
                        // or when one of the next states does not advance.
                        break;
                    }

                    string formatWorker = (Resources.Resources.PlugInRunner_AdvanceToState_Advancing_plug_in_modules_from_the_ + State + Resources.Resources.PlugInRunner_AdvanceToState__to_the_ + advancingState + Resources.Resources.PlugInRunner_AdvanceToState__state);
                    using (var workerstatus = baseStatus.EnterIsolatedRegion(formatWorker, ""))
                    {

                        // With no handler list yet, State still advances through the steps and no
                        // handler is notified.
                        foreach (var handler in _enabledAssemblyHandlers ?? Enumerable.Empty<AssemblyHandler>())
                        {
                            string innerFormat = (Resources.Resources.PlugInRunner_AdvanceToState_Advancing_to_the_ + advancingState + Resources.Resources.PlugInRunner_AdvanceToState__state);

                            using (var innerStatus = workerstatus.EnterIsolatedRegion(handler.LoadedAssembly.FullName, innerFormat))
                            {
                                // The handler receives the outer status, while the outcome is
                                // logged under innerStatus.
                                if (!handler.AdvanceToState(advancingState, applicationObject, status))
                                {
                                    innerStatus.SignalWarning(Resources.Resources.PlugInRunner_AdvanceToState_Plug_In_assembly___0___failed_to_transition_to_the__1__state_, handler.LoadedAssembly.FullName, advancingState);
                                    success = false;
                                }
                                else
                                {
                                    innerStatus.SignalMessage(Resources.Resources.PlugInRunner_AdvanceToState_Plug_In_assembly___0___advanced_to_the__1__state_, handler.LoadedAssembly.FullName, advancingState);
                                }
                            }
                        }

                        // State moves to the step even when a handler failed, so a later call
                        // resumes after it.
                        State = advancingState;
                    }

                } while (success && State < newState);
            }

            return success;
        }

        private List<AssemblyHandler> _enabledAssemblyHandlers;
        private List<LoadedComponentInformation> _enabledComponents;
        private object[] _applicationObjectsByState;

        /// <summary>
        /// Advances to Disposed with Status.DoNothing() and a null application object, ignoring the
        /// result. A failed step ends the loop early, so State can stay below Disposed.
        /// </summary>
        public void Dispose()
        {
            AdvanceToState(ModuleState.Disposed, null, Diagnostics.Status.DoNothing());
        }
    }
}
