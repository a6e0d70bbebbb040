using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// This class is the base class for all Facade Model modules in the PrdEng .NET framework.
	/// </summary>
	/// <remarks>
	/// The class is abstract, so all Facade models will have to implement it.
	/// Do not delete this class in new models as it is vital for Net Unison to work.
	/// </remarks>
	public abstract class AbstractDomainModel : ILegacyModule, IDisposable
	{
		/// <summary>
		/// Keeps track of the DomainObjectHosting module for cleanup in
		/// <see cref="Disintegrate"/>.
		/// </summary>
		private OdtObjectHostingModule m_PuffinObjectHosting;
		/// <summary>
		/// Set only by the first call made after the system has left Running. Later calls from
		/// Dispose or Disintegrate then do nothing.
		/// </summary>
		private bool FacadeAccessorsUnregistered;
		private readonly List<AbstractDomainModelImplementation> m_LoadedImplementationModules =
			new List<AbstractDomainModelImplementation>();
		/// <summary>
		/// Holds the types still awaited. An entry is removed when an implementation of exactly
		/// that type is added.
		/// </summary>
		private readonly List<Type> m_NeededImplementationModules = new List<Type>();
		#region AbstractDomainModel - public implementation of ILegacyModule

		public IList<Type> NeededImplementationModules { get { return m_NeededImplementationModules; } }

		/// <summary>
		/// Method to perform actions when the module is disintegrated
		/// </summary>
		public void Disintegrate()
		{
			// Does nothing while NuSystem is still Running; the state check is in
			// UnregisterFacadeAccessors.
			UnregisterFacadeAccessors();
			if (m_PuffinObjectHosting != null)
			{
				// Null if Integrate never ran or found no hosting module.
				m_PuffinObjectHosting.RemoveDomainModel(this);
			}
		}

		/// <summary>
		/// Nothing to initialize
		/// </summary>
		public void Initialize() { }

		/// <summary>
		/// Integrates the module
		/// </summary>
		public void Integrate()
		{
			RegisterFacadeAccessors();
			OdtObjectHostingModule puffinObjectHosting = NuSystem.GetService<OdtObjectHostingModule>();
			if (puffinObjectHosting != null)
			{
				m_PuffinObjectHosting = puffinObjectHosting;
			}
		}

		/// <summary>
		/// Integrates the modules presentation things (including rule registration)
		/// </summary>
		public void IntegratePresentation() { }
		/// <summary>
		/// Releases the registered facade accessors
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing) return;

			// This is the same path Disintegrate uses, and the flag keeps the two from
			// unregistering twice.
			UnregisterFacadeAccessors();
		}

		#endregion
		#region AbstractDomainModel - private implementation

		/// <summary>
		/// Add an implementation module
		/// </summary>
		internal void AddImplementationModule(Type implModuleReferenceType)
		{
			m_NeededImplementationModules.Add(implModuleReferenceType);
		}

		internal void AddImplementationModule(AbstractDomainModelImplementation implModule)
		{
			// Adding the same instance again is ignored, so it is linked to this facade and
			// cleared from the needed list only once.
			if (!m_LoadedImplementationModules.Contains(implModule))
			{
				m_LoadedImplementationModules.Add(implModule);
				implModule.SetFacadeModel(this);
				List<Type> loadedModuleReferences = new List<Type>();
				foreach (Type mr in m_NeededImplementationModules)
				{
					// The type must match exactly, so an instance of a subclass of a needed type
					// does not clear that entry.
					if (mr == implModule.GetType())
					{
						loadedModuleReferences.Add(mr);
					}
				}
				// Removes every copy of the type. For example, needed [A, B, A] with an A loaded
				// leaves [B].
				m_NeededImplementationModules.RemoveAll(mr => loadedModuleReferences.Contains(mr));
			}
		}

		/// <summary>Remove an implementation module</summary>
		internal void RemoveImplementationModule(AbstractDomainModelImplementation implModule)
		{
			m_LoadedImplementationModules.Remove(implModule);
			// Disposed even when it was not in the loaded list.
			implModule.Dispose();
		}

		/// <summary>
		/// Register facade accessors (SpawnStatement etc) with the object hosting module
		/// </summary>
		protected void RegisterFacadeAccessors()
		{
			var host = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));
			if (host == null)
			{
				NuLogger.Error("Error_NoDomainObjectHostingService");
			}
			else
			{
				// Accessors are registered before monitors, and unregistration keeps the same
				// order.
				RegisterFacadeAccessors(host);
				RegisterMonitors(host);
			}
		}

		/// <summary>
		/// Unregister facade accessors (SpawnStatement etc) with the object hosting module
		/// </summary>
		protected void UnregisterFacadeAccessors()
		{
			// While Running, this returns without setting the flag, so a later call after shutdown
			// still unregisters.
			if (NuSystem.State != NuSystemState.Running && !FacadeAccessorsUnregistered)
			{
				// Set before the host lookup, so a missing host is logged once and never retried.
				FacadeAccessorsUnregistered = true;  // Unregister facade accessors only once

				var host = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));
				if (host == null)
				{
					NuLogger.Error("Error_NoDomainObjectHostingService");
				}
				else
				{
					UnregisterFacadeAccessors(host);
					UnregisterMonitors(host);
				}
			}
		}

		/// <summary>
		/// Register facade accessors (SpawnStatement etc) with the object hosting module
		/// </summary>
		/// <param name="host">The domain object host</param>
		protected abstract void RegisterFacadeAccessors(IDomainObjectHost host);

		/// <summary>
		/// Unregister facade accessors (SpawnStatement etc) with the object hosting module
		/// </summary>
		/// <param name="host">The domain object host</param>
		protected abstract void UnregisterFacadeAccessors(IDomainObjectHost host);

		/// <summary>
		/// Register monitors (all of them) - at runtime when DataSource is created
		/// </summary>
		/// <param name="host">The domain object host</param>
		protected virtual void RegisterMonitors(IDomainObjectHost host) { }

		/// <summary>
		/// Unregister monitors (all of them) - at runtime when DataSource is destroyed
		/// </summary>
		/// <param name="host">The domain object host</param>
		protected virtual void UnregisterMonitors(IDomainObjectHost host) { }
		#endregion
	}
}
