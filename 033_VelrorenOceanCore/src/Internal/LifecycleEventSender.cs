using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.Core.Internal
{
	/// <summary>
	/// Invokes well-known entry points of the module contract.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	internal static class LifecycleEventSender
	{
		#region internal const string InitializeActionId = "Initialize";
		internal const string InitializeActionId = "Initialize";
		#endregion

		#region internal const string IntegrateActionId = "Integrate";
		internal const string IntegrateActionId = "Integrate";
		#endregion

		#region internal const string IntegratePresentationActionId = "IntegratePresentation";
		internal const string IntegratePresentationActionId = "IntegratePresentation";

		#endregion

		#region static private IEnumerable<IModule> Reverse (IEnumerable<IModule> collection)
		/// <summary>
		/// The collection is copied before reversing, so the caller's collection is left unchanged
		/// and does not have to be a list.
		/// </summary>
		static private IEnumerable<IModule> Reverse (IEnumerable<IModule> collection)
		{
			List<IModule> moduleList = new List <IModule> (collection);
			moduleList.Reverse ();
			return moduleList;
		}
		#endregion

		#region static private void LogAndAnnotateException (Exception ex, ModuleState moduleState, IModule module)
		static private void LogAndAnnotateException (Exception ex, ModuleState moduleState, IModule module)
		{
			ex.Source = string.Format (CultureInfo.InvariantCulture, "{0}, {1}",
				moduleState == ModuleState.None ? "ctor" : moduleState.ToString (),
				module.GetType ().AssemblyQualifiedName);

			// The Data entries are keyed by Type objects. Util.IsTagWithFailedModule and
			// GetFailedModule read the typeof(Type) entry, so that key must stay the module Type.
			ex.Data [typeof (ModuleState)] = moduleState;
			ex.Data [typeof (ModuleTrust)] = CoreSystem.Modules.GetModuleTrust (module.GetType ());
			ex.Data [typeof (Type)] = module.GetType ();

			CoreLogger.Error (string.Format (CultureInfo.InvariantCulture, 
				Resources.ExceptionModule0FailedTo1, module, moduleState), ex);
		}
		#endregion

		/// <summary>
		/// Disintegrate
		/// </summary>
		/// <param name="collection">A collection of modules</param>
		/// <param name="runner"></param>
		/// <param name="exceptions">Collection of exceptions</param>
		internal static void Disintegrate (IEnumerable<IModule> collection, Action <Type, string, Action> runner, ref Collection <Exception> exceptions)
		{
			// Teardown runs in reverse collection order, the opposite of Initialize and Integrate,
			// so later modules are disintegrated before the ones they were set up after.
			foreach (IModule module in Reverse (collection)) {
				try {
					// The runner receives the type and the action name and is expected to invoke
					// the lambda. The state is set in finally whether or not it does.
					runner (module.GetType (), "Disintegrate", () => { module.Disintegrate (); });
				} catch (Exception ex) {
					LogAndAnnotateException (ex, ModuleState.Disintegrated, module);
					// Failures are collected instead of rethrown, so one failing module does not
					// stop the rest. The exceptions collection is used without a null check, so
					// callers must pass a non-null one.
					exceptions.Add (ex);
				} finally {
					// Even if Ocean is unable to disintegrate an Assembly for some reason 
					// we should now think that the state is "disintegrated"
					// Else Core will keep trying to disintegrate the Assmbly again and 
					// again during CoreSystem.Disintegrate() and also throw 
					// InvalidOperationException exception for the fact that Assembly
					// has not been initialized because its still in "Integrated" state
					// as we did not manage to set it correctly!!
					CoreSystem.SetModuleState (ModuleState.Disintegrated, module, ref exceptions);
				}
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="collection">A collection of modules</param>
		/// <param name="runner"></param>
		internal static void Dispose (IEnumerable<IModule> collection, Action <Type, string, Action> runner)
		{
			// Dispose failures are only logged: they are not annotated, not collected, and no
			// module state is set.
			foreach (IModule module in Reverse (collection)) {
				try {
					runner (module.GetType (), "Dispose", () => { module.Dispose (); });
				} catch (Exception ex) {
					CoreLogger.Error (string.Format (CultureInfo.InvariantCulture,
						Resources.ExceptionModule0FailedTo1, module, "Dispose"), ex);
				}
			}
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="collection">A collection of modules</param>
		/// <param name="runner"></param>
		/// <param name="exceptions">Collection of exceptions</param>
		internal static void Initialize (IEnumerable<IModule> collection, Action <Type, string, Action> runner, ref Collection <Exception> exceptions)
		{
			// Modules are initialized in collection order.
			foreach (IModule module in collection) {
				try {
					runner (module.GetType (), LifecycleEventSender.InitializeActionId, () => { module.Initialize (); });
				} catch (Exception ex) {
					// The state recorded is the one being entered, not the state the module was in
					// when it failed.
					LogAndAnnotateException (ex, ModuleState.Initialized, module);
					exceptions.Add (ex);
				} finally {
					// Even if Ocean is unable to initialize an Assembly for some reason we should
					// now think that the state is "initialized". 
					// Else Core will keep trying to initialize the Assmbly again and again!!
					CoreSystem.SetModuleState (ModuleState.Initialized, module, ref exceptions);
				}
			}
		}

		/// <summary>
		/// Integrate
		/// </summary>
		/// <param name="collection">A collection of modules</param>
		/// <param name="runner"></param>
		/// <param name="exceptions">Collection of exceptions</param>
		internal static void Integrate (IEnumerable<IModule> collection, Action <Type, string, Action> runner, ref Collection <Exception> exceptions)
		{
			// Integrate has the same pattern as Initialize: forward order, errors collected, state
			// always advanced.
			foreach (IModule module in collection) {
				try {
					runner (module.GetType (), LifecycleEventSender.IntegrateActionId, () => { module.Integrate (); });
				} catch (Exception ex) {
					LogAndAnnotateException (ex, ModuleState.Integrated, module);
					exceptions.Add (ex);
				} finally {
					// Even if Ocean is unable to integrate an Assembly for some reason 
					// we should now think that the state is "integrated"
					// Else Core will keep trying to integrate the Assmbly again and 
					// again during CoreSystem.Initialize() and also throw 
					// InvalidOperationException exception for the fact that Assembly
					// has not been initialized because its still in "Initialized" state
					// as we did not manage to set it correctly!!
					CoreSystem.SetModuleState (ModuleState.Integrated, module, ref exceptions);
				}
			}
		}

		/// <summary>
		/// IntegratePresentation
		/// </summary>
		/// <param name="collection">A collection of modules</param>
		/// <param name="runner"></param>
		/// <param name="exceptions">Collection of exceptions</param>
		internal static void IntegratePresentation (IEnumerable<IModule> collection, Action <Type, string, Action> runner, ref Collection <Exception> exceptions)
		{
			// IntegratePresentation also advances the state even when the module throws, so a
			// failed module is not retried.
			foreach (IModule module in collection) {
				try {
					runner (module.GetType (), LifecycleEventSender.IntegratePresentationActionId, () => { module.IntegratePresentation (); });
				} catch (Exception ex) {
					LogAndAnnotateException (ex, ModuleState.IntegratedPresentation, module);
					exceptions.Add (ex);
				} finally {
					// WorkaroundBegin:
					// Even if Ocean is unable to integratepresentation an Assembly for some reason 
					// we should now think that the state is "integratedpresentation"
					// Else Core will keep trying to integratepresentation the Assmbly again and 
					// again during CoreSystem.InitializePresentation() and also throw 
					// InvalidOperationException exception for the fact that Assembly
					// has not been initialized because its still in "Integrated" state
					// as we did not manage to set it correctly!!
					// WorkaroundEnd:
					CoreSystem.SetModuleState (ModuleState.IntegratedPresentation, module, ref exceptions);
				}
			}
		}
	}
}
