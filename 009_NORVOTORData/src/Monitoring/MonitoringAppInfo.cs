/*
 * Ties one monitoring application collection, chosen by entity or by ID, to a database connection.
 * It exposes that application's settings, base case, time series of data sets, summaries, time
 * boundaries, annotations and report list as lazily loaded properties that raise change
 * notifications. Setting the connection or the application root clears those caches through
 * ResetProperties, and each cached property rebuilds on its next read, mostly under _queryLock
 * because the shared Context is not thread safe. Settings are registered objects that read and
 * write either rows of the application's "Application Data" object or values kept through IAppInfo
 * under a registry path; each raises its owner property by name. Database settings and annotations
 * are edited through separate observable copies, then committed with the Apply methods or dropped
 * with the Cancel methods. PausePropertyChanged queues notifications during a block of work and
 * fires each distinct name once when the last pause ends.
 */
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Reporting;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Text;

namespace NORVOTOR.Data.Monitoring
{
    public partial class MonitoringAppInfo : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Assigned only through SetConnection, which also moves the EntitiesChanged subscription
        /// to the new connection.
        /// </summary>
        PSDbConnection _psDbCxn;
        PetroSIM_Collections _appRoot;
        PetroSIM_Collections _baseCase;
        /// <summary>
        /// Cached data sets for _timeSeriesRange and the current DataSetVisibility. Null means the
        /// next TimeSeries read reloads it.
        /// </summary>
        PetroSIM_Collections[] _timeSeries;
        /// <summary>
        /// Every data set of the application, whatever the range or visibility. Only
        /// ResetProperties clears it; clearing TimeSeries does not.
        /// </summary>
        PetroSIM_Collections[] _fullHistory;
        DataSetSummary[] _dataSetSummaries;
		[CLSCompliant(false)]
		protected PSEntities.PSEntities _context = null;
        /// <summary>
        /// Number of open PausePropertyChanged scopes. While it is above zero,
        /// NotifyPropertyChanged queues names in _changedProperties instead of raising the event.
        /// </summary>
        int _deferredPropertyChangedCount = 0;
        /// <summary>
        /// Exists only while notifications are deferred. It is created when the count leaves zero
        /// and set back to null after the queued names are raised.
        /// </summary>
        List<string> _changedProperties = null;

        /// <summary>
        /// Case type strings passed as the type argument of the "UMTBaseCase" and
        /// "UMTBaseCaseHierarchy" embedded queries. BASECASE_TYPE is also the default type for
        /// IsBaseCase and GetBaseCaseByType.
        /// </summary>
        public const string BASECASE_TYPE = "Basecase";
        public const string LPU_TYPE = "LPU";
        public const string WHATIF_TYPE = "WhatIf";
        public const string CALIBRATION_TYPE = "Calibration";

        /// <summary>
        /// Unique per instance, taken from the static _maxInstanceId counter in the private
        /// constructor.
        /// </summary>
        int _instanceId;
        string[] _dataRecUtilities;
        string[] _statusSources;
        /// <summary>
        /// Read-only snapshot of the Application Data rows loaded through Context. It is separate
        /// from the editable copy in _editDbSettings.
        /// </summary>
        PetroSIM_ObjectData[] _dbSettings;
        /// <summary>
        /// Separate context that owns the entities in _editDbSettings, so edits are saved or
        /// discarded without touching the shared Context. It is disposed by ClearEditSettings.
        /// </summary>
        PSEntities.PSEntities _editContext;
        System.Collections.ObjectModel.ObservableCollection<PetroSIM_ObjectData> _editDbSettings;
        /// <summary>
        /// Distinct attribute names edited or removed since the last apply. It is dropped whenever
        /// DbSettingsChanged goes back to false.
        /// </summary>
        List<string> _changedDbSettings;
        bool _dbSettingsChanged;
        System.Collections.ObjectModel.ObservableCollection<AppAnnotation> _editAnnotations;
        bool _annotationsChanged;
        /// <summary>
        /// Both compiled queries capture the application root ID when the ApplicationRoot setter
        /// builds them. They stay null until a root has been set.
        /// </summary>
        Func<PSEntities.PSEntities, IQueryable<PetroSIM_ObjectData>> _getDbSettingsQuery;
        Func<PSEntities.PSEntities, string, IQueryable<PetroSIM_ObjectData>> _getUMTSettingData;
        AppTimeBoundary[] _timeBoundaries;
        AppAnnotation[] _annotations;
        bool _hasIntraDayData;
        bool _useSampleHistDates;
        string[] _sampleHistDBs;
        /// <summary>
        /// DateTime.MaxValue here and DateTime.MinValue in _latestDataSet mean "not known or no
        /// data". The getters rerun EvaluateDateRange while these values hold and an application is
        /// set.
        /// </summary>
        DateTime _earliestDataSet;
        DateTime _latestDataSet;
        /// <summary>
        /// The Immediate flag makes DateRangeChanged reload TimeSeries at once. The Bulk flag makes
        /// the TimeSeries getter build DataSetSummaries right after a reload.
        /// </summary>
        BitMask<UpdateMode> _updateMode;
        /// <summary>
        /// True while one caller is loading TimeSeries. Other TimeSeries readers poll until it
        /// clears.
        /// </summary>
        bool _isUpdating;
        /// <summary>
        /// Snapshot of the Application Data rows for every registered AppDbSetting name. It loads
        /// on the first GetUMTSettingData call and is cleared by ResetProperties.
        /// </summary>
        DbObjectData[] _cachedUMTSettingData;

        /// <summary>
        /// _queryLock serialises use of the shared Context. Monitor locks are re-entrant, so a
        /// member holding it may call another that takes it.
        /// </summary>
        [CLSCompliant(false)]
        protected object _queryLock = new object();
        /// <summary>
        /// Guards _deferredPropertyChangedCount and _changedProperties.
        /// </summary>
        object _propCountLock = new object();
        /// <summary>
        /// Guards _isUpdating and the claim step in the TimeSeries getter.
        /// </summary>
        object _updateLock = new object();

        /// <summary>
        /// Scope object meant for a using block. It increments the owner's deferral count on
        /// construction and decrements it once on dispose, so scopes can nest; the last one to
        /// close flushes the queued notifications.
        /// </summary>
        protected class PausePropertyChanged : IDisposable
        {
            public PausePropertyChanged(MonitoringAppInfo appInfo)
            {
                m_appInfo = appInfo;
                // Goes through the property, not the field, so a zero-to-one change creates the
                // queue list.
                m_appInfo.DeferredPropertyChangedCount++;
            }

            /// <summary>
            /// Destructor, calls the <see cref="Dispose(bool)"/> method with <c>false</c> to indicate that
            /// the .NET runtime is finalizing this instance.
            /// </summary>
            ~PausePropertyChanged()
            {
                Dispose(false);
            }

            /// <inheritdoc/>
            public void Dispose()
            {
                Dispose(true);
                // Suppressing finalization keeps the finalizer from decrementing the count a
                // second time after an explicit Dispose.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// This method is called by the common <see cref="IDisposable.Dispose()"/> method and the finalizer.
            /// </summary>
            /// <param name="disposing">Indicates whether the <see cref="Dispose(bool)"/> call was or should have
            /// been made by the <see cref="IDisposable.Dispose"/> method.</param>
            protected void Dispose(bool disposing)
            {
                // Both the Dispose and finalizer paths decrement the count. Reaching zero raises
                // the queued notifications on whichever thread runs this.
                m_appInfo.DeferredPropertyChangedCount--;
            }

            MonitoringAppInfo m_appInfo;
        }
        #endregion // Fields

        #region Constructors

        private MonitoringAppInfo()
        {
            // Interlocked.Increment keeps IDs distinct even when instances are created on several
            // threads.
            _instanceId = Interlocked.Increment(ref _maxInstanceId);
        }

        public MonitoringAppInfo(PetroSIM_Collections applicationRoot)
            : this()
        {
            // The ApplicationRoot setter takes the connection from the entity's own database, so
            // no connection needs to be given. Settings are created afterwards because some of
            // their defaults read EarliestDataSet and LatestDataSet, which need the root.
            ApplicationRoot = applicationRoot;

            InitializeAppSettings();
        }

        public MonitoringAppInfo(PSDbConnection connection, long applicationRootID)
            : this()
        {
            // The connection has to be set before the ID, because the ApplicationRootID setter
            // looks the collection up through Context, which needs Connection.
            Connection = connection;
            ApplicationRootID = applicationRootID;

            InitializeAppSettings();
        }

        ~MonitoringAppInfo()
        {
            // Detaches and disposes the setting monitor, then releases the edit context and the
            // edit-collection handlers if they were still in use.
            DestroyAppSettingMonitor();

            ClearEditSettings();
            ClearEditAnnotations();
        }

        #endregion // Constructors

        #region Properties

        public PSEntities.PetroSIM_Collections ApplicationRoot
		{
			get
			{
				return _appRoot;
			}
			set
			{
				// The permission check uses the current Connection before it is replaced by the
				// entity's database. When no valid connection is set yet, as in the entity
				// constructor, the check is skipped.
				if (null != value
				 && false == PSDbConnection.IsNullOrInvalid(Connection)
				 && false == Connection.CanReadCollection(value))
				{
					throw new UnauthorizedAccessException("User has insufficient permissions to view this application");
				}

				_appRoot = value;
				if (null != _appRoot)
				{
					var ctx = _appRoot.GetPSEntities();
					// Unlike the Connection setter, this call does not clear ApplicationRoot when
					// the connection changes.
					SetConnection(ctx.Database);

					// Build a query for later use to return settings data to a monitoring UI
					var appRootId = _appRoot.CollectionID;
					// appRootId is captured by value in the compiled query, so these queries
					// belong to this root. They are rebuilt on each non-null assignment.
					_getDbSettingsQuery = CompiledQuery.Compile((PSEntities.PSEntities queryCtx) =>
						from o in queryCtx.PetroSIM_Objects
						join od in queryCtx.PetroSIM_ObjectData on o.ObjectID equals od.ObjectID
						where o.CollectionID == appRootId && o.ObjectName == "Application Data"
						select od
					);

					_getUMTSettingData = CompiledQuery.Compile((PSEntities.PSEntities queryCtx, string attribute) =>
						from o in queryCtx.PetroSIM_Objects
						join od in queryCtx.PetroSIM_ObjectData on o.ObjectID equals od.ObjectID
						where (o.CollectionID == appRootId && o.ObjectName == "Application Data" && od.Attribute == attribute)
						select od
					);

					CreateAppSettingMonitor();
				}
				else
				{
					DestroyAppSettingMonitor();
				}

				// Clears every cache that belonged to the previous root and raises the permission
				// and database-setting properties again.
				ResetProperties();

				NotifyPropertyChanged("ApplicationRoot");
				NotifyPropertyChanged("ApplicationRootID");
				NotifyPropertyChanged("DisplayName");
			}
		}

        public PSDbConnection Connection
        {
            get
            {
				return _psDbCxn;
            }
			set
			{
				// A real change of connection clears the root, because the old root belongs to the
				// other database. SetConnection counts null on either side as a change, so
				// assigning null always clears the root, even when the connection was already
				// null.
				if(SetConnection(value))
					ApplicationRoot = null;
			}
        }

        public long ApplicationRootID
        {
            get
            {
                // 0 stands for "no application"; the setter treats 0 the same way.
                if (null == ApplicationRoot)
                    return 0;

                return ApplicationRoot.CollectionID;
            }
            set
            {
                if (0 == value)
                {
                    ApplicationRoot = null;
                    return;
                }

                PetroSIM_Collections appRoot = null;
                lock (_queryLock)
                {
                    // An unknown ID gives null. Null passes the application check below and clears
                    // the root.
                    appRoot = (from c in Context.PetroSIM_Collections where c.CollectionID == value select c).FirstOrDefault();
                }
                if (null != appRoot && false == appRoot.IsApplication())
                    throw new InvalidOperationException("Invalid application ID.  Collection is not a monitoring application");

                // The ApplicationRoot setter throws before assigning, so the previous root stays
                // in place. It is cleared only when it already has the requested ID, as when
                // EntitiesChanged reapplies the same ID for a user who has lost read access.
                // Otherwise the old root is kept and the failure is absorbed.
                try
                {
                    ApplicationRoot = appRoot;
                }
                catch (UnauthorizedAccessException)
                {
                    if (ApplicationRootID == value) // Setting application ID failed but still set equal to what caller requested
                        ApplicationRoot = null;
                }
            }
        }

        public string DisplayName
        {
            get
            {
                // For example, "Application-Unit1" displays as "Unit1", and a name without the
                // prefix is returned unchanged.
                if (null != ApplicationRoot)
                    return RemoveAppNamePrefix(ApplicationRoot.Name);
                return string.Empty;
            }
        }

        public bool IsAppWriter
        {
            get
            {
                return GetIsAppWriter(Connection, ApplicationRoot);
            }
        }

        public static bool GetIsAppWriter(PSDbConnection dbCxn, PetroSIM_Collections appRoot)
        {
            // An invalid or null connection gives false before any rights check. The next branch
            // checks the given collection; without a collection, rights on the application
            // collection type are checked instead.
            if (PSDbConnection.IsNullOrInvalid(dbCxn))
                return false;

            // Check if current user can write to the application collection
            if (null != appRoot)
            {
                // Check if current user can write to the application collection
                return dbCxn.CanSaveCollection(appRoot);
            }

            // Check if current user can write to any application collection
            return dbCxn.CanSaveCollectionType("Petro-SIM Application");
        }

        public bool IsAppReader
        {
            get
            {
                return GetIsAppReader(Connection, ApplicationRoot);
            }
        }

        public static bool GetIsAppReader(PSDbConnection dbCxn, PetroSIM_Collections appRoot)
        {
            if (PSDbConnection.IsNullOrInvalid(dbCxn))
                return false;

            // Check if current user can read the application collection
            if (null != appRoot)
            {
                // Check if current user can read the application collection
                return dbCxn.CanReadCollection(appRoot);
            }

            // Check if current user can read any application collection
            return dbCxn.CanReadCollectionType("Petro-SIM Application");
        }

        public bool IsDataSetWriter
        {
            get
            {
                return GetIsDataSetWriter(Connection, ApplicationRoot);
            }
        }

        public static bool GetIsDataSetWriter(PSDbConnection dbCxn, PetroSIM_Collections appRoot)
        {
            if (PSDbConnection.IsNullOrInvalid(dbCxn))
                return false;

            // Save rights on the full simcase collection type are required first. Only then are
            // rights on the application's descendants, or on the application type when no root is
            // given, checked.
            if (!dbCxn.CanSaveCollectionType("Petro-SIM Full SimCase"))
                return false;

            // Check if current user can write to the application collection
            if (null != appRoot)
            {
                // Check if current user can write to all descendants of the application collection
                return dbCxn.CanSaveDescendantsOfCollection(appRoot);
            }

            // Check if current user can write to any application collection
            return dbCxn.CanSaveCollectionType("Petro-SIM Application");
        }

        public override string ToString()
        {
            // Gives a placeholder when there is no root, so the result is never empty.
            var name = DisplayName;
            if (string.IsNullOrEmpty(name))
                name = "<Unknown application>";
            return name;
        }

        #region Context

		/// <summary>
		/// Gets application context. Retrieved with a call to <see cref="Connection"/> property's <c>NewContext()</c> if not given explicitly on construction..
		/// WARNING: Context is not thread safe!
		/// </summary>
        protected PSEntities.PSEntities Context
        {
            get
            {
                // Created at most once until EntitiesChanged drops it. The error messages separate
                // an offline database, an invalid connection and a missing one.
                if (null != _context)
                    return _context;

				if (null != this.Connection)
				{
                    if (PSDbConnection.IsNullOrInvalid(this.Connection))
                    {
                        if (null != this.Connection && (this.Connection.IsOffline || this.Connection.WentOffline()))
                            throw new InvalidOperationException("Database appears to be offline.");
                        else
                            throw new InvalidOperationException("Invalid database connection is specified.");
                    }
                    _context = this.Connection.NewContext();
					return _context;
				}
				throw new InvalidOperationException("No database connection is specified.");
            }
        }

        #endregion // Context

        #endregion // Properties

        #region PropertyChanged

        /// <summary>
        /// Gets and sets the count of deferred property change notifications. Setting
        /// this property notifies all deferred <see cref="INotifyPropertyChanged.PropertyChanged"/>
        /// events when the count goes to zero.
        /// </summary>
        internal int DeferredPropertyChangedCount
        {
            get
            {
                lock (_propCountLock)
                {
                    return _deferredPropertyChangedCount;
                }
            }
            set
            {
                // This first comparison reads the field outside the lock. The transition itself is
                // decided from pre and post values taken inside the lock.
                if (_deferredPropertyChangedCount != value)
                {
                    bool preDeferred = false;
                    bool postDeferred = false;
                    List<string> deferredNotifications = null;
                    lock (_propCountLock)
                    {
                        preDeferred = _deferredPropertyChangedCount > 0;
                        _deferredPropertyChangedCount = value;
                        postDeferred = _deferredPropertyChangedCount > 0;

                        // For example, count 0→1 creates the list. Two NotifyPropertyChanged("A")
                        // calls then queue "A" once, and 1→0 copies the list so "A" fires once. A
                        // change from 2→1 does nothing.
                        if (preDeferred && !postDeferred)       // Count went to zero, copy temp list then clear member
                        {
                            deferredNotifications = new List<string>(_changedProperties);
                        }
                        else if (!preDeferred && postDeferred)  // Count went to one, create temp list
                        {
                            _changedProperties = new List<string>();
                        }
                    }

                    // Events are raised outside _propCountLock, so handlers on other threads are
                    // not blocked by it. If no handler is attached at this point, the queued names
                    // are dropped.
                    if (preDeferred && !postDeferred)
                    {
                        if (null != PropertyChanged)
                        {
                            foreach (var propertyName in deferredNotifications)
                                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                        }

                        // A handler may have opened a new pause while events were being raised. In
                        // that case the new queue list is kept and not set to null.
                        lock(_propCountLock)
                        {
                            if (_deferredPropertyChangedCount == 0)     // Clear temp list if still zero
                                _changedProperties = null;
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void NotifyPropertyChanged([CallerMemberName]string propertyName = null)
		{
            // With no subscribers nothing is raised or queued, so notifications made while paused
            // are lost if nobody was listening at the time.
            if (null != PropertyChanged)
            {
                lock (_propCountLock)
                {
                    if (_deferredPropertyChangedCount > 0)
                    {
                        // Duplicate names are queued once, so a flush raises each distinct name
                        // once, in first-queued order.
                        if (false == _changedProperties.Contains(propertyName))
                            _changedProperties.Add(propertyName);
                        return;
                    }
                }
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

        protected virtual void BasePropertyChanged(string propertyName)
        {
        }

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		/// <typeparam name="T">Type of the <paramref name="field"/> and <paramref name="value"/> parameters.</typeparam>
		/// <param name="field">Reference to the backing field of the property that is changing.</param>
		/// <param name="value">The new value for the property in the <paramref name="field"/> parameter.</param>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <returns><c>true</c> if <paramref name="value"/> is not equal to <paramref name="field"/> and <see cref="PropertyChanged"/> event was fired, otherwise <c>false</c>.</returns>
		protected bool SetField<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
		{
			// EqualityComparer<T>.Default is used, so arrays and other reference types compare by
			// reference. StatusVarInfos relies on this, so a new array with the same content still
			// notifies.
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			field = value;
			NotifyPropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// Occurs when a property value changes.  Specialized for arrays of type <typeparamref name="T"/> using <see cref="System.Linq.Enumerable.SequenceEqual"/> to compare values.
		/// </summary>
		/// <typeparam name="T">Type of the <paramref name="field"/> and <paramref name="value"/> parameters.</typeparam>
		/// <param name="field">Reference to the backing field of the property that is changing.</param>
		/// <param name="value">The new value for the property in the <paramref name="field"/> parameter.</param>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <returns><c>true</c> if <paramref name="value"/> is not equal to <paramref name="field"/> and <see cref="PropertyChanged"/> event was fired, otherwise <c>false</c>.</returns>
		protected bool SetArrayField<T>(ref T[] field, T[] value, string propertyName)
		{
			// Same reference, or both null, gives no change. Two non-null arrays are then compared
			// element by element. For example, replacing {"a","b"} with a new {"a","b"} returns
			// false, while null versus an empty array counts as a change.
			if (EqualityComparer<T[]>.Default.Equals(field, value)) return false;
			if (null != field && null != value && field.SequenceEqual(value)) return false;

			field = value;
			NotifyPropertyChanged(propertyName);
			return true;
		}
        #endregion // PropertyChanged

        /// <summary>
        /// Reset private members for new <see cref="Connection"/> and <see cref="ApplicationRoot"/> values.
        /// </summary>
        /// <param name="newCxn"></param>
        /// <returns>Flag indicating whether <see cref="Connection"/> actually changed</returns>
        bool SetConnection(PSDbConnection newCxn)
		{
			// Two non-null connections count as the same when IsEquivalentTo says so. Any null on
			// either side counts as a change.
			bool changed = false;
			if (null != newCxn && null != _psDbCxn)
                changed = !newCxn.IsEquivalentTo(_psDbCxn);
			else
				changed = true;

			if (changed)
			{
				// The handler is moved from the old connection to the new one, so only the current
				// connection's entity changes reach EntitiesChanged.
				if (null != _psDbCxn)
					_psDbCxn.EntitiesChanged -= EntitiesChanged;
				_psDbCxn = newCxn;
				if (null != _psDbCxn)
					_psDbCxn.EntitiesChanged += EntitiesChanged;
				NotifyPropertyChanged("Connection");
				return true;
			}
			return false;
		}

        void EntitiesChanged(object sender, EntitiesChangedEventArgs eventArgs)
        {
            // Clear old context due to 'exclusivity in concurrent data sources'
            _context = null;

            // Reassigning the same ID reloads the root in a fresh context and repeats the
            // permission check. Through the ApplicationRoot setter this also runs ResetProperties.
            if (null != ApplicationRoot)
                ApplicationRootID = ApplicationRoot.CollectionID;
            else
                ResetProperties();
        }
		#region AppSettings

        /// <summary>
        /// Base of every named setting. Name is the storage key, either a database attribute or a
        /// registry name; PropertyName is the owner property raised when the value changes. The
        /// constructor registers the setting with its owner.
        /// </summary>
        protected abstract class AppSetting
        {
            public AppSetting(MonitoringAppInfo owner, string name)
            {
                Owner = owner;
                Name = name;

                // Registration is skipped for a duplicate Name, but the new object still works for
                // whoever holds it.
                Owner.RegisterSetting(this);
            }

            public AppSetting(MonitoringAppInfo owner, string name, string propertyName)
                : this(owner, name)
            {
                PropertyName = propertyName;
            }

            public MonitoringAppInfo Owner
            {
                get;
                private set;
            }

            public string Name
            {
                get;
                private set;
            }

            internal string PropertyName
            {
                get;
                private set;
            }

            protected void NotifyPropertyChanged()
            {
                // Settings built without a property name raise nothing.
                if (!String.IsNullOrEmpty(PropertyName))
                    Owner.NotifyPropertyChanged(PropertyName);
            }

            /// <summary>
            /// Lets ApplyDbSettingChanges pass the current value without knowing T.
            /// </summary>
            public abstract object BoxedValue { get; }
        }

        /// <summary>
        /// Settings whose values convert through IConvertible. Only the constructor that takes a
        /// property name raises that property right away, so bound views reread it once the setting
        /// exists.
        /// </summary>
        [CLSCompliant(false)]
        protected abstract class AppSetting<T> : AppSetting
            where T : IConvertible
        {
            public AppSetting(MonitoringAppInfo owner, string name)
                : this(owner, name, default(T))
            { }

            public AppSetting(MonitoringAppInfo owner, string name, T defaultValue)
                : base(owner, name)
            {
                DefaultValue = defaultValue;
            }

            public AppSetting(MonitoringAppInfo owner, string name, string propertyName, T defaultValue)
                : base(owner, name, propertyName)
            {
                DefaultValue = defaultValue;

                NotifyPropertyChanged();
            }

            public override object BoxedValue
            {
                get
                {
                    return Value;
                }
            }

            public T DefaultValue
            {
                get;
                private set;
            }

            /// <summary>
            /// HasValue reports whether storage holds a value. Value falls back to DefaultValue
            /// when it does not. SetValue reports whether the store was updated.
            /// </summary>
            public abstract bool HasValue { get; }
            public abstract T Value { get; set; }
            public abstract bool SetValue(T value);
        }

        /// <summary>
        /// Application settings taken from the database.
        /// </summary>
        [CLSCompliant(false)]
        protected class AppDbSetting<T> : AppSetting<T>
            where T : IConvertible
        {
            /// <summary>
            /// Database-backed setting. Reads go through the owner's cached setting rows and writes
            /// go through SetUMTSetting on the Application Data object.
            /// </summary>
            public AppDbSetting(MonitoringAppInfo owner, string name)
                : base(owner, name, default(T))
            { }

            public AppDbSetting(MonitoringAppInfo owner, string name, T defaultValue)
                : base(owner, name, defaultValue)
            { }

            public AppDbSetting(MonitoringAppInfo owner, string name, string propertyName, T defaultValue)
                : base(owner, name, propertyName, defaultValue)
            { }

            public override bool HasValue
            {
                get
                {
                    // True only when a row with this name is in the owner's cached setting data,
                    // which is loaded once and refreshed by ResetProperties.
                    return null != Owner.GetUMTSettingData(Name);
                }
            }

            public override T Value
            {
                get
                {
                    return Owner.GetUMTSetting<T>(Name, DefaultValue);
                }
                set
                {
                    // SetUMTSetting returns true only when the stored value changed, so an
                    // unchanged value raises nothing. Its permission check can throw
                    // UnauthorizedAccessException here.
                    if (Owner.SetUMTSetting<T>(Name, value))
                        NotifyPropertyChanged();
                }
            }

            public override bool SetValue(T value)
            {
                // Same as the Value setter but reports the outcome. The permission exception from
                // SetUMTSetting still propagates.
                if (Owner.SetUMTSetting<T>(Name, value))
                {
                    NotifyPropertyChanged();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// User level application settings, backed by values in the Windows registry.
        /// </summary>
        [CLSCompliant(false)]
        protected abstract class AppRegistrySetting<T> : AppSetting<T>
            where T : IConvertible
        {
            /// <summary>
            /// Registry-backed setting whose location each subclass supplies through RegistryPath.
            /// </summary>
            public AppRegistrySetting(MonitoringAppInfo owner, string name)
                : base(owner, name, default(T))
            { }

            public AppRegistrySetting(MonitoringAppInfo owner, string name, T defaultValue)
                : base(owner, name, defaultValue)
            { }

            public AppRegistrySetting(MonitoringAppInfo owner, string name, string propertyName, T defaultValue)
                : base(owner, name, propertyName, defaultValue)
            { }

            /// <summary>
            /// Gets the registry path
            /// </summary>
            protected abstract string RegistryPath { get; }

            public override bool HasValue
            {
                get
                {
                    return IAppInfo.HasAppSetting<T>(RegistryPath);
                }
            }

            public override T Value
            {
                get
                {
                    return IAppInfo.GetAppSetting<T>(RegistryPath, DefaultValue);
                }
                set
                {
                    // Writes and notifies even when the value is unchanged.
                    IAppInfo.SetAppSetting<T>(RegistryPath, value);
                    NotifyPropertyChanged();
                }
            }

            public override bool SetValue(T value)
            {
                // Any exception from the write is swallowed and reported as false. True means only
                // that no exception occurred, not that the value differed.
                try
                {
                    Value = value;
                    return true;
                }
                catch
                { }

                return false;
            }
        }

        /// <summary>
        /// User level application settings, backed by values in the Windows registry.
        /// </summary>
        [CLSCompliant(false)]
        protected class AppUserSetting<T> : AppRegistrySetting<T>
            where T : IConvertible
        {
            public AppUserSetting(MonitoringAppInfo owner, string name)
                : base(owner, name, default(T))
            { }

            public AppUserSetting(MonitoringAppInfo owner, string name, T defaultValue)
                : base(owner, name, defaultValue)
            { }

            public AppUserSetting(MonitoringAppInfo owner, string name, string propertyName, T defaultValue)
                : base(owner, name, propertyName, defaultValue)
            { }

            protected override string RegistryPath
            {
                get
                {
                    // Scoped to one application by prefixing the full root name, prefix included.
                    // For example, root "Application-Unit1" and setting "UMTDateRangeUnit" give
                    // "Application-Unit1\UMTDateRangeUnit". It needs ApplicationRoot to be set.
                    return Owner.ApplicationRoot.Name + '\\' + Name;
                }
            }
        }

        /// <summary>
        /// Static user level application settings, backed by values in the Windows registry.
        /// </summary>
        [CLSCompliant(false)]
        protected class StaticUserSetting<T> : AppRegistrySetting<T>
            where T : IConvertible
        {
            public StaticUserSetting(MonitoringAppInfo owner, string name)
                : base(owner, name, default(T))
            { }

            public StaticUserSetting(MonitoringAppInfo owner, string name, T defaultValue)
                : base(owner, name, defaultValue)
            { }

            public StaticUserSetting(MonitoringAppInfo owner, string name, string propertyName, T defaultValue)
                : base(owner, name, propertyName, defaultValue)
            { }

            protected override string RegistryPath
            {
                get
                {
                    // The bare name with no application part, so the value is shared by every
                    // application.
                    return Name;
                }
            }
        }

        [CLSCompliant(false)]
        protected AppSetting<string> _hxMonitor_RunIfPresent;
        [CLSCompliant(false)]
        protected AppSetting<string> _hxMonitor_RunReconcile;
        [CLSCompliant(false)]
        protected AppSetting<string> _hxMonitor_RunMultipleClean;
        [CLSCompliant(false)]
        protected AppSetting<string> _hxMonitor_CleanAll;
        [CLSCompliant(false)]
        protected AppSetting<string> _skipKSCFiles;
        [CLSCompliant(false)]
        protected AppSetting<string> _dataRecObject;
        [CLSCompliant(false)]
        protected AppSetting<string> _statusSource;
        [CLSCompliant(false)]
        protected AppSetting<string> _statusRow;
        [CLSCompliant(false)]
        protected AppSetting<DataSetVisibility> _dataSetVisibility;
        [CLSCompliant(false)]
        protected AppSetting<string> _dataSetHiddenColumns;
        [CLSCompliant(false)]
        protected AppSetting<DateRangeStyle> _dateRangeStyle;
        [CLSCompliant(false)]
        protected AppSetting<int> _dateRangeInterval;
        [CLSCompliant(false)]
        protected AppSetting<DateRangeUnit> _dateRangeUnit;
        [CLSCompliant(false)]
        protected AppSetting<DateTime> _dateRangeCustomStart;
        [CLSCompliant(false)]
        protected AppSetting<DateTime> _dateRangeCustomEnd;
        DateRange _timeSeriesRange = null; // This is not synchronized with the user settings values above, so it can be used for other purposes such as period report generation
        [CLSCompliant(false)]
        protected AppSetting<double> _massBalanceWarningLevel;
        [CLSCompliant(false)]
        protected AppSetting<bool> _autoWriteTags;
        [CLSCompliant(false)]
        protected AppSetting<string> _preferencesFilePath;
        [CLSCompliant(false)]
        protected AppSetting<bool> _saveCaseNamesWithLocalTime;
        [CLSCompliant(false)]
        protected AppSetting<bool> _allowIntraDayData;
        [CLSCompliant(false)]
        protected AppSetting<bool> _shouldPurgeHistory;
        [CLSCompliant(false)]
        protected AppSetting<int> _historyInterval;
        [CLSCompliant(false)]
        protected AppSetting<DateRangeUnit> _historyIntervalUnit;
        [CLSCompliant(false)]
        protected AppSetting<bool> _enableSampleHistIntegration;
        /// <summary>
        /// Registered settings in creation order. Lookups by name take the first match.
        /// </summary>
        [CLSCompliant(false)]
        protected List<AppSetting> _registeredSettings;
        /// <summary>
        /// Raises SettingChanged when a stored setting changes. It exists only while an application
        /// root is set.
        /// </summary>
        AppSettingMonitor _appSettingMonitor;

        void InitializeAppSettings()
        {
            // The flags in this group are stored as the text "True" or "False", not as numbers;
            // the bool properties below convert them.
            _hxMonitor_RunIfPresent = new AppDbSetting<string>(this, "HxMonitor_RunIfPresent", "RunHxMonitorIfPresent", BOOL_FALSE);
            _hxMonitor_RunReconcile = new AppDbSetting<string>(this, "HxMonitor_RunReconcile", "RunHxMonitorReconciliation", BOOL_FALSE);
            _hxMonitor_RunMultipleClean = new AppDbSetting<string>(this, "HxMonitor_RunMultipleClean", "RunHxMonitorMultipleCleaningCases", BOOL_FALSE);
            _hxMonitor_CleanAll = new AppDbSetting<string>(this, "HxMonitor_CleanAll", "RunHxMonitorCleanAll", BOOL_FALSE);
            _skipKSCFiles = new AppDbSetting<string>(this, "SkipKSCFiles", "SkipKSCFiles", BOOL_FALSE);
            _dataRecObject = new AppDbSetting<string>(this, "Data Recon Object", "DataReconObject", string.Empty);
            _statusSource = new AppDbSetting<string>(this, "HistoryReportBaseView", "StatusSource", string.Empty);
            _statusRow = new AppDbSetting<string>(this, "HistoryReportStatusItem", "StatusRow", string.Empty);
			_dataSetVisibility = new StaticUserSetting<DataSetVisibility>(this, "UMTDataSetVisibility", "DataSetVisibility", NORVOTOR.Data.Monitoring.DataSetVisibility.All);
			_dataSetHiddenColumns = new StaticUserSetting<string>(this, "DataSetHiddenColumns", "DataSetHiddenColumns", "Saved On;Version");

			_dateRangeStyle = new AppUserSetting<DateRangeStyle>(this, "UMTDateRangeStyle", "DateRangeStyle", DateRangeStyle.MostRecentPriorTo);
			_dateRangeInterval = new AppUserSetting<int>(this, "UMTDateRangeInterval",  "DateRangeInterval",6);
			_dateRangeUnit = new AppUserSetting<DateRangeUnit>(this, "UMTDateRangeUnit", "DateRangeUnit",DateRangeUnit.Months);
			// These defaults are read once, here, so they query the date range for the current
			// root when one is set.
			_dateRangeCustomStart = new AppUserSetting<DateTime>(this, "UMTDateRangeCustomStart", "DateRangeCustomStart",EarliestDataSet);
			_dateRangeCustomEnd = new AppUserSetting<DateTime>(this, "UMTDateRangeCustomEnd", "DateRangeCustomEnd",LatestDataSet);
			// The range starts from the stored style, interval, unit and custom dates (default:
			// most recent six months) and is anchored at LatestDataSet.
			TimeSeriesRange = new DateRange(_dateRangeStyle.Value, _dateRangeInterval.Value, _dateRangeUnit.Value, LatestDataSet, _dateRangeCustomStart.Value, _dateRangeCustomEnd.Value);
			// Subscribed only after the range exists, so building it does not write back to the
			// settings it was read from.
			_timeSeriesRange.EffectiveRangeChanged += DateRangeChanged;

			_massBalanceWarningLevel = new AppUserSetting<double>(this, "UMTMassBalanceWarningLevel", "MassBalanceWarningLevel", DataSetSummary.DefaultWarningLevel);
			_autoWriteTags = new AppDbSetting<bool>(this, "UMTAutoWriteTags", "AutoWriteTags", false);
			_preferencesFilePath = new AppDbSetting<string>(this, "UMTPreferencesFilePath", "PreferencesFilePath", string.Empty);
			_saveCaseNamesWithLocalTime = new StaticUserSetting<bool>(this, "SaveCaseNamesWithLocalTime", "SaveCaseNamesWithLocalTime", true);
			_allowIntraDayData = new AppDbSetting<bool>(this, "AllowIntraDayData", "AllowIntraDayData", false);
			_shouldPurgeHistory = new AppDbSetting<bool>(this, "ShouldPurgeHistory", "ShouldPurgeHistory", false);
            _historyInterval = new AppDbSetting<int>(this, "HistoryInterval", "HistoryInterval", 2);
            _historyIntervalUnit = new AppDbSetting<DateRangeUnit>(this, "HistoryIntervalUnit", "HistoryIntervalUnit", DateRangeUnit.Years);
			_enableSampleHistIntegration = new StaticUserSetting<bool>(this, "UMTAllowSampleHist", "EnableSampleHistIntegration", false);
        }

        void RegisterSetting(AppSetting setting)
        {
            // The first setting registered under a name wins, and later duplicates are ignored.
            if (null == _registeredSettings)
                _registeredSettings = new List<AppSetting>() { setting };
            else
            {
                var existing = (from s in _registeredSettings
                                where s.Name == setting.Name
                                select s).FirstOrDefault();
                if (existing != null)
                    return; // Do not allow duplicate names
                _registeredSettings.Add(setting);
            }
        }

        void CreateAppSettingMonitor()
        {
            // Idempotent: repeated calls keep the single existing monitor.
            if (null == _appSettingMonitor)
            {
                _appSettingMonitor = new AppSettingMonitor();
                _appSettingMonitor.SettingChanged += AppSettingChanged;
            }
        }

        void DestroyAppSettingMonitor()
        {
            if (null != _appSettingMonitor)
            {
                // The handler is detached before disposal, so a disposed monitor cannot call back
                // into this instance.
                _appSettingMonitor.SettingChanged -= AppSettingChanged;
                _appSettingMonitor.Dispose();
                _appSettingMonitor = null;
            }
        }

        void AppSettingChanged(object sender, IAppInfo.SettingChangedEventArgs eventArgs)
        {
            AppSettingChanged(eventArgs.Setting, eventArgs.NewValue);
        }

        protected virtual void AppSettingChanged(string name, object newValue)
        {
            // Names that were not registered are ignored. A registered name raises its setting's
            // PropertyName.
            var setting = (null != _registeredSettings) ? (from s in _registeredSettings where s.Name == name select s).FirstOrDefault() : null;
            if (null != setting)
            {
                // Clearing TimeSeries also clears DataSetSummaries and TimeBoundaries, so all
                // three reload with the new visibility.
                if ("UMTDataSetVisibility" == name)
                {
                    // Clear time series cache to force a requery after the visibility has changed
                    TimeSeries = null;
                }
                NotifyPropertyChanged(setting.PropertyName);
            }
        }

		void DateRangeChanged(object sender, EventArgs eventArgs)
		{
			// Writes the range back into the user settings, and each write raises its own
			// property. Custom dates are stored only when the range has them, so earlier stored
			// ones are kept otherwise.
			_dateRangeStyle.Value = _timeSeriesRange.Style;
			_dateRangeInterval.Value = _timeSeriesRange.Interval;
			_dateRangeUnit.Value = _timeSeriesRange.IntervalUnit;
			if (_timeSeriesRange.CustomStartDate.HasValue) _dateRangeCustomStart.Value = _timeSeriesRange.CustomStartDate.Value;
			if (_timeSeriesRange.CustomEndDate.HasValue) _dateRangeCustomEnd.Value = _timeSeriesRange.CustomEndDate.Value;
			TimeSeries = null;
            // The discard read reloads the time series at once instead of waiting for the next
            // reader.
            if (_updateMode.Has(Monitoring.UpdateMode.Immediate))
                _ = TimeSeries;
		}
        #endregion // AppSettings

        #region UMTSettings

        public bool IsHxMonitor
        {
            get
            {
                // BaseCase is read before taking the lock. The base case is an HxMonitor case when
                // it contains at least one object of type "HxMonitorObject".
                var baseCase = BaseCase;
                if (null == baseCase) return false;

                lock (_queryLock)
                {
                    var baseCaseId = baseCase.CollectionID;
                    var hxObj = (from obj in Context.PetroSIM_Objects
                                 where obj.CollectionID == baseCaseId && obj.Type == "HxMonitorObject"
                                 select obj).FirstOrDefault();

                    return null != hxObj;
                }
            }
        }

        public bool RunHxMonitorIfPresent
        {
            get
            {
                // Only the exact text "True" counts as true, so a missing row, which reads as the
                // default "False", or any other text gives false.
                return BOOL_TRUE == _hxMonitor_RunIfPresent.Value;
            }
            set
            {
                // IsHxMonitor is raised again only when the stored value actually changed.
                if (_hxMonitor_RunIfPresent.SetValue(value ? BOOL_TRUE : BOOL_FALSE))
                    NotifyPropertyChanged("IsHxMonitor");
            }
        }

        public bool RunHxMonitorReconciliation
        {
            get
            {
                return BOOL_TRUE == _hxMonitor_RunReconcile.Value;
            }
            set
            {
                // The setter stores the text form. The setting's own notification raises this
                // property when the stored value changes.
                _hxMonitor_RunReconcile.Value = value ? BOOL_TRUE : BOOL_FALSE;
            }
        }

        public bool RunHxMonitorMultipleCleaningCases
        {
            get
            {
                return BOOL_TRUE == _hxMonitor_RunMultipleClean.Value;
            }
            set
            {
                _hxMonitor_RunMultipleClean.Value = value ? BOOL_TRUE : BOOL_FALSE;
            }
        }

        public bool RunHxMonitorCleanAll
        {
            get
            {
                return BOOL_TRUE == _hxMonitor_CleanAll.Value;
            }
            set
            {
                _hxMonitor_CleanAll.Value = value ? BOOL_TRUE : BOOL_FALSE;
            }
        }

        public bool SkipKSCFiles
        {
            get
            {
                return BOOL_TRUE == _skipKSCFiles.Value;
            }
            set
            {
                _skipKSCFiles.Value = value ? BOOL_TRUE : BOOL_FALSE;
            }
        }

        public string[] DataRecUtilities
        {
            get
            {
                // UpdateSummarySources(false) runs before each read of the list.
                UpdateSummarySources(false);
                return _dataRecUtilities;
            }
            set
            {
                // The stored data reconciliation object is valid only while it appears in this
                // list, so a changed list also raises DataReconObject.
                if (SetArrayField<string>(ref _dataRecUtilities, value, "DataRecUtilities"))
                    NotifyPropertyChanged("DataReconObject");
            }
        }

        public string DataReconObject
        {
            get
            {
                var obj = _dataRecObject.Value;
                // A stored name missing from the current list reads as empty. The setter likewise
                // ignores names not in the list.
                if (null != DataRecUtilities && DataRecUtilities.Contains(obj)) return obj;
                return string.Empty;
            }
            set
            {
                if (null != DataRecUtilities && DataRecUtilities.Contains(value))
                    _dataRecObject.Value = value;
            }
        }

        public string[] StatusSources
        {
            get
            {
                UpdateSummarySources(false);
                return _statusSources;
            }
            set
            {
                // A changed list can make the stored status source invalid, so StatusSource is
                // raised as well.
                if (SetArrayField<string>(ref _statusSources, value, "StatusSources"))
                    NotifyPropertyChanged("StatusSource");
            }
        }

        public string StatusSource
        {
            get
            {
                var src = _statusSource.Value;
                if (null != StatusSources && StatusSources.Contains(src)) return src;
                return string.Empty;
            }
            set
            {
                // Acts only on a new value present in StatusSources. The status row is cleared
                // first because it belongs to the old source, then the sources are refreshed with
                // true and the summaries are dropped so they rebuild.
                if (_statusSource.Value != value && null != StatusSources && StatusSources.Contains(value))
                {
                    _statusSource.Value = value;
                    StatusRow = -1;

                    UpdateSummarySources(true);

                    DataSetSummaries = null;
                }
            }
        }

        /// <summary>
        /// Pairs of status row ID and status variable name for the current status source.
        /// </summary>
        System.Tuple<long, string>[] _statusVarInfos = null;

        System.Tuple<long, string>[] StatusVarInfos
        {
            get { return _statusVarInfos; }
            set
            {
                // SetField compares the arrays by reference, so every new array raises the three
                // dependent properties.
                if (SetField<System.Tuple<long, string>[]>(ref _statusVarInfos, value, "StatusVarInfos"))
                {
                    NotifyPropertyChanged("StatusVariables");
                    NotifyPropertyChanged("StatusVariable");
                    NotifyPropertyChanged("StatusRow");
                }
            }
        }

        public string[] StatusVariables
        {
            get
            {
                UpdateSummarySources(false);
                return (from t in _statusVarInfos
                        select t.Item2).ToArray();
            }
        }

        public string StatusVariable
        {
            get
            {
                string var = string.Empty;
                var row = this.StatusRow;
                // -1 means no row and gives empty. A row missing from _statusVarInfos gives null
                // from FirstOrDefault.
                if (-1 != row)
                {
                    UpdateSummarySources(false);
                    if (null != _statusVarInfos)
                        var = (from t in _statusVarInfos
                               where t.Item1 == row
                               select t.Item2).FirstOrDefault();
                }
                return var;
            }
            set
            {
                // Null or empty clears the row. A name missing from _statusVarInfos makes First
                // throw InvalidOperationException.
                if (string.IsNullOrEmpty(value))
                {
                    this.StatusRow = -1; // clear monitoring variable
                    return;
                }

                UpdateSummarySources(false);

                if (null != _statusVarInfos)
                {
                    var row = (from t in _statusVarInfos
                               where t.Item2 == value
                               select t.Item1).First();
                    this.StatusRow = row;
                }
            }
        }

        public long StatusRow
        {
            get
            {
                long row;
                // The row is stored as text, and missing or unparsable text reads as -1. For
                // example, "42" gives 42 and "" gives -1.
                if (false == Int64.TryParse(_statusRow.Value, out row))
                    row = -1;
                return row;
            }
            protected set
            {
                if (StatusRow != value)
                {
                    // Any row other than -1 is stored as its decimal text. -1 removes the
                    // attribute row instead of storing text.
                    if (-1 != value)
                        _statusRow.Value = value.ToString();
                    else
                    {
                        // A separate context is created and disposed here, so only this deletion
                        // and its save go through it, not the shared Context.
                        using (var ctx = Connection.NewContext())
                        {
                            var appdataRow = (from obj in ctx.PetroSIM_Objects
                                              where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
                                              select obj).FirstOrDefault();

                            if (null != appdataRow)
                            {
                                var attributeRow = _getUMTSettingData(ctx, _statusRow.Name).FirstOrDefault();
                                if (null != attributeRow)
                                {
                                    appdataRow.PetroSIM_ObjectData.Remove(attributeRow);
                                    SaveAppSettingContext(ctx);
                                }
                            }
                        }
                    }

                    NotifyPropertyChanged("StatusRow");
                    NotifyPropertyChanged("StatusVariable");

                    // Summaries depend on the status row, so they are dropped to rebuild on the
                    // next read.
                    DataSetSummaries = null;
                }
            }
        }

        public DataSetVisibility DataSetVisibility
		{
			get
			{
				return _dataSetVisibility.Value;
			}
			set
			{
				_dataSetVisibility.Value = value;
			}
		}

		public string DataSetHiddenColumns
		{
			get
			{
				return _dataSetHiddenColumns.Value;
			}
			set
			{
				_dataSetHiddenColumns.Value = value;
			}
		}

        /// <summary>
        /// Determines what data sets to include on monitoring graph based on date ranges
        /// </summary>
		public DateRange TimeSeriesRange
        {
            get
            {
                return _timeSeriesRange;
            }
            private set
            {
                SetField<DateRange>(ref _timeSeriesRange, value, "TimeSeriesRange");
            }
        }

        public DateRangeStyle DateRangeStyle
        {
            get
            {
				// Writing these settings does not change _timeSeriesRange. Values flow only the
				// other way, from the range to these settings through DateRangeChanged.
				return _dateRangeStyle.Value;
            }
            set
            {
				_dateRangeStyle.Value = value;
            }
        }

        public int DateRangeInterval
        {
            get
            {
				return _dateRangeInterval.Value;
            }
            set
            {
				_dateRangeInterval.Value = value;
            }
        }

        public DateRangeUnit DateRangeUnit
        {
            get
            {
				return _dateRangeUnit.Value;
            }
            set
            {
				_dateRangeUnit.Value = value;
            }
        }

        public DateTime DateRangeCustomStart
        {
            get { return _dateRangeCustomStart.Value; }
            set{ _dateRangeCustomStart.Value = value; }
        }

        public DateTime DateRangeCustomEnd
        {
            get { return _dateRangeCustomEnd.Value; }
            set { _dateRangeCustomEnd.Value = value; }
        }

        public double MassBalanceWarningLevel
        {
            get
            {
                return _massBalanceWarningLevel.Value;
            }
            set
            {
                // Existing summaries get the new level in place and are not rebuilt. The level is
                // read back through the setting, so they get what storage returns.
                _massBalanceWarningLevel.Value = value;

                if (null != _dataSetSummaries)
                {
                    foreach (var smry in _dataSetSummaries)
                    {
                        smry.RawBalanceWarningLevel = MassBalanceWarningLevel;
                    }
                }
            }
        }

        public bool AutoWriteTags
        {
            get
            {
                return _autoWriteTags.Value;
            }
            set
            {
                _autoWriteTags.Value = value;
            }
        }

        public string PreferencesFilePath
        {
            get
            {
                return _preferencesFilePath.Value;
            }
            set
            {
                _preferencesFilePath.Value = value;
            }
        }

        public bool SaveCaseNamesWithLocalTime
        {
            get
            {
                return _saveCaseNamesWithLocalTime.Value;
            }
            set
            {
                _saveCaseNamesWithLocalTime.Value = value;
            }
        }

        public bool AllowIntraDayData
        {
            get
            {
                return _allowIntraDayData.Value;
            }
            set
            {
                _allowIntraDayData.Value = value;
            }
        }

        public bool ShouldPurgeHistory
        {
            get
            {
                return _shouldPurgeHistory.Value;
            }
            set
            {
                _shouldPurgeHistory.Value = value;
            }
        }

        public int HistoryInterval
        {
            get
            {
                return _historyInterval.Value;
            }
            set
            {
                _historyInterval.Value = value;
            }
        }

        public DateRangeUnit HistoryIntervalUnit
        {
            get
            {
                return _historyIntervalUnit.Value;
            }
            set
            {
                _historyIntervalUnit.Value = value;
            }
        }

        #endregion // UMTSettings

        #region Refresh

        /// <summary>
        /// Refresh client with possible new data from external source.
        /// </summary>
        public void Refresh()
		{
			// Forces the summary sources to reload from the database.
			UpdateSummarySources(true);
		}

        #endregion // Refresh

        #region DbSettings

        public PetroSIM_ObjectData[] DbSettings
        {
            get
            {
                if (null == _dbSettings)
                {
                    // Loaded once from the shared Context without taking _queryLock.
                    _dbSettings = _getDbSettingsQuery(Context).ToArray();
                    NotifyPropertyChanged("DbSettings");
                }
                return _dbSettings;
            }
            set
            {
                // Only null is accepted, to clear the cache; any non-null value is ignored.
                if (null == value && null != _dbSettings)
                {
                    _dbSettings = value;
                    NotifyPropertyChanged("DbSettings");
                }
            }
        }

		public System.Collections.ObjectModel.ObservableCollection<PetroSIM_ObjectData> EditDbSettings
		{
			get
			{
				// Nothing is built without a connection. The editable rows come from a new context
				// of their own, so edits stay separate from Context until ApplyDbSettingChanges
				// saves them.
				if (null == _editDbSettings
                 && null != Connection)
				{
					_editContext = Connection.NewContext();
					_editDbSettings = new System.Collections.ObjectModel.ObservableCollection<PetroSIM_ObjectData>(_getDbSettingsQuery(_editContext));
					_editDbSettings.CollectionChanged += DbSettingsCollectionChanged;
                    foreach (var dbs in _editDbSettings)
                    {
                        dbs.PropertyChanged += DbSettingChanged;
                    }
					NotifyPropertyChanged("EditDbSettings");
					// Reset after hooking the handlers, so a fresh copy starts unmodified.
					DbSettingsChanged = false;
				}
				return _editDbSettings;
			}
			set
			{
				// Only null is accepted. It disposes the edit context, which discards unsaved
				// edits, and unhooks every handler.
				if (null == value && null != _editDbSettings)
				{
					ClearEditSettings();
					NotifyPropertyChanged("EditDbSettings");
					DbSettingsChanged = false;
				}
			}
		}

        void ClearEditSettings()
        {
            if (null != _editContext)
            {
                _editContext.Dispose();
                _editContext = null;
            }
            if (null != _editDbSettings)
            {
                foreach (var dbs in _editDbSettings)
                {
                    dbs.PropertyChanged -= DbSettingChanged;
                }
                _editDbSettings.CollectionChanged -= DbSettingsCollectionChanged;
                _editDbSettings = null;
            }
        }

        public bool DbSettingsChanged
		{
			get
			{
				return _dbSettingsChanged;
			}
			set
			{
				if (SetField<bool>(ref _dbSettingsChanged, value, "DbSettingsChanged"))
                {
                    // Leaving the changed state drops the list of changed names.
                    if (false == _dbSettingsChanged)
                        _changedDbSettings = null;
                }
			}
		}

        void AddToChangedSettings(string settingName)
        {
            if (null == _changedDbSettings)
                _changedDbSettings = new List<string>();
            if (false == _changedDbSettings.Contains(settingName))
                _changedDbSettings.Add(settingName);
        }

		void DbSettingsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// New rows are attached to the Application Data object of the edit context and get its
			// IDs. Their names are not added to _changedDbSettings here, only when one of their
			// properties changes later.
			if (System.Collections.Specialized.NotifyCollectionChangedAction.Add == e.Action)
			{
				var appDataRow = (from obj in _editContext.PetroSIM_Objects
								  where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
								  select obj).FirstOrDefault();
				if (null != appDataRow)
				{
					foreach (PetroSIM_ObjectData newItem in e.NewItems)
					{
						newItem.CollectionID = ApplicationRootID;
						newItem.ObjectID = appDataRow.ObjectID;
						// A row with a number other than -32767, or with empty text, becomes
						// "ExtraData"; otherwise it becomes "String". For example, no number with
						// text "abc" gives "String".
						newItem.AttributeType = (null != newItem.AttributeValue && -32767 != newItem.AttributeValue.Value) || String.IsNullOrEmpty(newItem.AttributeTextValue) ? "ExtraData" : "String";
						newItem.OwnerObject = appDataRow.ObjectID;

						appDataRow.PetroSIM_ObjectData.Add(newItem);

						newItem.PropertyChanged += DbSettingChanged;

					}
				}
			}
			else if (System.Collections.Specialized.NotifyCollectionChangedAction.Remove == e.Action)
			{
				var appDataRow = (from obj in _editContext.PetroSIM_Objects
								  where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
								  select obj).FirstOrDefault();
				if (null != appDataRow)
				{
					foreach (PetroSIM_ObjectData oldItem in e.OldItems)
					{
						oldItem.PropertyChanged -= DbSettingChanged;
						appDataRow.PetroSIM_ObjectData.Remove(oldItem);
                        AddToChangedSettings(oldItem.Attribute);
					}
				}
			}

			// Every collection action, including replace, move and reset, marks the settings as
			// changed.
			DbSettingsChanged = true;
		}

		void DbSettingChanged(object sender, PropertyChangedEventArgs e)
		{
			var dbs = sender as PetroSIM_ObjectData;
			if (null != dbs)
			{
                // Same rule as for added rows: a number other than -32767, or empty text, gives
                // "ExtraData". For example, value 5 gives "ExtraData", and no value with text "x"
                // gives "String".
                bool isText = !dbs.AttributeValue.HasValue || dbs.AttributeValue.Value == -32767 ? String.IsNullOrEmpty(dbs.AttributeTextValue) : true;
                try
                {
                    // The handler is detached while AttributeType is set so that change does not
                    // re-enter this handler. finally reattaches it even if the setter throws.
                    dbs.PropertyChanged -= DbSettingChanged;
                    dbs.AttributeType = isText ? "ExtraData" : "String";
                }
                finally
                {
                    dbs.PropertyChanged += DbSettingChanged;
                }

				DbSettingsChanged = true;
                AddToChangedSettings(dbs.Attribute);
            }
		}

		public void ApplyDbSettingChanges()
		{
			if (DbSettingsChanged)
			{
				var settingNames = _changedDbSettings;
				// An exception from the save propagates before the flag is reset, so the edits
				// stay pending.
				SaveAppSettingContext(_editContext);

                try
                {
                    // When the status source changed, its own and the status row's notifications
                    // are skipped, and a single forced UpdateSummarySources covers them.
                    var statusSourceChanged = settingNames.Any(s => s == _statusSource.Name);
                    foreach (var settingName in settingNames)
                    {
                        if (statusSourceChanged && (settingName == _statusSource.Name || settingName == _statusRow.Name)) continue;

                        var setting = (from s in _registeredSettings
                                       where s.Name == settingName
                                       select s).FirstOrDefault();
                        // Each changed setting is re-announced with its current value through the
                        // same path the setting monitor uses.
                        if (null != setting)
                            AppSettingChanged(setting.Name, setting.BoxedValue);
                    }

                    if (statusSourceChanged)
                        UpdateSummarySources(true);
                }
                catch (Exception)
                {  }                               

				DbSettingsChanged = false;
			}
		}

		public void CancelDbSettingChanges()
		{
			if (DbSettingsChanged)
				this.EditDbSettings = null;
		}
		#endregion // EditDbSettings

		#region Annotations

		public System.Collections.ObjectModel.ObservableCollection<AppAnnotation> EditAnnotations
		{
			get
			{
				if (null == _editAnnotations)
				{
					// Built from Annotations, which loads them if needed. The flag is reset after
					// the handlers are attached.
					_editAnnotations = new System.Collections.ObjectModel.ObservableCollection<AppAnnotation>(Annotations);
					_editAnnotations.CollectionChanged += AnnotationsCollectionChanged;
					foreach (var annotation in _editAnnotations)
					{
						annotation.PropertyChanged += AnnotationChanged;
					}
					NotifyPropertyChanged("EditAnnotations");
					AnnotationsChanged = false;
				}
				return _editAnnotations;
			}
			set
			{
				if (null == value && null != _editAnnotations)
				{
					ClearEditAnnotations();
					NotifyPropertyChanged("EditAnnotations");
					AnnotationsChanged = false;
				}
			}
		}

		void ClearEditAnnotations()
		{
			if (null != _editAnnotations)
			{
				foreach (var annotation in _editAnnotations)
				{
					annotation.PropertyChanged -= AnnotationChanged;
				}
				_editAnnotations.CollectionChanged -= AnnotationsCollectionChanged;
				_editAnnotations = null;
			}
		}

		public bool AnnotationsChanged
		{
			get
			{
				return _annotationsChanged;
			}
			set
			{
				SetField<bool>(ref _annotationsChanged, value, "AnnotationsChanged");
			}
		}

		void AnnotationsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (System.Collections.Specialized.NotifyCollectionChangedAction.Add == e.Action)
			{
				foreach (AppAnnotation annotation in e.NewItems)
				{
					//Set the default time stamp to now
					var now = System.DateTime.Now;
					// New annotations are stamped with the current local hour, truncated. For
					// example, 14:37 today becomes 14:00 today.
					annotation.Timestamp = now.Date + System.TimeSpan.FromHours(now.TimeOfDay.Hours);

					annotation.PropertyChanged += AnnotationChanged;
				}
			}
			else if (System.Collections.Specialized.NotifyCollectionChangedAction.Remove == e.Action)
			{
				foreach (AppAnnotation annotation in e.OldItems)
				{
					annotation.PropertyChanged -= AnnotationChanged;
				}
			}

			AnnotationsChanged = true;
		}

		void AnnotationChanged(object sender, PropertyChangedEventArgs e)
		{
			AnnotationsChanged = true;
		}

		public void ApplyAnnotationChanges()
		{
			if (AnnotationsChanged)
			{
				// Saves through AppAnnotation with this instance as the source; the flag clears
				// only if the save returns normally.
				AppAnnotation.SaveAnnotations(this);

				AnnotationsChanged = false;
			}
		}

		public void CancelAnnotationChanges()
		{
			if (AnnotationsChanged)
				this.EditAnnotations = null;
		}

		#endregion // Annotations

		#region Time Series

		public PetroSIM_Collections BaseCase
        {
            get
            {
				// The pause makes the setter's notifications fire when the using block ends, after
				// _queryLock has been released.
				if (null == Connection) return null;

				using (new PausePropertyChanged(this))
				{
					lock (_queryLock)
					{
						if (null == _baseCase)
						{
							// The query returns the base case ID for this application and type. An
							// empty table gives ID 0, which matches nothing, so _baseCase stays
							// null and the next read queries again.
							var tbl = Connection.ExecuteEmbeddedQuery("UMTBaseCase", ApplicationRootID, BASECASE_TYPE);
							if (null != tbl)
							{
								var collId = (from r in tbl.AsEnumerable() select r.GetLongValue(0)).FirstOrDefault();
								var query = from coll in Context.PetroSIM_Collections where coll.CollectionID == collId select coll;
								BaseCase = query.FirstOrDefault();
							}
						}
					}
				}
                return _baseCase;
            }
            private set
            {
                if (_baseCase != value)
                {
                    _baseCase = value;
                    NotifyPropertyChanged("BaseCase");
                    // Re-checked because a handler of the BaseCase notification may already have
                    // replaced the value. The follow-up work runs only if it still holds.
                    if (_baseCase == value)
                    {
                        // Only clear SampleHistDBs once we know we are done with old ones
                        SampleHistDBs = null;

                        // Notify other monitoring UI components now that we have info about this new case
                        NotifyPropertyChanged("IsHxMonitor");
                        NotifyPropertyChanged("ReportTemplateNames");
                        NotifyPropertyChanged("ReportTemplates");
                        NotifyPropertyChanged("ActiveReports");
                    }
                }
            }
        }

		public NORVOTOR.Data.PSEntities.PetroSIM_Collections GetBaseCaseByType(string caseType = BASECASE_TYPE)
		{
			// Only the default type goes through the cached BaseCase. Other types are queried on
			// each call and not cached.
			if (BASECASE_TYPE == caseType)
				return BaseCase;
			if (null == Connection)
				return null;
			lock (_queryLock)
			{
				var tbl = Connection.ExecuteEmbeddedQuery("UMTBaseCase", ApplicationRootID, caseType);
				if (null != tbl)
				{
					var collId = (from r in tbl.AsEnumerable() select r.GetLongValue(0)).FirstOrDefault();
					var query = from coll in Context.PetroSIM_Collections where coll.CollectionID == collId select coll;
					return query.FirstOrDefault();
				}
			}
			return null;
		}

        /// <summary>
        /// Gets a value whether this instance has computed <see cref="DataSetSummary"/> objects
        /// </summary>
        public bool HasDataSetSummaries
        {
            get
            {
                // Does not trigger a build.
                return null != _dataSetSummaries;
            }
        }

        /// <summary>
        /// Gets an instance of the <see cref="DataSetSummary"/> class needed to compute aggregate statistics
        /// for each data set in the time series
        /// </summary>
        public DataSetSummary[] DataSetSummaries
        {
            get
            {
                if (null == _dataSetSummaries)
                {
                    // Built lazily from this instance's current state on the first read after a
                    // clear.
                    _dataSetSummaries = DataSetSummary.CreateFor(this);
                    NotifyPropertyChanged("DataSetSummaries");
                    NotifyPropertyChanged("HasDataSetSummaries");
                }
                return _dataSetSummaries;
            }
            set
            {
                // Only null↔non-null changes are allowed. Null over null is a no-op, and a
                // non-null value over a non-null one throws.
                if(null != _dataSetSummaries || null != value) // Allow setting null only
                {
                    if((null==_dataSetSummaries&&null!=value) || (null!=_dataSetSummaries&&null==value))
                    {
                        _dataSetSummaries = value;
                        NotifyPropertyChanged("DataSetSummaries");
                        NotifyPropertyChanged("HasDataSetSummaries");
                    }
                    else
                        throw new InvalidOperationException("DataSetSummaries is being set to unexpected value.");
                }
            }
        }

        public NORVOTOR.Data.PSEntities.PetroSIM_Collections[] TimeSeries
        {
            get
            {
                for (bool sleep = false; ;)
                {
                    lock(_updateLock)
                    {
                        // Another caller is loading, so this one waits 100 ms outside the lock and
                        // checks again. An empty cache is claimed by setting IsUpdating, and a
                        // filled cache is returned directly.
                        if (IsUpdating)
                            sleep = true; // Sleep after releasing lock in order to allow another worker on our monitoring thread to complete
                        else if (null == _timeSeries)
                        {
                            IsUpdating = true;
                            break;
                        }
                        else
                        {
                            sleep = false;
                            break;
                        }
                    }

                    if (sleep)
                        Thread.Sleep(100);
                }
                
                var newData = false;
                lock(_queryLock)
                {
                    if (null == _timeSeries)
                    {
                        try
                        {
                            // On failure IsUpdating is cleared before rethrowing, so waiting
                            // readers stop polling.
                            _timeSeries = GetTimeSeriesImpl(_timeSeriesRange, DataSetVisibility);
                        }
                        catch
                        {
                            IsUpdating = false;
                            throw;
                        }
                        newData = true;
                    }
                }
                if (newData)
                {
                    IsUpdating = false;
                    NotifyPropertyChanged("TimeSeries");
                    // Post-load work runs outside _queryLock: the notification, the intra-day
                    // check and, in Bulk mode, an immediate summary build.
                    HasIntraDayData = GetHasIntraDayData(_timeSeries);

                    if (_updateMode.Has(Monitoring.UpdateMode.Bulk))
                        _ = DataSetSummaries;
                }
                return _timeSeries;
            }
            private set
            {
                if(null != _timeSeries || null != value) // Allow setting null only
                {
                    // Only null↔non-null changes are allowed. Clearing also clears
                    // DataSetSummaries and TimeBoundaries, which derive from the series.
                    if((null==_timeSeries&&null!=value) || (null!=_timeSeries&&null==value))
                    {
                        _timeSeries = value;
                        NotifyPropertyChanged("TimeSeries");
                        DataSetSummaries = null;
                        TimeBoundaries = null;
                    }
                    else
                        throw new InvalidOperationException("TimeSeries is being set to unexpected value.");
                }
            }
        }

        /// <summary>
        /// Gets a time series of all data sets known for this monitoring application
        /// </summary>
        /// <returns></returns>
        public NORVOTOR.Data.PSEntities.PetroSIM_Collections[] GetFullHistory()
        {
            if(null == _fullHistory)
            {
                // AllAvailable with visibility All, so nothing is filtered. The result is cached
                // until ResetProperties.
                var fullRange = new DateRange() { Style = DateRangeStyle.AllAvailable };
                lock(_queryLock)
                {
                    _fullHistory = GetTimeSeriesImpl(fullRange, DataSetVisibility.All);
                }
            }
            return _fullHistory;
        }

        /// <summary>
        /// Gets a time series of data sets between specific start and end dates
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public NORVOTOR.Data.PSEntities.PetroSIM_Collections[] GetTimeSeries(DateTime startTime, DateTime endTime)
        {
			var tsRange = new DateRange(startTime, endTime);
			// Not cached: each call queries again.
			return GetTimeSeries(tsRange);
        }

		/// <summary>
		/// Gets a time series of data sets by date range
		/// </summary>
		/// <returns></returns>
		public NORVOTOR.Data.PSEntities.PetroSIM_Collections[] GetTimeSeries(DateRange timeSeriesRange)
		{
			return GetTimeSeries(timeSeriesRange, DataSetVisibility);
		}

		/// <summary>
		/// Gets a time series of data sets by date range and data set visibility
		/// </summary>
		/// <returns></returns>
		public NORVOTOR.Data.PSEntities.PetroSIM_Collections[] GetTimeSeries(DateRange timeSeriesRange, DataSetVisibility dataSetVisibility)
		{
			lock (_queryLock)
			{
				return GetTimeSeriesImpl(timeSeriesRange, dataSetVisibility);
			}
		}

		private NORVOTOR.Data.PSEntities.PetroSIM_Collections[] GetTimeSeriesImpl(DateRange timeSeriesRange, DataSetVisibility dataSetVisibility)
		{
			PetroSIM_Collections[] timeSeries = null;
			System.Data.DataTable collIdsTable = null;
			// Without an application the result is an empty array. AllAvailable uses the unbounded
			// query; other styles pass their effective start and end as UTC ODBC canonical text.
			if (ApplicationRootID > 0)
			{
				if (DateRangeStyle.AllAvailable == timeSeriesRange.Style)
				{
					collIdsTable = Connection.ExecuteEmbeddedQuery("UMTTimeSeries", ApplicationRootID);
				}
				else
				{
					var startDate = timeSeriesRange.GetEffectiveStartDate();
					var endDate = timeSeriesRange.GetEffectiveEndDate();
					// A start later than the end gives no query and an empty array.
					if (startDate <= endDate)
					{
						var startTime = startDate.ToUniversalTime().GetODBCCanonical();
						var endTime = endDate.ToUniversalTime().GetODBCCanonical();

						collIdsTable = Connection.ExecuteEmbeddedQuery("UMTTimeSeriesInRange", ApplicationRootID, startTime, endTime);
					}
				}
			}
			if (null != collIdsTable)
			{
				var collIds = collIdsTable.AsEnumerable().Select(r => r.GetLongValue(0));
				// Results are ordered by SampleDate. Callers expect the caller to hold _queryLock
				// while Context is used.
				timeSeries = (from coll in Context.PetroSIM_Collections where collIds.Contains(coll.CollectionID) orderby coll.SampleDate select coll).ToArray();
			}
			else
			{
				timeSeries = new PetroSIM_Collections[0];
			}

			if (null != timeSeries && 0 < timeSeries.Length)
			{
				// ApprovedAndMyPending keeps approved sets plus those whose Author equals the
				// current user name. Approved keeps only approved sets. Any other value keeps
				// every set.
				if (DataSetVisibility.ApprovedAndMyPending == dataSetVisibility)
				{
					var author = WindowsFunctions.GetUserName();
					timeSeries = timeSeries.Where(c => c.IsApproved() || c.Author == author).ToArray();
				}
				else if (DataSetVisibility.Approved == dataSetVisibility)
				{
					timeSeries = timeSeries.Where(c => c.IsApproved()).ToArray();
				}
			}

			return timeSeries;
		}
        #endregion // Time Series

        #region TimeBoundaries

        public AppTimeBoundary[] TimeBoundaries
        {
            get
            {
				bool changed = false;
                if (null != Connection)
                {
					// TimeSeries is read before _queryLock is taken, because it does its own
					// locking and waiting.
					var timeSeries = TimeSeries;
					lock (_queryLock)
					{
						if(null == _timeBoundaries)
						{
							var ids = timeSeries.Select(c => c.CollectionID);
							if (ids.Any())
							{
								// The IDs are joined by ArrayFunctions.ToString, wrapped at 100
								// characters, and continuation lines are indented before being
								// passed to the "UMTSORDates" query.
								var idsStr = ArrayFunctions.ToString(ids).WrapString(100).Replace(Environment.NewLine, Environment.NewLine + "      ");
								var query = Connection.ExecuteEmbeddedArray<string>("UMTSORDates", idsStr);
								// Each returned date is parsed as UTC and unparsable entries are
								// skipped. Each remaining date becomes a "Start of run" boundary.
								_timeBoundaries = query
								  .Select(sorDate => sorDate.TryGetDate(DateTimeStyles.AssumeUniversal))
								  .Where(dt => dt.HasValue)
								  .Select(dt => new AppTimeBoundary("Start of run", "Start of run", dt.Value))
								  .ToArray();
							}
							else
							{
								// An empty series gives an empty array rather than null, so it is
								// not queried again until cleared.
								_timeBoundaries = new AppTimeBoundary[0];
							}
							changed = true;
						}
					}
                }
				if(changed)
					NotifyPropertyChanged("TimeBoundaries");
				return _timeBoundaries;
            }
            private set
            {
                // Only null↔non-null changes are allowed; any other assignment throws.
                if (null != _timeBoundaries || null != value) // Allow setting null only
                {
                    if ((null == _timeBoundaries && null != value) || (null != _timeBoundaries && null == value))
                    {
                        _timeBoundaries = value;
                        NotifyPropertyChanged("TimeBoundaries");
                    }
                    else
                        throw new InvalidOperationException("TimeBoundaries is being set to unexpected value.");
                }
            }
        }

        #endregion // TimeBoundaries

        #region Annotations

        public AppAnnotation[] Annotations
        {
            get
            {
				bool changed = false;
				// Without a connection an unloaded value stays null.
				if (null != Connection && null == _annotations)
				{
					_annotations = AppAnnotation.GetAnnotations(this);
					changed = true;
				}
				if (changed)
					NotifyPropertyChanged("Annotations");
                return _annotations;
            }
            private set
            {
                // Only null↔non-null changes are allowed; any other assignment throws.
                if (null != _annotations || null != value) // Allow setting null only
                {
                    if ((null == _annotations && null != value) || (null != _annotations && null == value))
                    {
                        _annotations = value;
						NotifyPropertyChanged("Annotations");
					}
                    else
                        throw new InvalidOperationException("Annotations is being set to unexpected value.");
                }
            }
        }

        #endregion // Annotations

        /// <summary>
        /// Gets a flag indicating whether the data sets contains two or more data sets from the same day
        /// </summary>
        public bool HasIntraDayData
        {
            get { return _hasIntraDayData; }
            private set
            {
                SetField<bool>(ref _hasIntraDayData, value, "HasIntraDayData");
            }
        }

        bool GetHasIntraDayData(IEnumerable<PetroSIM_Collections> colls)
        {
            // Fewer than two sets can never share a day.
            if (null == colls || colls.Count() < 2) return false;

            // Sample dates are parsed as UTC, converted to local time and grouped by local
            // calendar day; unparsable dates are skipped. For example, sets at 06:00 and 18:00
            // local on the same day give true.
            return (from c in colls
                    where c.SampleDate.TryGetDate(DateTimeStyles.AssumeUniversal).HasValue
                    select c.SampleDate.TryGetDate(DateTimeStyles.AssumeUniversal).Value.ToLocalTime())
                    .GroupBy(dt => dt.Date, dt => dt.TimeOfDay)
                    .Any(g => g.Count() > 1);
        }

        protected bool IsDateEquivalentTo(DateTime source, DateTime target)
        {
            // When intra-day data is allowed, the exact times must match. Otherwise the day
            // comparison of IsDayEquivalentTo is used.
            if (AllowIntraDayData)
                return source == target;

            return source.IsDayEquivalentTo(target);
        }

        protected bool IsDateOlderThan(DateTime source, DateTime target)
        {
            // For example, 09:00 against 17:00 on the same day counts as older only when intra-day
            // data is allowed. Without it, only earlier calendar days are older.
            if (AllowIntraDayData)
                return source < target;

            return source.Date < target.Date;
        }

        protected bool IsDateNewerThan(DateTime source, DateTime target)
        {
            // Mirror of IsDateOlderThan: same-day later times count as newer only when intra-day
            // data is allowed.
            if (AllowIntraDayData)
                return source > target;

            return source.Date > target.Date;
        }

        /// <summary>
        /// Attempts to find the PetroSIM case that matches the time stamp
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="defaultIfNotFound"></param>
        /// <param name="searchEntireTimeSeries">Set to true to look in the full history rather than <see cref="TimeSeries"/></param>
        /// <returns></returns>
		public PetroSIM_Collections FindDataSet(DateTime timeStamp, bool defaultIfNotFound = false, bool searchEntireTimeSeries = false)
		{
			var tSeries = searchEntireTimeSeries ? GetFullHistory() : TimeSeries;
			PetroSIM_Collections endMatch = null;

			timeStamp = timeStamp.MakeLocalIfUnspecified();
			// A UTC time stamp is matched as text against the start of SampleDate, to the second
			// or to the day depending on AllowIntraDayData. Other kinds are compared as parsed
			// dates through IsDateEquivalentTo.
			if (timeStamp.Kind == DateTimeKind.Utc)
			{
				var dateTimeFmt = AllowIntraDayData ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd";
				var endDate = timeStamp.ToString(dateTimeFmt);
				endMatch = tSeries.Where(c => c.SampleDate.StartsWith(endDate)).FirstOrDefault();
			}
			else
			{
				var dated = tSeries.Select(c => new { TimeStamp = c.SampleDate.TryGetDate(DateTimeStyles.AssumeUniversal), Collection = c });
				// The first match in series order, which is ascending SampleDate, wins.
				var match = dated.Where(a => a.TimeStamp.HasValue && IsDateEquivalentTo(a.TimeStamp.Value, timeStamp)).FirstOrDefault();
				if (null != match)
				{
					endMatch = match.Collection;
				}
			}

			if (null == endMatch && defaultIfNotFound)
			{
				// With no match, the last set in the series is used, or null when the series is
				// empty.
				endMatch = tSeries.LastOrDefault();
			}

			return endMatch;
		}

		protected void PurgeHistory()
		{
			// Runs only when the ShouldPurgeHistory setting is on, and returns early for an empty
			// history or an unparsable newest date.
			if (!ShouldPurgeHistory)
				return;

            var history = GetFullHistory();
            if (null == history || 0 == history.Length) return;

            // Takes the greatest SampleDate string and parses it as UTC.
            var dated = history.Select(coll => coll.SampleDate).Max().TryGetDate(DateTimeStyles.AssumeUniversal);
            if (false == dated.HasValue) return;

			// For example, with the defaults of 2 and Years, the cutoff is two years before the
			// newest sample. When intra-day data is off, sets on the cutoff day itself are kept.
			var purgeDate = dated.Value.AddInterval(-HistoryInterval, HistoryIntervalUnit);
            var idsToDelete = (from c in history
                               let dt = c.SampleDate.TryGetDate(DateTimeStyles.AssumeUniversal)
                               where dt.HasValue && IsDateOlderThan(dt.Value, purgeDate)
                               select c.CollectionID).ToArray();

			Connection.DeleteCollections(idsToDelete);
		}

		protected long[] GetBaseCaseHierarchy(string baseCaseType)
		{
			if (null != Connection)
			{
				// Runs on Connection rather than Context, so no _queryLock is taken. Without a
				// connection or result table the result is an empty array.
				var tbl = Connection.ExecuteEmbeddedQuery("UMTBaseCaseHierarchy", ApplicationRootID, baseCaseType);
				if (null != tbl)
				{
					return tbl.AsEnumerable().Select(r => r.GetLongValue(0)).ToArray();
				}
			}
			return new long[0];
		}

		public long GetDataRecObjectID(long collId)
		{
			long dataRecObjectId = 0;

			if (null != Connection)
			{
				lock (_queryLock)
				{
					var objCtx = MonitoringExtensions.GetDataRecObject(Context, collId, this);
					// 0 means no connection or no data reconciliation object found.
					dataRecObjectId = (null != objCtx) ? objCtx.ObjectID : 0;
				}
			}
			return dataRecObjectId;
		}


        #region Reporting

        public string[] ReportTemplateNames
        {
            get
            {
                var baseCase = BaseCase;
                if (null == baseCase) return new string[0];

                lock (_queryLock)
                {
                    return baseCase.ReportTemplateNames;
                }
            }
        }

        public DbReportTemplate[] ReportTemplates
        {
            get
            {
                var baseCase = BaseCase;
                if (null == baseCase) return new DbReportTemplate[0];

                lock (_queryLock)
                {
                    return baseCase.ReportTemplates;
                }
            }
        }

        public string[] ActiveReports
        {
            get
            {
                if (null == Connection) return new string[0];

                var tsReports = new SortedDictionary<int, string>();
                lock (_queryLock)
                {
                    // Reads the "HistoryReportView<N>" rows, leaving out the "END" terminator row,
                    // in text order.
                    var appData = from o in Context.PetroSIM_Objects
                                  from od in o.PetroSIM_ObjectData
                                  where o.CollectionID == ApplicationRootID && o.ObjectName == "Application Data" && od.Attribute.StartsWith("HistoryReportView") && od.AttributeTextValue != "END"
                                  orderby od.AttributeTextValue
                                  select new { od.Attribute, od.AttributeTextValue };

                    foreach (var a in appData.AsEnumerable())
                    {
                        int number;
                        // The number starts after the 17-character "HistoryReportView" prefix, so
                        // the SortedDictionary orders reports by N. For example, View2="B" and
                        // View0="A" give ["A","B"]; when N repeats, the last row read wins.
                        if (a.Attribute.Length >= 18 && Int32.TryParse(a.Attribute.Substring(17), out number))
                        {
                            if (tsReports.ContainsKey(number))
                                tsReports[number] = a.AttributeTextValue;
                            else
                                tsReports.Add(number, a.AttributeTextValue);
                        }
                    }
                }
                return tsReports.Values.ToArray();
            }
            set
            {
				// Requires save rights on the application, and throws before any change is made.
				if (!Connection.CanSaveCollection(ApplicationRoot))
					throw new UnauthorizedAccessException("User has insufficient permissions to change application settings");

				using (new PausePropertyChanged(this))
				{
					lock (_queryLock)
					{
						var appDataRow = (from obj in Context.PetroSIM_Objects
										  where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
										  select obj).FirstOrDefault();
						if (null != appDataRow)
						{
							// Every old report row is removed first, so the new list fully
							// replaces the old one.
							foreach (var oldRow in appDataRow.PetroSIM_ObjectData.Where(od => od.Attribute.StartsWith("HistoryReportView")).ToArray())
								appDataRow.PetroSIM_ObjectData.Remove(oldRow);

							if (0 != value.Length)
							{
								var reports = value.ToList();
								// The list is numbered from 0 and ends with "END". For example,
								// ["A","B"] is stored as View0=A, View1=B, View2=END. An empty
								// array leaves no rows, and the save still runs.
								if (reports.Last() != "END")
									reports.Add("END");

								int ai = 0;
								foreach (var report in reports)
								{
									var fullAttr = "HistoryReportView" + ai++;
									appDataRow.PetroSIM_ObjectData.Add(new PetroSIM_ObjectData
									   {
										   CollectionID = ApplicationRootID,
										   ObjectID = appDataRow.ObjectID,
										   Attribute = fullAttr,
										   AttributeType = "String",
										   AttributeValue = -32767,
										   AttributeTextValue = report,
										   OwnerObject = appDataRow.ObjectID
									   });
								}
							}
							SaveAppSettingContext(Context);
						}
					}
				}
            }
        }

        #endregion // Reporting

		public bool EnableSampleHistIntegration
		{
			get
			{
				return _enableSampleHistIntegration.Value;
			}
			set
			{
				// The registry setting notifies for this property, and the sample-history
				// properties are raised as well because their availability depends on it.
				_enableSampleHistIntegration.Value = value;
				NotifyPropertyChanged("SampleHistDBs");
				NotifyPropertyChanged("HasSampleHistDBs");
			}
		}

		public bool UseSampleHistDates
		{
			get
			{
				return _useSampleHistDates;
			}
			set
			{
				// A plain field with no change check, so every assignment notifies; ReadyToPrepare
				// is raised as well.
				_useSampleHistDates = value;
				NotifyPropertyChanged("UseSampleHistDates");
				NotifyPropertyChanged("ReadyToPrepare");
			}
		}

        protected string[] SampleHistDBs
        {
            get
            {
                return _sampleHistDBs;
            }
            private set
            {
                // No equality check, so every assignment notifies.
                _sampleHistDBs = value;
                NotifyPropertyChanged("SampleHistDBs");
                NotifyPropertyChanged("HasSampleHistDBs");
            }
        }

        public bool HasSampleHistDBs
        {
            get
            {
                // True only for a non-null, non-empty list.
                return null != SampleHistDBs && 0 < SampleHistDBs.Length;
            }
        }

        public DateTime EarliestDataSet
        {
            get
            {
                if (DateTime.MaxValue == _earliestDataSet && 0 < ApplicationRootID)
                    EvaluateDateRange();
                return _earliestDataSet;
            }
            private set
            {
                // Assigning MaxValue while an application is set re-queries the range instead of
                // storing it.
                if (DateTime.MaxValue == value && 0 < ApplicationRootID)
                    EvaluateDateRange();
                else
                    SetField<DateTime>(ref _earliestDataSet, value, "EarliestDataSet");
            }
        }

        public DateTime LatestDataSet
        {
            get
            {
                if (DateTime.MinValue == _latestDataSet && 0 < ApplicationRootID)
                    EvaluateDateRange();
                return _latestDataSet;
            }
            private set
            {
                // Assigning MinValue while an application is set re-queries the range.
                // ResetProperties relies on this to load the range of a new root.
                if (DateTime.MinValue == value && 0 < ApplicationRootID)
                    EvaluateDateRange();
                else
                    SetField<DateTime>(ref _latestDataSet, value, "LatestDataSet");
            }
        }

        void EvaluateDateRange()
        {
            if (null == Connection) return;

            var earliest = DateTime.MaxValue;
            var latest = DateTime.MinValue;
            // Runs through ThreadSafeExecute on Connection, not Context, so no _queryLock is
            // taken. Column 0 of the first row is the earliest date and column 1 the latest, both
            // parsed as UTC.
            var query = Connection.GetEmbeddedQuery("UMTDateRange", ApplicationRootID);
            var tbl = Connection.ThreadSafeExecute(query).GetDataTable();
            if (null != tbl && 1 <= tbl.Rows.Count && 2 <= tbl.Columns.Count)
            {
                var dt = tbl.Rows[0].GetStringValue(0).TryGetDate(DateTimeStyles.AssumeUniversal);
                if (dt.HasValue)
                    earliest = dt.Value;

                dt = tbl.Rows[0].GetStringValue(1).TryGetDate(DateTimeStyles.AssumeUniversal);
                if (dt.HasValue)
                    latest = dt.Value;
            }

            // Missing or unparsable values leave MaxValue and MinValue, meaning "no data", and
            // only changed values notify.
            if (!EqualityComparer<DateTime>.Default.Equals(_earliestDataSet, earliest))
            {
                _earliestDataSet = earliest;
                NotifyPropertyChanged("EarliestDataSet");
            }

            if (!EqualityComparer<DateTime>.Default.Equals(_latestDataSet, latest))
            {
                _latestDataSet = latest;
                NotifyPropertyChanged("LatestDataSet");

                if (null != _timeSeriesRange)
                {
                    try
                    {
                        // DateRangeChanged is detached while PriorTo moves, so the new anchor is
                        // not written to the user settings and does not clear the series. finally
                        // reattaches it.
                        _timeSeriesRange.EffectiveRangeChanged -= DateRangeChanged;

                        if (DateTime.MinValue == _latestDataSet)
                            _timeSeriesRange.PriorTo = DateTime.MinValue;
                        else
                            _timeSeriesRange.PriorTo = _latestDataSet;
                    }
                    finally
                    {
                        _timeSeriesRange.EffectiveRangeChanged += DateRangeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets a flags that define this object's update behavior
        /// </summary>
        public UpdateMode UpdateMode
        {
            get
            {
                return _updateMode.EnumValue;
            }
            set
            {
                // The enum is stored as a BitMask so the Has checks can test single flags.
                SetField<BitMask<UpdateMode>>(ref _updateMode, (BitMask<UpdateMode>)value, "UpdateMode");
            }
        }

        public bool IsUpdating
        {
            get
            {
                return _isUpdating;
            }
            set
            {
                // Written under _updateLock, the lock the TimeSeries getter uses to read it. The
                // notification is raised after the lock is released.
                if(value != _isUpdating)
                {
                    lock(_updateLock)
                    {
                        _isUpdating = value;
                    }

                    NotifyPropertyChanged("IsUpdating");
                }
            }
        }

        /// <summary>
        /// Resets non-persistent/cross-cutting properties when <see cref="Connection"/> or <see cref="ApplicationRoot"/> have changed
        /// </summary>
        virtual protected void ResetProperties()
        {
            // Goes first: the setter's MinValue case reloads the date range for the current root
            // and moves the time series anchor.
            LatestDataSet = DateTime.MinValue;
            BaseCase = null;
            // Each clear goes through its setter, so bound views are notified. Clearing TimeSeries
            // also clears summaries and time boundaries.
            TimeSeries = null;
            DbSettings = null;
			EditDbSettings = null;
            Annotations = null;
            EditAnnotations = null;
            _cachedUMTSettingData = null;
            _fullHistory = null;

            NotifyPropertyChanged("IsAppWriter");
            NotifyPropertyChanged("IsAppReader");
            NotifyPropertyChanged("IsDataSetWriter");

            if (null != _registeredSettings)
            {
                // Only objects whose runtime type is AppDbSetting<T> count. Their values come from
                // the new root's rows, so each of their properties is raised again.
                var dbSettingNames = (from rs in _registeredSettings
                                      where rs.GetType().IsGenericType && rs.GetType().GetGenericTypeDefinition() == typeof(AppDbSetting<>)
                                      select rs.PropertyName).ToArray();
                foreach (var propNames in dbSettingNames)
                    NotifyPropertyChanged(propNames);
            }
        }

        public DbObjectData GetUMTSettingData(string attribute)
        {
            if (null == _cachedUMTSettingData)
            {
                // Every registered database setting is loaded in one query on the first call.
                // After that, lookups run against the in-memory snapshot until ResetProperties
                // clears it.
                var allDbSettings = (from a in _registeredSettings
                                     where a.GetType().IsGenericType && a.GetType().GetGenericTypeDefinition() == typeof(AppDbSetting<>)
                                     select a.Name).ToArray();
                lock (_queryLock)
                {
                    var cache = from o in Context.PetroSIM_Objects
                                join od in Context.PetroSIM_ObjectData on o.ObjectID equals od.ObjectID
                                where o.CollectionID == ApplicationRootID
                                 && o.ObjectName == "Application Data"
                                 && allDbSettings.Contains(od.Attribute)
                                select new
                                {
                                    Attribute = od.Attribute,
                                    AttributeType = od.AttributeType,
                                    AttributeValue = od.AttributeValue,
                                    AttributeTextValue = od.AttributeTextValue,
                                    AttributeUOM = od.AttributeUOM
                                };
                    // AsEnumerable moves the rest to memory, so DbObjectData objects are created
                    // on the client, not in the query.
                    var cachedUMTSettingData = from a in cache.AsEnumerable()
                                               select new DbObjectData
                                               {
                                                   CollectionID = this.ApplicationRootID,
                                                   Attribute = a.Attribute,
                                                   AttributeType = a.AttributeType,
                                                   Value = a.AttributeValue,
                                                   TextValue = a.AttributeTextValue,
                                                   Units = a.AttributeUOM
                                               };
                    _cachedUMTSettingData = cachedUMTSettingData.ToArray();
                }
            }
            // Null when no row has this attribute, including for any name that is not a registered
            // AppDbSetting.
            return _cachedUMTSettingData.Where(od => od.Attribute == attribute).FirstOrDefault();
        }

        public string GetTextUMTSetting(string attribute)
        {
            var dbData = GetUMTSettingData(attribute);
            if (null != dbData)
            {
                return dbData.TextValue;
            }
            return String.Empty;
        }

        public int GetIntUMTSetting(string attribute)
        {
            var dbData = GetUMTSettingData(attribute);
            if (null != dbData)
            {
                if (dbData.Value.HasValue)
                {
                    // Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.7 gives 4. A value
                    // out of int range throws and is absorbed here.
                    try { return Convert.ToInt32(dbData.Value.Value); }
                    catch { }
                }
            }
            // -32767 is returned when there is no row, no number or a failed conversion.
            return -32767;
        }

        public double GetDoubleUMTSetting(string attribute)
        {
            var dbData = GetUMTSettingData(attribute);
            if (null != dbData)
            {
                if (dbData.Value.HasValue)
                {
                    return dbData.Value.Value;
                }
            }
            // -32767 is returned when there is no row or no number.
            return -32767;
        }

        public T GetUMTSetting<T>(string attribute)
        {
            return GetUMTSetting<T>(attribute, default(T));
        }

        public T GetUMTSetting<T>(string attribute, T defaultValue)
        {
            var dbData = GetUMTSettingData(attribute);
            // A missing row gives the caller's default; a row that is present is always converted.
            if (null == dbData) return defaultValue;

            if (typeof(T) == typeof(string))
            {
                return (T)(object)dbData.TextValue;
            }

            if (typeof(T) == typeof(DateTime))
            {
                // Text that does not parse gives DateTime.MinValue, not defaultValue.
                var dt = ((string)(object)dbData.TextValue).TryGetDate(DateTimeStyles.AssumeUniversal);
                return (T)(object)(dt.HasValue ? dt.Value : DateTime.MinValue); // Default as MinValue since T may be a non-nullable DateTime
            }

            if (typeof(T).IsEnum)
            {
                // Enums come from the numeric value. A missing number boxes to null, which
                // Convert.ToInt32 turns into 0.
                return (T)(object)Convert.ToInt32(dbData.Value);
            }

            // The number is tried first, then the text. For example, a row with no number and text
            // "3" gives 3 for an int. Only when both fail is the exception reported and
            // defaultValue returned.
            try { return (T)Convert.ChangeType(dbData.Value, typeof(T)); }
            catch
            {
                try { return (T)Convert.ChangeType(dbData.TextValue, typeof(T)); }
                catch (Exception e) { IAppInfo.EmitException(e, null); }
            }
            return defaultValue;
        }

        public bool SetTextUMTSetting(string attribute, string attributeTextValue)
        {
            // Throws before anything is changed when the user cannot write to the application.
            if (!IsAppWriter)
                throw new UnauthorizedAccessException("User has insufficient permissions to change application settings");

            using (new PausePropertyChanged(this))
            {
                lock (_queryLock)
                {
                    var attributeRow = _getUMTSettingData(Context, attribute).FirstOrDefault();
                    if (null != attributeRow)
                    {
                        // The comparison is case-sensitive, so a change of case is saved. A
                        // changed row gets -32767 as its number; its AttributeType is kept.
                        if (0 != String.Compare(attributeRow.AttributeTextValue, attributeTextValue, false))
                        {
                            attributeRow.AttributeValue = -32767;
                            attributeRow.AttributeTextValue = attributeTextValue;
                            SaveAppSettingContext(Context);
                            return true;
                        }
                        return false;
                    }

                    var appdataRow = (from obj in Context.PetroSIM_Objects
                                      where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
                                      select obj).FirstOrDefault();

                    // A missing attribute becomes a new "String" row on the Application Data
                    // object. Without that object the result is false.
                    if (null != appdataRow)
                    {
                        appdataRow.PetroSIM_ObjectData.Add(new PetroSIM_ObjectData
                        {
                            CollectionID = ApplicationRootID,
                            ObjectID = appdataRow.ObjectID,
                            Attribute = attribute,
                            AttributeType = "String",
                            AttributeValue = -32767,
                            AttributeTextValue = attributeTextValue,
                            OwnerObject = appdataRow.ObjectID
                        });
                        SaveAppSettingContext(Context);
                        return true;
                    }
                }
            }

            return false;
        }

        public bool SetUMTSetting<T>(string attribute, T attributeValue)
        {
            if (!IsAppWriter)
                throw new UnauthorizedAccessException("User has insufficient permissions to change application settings");

            // Strings, and DateTimes as UTC ODBC canonical text, go through the text path. Every
            // other T is stored as a double.
            if (typeof(T) == typeof(string))
            {
                return SetTextUMTSetting(attribute, (string)(object)attributeValue);
            }
            if (typeof(T) == typeof(DateTime))
            {
                var value = (DateTime)(object)attributeValue;
                return SetTextUMTSetting(attribute, value.ToUniversalTime().GetODBCCanonical());
            }

            try
            {
                using (new PausePropertyChanged(this))
                {
                    lock (_queryLock)
                    {
                        // For example, true becomes 1.0 and an enum becomes its numeric value. A
                        // failed conversion is absorbed below and gives false.
                        var dblValue = (Double)Convert.ChangeType(attributeValue, typeof(Double));

                        var attributeRow = _getUMTSettingData(Context, attribute).FirstOrDefault();
                        if (null != attributeRow)
                        {
                            // A row with the same number returns false without saving. A row with
                            // no number is always rewritten, and its text is cleared.
                            if (attributeRow.AttributeValue.HasValue)
                            {
                                if (attributeRow.AttributeValue.Value == dblValue)
                                    return false;
                            }
                            attributeRow.AttributeValue = dblValue;
                            attributeRow.AttributeTextValue = null;
                            SaveAppSettingContext(Context);
                            return true;
                        }

                        var appdataRow = (from obj in Context.PetroSIM_Objects
                                          where obj.CollectionID == ApplicationRootID && obj.ObjectName == "Application Data"
                                          select obj).FirstOrDefault();

                        if (null != appdataRow)
                        {
                            appdataRow.PetroSIM_ObjectData.Add(new PetroSIM_ObjectData
                            {
                                CollectionID = ApplicationRootID,
                                ObjectID = appdataRow.ObjectID,
                                Attribute = attribute,
                                AttributeType = "ExtraData",
                                AttributeValue = dblValue,
                                AttributeTextValue = null,
                                OwnerObject = appdataRow.ObjectID
                            });
                            SaveAppSettingContext(Context);
                            return true;
                        }
                    }
                }
            }
            catch
            { }
            return false;
        }

        void SaveAppSettingContext(PSEntities.PSEntities ctx)
        {
            var appRootId = ApplicationRootID;
            if (appRootId > 0)
            {
                // The root's GenerationDate is set to the current UTC time in the same context
                // before saving, so every settings save also updates the application collection.
                var appRoot = (from coll in ctx.PetroSIM_Collections
                               where coll.CollectionID == appRootId
                               select coll).FirstOrDefault();
                if (null != appRoot)
                    appRoot.GenerationDate = DateTime.UtcNow.GetODBCCanonical();
            }
            ctx.SaveChanges();
        }

        #region Static Tools

        /// <summary>
        /// Shared by all instances and only changed through Interlocked in the private constructor.
        /// </summary>
        private static int _maxInstanceId = 0;

        /// <summary>
        /// Text values stored for the string-based flag settings. Only an exact match with
        /// BOOL_TRUE reads as true.
        /// </summary>
        protected static string BOOL_TRUE = "True";
        protected static string BOOL_FALSE = "False";

        public string GetDefaultCaseName(string caseType)
        {
            if (null != ApplicationRoot)
            {
                // For example, "Application-Unit1" with type "WhatIf" gives "Unit1 WhatIf " plus
                // the current local time, with every '/' and ':' replaced by '-'. Without an
                // application the result is empty.
                var appName = RemoveAppNamePrefix(ApplicationRoot.Name);

				if(!String.IsNullOrWhiteSpace(caseType))
					appName += " " + caseType;

				appName += " " + DateTime.Now.GetODBCCanonical();
				appName = appName.Replace('/','-');
				appName = appName.Replace(':','-');

                return appName;
            }
            return String.Empty;
        }

        public void CreateDesktopShortcut(string timelineReportName = null)
        {
            if (null != ApplicationRoot)
            {
                var shortName = RemoveAppNamePrefix(ApplicationRoot.Name);
                var connectionString = ApplicationRoot.GetPSEntities().Database.EncryptedConnectionString;
                // Quotes are removed so the connection string can be wrapped in quotes as one
                // argument.
                connectionString = connectionString.Replace("\"", String.Empty);

                var execParams = new StringBuilder(64);
                execParams.Append("/db \"");
                execParams.Append(connectionString);
                execParams.Append("\" /monitorapp \"");
                execParams.Append(ApplicationRoot.Name);
                execParams.Append("\"");

                string shortcutDescription = null;
                // The shortcut opens the application window without a report name and that report
                // with one; the report name is added to the arguments and the shortcut name.
                if (String.IsNullOrEmpty(timelineReportName))
                {
                    shortName += " Application";
                    shortcutDescription = "Opens a standalone window for a Petro-SIM monitoring application";
                }
                else
                {
                    execParams.Append(" /report \"");
                    execParams.Append(timelineReportName);
                    execParams.Append("\"");

                    shortName += " " + timelineReportName;
                    shortcutDescription = "Opens a standalone window for a Petro-SIM monitoring report";
                }

                WindowsFunctions.CreateShortcut(shortName, shortcutDescription, execParams.ToString(), ",1");
            }
        }

        /// <summary>
        /// Gets the <paramref name="name"/> as an application name with prefix
        /// </summary>
        public static string AddAppNamePrefix(string name)
        {
            // Idempotent: a name that already has the prefix is returned unchanged.
            if (!name.StartsWith("Application-"))
                return "Application-" + name;
            return name;
        }

        /// <summary>
        /// Removes application prefixe from <paramref name="name"/>
        /// </summary>
        public static string RemoveAppNamePrefix(string name)
        {
            // Only a leading prefix is removed; text after it is kept as is.
            if(name.StartsWith("Application-"))
                return name.Substring("Application-".Length);
            return name;
        }

        /// <summary>
        /// Determines if this data set is a basecase
        /// </summary>
        public static bool IsBaseCase(PetroSIM_Collections coll, string baseCaseType = BASECASE_TYPE)
        {
            // Throws for null before the name test.
            if (null == coll)
                throw new ArgumentNullException("coll");
            return IsBaseCase(coll.Name, baseCaseType);
        }

        /// <summary>
        /// Determines if this data set is a basecase
        /// </summary>
        public static bool IsBaseCase(string collName, string baseCaseType = BASECASE_TYPE)
        {
            if (null == collName)
                throw new ArgumentNullException("collName");
            // A null or empty type falls back to "Basecase". The test looks for the type anywhere
            // in the name, so "Unit1 Basecase" matches the default type.
            if (string.IsNullOrEmpty(baseCaseType))
                baseCaseType = BASECASE_TYPE;
            return collName.Contains(baseCaseType);
        }

        /// <summary>
        /// Determines if this data set is approved
        /// </summary>
        public static bool IsApproved(PetroSIM_Collections dataSet)
        {
            if (null == dataSet)
                throw new ArgumentNullException("dataSet");
            return IsApproved(dataSet.Name);
        }

        /// <summary>
        /// Determines if this data set is approved
        /// </summary>
        public static bool IsApproved(string dataSetName)
        {
            if(null == dataSetName)
                throw new ArgumentNullException("dataSetName");
            // Approved means the name does not contain " In Progress", the exact complement of
            // IsInProgress.
            return !dataSetName.Contains(" In Progress");
        }

        /// <summary>
        /// Determines if this data set is in progress
        /// </summary>
        public static bool IsInProgress(PetroSIM_Collections dataSet)
        {
            if (null == dataSet)
                throw new ArgumentNullException("dataSet");
            // Throws for null before testing the name.
            return IsInProgress(dataSet.Name);
        }

        /// <summary>
        /// Determines if this data set is in progress
        /// </summary>
        public static bool IsInProgress(string dataSetName)
        {
            if (null == dataSetName)
                throw new ArgumentNullException("dataSetName");
            // Matches " In Progress" anywhere in the name, leading space included.
            return dataSetName.Contains(" In Progress");
        }

        /// <summary>
        /// Removes the "In Progress..." portion of a data set name
        /// </summary>
        public static string GetApprovedDataSetName(PetroSIM_Collections dataSet)
        {
            if (null == dataSet)
                throw new ArgumentNullException("dataSet");
            // Throws for null before the name is trimmed.
            return GetApprovedDataSetName(dataSet.Name);
        }

        /// <summary>
        /// Removes the "In Progress..." portion of a data set name
        /// </summary>
        public static string GetApprovedDataSetName(string dataSetName)
        {
            if (null == dataSetName)
                throw new ArgumentNullException("dataSetName");
            if(IsInProgress(dataSetName))
            {
                // Everything from the first " In Progress" on is cut off. For example, "Run7 In
                // Progress by user1" gives "Run7".
                var idx = dataSetName.IndexOf(" In Progress");
                return dataSetName.Substring(0, idx);
            }
            return dataSetName;
        }

        /// <summary>
        /// Adds the "In Progress..." portion of a data set name
        /// </summary>
        public static string GetInProgressDataSetName(PetroSIM_Collections dataSet)
        {
            if (null == dataSet)
                throw new ArgumentNullException("dataSet");
            // Throws for null before the name is built.
            return GetInProgressDataSetName(dataSet.Name);
        }

        /// <summary>
        /// Adds the "In Progress..." portion of a data set name
        /// </summary>
        public static string GetInProgressDataSetName(string dataSetName)
        {
            if (null == dataSetName)
                throw new ArgumentNullException("dataSetName");
            if(IsApproved(dataSetName))
            {
                // Only approved names get the suffix. For example, "Run7" becomes "Run7 In
                // Progress by " plus the current user name, and GetApprovedDataSetName turns it
                // back into "Run7".
                var userName = WindowsFunctions.GetUserName();
                return dataSetName + " In Progress by " + userName;
            }
            return dataSetName;
        }
        #endregion // Static Tools
    }
}
