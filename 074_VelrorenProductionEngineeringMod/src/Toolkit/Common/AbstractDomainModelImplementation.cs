using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// This class is the base class for all Implementation model modules in the PrdEng .NET framework.
	/// </summary>
	/// <remarks>
	/// The class is abstract, so all implementation models will have to implement it.
	/// Do not delete this class as it is vital for NetUnison to work.
	/// </remarks>
	public abstract class AbstractDomainModelImplementation : ILegacyModule, IDisposable
	{
		/// <summary>
		/// Data sources this module registered with. Monitors are registered when the list goes
		/// from 0 to 1 entry and unregistered when it drops back to 0.
		/// </summary>
		private readonly List<OdtDataSource> _registeredDataSources = new List<OdtDataSource>();

		#region Public API for subclasses

		/// <summary>
		/// Return the name of this implementation module
		/// </summary>
		public virtual string Name => GetType().Name;

		/// <summary>
		/// Return the type of the facade module this implementation belongs to
		/// </summary>
		protected virtual Type FacadeModuleType
			=> throw new NotImplementedException(ResourceHelper.Error_NoFacadeModule(GetType().Name));

		/// <summary>
		/// Register impl model Implementation Accessors with the data source
		/// </summary>
		/// <param name="dataSource">The data source to register for.</param>
		public abstract void RegisterImplAccessors(OdtDataSource dataSource);

		/// <summary>
		/// Unregister impl model Implementation Accessors with the data source
		/// </summary>
		/// <param name="dataSource">The data source to unregister for.</param>
		public abstract void UnregisterImplAccessors(OdtDataSource dataSource);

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

		#region ILegacyModule implementation

		/// <summary>
		/// Method to perform actions when disintegrating the implementation model
		/// </summary>
		public void Disintegrate()
		{
			// Clears every registered source. Dispose repeats this, so UnregisterMonitors runs
			// again with no sources left.
			UnregisterImplAccessors();
			UnsubscribeFromHost();
		}

		/// <summary>
		/// Initializes the implementation model - Nothing to do here.
		/// </summary>
		public void Initialize() { }

		/// <summary>
		/// Starts listening to opened workspaces, and connecting to data sources.
		/// </summary>
		public void Integrate()
		{
			OdtObjectHostingModule host = NuSystem.GetService<OdtObjectHostingModule>();
			// If the facade is loaded later, the WorkspaceOpened handler connects it.
			host.WorkspaceOpened += DataManager_WorkspaceOpened;
			host.SourcesCollectionChanged += DataSourceManager_SourcesCollectionChanged;

			// connect the implementation model with it's facade, if any loaded
			AbstractDomainModel facadeModule = (AbstractDomainModel)LegacyModules.GetModule(FacadeModuleType);
			// FacadeModuleType must be overridden, because the base getter throws
			// NotImplementedException before this check is reached.
			if (facadeModule != null)
			{
				facadeModule.AddImplementationModule(this);
			}
			else // Facade Module not yet loaded
			{
				NuLogger.Error(ResourceHelper.Error_NoFacadeModule(FacadeModuleType.Name));
			}
		}

		/// <summary>
		/// Integrates the modules presentation things (including rule registration) - not needed
		/// </summary>
		public void IntegratePresentation() { }

		/// <summary>
		/// Releases the registered implementation accessors
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing) return;

			UnregisterImplAccessors();
			// Clears the facade of this implementation instance only. The host handlers stay:
			// a workspace close disposes the module, and the next WorkspaceOpened uses it again.
			// Disintegrate detaches them.
			_facadeModel = null;
		}
		#endregion

		#region ILegacyModule implementation helper

		/// <summary>
		/// The data source has been opened
		/// </summary>
		private void DataManager_WorkspaceOpened(object sender, NuWorkspaceEventArgs e)
		{
			// Only the workspace's default source is handled, and only when it is an
			// OdtDataSource.
			var ds = e.Workspace.DefaultSource as OdtDataSource;
			if (ds != null)
			{
				// connect the implementation model with its' facade, if has just been loaded
				AbstractDomainModel facadeModule = (AbstractDomainModel)LegacyModules.GetModule(FacadeModuleType);
				if (facadeModule != null)
				{
					// Repeated calls have no effect, because the facade ignores an instance it
					// already holds.
					facadeModule.AddImplementationModule(this);
				}

				// See if this data source is already open - if yes, then the impl. module can be registered now
				MaybeRegisterForDataSource((OdtObjectHostingModule)sender, ds);
			}
		}

		/// <summary>
		/// Called when the collection of sources (data sources) changes.
		/// </summary>
		private void DataSourceManager_SourcesCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			// This is a direct cast, so a sender of another type throws instead of being skipped
			// by the null check.
			var puffinObjectHosting = (OdtObjectHostingModule)sender;
			var ds = e.Element as OdtDataSource;
			if (puffinObjectHosting != null && ds != null)
			{
				switch (e.Action)
				{
					// Other actions, such as Refresh, are ignored.
					case CollectionChangeAction.Add:
						MaybeRegisterForDataSource(puffinObjectHosting, ds);
						break;
					case CollectionChangeAction.Remove:
						MaybeUnregisterForDataSource(ds);
						break;
				}
			}
		}

		private void UnsubscribeFromHost()
		{
			OdtObjectHostingModule host = NuSystem.GetService<OdtObjectHostingModule>();
			host.WorkspaceOpened -= DataManager_WorkspaceOpened;
			host.SourcesCollectionChanged -= DataSourceManager_SourcesCollectionChanged;
		}

		private void MaybeUnregisterForDataSource(OdtDataSource ds)
		{
			if (_registeredDataSources.Contains(ds))
			{
				// Shallow well export sources are tracked, but their accessors are not
				// unregistered here.
				if (!ds.IsShallowWellExport)
				{
					UnregisterImplAccessors(ds);
				}
				_registeredDataSources.Remove(ds);
				// When the last source is gone, monitors are released, mirroring the first
				// registration in MaybeRegisterForDataSource.
				if (_registeredDataSources.Count == 0)
				{
					UnregisterMonitors(NuSystem.GetService<IDomainObjectHost>());
				}
			}
		}

		private void MaybeRegisterForDataSource(OdtObjectHostingModule puffinObjectHosting, OdtDataSource ds)
		{
			// Nothing happens unless this instance is among the modules listed for the source.
			IEnumerator<AbstractDomainModelImplementation> moduleEnumerator =
				puffinObjectHosting.GetImplementationModules(ds);

			// See if this impl. module is interested in this data source
			while (moduleEnumerator.MoveNext())
			{
				// Register impl. model with new data source (if not already registered)
				if (moduleEnumerator.Current == this && !_registeredDataSources.Contains(ds))
				{
					// Must run before ds is added. RegisterAccessorsIfNeeded searches the list for
					// an earlier export-only source and would otherwise find ds itself.
					RegisterAccessorsIfNeeded(ds);

					// Remember that we have serviced this data source, so that the
					// implementation model does not register multiple times
					// with the same data source.
					_registeredDataSources.Add(ds);
					// A count of 1 means this is the first source, so monitors are registered once
					// per change from 0 to 1.
					if (_registeredDataSources.Count == 1)
					{
						RegisterMonitors(NuSystem.GetService<IDomainObjectHost>());
					}
				}
			}
		}

		private void RegisterAccessorsIfNeeded(OdtDataSource ds)
		{
			bool registrationNeeded = true;

			// Only the first export-only source gets a full registration, and later ones copy its
			// accessors. For example, with E1 then E2, E1 registers and E2 copies from E1.
			if (ds.IsForWellExportOnly)
			{
				var dataSourceForWellExport =
					_registeredDataSources.FirstOrDefault(d => d.IsForWellExportOnly);
				if (dataSourceForWellExport != null)
				{
					var host = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));
					host.Admin.CopyImplAccessors(dataSourceForWellExport, ds);
					registrationNeeded = false;
				}
			}

			if (registrationNeeded)
			{
				RegisterImplAccessors(ds);
			}
		}

		/// <summary>
		/// Held per instance, so each implementation keeps the facade it was given.
		/// </summary>
		private AbstractDomainModel _facadeModel;
		internal void SetFacadeModel(AbstractDomainModel facadeModel)
		{
			_facadeModel = facadeModel;
		}

		/// <summary>
		/// FacadeModel: An implementation model will only have one facade model,
		/// so it is kept in a single field.
		/// </summary>
		public AbstractDomainModel FacadeModel
		{
			get
			{
				return _facadeModel;
			}
		}

		/// <summary>
		/// Unregister impl model Implementation Accessors with all connected data sources
		/// </summary>
		protected void UnregisterImplAccessors()
		{
			foreach (OdtDataSource dataSource in _registeredDataSources)
			{
				UnregisterImplAccessors(dataSource);
			}
			_registeredDataSources.Clear();
			// Called even when no source was registered, so UnregisterMonitors overrides must
			// accept repeated calls.
			UnregisterMonitors(NuSystem.GetService<IDomainObjectHost>());
		}

		#endregion
	}
}
