using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Common.PackMan.Internals
{
	/// <summary>
	/// Owns one ModuleHandler per module listed in the metadata, created in metadata order and
	/// advanced in that order.
	/// </summary>
	class AssemblyHandler
	{
		public AssemblyHandler(AssemblyMetadata metadata)
		{
			if (metadata == null)
				throw new ArgumentNullException("metadata");

			this.State = ModuleState.None;
			this.Metadata = metadata;
			this.IsFailed = false;

			this._moduleHandlers = new List<ModuleHandler>();
			foreach (ModuleMetadata module in metadata.Modules)
			{
				this._moduleHandlers.Add(new ModuleHandler(this, module.ClassName));
			}
		}

		public ModuleState State { get; protected set; }

		public AssemblyMetadata Metadata { get; protected set; }

		public bool IsFailed { get; protected set; }

		public Assembly LoadedAssembly
		{
			get
			{
				if (this._loadedAssembly == null)
				{
					// Loads lazily on first access; LookupType does not trigger this load and
					// warns instead if nothing has been loaded yet.
					this._loadedAssembly = Assembly.LoadFrom(this.Metadata.AssemblyUri.ToString()

					);
				}

				return this._loadedAssembly;
			}
		}

		public Guid AssemblyGuid
		{
			get
			{
				return GetAssemblyGuid(this.LoadedAssembly);
			}
		}

		/// <summary>
		/// Returns Guid.Empty when the attribute is absent or its value does not parse, so
		/// unrelated assemblies can share that value.
		/// </summary>
		public static Guid GetAssemblyGuid(Assembly assy)
		{
			object[] attrs = assy.GetCustomAttributes(
				typeof(GuidAttribute), true);

			if (attrs.Length <= 0)
				return Guid.Empty;

			Guid g;
			Guid.TryParse((attrs[0] as GuidAttribute).Value, out g);
			return g;
		}

		Uri _resourceUri;
		public Uri ResourceUri
		{
			get
			{
				return this._resourceUri ??
				(this._resourceUri = new Uri(String.Format("{0}//{1}/", ResourceRequestFactory.Prefix, this.AssemblyGuid)));
			}
		}

		/// <summary>
		/// Advances the module towards a given state, notifying all modules at each step.
		/// </summary>
		/// <param name="newState">The target state to which to advance.</param>
		/// <param name="applicationObject">Application-specific object.  Passed to Initialize.</param>
		/// <param name="status">The status object to which non-fatal errors are reported.</param>
		/// <returns>False if a fatal error was encountered along the way, otherwise true.</returns>
		public bool AdvanceToState(ModuleState newState, object applicationObject, IStatus status)
		{
			// A request to move backwards is ignored and reported as success, since states only
			// advance.
			if (newState < this.State)
				return true;

			ModuleState stateLimit;
			bool result = true;

			do
			{
				// Moves one step at a time so every module sees each intermediate state before any
				// module sees the next.
				stateLimit = ModuleHandler.NextState(this.State,
										  newState);

				// Stops when NextState makes no progress, which also guards against looping
				// forever.
				if (this.State == stateLimit)
					break;

				foreach (var module in this._moduleHandlers)
				{
					// Every module is still advanced after one fails; the failure only ends the
					// loop after this step.
					result &= module.AdvanceToState(stateLimit, applicationObject, status);
				}

				// The assembly state advances even if a module failed at this step.
				this.State = stateLimit;
			} while (result && (stateLimit < newState));

			// A failed step marks the assembly failed, so PlugInRunner lists none of its components.
			this.IsFailed |= !result;

			return result;
		}

		public Type LookupType(string className, IStatus status)
		{
			if (className == null)
				throw new ArgumentNullException("className");

			if (status == null)
				throw new ArgumentNullException("status");

			if (this._loadedAssembly == null)
			{
				status.SignalWarning("Attempting to look up a type before the corresponding assembly was loaded!");
				return null;
			}

			try
			{
				// Returns null, not an exception, when the type is not found.
				return this._loadedAssembly.GetType(className);
			}
			catch (Exception ex)
			{
				status.SignalException(ex);
				status.SignalWarning("Could not locate type \"{0}\"", className, this._loadedAssembly);
				return null;
			}
		}

		List<ModuleHandler> _moduleHandlers;
		Assembly _loadedAssembly;
	}
}
