using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// OdtDataSourceManager is responsible for registering and unregistering data
	/// sources, and global notifications.
	/// </summary>
	public class OdtDataSourceManager : INuDataSourceManager, IDurableIdResolver
	{
		/// <summary>
		/// Contains the list of all data sources.
		/// </summary>
		Dictionary< String, INuDataSource > m_Sources;

		/// <summary>
		/// Constructor.
		/// </summary>
		public OdtDataSourceManager()
		{
			m_Sources = new Dictionary< String, INuDataSource >();
		}

		/// <summary>
		/// Adds a datasource to the Zeeland Manager.
		/// </summary>
		/// <param name="source"></param>
		public void AddSource( INuDataSource source )
		{
			if( source == null )
				throw new ArgumentNullException( "source" );

            // A duplicate Id or instance is only logged; the Add below then throws for a duplicate
            // key, after the source was already opened.
            if( m_Sources.ContainsKey(source.Id))
            {
                NuLogger.Error(ResourceHelper.Error_DuplicateDataSource(source.Id));
            }
            if (m_Sources.ContainsValue(source))
            {
                NuLogger.Error(ResourceHelper.Error_DuplicateDataSource(source.Id));
            }

			// The source is opened before it is registered and before it learns its manager, so
			// listeners to the add event see an open source.
			source.Open();

			m_Sources.Add( source.Id, source );

			source.SetManager( this );

			OnSourcesAdded( source );
		}

        #region INuDataSourceManager Members

		public ICollection<INuDataSource> Sources
        {
			get { return this.m_Sources.Values; }
        }

		/// <summary>
		/// Have to hide the implicitly inherited property because it is new behavior.
		/// </summary>
		ReadOnlyCollection<INuDataSource> INuDataSourceManager.Sources
		{
			get
			{
				// A copy is wrapped, so the returned collection does not track later adds or
				// removals.
				INuDataSource[] sources = new INuDataSource[ m_Sources.Count ];
				m_Sources.Values.CopyTo( sources, 0 );
				return new ReadOnlyCollection< INuDataSource >( sources );
			}
		}

		/// <summary>
		/// Gets a Source object from the manager.
		/// </summary>
		/// <param name="sourceId">The Id of the source.</param>
		/// <returns>The source with the Id; or null.</returns>
		public INuDataSource GetSource( String sourceId )
		{
			INuDataSource result = null;

			// A missing Id leaves result at null; a null Id throws from the dictionary.
			m_Sources.TryGetValue( sourceId, out result );
			return result;
        }

		/// <summary>
		/// Removes a data source from the manager.
		/// </summary>
		/// <param name="source">The source to remove.</param>
		public void RemoveSource( INuDataSource source )
		{
			if( source == null )
				throw new ArgumentNullException( "source" );

			// Removing an Id not present is silent, yet the remove event is still raised and the
			// manager is still detached.
			m_Sources.Remove( source.Id );

			OnSourcesRemoved(source);

			// The event is raised before the manager is detached, so handlers still see the source
			// wired to this manager.
			source.SetManager( null );
		}

		public event EventHandler Saved;

		public event CancelEventHandler Saving;

		#endregion

		/// <summary>
		/// Raise SourcesCollectionChanged event.
		/// </summary>
		private void OnSourcesAdded( INuDataSource source )
		{
			EventsHelper.DoRaiseEvent( SourcesCollectionChanged, this, new CollectionChangeEventArgs( CollectionChangeAction.Add, source ) );
		}

		/// <summary>
		/// Raise SourcesCollectionChanged event.
		/// </summary>
		private void OnSourcesRemoved( INuDataSource source )
		{
			EventsHelper.DoRaiseEvent( SourcesCollectionChanged, this, new CollectionChangeEventArgs( CollectionChangeAction.Remove, source ) );
		}

		public event CollectionChangeEventHandler SourcesCollectionChanged;

		#region IDurableIdResolver Members

		/// <summary>
		/// Determines whether the <paramref name="droid"/> parameter can be resolved against this DataManager.
		/// </summary>
		/// <returns>True if an object wears this identity; otherwise false.</returns>
		public bool CanResolve( DurableId droid )
		{
			return Resolve( droid ) != null;
		}

		/// <summary>
		/// Resolve the <paramref name="droid"/> parameter against this DataManager.
		/// </summary>
		/// <returns>The object that wears this identity, if it exists, null if
		/// it doesn't or is of the wrong type.</returns>
		public object Resolve( DurableId droid )
		{
			// The cast picks the DurableId comparison, so a null identifier returns null here
			// without a lookup.
			if( droid != ( DurableId ) null )
			{
				INuDataSource source = GetSource( droid.Source );
				if( source != null )
					return source.Resolve( droid );
			}
			return null;
		}

		#endregion //IDurableIdResolver Members


		/// <summary>
		/// Refreshes the manager with the given workspace.
		/// </summary>
		/// <param name="workspace">Workspace to refresh this manager with.</param>
		public void SetWorkspace( INuWorkspace workspace )
		{
			// All current sources are dropped first, each raising a remove event, even when the
			// new workspace has no default source.
			clear();
			if( workspace != null && workspace.DefaultSource != null )
			{
				this.AddSource( workspace.DefaultSource );
			}
		}

		/// <summary>
		/// Clears the current datamanager.
		/// </summary>
		private void clear()
		{
			// Events are raised while iterating, so a handler that changes the source list will
			// break the loop; the clear runs only after it.
			foreach( KeyValuePair< String, INuDataSource > kvp in m_Sources )
			{
				INuDataSource source = kvp.Value;
				OnSourcesRemoved( source );
				source.SetManager( null );
			}
			m_Sources.Clear();
		}
	}
}
