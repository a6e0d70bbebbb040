using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// Summary description for OdtDataSource.
	/// </summary>
	public class OdtDataSource : INuDataSource, IDurableIdResolver, INuTransactionAnalysisService, IStructuredDataSource, IDisposable
	{
		#region Serialization Constructors

		protected OdtDataSource()
		{
		}

		#endregion

        #region constructor

        public OdtDataSource( string name, AbstractDataSourceConnection connection, string dataModelName )
        {
            if( name == null )
            {
                throw new ArgumentNullException( "name" );
            }
            if( connection == null )
            {
                throw new ArgumentNullException( "connection" );
            }
            if( dataModelName == null )
            {
                throw new ArgumentNullException( "dataModelName" );
            }

            // Order matters: the data model element must be set before InitializeMetaModel reads
            // it, and the accessor is built last so it sees the finished metadata model.
            InitializeDataStore( name );
            InitializeDataModel( dataModelName );
            InitializeMetaModel( this.m_DataModelConfigurationElement );
			InitializeAccessor( new OdtCacheApi( this ), connection );
        }

		protected OdtDataSource( IModel model )
			: this()
		{
			this.m_StarfishMetaModel = model;
		}

        #endregion

		internal virtual IEnumerable<IAttributeDefinition> FilterSelectAttributes( IEntityDefinition entity, IEnumerable<IAttributeDefinition> attributes )
		{
			return attributes;
		}

		internal virtual void FilterSelectAttributes( IEntityDefinition entity, IDictionary<string, IAttributeOperand> operands )
		{}

		internal virtual void FilterCreateAttributes( IEntityDefinition entity, IDictionary<string, object> values )
		{}

		internal virtual void FilterCreateAttributes( IEntityDefinition entity, IDictionary<string, IList<object>> values )
		{}

		public string DataModelName
		{
			get
			{
				return this.m_DataModelConfigurationElement.Name;
			}
		}

		public string DataModelFamily
		{
			get
			{
				return this.m_DataModelConfigurationElement.DataModelFamily;
			}
		}


		public string DataModelVersion
		{
			get
			{
				return this.m_DataModelConfigurationElement.Version;
			}
		}

		public OdtCacheApi Cache
		{
			get
			{
				return this.m_CacheApi;
			}
		}

		public IModel StarfishMetaModel
		{
			get
			{
				return this.m_StarfishMetaModel;
			}
		}

		public IStructuredDataAccessor DataAccessor
		{
			get
			{
				return this.m_Accessor;
			}
		}

        /// <summary>
        /// Gives a new id for a record of the entity. The kinds of data source that generate ids
        /// (Seabed, flat file) override this.
        /// </summary>
        public virtual int GetUniqueId(IEntityDefinition entity)
        {
            throw new NotSupportedException(ResourceStrings.UnableToGetUniqueId);
        }

        #region INuDataSource Members

        public string Id
        {
            get
            {
                return this.m_DataStoreName;
            }
        }

		public virtual string ImplementationName
		{
			get
			{
				// A char added to a string concatenates, so family "Seabed" and version "510.2013"
				// give "Seabed 510.2013".
				return this.DataModelFamily + ' ' + this.DataModelVersion;
			}
		}

        public bool IsValid( DurableId d )
        {
            if( null == d )
            {
                throw new ArgumentNullException( "d" );
            }

            // The identifier is valid only when its source equals this data source's Id and its
            // type name can be read from it.
            if( d.Source.Equals(this.Id) ) // Make sure this domainkeeper owns the passed droid.
            {
				String typeName = ObjectId.TypeNameOf( d );
				if( typeName != null )
                {
                    return true;
                }
            }

            return false;
        }

        public void Close( int milliSecondsToWait )
        {
            if( this.m_IsOpen )
            {
                // Host caches and facades are released only while the system is running or
                // integrating presentation; in other states only the local caches below are
                // cleared.
                if( NuSystem.State == NuSystemState.Running || NuSystem.State == NuSystemState.IntegratingPresentation )
                {
                    IDomainObjectHost host = NuSystem.GetService< IDomainObjectHost >();
                    if( host != null )
                    {
                        foreach( AbstractImplAccessor implAccessor in host.Admin.GetImplAccessors( this ).OfType< AbstractImplAccessor >() )
                        {
                            implAccessor.ClearCache();
                        }

                        IFacadeCache facadeCache = host.Admin.GetFacadeCache( this );

                        if( facadeCache != null )
                        {
                            facadeCache.Clear();
                        }

                        host.Admin.UnregisterFacadesForDataSource( this );
                    }
                }

                // The local caches are cleared whatever the system state, so a closed source keeps
                // no stale records even when the host was skipped.
                m_CacheApi.GetTransactionCache().Clear();
                m_CacheApi.GetRootCache().Clear();

                m_IsOpen = false;
                // Dropping the contents list means Add and Remove throw until Open is called
                // again.
                m_Contents = null;
            }
        }

        #region Initialization

        protected void InitializeAccessor( OdtCacheApi cacheApi, AbstractDataSourceConnection connection )
        {
            this.m_CacheApi = cacheApi;
			this.m_Accessor = this.MakeDataAccessor( cacheApi, connection );

            // If the user lookup or dictionary registration fails, the accessor and cache are
            // disposed and nulled before rethrowing, so a half-built source holds no connection.
            try
            {
				this.InitializeUser();
                DictionaryAccessorManager.Instance.RegisterDefaultDictionaryAccessor(this, this.m_Accessor);
            }
            catch( Exception )
            {
                this.m_Accessor.Dispose();
                this.m_Accessor = null;
                this.m_CacheApi.Dispose();
                this.m_CacheApi = null;
                throw;
            }
        }

		protected virtual IStructuredDataAccessor MakeDataAccessor( OdtCacheApi cacheApi, AbstractDataSourceConnection connection )
		{
			return new OdtDataAccessor( this, cacheApi, connection );
		}

        private void InitializeUser()
        {
            try
            {
                TimeSpan timeOffset;
                string user = this.DataAccessor.Connection.DataSourceServiceProvider.GetSystemUserDateTime( out timeOffset, this.DataAccessor.Connection );

                if( user != null )
                {
                    this.m_SystemUser = user;
                }
                else
                {
                    NuLogger.Debug( ResourceHelper.Warning_NoSystemUser );
                }

                // A zero offset is never stored, which leaves the field at its default of zero;
                // ServerTime then equals local time.
                if( timeOffset != TimeSpan.Zero )
                {
                    this.m_ServerTimeOffset = timeOffset;
                }
            }
            catch( DbException ex )
            {
                NuLogger.Debug( ResourceHelper.Warning_NoSystemUser );
                // Cannot find the system user because something is wrong with the connection to the database.

                var type = this.DataAccessor.Connection.DataSourceServiceProvider.AnalyzeDBException( ex );
                throw new OdtTransactionException(type, ex.Message, ex);
            }
        }

        protected void InitializeDataStore( string name )
        {
            this.m_DataStoreName = name;
        }

        protected void InitializeDataModel( string dataModelName )
        {
			// Lookup order is the application's "DataModels" section, then the local section, then
			// an empty section, so this method never works on a null section.
			DataModelSection dataModels = ( DataModelSection ) ConfigurationManager.GetSection( "DataModels" );
            if( dataModels == null )
            {
                dataModels = ConfigurationAccessor.GetService().GetLocalDataModelSection();
            }

            if( dataModels == null )
            {
                dataModels = new DataModelSection();
            }

            // A built-in model element is added on every call, so its name resolves even when
            // configuration defines no models.
            DataModelElement dataModel = new DataModelElement();
			dataModel.Name = "Production";
			dataModel.DataModelFamily = "Seabed";
			dataModel.Version = "510.2013";
			dataModel.MetaData = "Velroren.Production.Engineering.Model.StandardDomain.MetaModel.Seabed_510_2013_MetaModel, Velroren.Production.Engineering.Model.StandardDomain";
			dataModel.DataSource = "Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.SeabedDataSource, Velroren.Production.Engineering.Model.Infrastructure";
            dataModels.DataModels.Add( dataModel );

            // The lookup is by name; an unknown name yields null here and is turned into a
            // ConfigurationErrorsException instead of failing later.
            this.m_DataModelConfigurationElement = dataModels.DataModels[dataModelName];
            if( this.m_DataModelConfigurationElement == null )
            {
                throw new ConfigurationErrorsException( ResourceHelper.Exception_UndefinedDataModel( dataModelName ) );
            }
        }

		protected void InitializeMetaModel()
		{
			this.InitializeMetaModel(this.m_DataModelConfigurationElement);
		}

		protected void InitializeMetaModel( DataModelElement dataModelElement )
        {
			// The type is checked first without throwing, so a metadata type that cannot be loaded
			// surfaces as InvalidOperationException rather than a type load error.
			Type metaDataType = Type.GetType( dataModelElement.MetaData, false );
			if (metaDataType != null)
			{
				this.m_StarfishMetaModel = TypeBuilder.Build<IModel>(dataModelElement.MetaData, "MetaData", dataModelElement.Parameters);
			}
			else
			{
				throw new InvalidOperationException(ResourceHelper.Exception_NoMetaProvider);
			}
    	}

        /// <summary>
        /// Refreshes all associated cached data.
        /// </summary>
        public virtual void Refresh()
        {
            m_CacheApi.Refresh();
        }
	    
	    #endregion Initialization

        #region partial

        #region INuDataSource Members

        /// <summary>
        /// Do a partial commit for the given transaction.
        /// Will do the needed clean-up in the cache, for all changes
        /// done during the lifetime of the transaction.
        /// Repeated calls to this method might render <paramref name="exceptions"/> empty.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="exceptions"></param>
        public void PartialCommit( INuTransaction transaction, out global::System.Collections.ObjectModel.Collection<Exception> exceptions )
        {
            this.PartialCommit( transaction, false, out exceptions );
        }

        public void PartialCommit( INuTransaction transaction, bool shouldBatch, out global::System.Collections.ObjectModel.Collection<Exception> exceptions )
        {
            // A fresh collection is always returned; failures are collected instead of thrown, so
            // callers must inspect it.
            exceptions = new global::System.Collections.ObjectModel.Collection<Exception>();
            //only one transaction at a time allowed per datasource.
            //multiple objects of one datasource can be committed/rejected in
            //one go if they are the same transaction.
            //else, multiple sequential calls need to be done.
            try
            {
                m_CacheApi.CommitTransactionPartial( transaction, shouldBatch );
            }
            catch( Exception ex )
            {
                exceptions.Add( ex );
            }
        }

        /// <summary>
        /// Same as <see cref="PartialCommit(INuTransaction, out System.Collections.ObjectModel.Collection{Exception})"/>, but only for the specified objects
        /// of the given transaction.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="dataObjects"></param>
        /// <param name="exceptions"></param>
        public void PartialCommit( INuTransaction transaction, IList<IDictionaryObjectEx> dataObjects, out global::System.Collections.ObjectModel.Collection<Exception> exceptions )
        {
            this.PartialCommit( transaction, dataObjects, false, out exceptions );
        }

        /// <summary>
        /// Same as <see cref="PartialCommit(INuTransaction, out System.Collections.ObjectModel.Collection{Exception})"/>, but only for the specified objects
        /// of the given transaction.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="dataObjects"></param>
        /// <param name="exceptions"></param>
        public void PartialCommit( INuTransaction transaction, IList<IDictionaryObjectEx> dataObjects, bool shouldBatch, out global::System.Collections.ObjectModel.Collection<Exception> exceptions )
        {
            // Same contract as the full partial commit: an exception from the cache is captured in
            // the collection, never thrown.
            exceptions = new global::System.Collections.ObjectModel.Collection<Exception>();
            //only one transaction at a time is allowed per datasource.
            //multiple objects of one datasource can be committed/rejected in
            //one go if they are the same transaction.
            //else, multiple sequential calls need to be done.
            try
            {
                m_CacheApi.CommitTransactionPartial( transaction, dataObjects, shouldBatch );
            }
            catch( Exception ex )
            {
                exceptions.Add( ex );
            }
        }

        #endregion INuDataSource Members

        #endregion partial

        public void Dispose()
        {
            // Unregistering comes first so no dictionary lookup reaches the accessor after it is
            // disposed.
            DictionaryAccessorManager.Instance.UnregisterDictionaryAccessorsForDataSource(this);

            if (this.m_Accessor != null)
            {
                this.m_Accessor.Dispose();
            }

            if (this.m_CacheApi != null)
            {
                this.m_CacheApi.Dispose();
            }

            this.m_IsOpen = false;
            this.m_Contents = null;
            // Dropping the handlers keeps a disposed source from raising IsDirtyChanged or holding
            // subscribers alive.
            this.m_IsDirtyChanged = null;
        }


        /* DEBUG ONLY */

        [global::System.Diagnostics.Conditional("DEBUG")]
        [global::System.Diagnostics.Conditional("GATED")]
        public void ThrowIfConnectionPoolIsNotEmpty()
        {
            if (this.m_Accessor != null && this.m_Accessor.Connection != null)
            {
                this.m_Accessor.Connection.ThrowIfNotEmpty();
            }
        }
        /* DEBUG ONLY */

        #endregion

		public string SystemUser
		{
			get { return m_SystemUser; }
		}

		public bool IsForWellExportOnly { get; set; }

		public bool IsShallowWellExport { get; set; }

        /// <summary>
        /// Gets the offset of the system time (if available at all).
        /// </summary>
        /// <returns></returns>
        public TimeSpan ServerTimeOffset { get { return this.m_ServerTimeOffset; } }

        /// <summary>
        /// Gets the time stamp of the system (if available at all).
        /// </summary>
        /// <returns></returns>
        public DateTime ServerTime { get { return ( DateTime.Now - this.ServerTimeOffset ); } }

		#region member fields

        [NonSerialized]
		private Toolkit.Query.IModel m_StarfishMetaModel = null;

        #region Dynamic Attributes

        [NonSerialized]
		private string m_SystemUser = ResourceHelper.DefaultSystemUser;

        #endregion Dynamic Attributes

		[NonSerialized]
		private bool m_IsOpen = false;

		[NonSerialized]
		private bool m_IsDirty = false;

		[NonSerialized]
		private EventHandler m_IsDirtyChanged = null;

		private string m_DataStoreName = null;

		[NonSerialized]
		private DataModelElement m_DataModelConfigurationElement;

		[NonSerialized]
		private global::System.Collections.ArrayList m_Contents;

		[NonSerialized]
		private OdtCacheApi m_CacheApi;

        private TimeSpan m_ServerTimeOffset = TimeSpan.Zero;

        #endregion member fields

		#region INuDataSource Members

		public event EventHandler IsDirtyChanged
		{
			add
			{
				this.m_IsDirtyChanged += value;
			}
			remove
			{
				if ( this.m_IsDirtyChanged != null )
				{
					this.m_IsDirtyChanged -= value;
				}
			}
		}

		public void Open()
		{
			// Opening twice keeps the existing contents list rather than replacing it.
			if (!this.m_IsOpen)
			{
				this.m_IsOpen = true;
				this.m_Contents = new global::System.Collections.ArrayList();
			}
		}

		public void Save()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_IsDirty;
			}
			set
			{
				// The event is raised only on an actual change, so setting the same value twice
				// raises nothing.
				if (this.m_IsDirty != value)
				{
					this.m_IsDirty = value;
					if (this.m_IsDirtyChanged != null)
					{
						this.m_IsDirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Sets the manager for the DataSource to leverage.
		/// </summary>
		/// <param name="dataSourceManager"></param>
		public virtual void SetManager( INuDataSourceManager dataSourceManager )
		{

			// If we have a new manager then add DataSource events, and record it.
			if (dataSourceManager != null)
			{
				// Setting a new manager while one is held subscribes to the new one without
				// unsubscribing from the old.
				m_Manager = dataSourceManager;

				m_Manager.Saving+=new global::System.ComponentModel.CancelEventHandler(managerBeforeSave);
			}
			else
			{
				// If we had already added then remove events, and delete the reference.
				if (m_Manager != null)
				{
					m_Manager.Saving-=new global::System.ComponentModel.CancelEventHandler(managerBeforeSave);
					m_Manager = null;
				}
			}

		}

		#region Members for listening to the manager

		private void managerBeforeSave(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// Resolve the provided <see cref="DurableId"/> against the data model
		/// contained in this domain keeper.
		/// </summary>
		/// <returns>The object that wears this identity, if it exists, null if
		/// it doesn't or is of the wrong type.</returns>
		public object Resolve(DurableId droid)
		{
			// it can happen that Resolve happens when the Admin of one of the design and main domains is being freed
		    // Don't use m_Accessor.IsOpen because IDs can be instantiated prior to connections
		    if (m_Accessor != null && m_IsOpen)
			{
				String typeName = ObjectId.TypeNameOf(droid);
					if (typeName != null)
					{
						return m_Accessor.Read(new StringDataModelType(typeName), droid);
					}
			}

			return null;
		}

		public bool CanResolve(DurableId droid)
		{
			// A null identifier returns false here without reaching Resolve.
			return droid != null && Resolve(droid) != null;
		}

		public void Add(object data)
		{
			// Contents act as a set by equality; a duplicate add is ignored.
			if (!this.m_Contents.Contains(data))
			{
				this.m_Contents.Add(data);
			}
		}
		public void Remove(object data)
		{
			if (this.m_Contents.Contains(data))
			{
				this.m_Contents.Remove(data);
			}
		}

        #region INuDataSource Members

		[NonSerialized]
		private INuDataSourceManager m_Manager = null;

		[NonSerialized]
		private IStructuredDataAccessor m_Accessor;

        #endregion

		#endregion

		#region INuTransactionAnalysisService Members

		/// <inheritdoc cref="INuTransactionAnalysisService" />
		public INuTransactionAnalysis GetTransactionAnalysis( INuTransaction transaction )
		{
			return new TransactionAnalysis( this, transaction );
		}

		#endregion
	}
}
