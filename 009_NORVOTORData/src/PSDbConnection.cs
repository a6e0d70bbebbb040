/*
 * Adapts a generic database connection to one application's database schema on SQL Server, SQLite
 * and Oracle, adding schema checks, role-based permissions, change control, collection deletion
 * and recovery, unit tables and Entity Framework access. Most capability answers are read once,
 * from the revisions table, role-membership queries or provider checks, and cached in nullable
 * fields. Refresh clears these caches together and then retires the entity context through
 * SignalEntitiesChanged. The delete, recover and rename paths first reload roles and run the
 * permission checks, then change rows or entity state. Side queries run on cloned connections
 * through ThreadSafeInvoke, including the checksum polling behind CollectionsChanged. Static
 * members keep the default and recently used connections in the per-user registry with encoded
 * passwords, create databases from an embedded script and a bundled SQLite data dictionary, and
 * log queries to a file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Reporting;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Numerics;
using NORVOTORUtil = NORVOTOR.Utilities;

namespace NORVOTOR.Data
{
   /// <summary>
   /// Petro-SIM specific database connection.
   /// </summary>
    public class PSDbConnection : GenericDbConnection
    {
        #region Class Data

       /// <summary>
       /// Entity Framework context handed out by the PSEntities property. It is built on first
       /// access and disposed and cleared by SignalEntitiesChanged and Disconnect, so a caller
       /// holding it across a Refresh ends up with a disposed context.
       /// </summary>
       PSEntities.PSEntities _entities = null;

       /// <summary>
       /// Nullable caches from here down: null means not computed yet. Each is filled on the first
       /// read of its property and reset to null by Refresh. The copy constructor copies them, so a
       /// clone answers the same questions without querying.
       /// </summary>
       bool? _tablesInstalled = null;

       bool? _unitsInstalled = null;

       bool? _requiresUnitsUpdate = null;

       bool? _canUpdateUnits = null;

       bool? _storedProceduresInstalled = null;

       int? _requiredStoredProcVersion = null;

       bool? _usesChangeControl = null;

       bool? _usesCollectionsView = null;

       string _collectionsTableName = null;

       bool? _canLockCollections = null;

       /// <summary>
       /// Unlike the other caches, Refresh does not reset this, so the user name is resolved once
       /// per connection object.
       /// </summary>
       string _dbUserName = null;

       bool? _isDbOwner = null;

       bool? _isDbWriter = null;

       bool? _isDbReader = null;

       bool? _canChangeDbStructure = null;

       bool? _canChangeDbRoles = null;

       int? _dbRevision = null;

       bool? _supportsUnicode = null;

       bool? _usesCompression = null;

       bool? _validReportingTables = null;

       /// <summary>
       /// Maps a unit set name to the lowest UnitSetID carrying that name. Assigning it through the
       /// property also clears _availUnitSets.
       /// </summary>
       Dictionary<string, int> _unitSetMap = null;

       string[] _availUnitSets = null;

       UnitSet _unitSet = null;

       /// <summary>
       /// Item-to-Revision rows of the revisions table. SetRevisionValue sets it back to null after
       /// a successful write, so the next read reloads it.
       /// </summary>
       Dictionary<string, int> _revisionValues = null;

       /// <summary>
       /// Product role names (collection roles and the DBA role) found in _roleMembership.
       /// LoadRoleMembership fills both and leaves neither null when it returns.
       /// </summary>
       List<string> _databaseRoles = null;

       Dictionary<string, bool> _roleMembership = null;

       /// <summary>
       /// Starts read-only; DetermineReadOnly decides whether to lift it.
       /// </summary>
       bool _readOnly = true;

       /// <summary>
       /// Timer that runs CheckForNewData. It exists only while CollectionsChanged has at least one
       /// subscriber.
       /// </summary>
       NORVOTORUtil.RecurringTask _checkForDataChange = null;

       /// <summary>
       /// Guards the subscriber list, the timer, the poll period and the collections snapshot.
       /// CheckForNewData holds it for a whole poll, so subscribing, unsubscribing or changing the
       /// period waits for a poll in progress.
       /// </summary>
       object _eventLock = new object();

       /// <summary>
       /// Last checksum taken by GetCollectionsState. CheckForNewData compares against it; it is
       /// null while nobody subscribes.
       /// </summary>
       object _collectionsState = null;

       EventHandler<CollectionsChangedEventArgs> _collectionsChanged;

       /// <summary>
       /// Poll period in seconds; null until first read from the application settings.
       /// </summary>
       int? _dataChangeMonitorPeriod = null;

       /// <summary>
       /// A revision item named collection type plus this suffix, with value 1, marks that type as
       /// change-controlled; e.g. type Case uses the item Case-UsesChangeControl.
       /// </summary>
       private const string UsesChangeControlSuffix = "-UsesChangeControl";

       /// <summary>
       /// Static, so it applies to every connection. When true, stored procedure installation
       /// reports full file paths and the first line of each batch.
       /// </summary>
       private static bool _verbose;

       /// <summary>
       /// Number of MRU registry slots written by SetRecentConnections.
       /// </summary>
       private const int _maxMrus = 30;

       /// <summary>
       /// Query log path, shared by all connections and read by the static QueryLogged handler.
       /// </summary>
       private static string _logFile;

       /// <summary>
       /// Shared, reference-counted suppressor returned by SuppressChangeMonitor. It is kept and
       /// reused after its count falls back to zero.
       /// </summary>
       private ChangeMonitorSuppressor _changeMonitorSuppressor;

       #endregion


       #region Events

       /// <summary>
       /// Raised by SignalEntitiesChanged after the current context has been detached and before it
       /// is disposed. The event args carry the context being retired.
       /// </summary>
       public event EventHandler<EntitiesChangedEventArgs> EntitiesChanged;

       /// <summary>
       /// When a handler is attached, the UsesCollectionsView setter sends its DDL statements here
       /// instead of executing them.
       /// </summary>
       public event EventHandler<string> UpgradeCommandIssued;

       /// <summary>
       /// Poll period for CollectionsChanged, in seconds. It is read lazily and can be changed
       /// while polling runs.
       /// </summary>
       public int DataChangeMonitorPeriod
       {
          get
          {
             if ( !_dataChangeMonitorPeriod.HasValue )
             {
                // Read once from the application setting, with a default of 120 seconds.
                _dataChangeMonitorPeriod = NORVOTORUtil.IAppInfo.GetAppSetting( "DataChangeMonitorPeriod", 120 );
             }

             return _dataChangeMonitorPeriod.Value;
          }
          set
          {
             // Zero is accepted; ChangeMonitorSuppressor writes 0 while suppression is active.
             if ( value < 0 )
             {
                throw new ArgumentOutOfRangeException( "value", "Value must be greater than 0." );
             }

             bool changeValue = false;

             lock ( _eventLock )
             {
                if ( ( !_dataChangeMonitorPeriod.HasValue ) || ( _dataChangeMonitorPeriod.Value != value ) )
                {
                   changeValue = true;

                   _dataChangeMonitorPeriod = value;

                   // A running timer takes the new period at once. Otherwise the value is used
                   // when the first CollectionsChanged handler starts the timer.
                   if ( _checkForDataChange != null )
                   {
                      _checkForDataChange.Period = TimeSpan.FromSeconds( _dataChangeMonitorPeriod.Value );
                   }
                }
             }

             // Raised after the lock is released, so property-changed handlers run without holding
             // _eventLock.
             if ( changeValue )
             {
                NotifyPropertyChanged( "DataChangeMonitorPeriod" );
             }
          }
       }

       /// <summary>
       /// Adding the first handler starts checksum polling and removing the last one stops it, so
       /// an unwatched connection runs no polling queries.
       /// </summary>
       public event EventHandler<CollectionsChangedEventArgs> CollectionsChanged
       {
          add
          {
             lock ( _eventLock )
             {
                if ( _collectionsChanged == null )
                {
                   // A baseline checksum is taken first, so the first poll fires only if the table
                   // really changed after subscription.
                   _collectionsState = this.GetCollectionsState();

                   _checkForDataChange = new NORVOTORUtil.RecurringTask( CheckForNewData, TimeSpan.FromSeconds( DataChangeMonitorPeriod ), null );
                }

                _collectionsChanged += value;
             }
          }
          remove
          {
             lock ( _eventLock )
             {
                _collectionsChanged -= value;

                if ( _collectionsChanged == null )
                {
                   // With no subscribers left, the snapshot is dropped and the timer disposed.
                   _collectionsState = null;

                   if ( _checkForDataChange != null )
                   {
                      _checkForDataChange.Dispose();
                      _checkForDataChange = null;
                   }
                }
             }
          }
       }

       #endregion


       #region Static Methods

       /// <summary>
       /// Runs once before first use of the type. It registers providers, follows changes to the
       /// QueryLogFile setting, opens the configured log and loads the default unit sets.
       /// </summary>
       static PSDbConnection()
       {
          DbProviderInfo.AddRequiredProviders();

          NORVOTORUtil.IAppInfo.SettingChanged += AppSettingChanged;

          PSDbConnection.SetLogFile( NORVOTORUtil.IAppInfo.GetAppSetting( "QueryLogFile", string.Empty ) );

          NORVOTOR.Data.Reporting.DbUnitSets.LoadDefaultUnitSets();
       }

       /// <summary>
       /// Ensures each of the ADO.Net providers required to interopt with Petro-SIM databases are installed.
       /// Call this before creating a PSDbConnection to increase the chance of successful initialization.
       /// </summary>
       public static void InstallProviders()
       {
          DbProviderInfo.InstallProviders();
       }

       /// <summary>
       /// Returns whether all of the required providers are present.
       /// </summary>
       /// <returns></returns>
       public static bool ValidateInstalledProviders()
       {
          return DbProviderInfo.ValidateInstalledProviders();
       }
       #endregion


       #region Constructors

       /// <summary>
       /// Empty info makes the main constructor fall back to the default connection stored in the
       /// registry.
       /// </summary>
       public PSDbConnection()
          : this( DbConnectionInfo.Empty )
       {
       }

       /// <summary>
       /// Null or empty info is replaced by the registry default. Any other info has its encoded
       /// password decoded before the base constructor sees it.
       /// </summary>
       public PSDbConnection( DbConnectionInfo cxnInfo )
          : base( DbConnectionInfo.IsNullOrEmpty( cxnInfo ) ? PSDbConnection.DefaultConnection : DecryptConnectionInfo( cxnInfo ), DbProviderInfo.IsEF6Available )
       {
          // Runs after the base constructor, so ConnectionInfo, Provider and Connected already
          // describe the chosen connection.
          this.Initialize();
       }

       /// <summary>
       /// Copy C'TOR.
       /// Used to create a new connection from an existing one.
       /// </summary>
       /// <param name="cxn"></param>
       public PSDbConnection( PSDbConnection cxn )
          : this( PSDbConnection.IsNullOrInvalid( cxn ) ? DbConnectionInfo.Empty : cxn.ConnectionInfo )
       {
          // The chained constructor has already run on the same ConnectionInfo. Copying the caches
          // lets the clone answer capability and role questions without querying again. Maps and
          // lists are copied into new instances, so a later reload on either connection does not
          // touch the other. The entity context, the UnitSet and the event handlers are not
          // shared.
          if ( false == PSDbConnection.IsNullOrInvalid( cxn ) )
          {
             this._tablesInstalled                  = cxn._tablesInstalled;
             this._unitsInstalled                   = cxn._unitsInstalled;
             this._requiresUnitsUpdate              = cxn._requiresUnitsUpdate;
             this._canUpdateUnits                   = cxn._canUpdateUnits;
             this._storedProceduresInstalled        = cxn._storedProceduresInstalled;
             this._requiredStoredProcVersion        = cxn._requiredStoredProcVersion;
             this._usesChangeControl                = cxn._usesChangeControl;
             this._usesCollectionsView              = cxn._usesCollectionsView;
             this._collectionsTableName             = cxn._collectionsTableName;
             this._canLockCollections               = cxn._canLockCollections;
             this._dbUserName                       = cxn._dbUserName;
             this._isDbOwner                        = cxn._isDbOwner;
             this._isDbWriter                       = cxn._isDbWriter;
             this._isDbReader                       = cxn._isDbReader;
             this._canChangeDbStructure             = cxn._canChangeDbStructure;
             this._canChangeDbRoles                 = cxn._canChangeDbRoles;
             this._dbRevision                       = cxn._dbRevision;
             this._supportsUnicode                  = cxn._supportsUnicode;
             this._usesCompression                  = cxn._usesCompression;
             this._validReportingTables             = cxn._validReportingTables;
             // Read through the property, so the source loads its unit set map first if it has not
             // done so yet.
             if ( null != cxn.UnitSetMap )
             {
                this._unitSetMap = new Dictionary<string, int>( cxn.UnitSetMap );
             }
             if ( null != cxn._availUnitSets )
             {
                this._availUnitSets = cxn._availUnitSets.ToArray();
             }
             if ( null != cxn._revisionValues )
             {
                this._revisionValues = new Dictionary<string, int>( cxn._revisionValues );
             }
             if ( null != cxn._databaseRoles )
             {
                this._databaseRoles = new List<string>( cxn._databaseRoles );
             }
             if ( null != cxn._roleMembership )
             {
                this._roleMembership = new Dictionary<string, bool>( cxn._roleMembership );
             }
          }
       }

       /// <summary>
       /// Clones this instance.
       /// </summary>
       /// <returns></returns>
       public PSDbConnection Clone()
       {
          // ThreadSafeInvoke uses this so that each side query gets its own connection object.
          return new PSDbConnection( this );
       }

       #endregion


       #region Initialization

       private void Initialize()
       {
          // Null or unknown info leaves the connection read-only and skips the probes below.
          if ( DbConnectionInfo.IsNullOrUnknown( this.ConnectionInfo ) )
          {
             // Nothing to do
             return;
          }

          // Read-only must be settled before the probes, since later writes depend on it.
          DetermineReadOnly();

          if ( this.Connected && ( DbProvider.SQLite == this.Provider ) )
          {
             // HACK: System.Data.SQLite 1.0.89.0 has an issue with PetroSIM_Hierarchy
             // Required schema change is minor.  No need to requie the newer version.
             Version minSupported = new Version( 1, 0, 92, 0 );
             var version = typeof( System.Data.SQLite.SQLiteConnection ).Assembly.GetName().Version;
             if ( version < minSupported )
             {
                try
                {
                   string queryStr = "SELECT Revision FROM PetroSIM_Revisions WHERE Item = 'Petro-SIM General'";
                   this.ExecuteScalar<int>( queryStr );
                }
                catch ( System.Data.SQLite.SQLiteException e )
                {
                   if ( ( System.Data.SQLite.SQLiteErrorCode.Corrupt == e.ResultCode ) && ( e.Message.Contains( "PetroSIM_Hierarchy" ) ) )
                   {
                      ConnectionErrorString = "System.Data.SQLite 1.0.92.0 is required for PetroSIM_Hierarchy view.";
                      this.Disconnect();
                   }
                }
             }
          }

          // A missing EF6 does not throw here. It only records the error string, and
          // OpenConnection refuses to open later.
          if ( !IsEF6Available )
          {
             ConnectionErrorString = DbProviderInfo.EF6ErrorString;
          }
       }

       private void DetermineReadOnly()
       {
          _readOnly = true;

          // The bundled data dictionary file always stays read-only.
          if ( false == IsDataDictionaryConnection( this.ConnectionInfo ) )
          {
             // Writable when the target is a writable file, or when it is a server database and
             // the machine-wide CanEdit setting allows edits. Setting ReadOnly can still leave it
             // read-only if the base refuses Writable.
             if ( this.ConnectionInfo.TargetsWritableFile || ( CanEdit && ( false == this.ConnectionInfo.WritesToFile ) ) )
             {
                this.ReadOnly = false;
             }
          }
       }

       #endregion


       #region Connection Properties

       public bool ReadOnly
       {
          get
          {
             return _readOnly;
          }
          set
          {
             try
             {
                // The base Writable setter may throw or refuse. The catch and the check below
                // derive _readOnly from the base, so asking for false can still leave the
                // connection read-only, and nothing reports it.
                _readOnly = value;
                this.Writable = !_readOnly;
             }
             catch
             {
                _readOnly = !this.Writable;
             }

             if ( !this.Writable )
             {
                _readOnly = true;
             }
          }
       }

       /// <summary>
       /// SQLite always counts as Unicode. Oracle decides from its character set. The other
       /// providers read a revision flag that the database records.
       /// </summary>
       public bool SupportsUnicode
       {
          get
          {
             if ( false == _supportsUnicode.HasValue )
             {
                if ( DbProvider.SQLite == this.Provider )
                {
                   _supportsUnicode = true;
                }
                else if (DbProvider.Oracle == this.Provider)
                {
                   string queryStr = "SELECT VALUE FROM V$NLS_PARAMETERS WHERE PARAMETER = 'NLS_CHARACTERSET'";

                   // Oracle counts as Unicode only if the NLS character set name contains UTF8,
                   // e.g. AL32UTF8. A failed query counts as false.
                   if(TryExecuteScalar<string>(queryStr, out var result) && result.ToUpper().Contains("UTF8"))
                   {
                      _supportsUnicode = true;
                   }
                   else
                   {
                      _supportsUnicode = false;
                   }
                }

                // Check the revision value.  This gets hacked by Oil-Sim and others.
                if ( false == _supportsUnicode.HasValue )
                {
                   // False is cached before the lookup. If GetRevisionValue throws, later reads
                   // return false instead of retrying.
                   _supportsUnicode = false; // Not not set to null.

                   int ? usedNVarChar = this.GetRevisionValue( "Petro-SIM Used NVARCHAR" );

                   // The revision flag must be exactly 1; a missing item counts as false.
                   _supportsUnicode = ( 1 == usedNVarChar ) ? true : false;
                }
             }

             return _supportsUnicode.Value;
          }
       }

       /// <summary>
       /// SQL Server or Oracle. GetCreateDbResourceName uses this to decide whether the Unicode
       /// creation script applies.
       /// </summary>
       internal bool SupportsASCII
       {
          get
          {
             var returnVal = ( DbProvider.SqlServer == this.Provider );
             returnVal |= ( DbProvider.Oracle == this.Provider );

             return returnVal;
          }
       }

       /// <summary>
       /// Not cached: each read queries the server edition. Only SQL Server Enterprise editions
       /// report true; a failed query or any other provider gives false.
       /// </summary>
       internal bool SupportsCompression
       {
          get
          {
             if ( DbProvider.SqlServer == this.Provider )
             {
                // Reasonably safe to assume a TSQL based database supports compression if SQL Server is an Enterprise edition
                // It should be possible to query SQLite and other non TSQL based sources as well.  Only add it if needed.
                // There is an alternate way by querying the engine edition but that isn't supported on older versions.
                string queryStr = @"SELECT CASE WHEN CONVERT(NVARCHAR, SERVERPROPERTY('edition')) LIKE 'Enterprise%' THEN 1 ELSE 0 END AS is_enterprise";

                int isEnterprice = 0;

                if ( this.TryExecuteScalar<int>( queryStr, out isEnterprice ) )
                {
                   return ( 1 == isEnterprice );
                }
             }

             return false;
          }
       }

       public bool UsesCompression
       {
          get
          {
             if ( false == _usesCompression.HasValue )
             {
                if ( DbProvider.SqlServer == this.Provider )
                {
                   // Defaults to false, so a failed count query still leaves a cached answer.
                   _usesCompression = false;

                   StringBuilder queryStr = new StringBuilder( 64 );

                   // Counts compressed partitions of non-system tables whose names start with the
                   // product table prefix. A count above zero means compression is in use.
                   queryStr.AppendLine( "SELECT COUNT(p.data_compression_desc)" );
                   queryStr.AppendLine( "FROM sys.partitions  p" );
                   queryStr.AppendLine( "   INNER JOIN sys.objects o ON p.object_id = o.object_id" );
                   queryStr.AppendLine( "WHERE OBJECT_NAME(o.object_id) LIKE 'PetroSIM%' AND p.data_compression > 0" );
                   queryStr.Append( "AND SCHEMA_NAME(o.schema_id) <> 'SYS'" );

                   int compressionCount = 0;
                   if ( this.TryExecuteScalar<int>( queryStr.ToString(), out compressionCount ) )
                   {
                      _usesCompression = ( compressionCount > 0 ) ? true : false;
                   }
                }
                else
                {
                   _usesCompression = false;
                }
             }

             return _usesCompression.Value;
          }
       }

       public bool SupportsStoredProcedures
       {
          get
          {
             // Only SQL Server. Change control, the collections view and the stored procedure
             // version all depend on this.
             return DbProvider.SqlServer == this.Provider;
          }
       }

       public bool StoredProceduresInstalled
       {
          get
          {
             if ( false == _storedProceduresInstalled.HasValue )
             {
                _storedProceduresInstalled = false;

                if ( DbProvider.SqlServer == this.Provider )
                {
                   // The CASE yields 1 if the revision-info procedure is missing, 2 if the lock
                   // procedure is missing, and 0 only when both exist. Only 0 counts as installed;
                   // a failed query leaves false.
                   string queryStr = "SELECT CASE WHEN OBJECT_ID('psdbGetRevisionInfo') IS NULL THEN 1 WHEN OBJECT_ID('psdbLockRevision') IS NULL THEN 2 ELSE 0 END";

                   int isInstalled = -1;

                   if ( this.TryExecuteScalar<int>( queryStr, out isInstalled ) && ( 0 == isInstalled ) )
                   {
                      _storedProceduresInstalled = true;
                   }
                }
             }

             return _storedProceduresInstalled.Value;
          }
       }

       public int StoredProcedureVersion
       {
          get
          {
             // This is the version that the installed procedures recorded in the revisions table.
             // It is -1 when procedures are unsupported, not installed, or the item is missing.
             if ( ( true == this.SupportsStoredProcedures ) && ( true == this.StoredProceduresInstalled ) )
             {
                return this.GetRevisionValue( "Stored Procedure Version" ) ?? -1;
             }

             return -1;
          }
       }

       public int RequiredStoredProcedureVersion
       {
          get
          {
             if ( false == _requiredStoredProcVersion.HasValue )
             {
                // -1 is cached first, so a missing script folder, no match or an exception all
                // leave -1.
                _requiredStoredProcVersion = -1;

                if ( ( true == this.SupportsStoredProcedures ) && ( true == this.StoredProceduresInstalled ) )
                {
                   try
                   {
                      // Finds the version the shipped scripts would write: the regex takes the
                      // first "'Stored Procedure Version', N" in the concatenated scripts. E.g. a
                      // script containing 'Stored Procedure Version', 14 gives 14. Exceptions are
                      // logged and leave -1.
                      string path = this.GetDefaultStoredProcedureFolder();
                      if ( Directory.Exists( path ) || File.Exists( path ) )
                      {
                         string sql = this.GetStoredProcedureUpdateCommandsFrom( path );

                         string pattern = @"'Stored Procedure Version', (?<spVersion>[0-9]+\b)";

                         Match match = Regex.Match( sql, pattern, RegexOptions.IgnoreCase );
                         if ( ( null != match ) && match.Success )
                         {
                            _requiredStoredProcVersion = Convert.ToInt32( match.Groups[ "spVersion" ].Value );
                         }
                      }
                   }
                   catch ( Exception e )
                   {
                      NORVOTORUtil.IAppInfo.EmitException( e );
                   }
                }
             }

             return _requiredStoredProcVersion.Value;
          }
       }

       public bool RequiresStoredProcedureUpdate
       {
          get
          {
             // E.g. installed 12 and scripts 14 gives true. When no scripts are found the required
             // version is -1, so this stays false.
             return ( true == this.SupportsStoredProcedures )
                && ( true == this.StoredProceduresInstalled )
                && ( StoredProcedureVersion < RequiredStoredProcedureVersion );
          }
       }

       public bool SupportsChangeControl
       {
          get
          {
             // Change control relies on the lock and submit stored procedures, so it is available
             // wherever those are.
             return this.SupportsStoredProcedures;
          }
       }

       public bool UsesChangeControl
       {
          get
          {
             if ( false == _usesChangeControl.HasValue )
             {
                _usesChangeControl = false;

                if ( this.SupportsChangeControl )
                {
                   // True when any revision item ending in the suffix has value 1, i.e. at least
                   // one collection type is change-controlled.
                   _usesChangeControl = RevisionValues.Any( kvp => ( IsChangeControlRevision( kvp.Key ) && ( 1 == kvp.Value ) ) );
                }
             }

             return _usesChangeControl.Value;
          }
       }

       public bool UsesCollectionsView
       {
          get
          {
             if ( false == _usesCollectionsView.HasValue )
             {
                // Set default
                _usesCollectionsView = false;

                if ( ( DbProvider.SqlServer == this.Provider ) )
                {
                   // No need to load table.  Just check to see if the view exists.
                   int count = 0;

                   // Checks that a view object of that name exists (Object_ID with type 'V'); only
                   // SQL Server has the view.
                   if ( ( DbProvider.SqlServer == this.Provider ) && this.TryExecuteScalar<int>( "SELECT Object_ID('PetroSIM_Collections','V')", out count ) )
                   {
                      _usesCollectionsView = true;
                   }
                }
             }

             return _usesCollectionsView.Value;
          }
          set
          {
             if ( ( DbProvider.SqlServer != this.Provider ) )
             {
                // The view, the internal table and the permission procedures exist only on SQL
                // Server.
                throw new NotSupportedException( "PetroSIM_Collections view is not supported by provider." );
             }

             // The column list is read before any rename, from whatever object currently has the
             // collections name, and is passed into the embedded view script.
             string columnNames = NORVOTORUtil.ArrayFunctions.ToString( this.GetColumnNames( "PetroSIM_Collections" ) );
             List<string> cmds = new List<string>();

             // The requested state equals the current one. If the view is on, the live definition
             // is compared with the expected script after whitespace is collapsed, and an ALTER
             // VIEW is queued only if they differ. If the view is off, nothing is queued.
             if ( this.UsesCollectionsView == value )
             {
                if ( value )
                {
                   // Look for the matching view.

                   StringBuilder sb = new StringBuilder( 1000 );

                   string script = GetEmbeddedQuery( "CollectionsView", columnNames );

                   string viewDef = string.Empty;
                   
                   try
                   {
                     // Reads the view's current SQL text; a NotSupportedException leaves it empty,
                     // which then counts as a mismatch.
                     viewDef = GetViewDefinition("PetroSIM_Collections");
                   }
                   catch(NotSupportedException e)
                   {
                      // We are just trying to check whether or not the view matches.
                      // If we can't get the view text for some reason, we'll simply ignore it.
                   }

                   string expScript = NORVOTORUtil.StringFunctions.CompactWhitespace( script );
                   string actScript = NORVOTORUtil.StringFunctions.CompactWhitespace( viewDef );

                   if ( string.Compare( expScript, actScript ) != 0 )
                   {
                      sb.AppendLine( "ALTER VIEW [dbo].[PetroSIM_Collections] AS" );
                      sb.Append( script.Trim() );

                      cmds.Add( sb.ToString() );
                   }
                }
             }
             else
             {
                // Switching on or off calls the copy-permissions and revoke-permissions
                // procedures, so those procedures must be current.
                if ( this.RequiresStoredProcedureUpdate )
                {
                   throw new InvalidOperationException( "Stored procedures must be upgraded before you can enable or disable the collections view." );
                }

                // Enabling renames the table to the internal name, creates the view under the
                // original name, copies the grants to the view and revokes them from the internal
                // table. Disabling reverses this order: it copies the grants back to the internal
                // table, drops the view, then renames the table back to the plain name.
                if ( value )
                {
                   #region Enable View

                   // Set value
                   // Temp table and view.
                   cmds.Add( "EXEC sp_rename 'PetroSIM_Collections','PetroSIM_CollectionsInternal'" );

                   StringBuilder sb = new StringBuilder( 1000 );

                   string script = GetEmbeddedQuery( "CollectionsView", columnNames );

                   sb.AppendLine( "CREATE VIEW [dbo].[PetroSIM_Collections] AS" );
                   sb.Append( script.Trim() );

                   cmds.Add( sb.ToString() );

                   // Copy Permissions
                   cmds.Add( "EXEC [dbo].[psdbCopyPermissions] 'PetroSIM_CollectionsInternal', 'PetroSIM_Collections'" );

                   // Revoke private table permissions
                   cmds.Add( "EXEC [dbo].[psdbRevokePermissions] 'PetroSIM_CollectionsInternal'" );

                   #endregion
                }
                else
                {
                   #region Disable view

                   // Copy Permissions
                   cmds.Add( "EXEC [dbo].[psdbCopyPermissions] 'PetroSIM_Collections', 'PetroSIM_CollectionsInternal'" );

                   // Drop View and relink to table
                   cmds.Add( @"DROP VIEW [dbo].[PetroSIM_Collections]" );
                   cmds.Add( @"EXEC sp_rename 'PetroSIM_CollectionsInternal','PetroSIM_Collections'" );

                   #endregion Disable view
                }
             }

             if ( 0 < cmds.Count )
             {
                // Commit changes if there are any to make.

                // This is a tad redundant.
                // If the UpgradeCommandIssued handler is present, the saving of the RevType is handled 
                // in the execution of the usp_UpgradeDatabase method of the Petro-SIM application.
                // If UpgradeCommandIssued hanler is not present, save it here.
                if ( null != this.UpgradeCommandIssued )
                {
                   // With a listener, each statement is forwarded, followed by GO on SQL Server.
                   // Nothing is executed or refreshed here; the listener owns execution.
                   foreach ( string cmd in cmds )
                   {
                      this.UpgradeCommandIssued( this, cmd );

                      if ( DbProvider.SqlServer == this.Provider )
                      {
                         this.UpgradeCommandIssued( this, "GO" );
                      }
                   }
                }
                else
                {
                   // Without a listener, all statements run in one transaction on one command. Any
                   // failure rolls back and rethrows.
                   using ( DbTransaction tsn = this.BeginTransaction() )
                   {
                      using ( var cmd = this.NewDbCommand( tsn ) )
                      {
                         bool succeeded = false;

                         try
                         {
                            foreach ( string sql in cmds )
                            {
                               cmd.CommandText = sql;
                               cmd.ExecuteNonQuery();
                            }

                            tsn.Commit();
                            succeeded = true;
                         }
                         catch
                         {
                            succeeded = false;

                            tsn.Rollback();

                            throw;
                         }
                         finally
                         {
                            // Refresh runs on success and failure, clearing the cached view state
                            // so UsesCollectionsView is queried again. If the statements committed
                            // but the view state still differs from the request, the setter
                            // throws.
                            this.Refresh();

                            if ( succeeded && ( this.UsesCollectionsView != value ) )
                            {
                               throw new InvalidOperationException( "Failed to change \"Hide private revisions\" option." );
                            }
                         }
                      }
                   }
                }
             }
          }
       }

       public string CollectionsTableName
       {
          get
          {
             // When the view is enabled, the real table lives under the internal name and this
             // returns that name. Otherwise it returns the plain name. Providers other than SQL
             // Server always use the plain name.
             if ( null == _collectionsTableName )
             {
                _collectionsTableName = "PetroSIM_Collections";

                if ( DbProvider.SqlServer == this.Provider )
                {
                   // No need to load table.  Just check to see if the internal table exists.
                   int count = 0;
                   if ( this.TryExecuteScalar<int>( "SELECT Object_ID('PetroSIM_CollectionsInternal','U')", out count ) )
                   {
                      _collectionsTableName = "PetroSIM_CollectionsInternal";
                   }
                }
             }

             return _collectionsTableName;
          }
       }

       public bool CanExecuteStoredProcedure( string procedureName )
       {
          if ( ( DbProvider.SqlServer == this.Provider ) )
          {
             // SQL Server only: the procedure needs EXECUTE permission on the object; every other
             // provider answers false.
             return HasSecurablePermissions( procedureName, "OBJECT", "EXECUTE" );
          }
          return false;
       }

       public bool CanViewStoredProcedure( string procedureName )
       {
          if ( ( DbProvider.SqlServer == this.Provider ) )
          {
             // SQL Server only: VIEW DEFINITION on the object decides; every other provider
             // answers false.
             return HasSecurablePermissions( procedureName, "OBJECT", "VIEW DEFINITION" );
          }
          return false;
       }

       #endregion


       #region Db Roles/Permissions

       public string DbUserName
       {
          get
          {
             // Uses the SQL Server login from SUSER_SNAME(). For other providers, or if that is
             // empty, it uses the user ID in the connection string. Any exception caches an empty
             // string.
             try
             {
                if ( _dbUserName == null )
                {
                   _dbUserName = String.Empty;

                   if ( DbProvider.SqlServer == this.Provider )
                   {
                      _dbUserName = this.ExecuteScalar<string>( "SELECT SUSER_SNAME()" );
                   }

                   if ( String.IsNullOrEmpty( _dbUserName ) )
                   {
                      _dbUserName = this.ConnectionInfo[ DbConnectionInfo.UserIDKey ];
                   }
                }
             }
             catch
             {
                _dbUserName = string.Empty;
             }

             return _dbUserName;
          }
       }

       public bool IsDbOwner
       {
          get
          {
             if ( false == _isDbOwner.HasValue )
             {
                bool isDBO = false;

                // A role missing from the membership map counts as membership. This covers maps
                // with no row for the fixed owner role.
                if ( false == this.RoleMembership.TryGetValue( "db_owner", out isDBO ) )
                {
                   // Assume is DBO
                   isDBO = true;
                }

                _isDbOwner = isDBO;
             }

             return _isDbOwner.Value;
          }
       }

       public bool IsDBA
       {
          get
          {
             // With product roles installed, the DBA role also grants DBA status; without them
             // only database ownership does.
             if ( this.RolesInstalled )
             {
                return this.IsDbOwner || this.IsRoleMember( "Petro-SIM DBA" );
             }

             return this.IsDbOwner;
          }
       }

       public bool IsDbWriter
       {
          get
          {
             if ( false == _isDbWriter.HasValue )
             {
                bool isRoleMember = false;

                // As with IsDbOwner, a missing db_datawriter entry is taken as membership.
                if ( false == this.RoleMembership.TryGetValue( "db_datawriter", out isRoleMember ) )
                {
                   // Assume is writer
                   isRoleMember = true;
                }

                _isDbWriter = isRoleMember;
             }

             return _isDbWriter.Value;
          }
       }

       public bool IsDbReader
       {
          get
          {
             if ( false == _isDbReader.HasValue )
             {
                bool isRoleMember = false;

                // A missing db_datareader entry is taken as membership.
                if ( false == this.RoleMembership.TryGetValue( "db_datareader", out isRoleMember ) )
                {
                   // Assume is reader
                   isRoleMember = true;
                }

                _isDbReader = isRoleMember;
             }

             return _isDbReader.Value;
          }
       }

       public bool CanChangeDbStructure
       {
          get
          {
             if ( false == _canChangeDbStructure.HasValue )
             {
                // Owners can always alter the schema. On SQL Server the answer comes from a
                // permission query. For file databases it follows file writability. Any other case
                // is false.
                if ( this.IsDbOwner )
                {
                   _canChangeDbStructure = true;
                }
                else if ( DbProvider.SqlServer == this.Provider )
                {
                   // All three permissions must hold: the bitwise & gives 1 only if each
                   // HAS_PERMS_BY_NAME returns 1.
                   string queryStr = "SELECT"
                                     + "   HAS_PERMS_BY_NAME('dbo', 'SCHEMA', 'ALTER')"
                                     + "   & HAS_PERMS_BY_NAME(db_name(), 'DATABASE', 'CREATE TABLE')"
                                     + "   & HAS_PERMS_BY_NAME(db_name(), 'DATABASE', 'CREATE VIEW')";

                   int canAlter;
                   this.TryExecuteScalar<int>( queryStr, out canAlter );

                   _canChangeDbStructure = ( 1 == canAlter );
                }
                else if ( this.ConnectionInfo.WritesToFile )
                {
                   _canChangeDbStructure = this.Writable;
                }
                else
                {
                   _canChangeDbStructure = false;
                }
             }

             return _canChangeDbStructure.Value;
          }
       }

       public bool CanChangeDbRoles
       {
          get
          {
             if ( false == _canChangeDbRoles.HasValue )
             {
                if ( this.IsDbOwner )
                {
                   _canChangeDbRoles = true;
                }
                else
                {
                   // Non-owners need ALTER ANY ROLE on the database. DropRolesFor and
                   // RenameRolesFor depend on this when deleting or renaming secured collections.
                   _canChangeDbRoles = HasDatabasePermissions( "ALTER ANY ROLE" );
                }
             }

             return _canChangeDbRoles.Value;
          }
       }

       #endregion


       #region Database Features Management

       public bool SupportsImmediateDeletion
       {
          get
          {
             // File databases always support it. Server databases support it only when the
             // revision item recording foreign key use is 0. That item defaults to 1 when missing,
             // so a missing item means no immediate deletion.
             bool value = this.ConnectionInfo.WritesToFile;

             // This is needed to support concurrent edits to collections by different users.
             if ( !value )
             {
                value = this.GetRevisionValue( "Petro-SIM Used Foreign Keys", 1 ) == 0;
             }

             return value;
          }
       }

       public bool DeletesCollectionsImmediately
       {
          get
          {
             bool deletesImmediately = false;
             if ( this.SupportsImmediateDeletion )
             {
                // When supported and the item is missing, the default of 1 means collections are
                // deleted immediately.
                deletesImmediately = this.GetRevisionValue<int>( "Delete Collections Immediately", 1 ) != 0;
             }
             return deletesImmediately;
          }

          set
          {
             // Turning it on where unsupported throws; turning it off where unsupported is
             // silently ignored.
             if ( !this.SupportsImmediateDeletion )
             {
                if ( value )
                {
                   throw new ArgumentException( "This connection does not support immediate deletion of collections." );
                }
                else
                {
                   // Alway fail silently when setting to false.
                   return;
                }
             }

             int intVal = value ? 1 : 0;
             // Written through SetRevisionValue, which clears the revision cache, so the getter
             // rereads it.
             this.SetRevisionValue( "Delete Collections Immediately", intVal );

             NotifyPropertiesChanged( "DeletesCollectionsImmediately" );
          }
       }

       public bool TablesInstalled
       {
          get
          {
             // Cached until Refresh. Install returns early when this is true, and
             // LoadRevisionValues and GetUnitsInfo skip their queries when it is false.
             if ( false == _tablesInstalled.HasValue )
             {
                // Only need to check an arbitrary combination of tables to make sure all schema changes exist.
                _tablesInstalled = this.TableInstalled( "PetroSIM_Revisions" );
             }

             return _tablesInstalled.Value;
          }
       }

       #endregion


       #region DB Version/Revision Management

       public bool UnitsInstalled
       {
          get
          {
             // UnitsInstalled and RequiresUnitsUpdate share GetUnitsInfo, which fills both caches
             // from one query.
             this.GetUnitsInfo();

             return _unitsInstalled.Value;
          }
       }

       public bool RequiresUnitsUpdate
       {
          get
          {
             this.GetUnitsInfo();

             return _requiresUnitsUpdate.Value;
          }
       }

       private void GetUnitsInfo()
       {
          // Runs until both flags are known; Refresh clears them together.
          if ( ( false == _unitsInstalled.HasValue ) || ( false == _requiresUnitsUpdate.HasValue ) )
          {
             string[] varTypes = null;

             string query = @"SELECT VariableType FROM PetroSIM_VariableTypes";
             // A database without tables, or a failed query, counts as having no units.
             if ( !this.TablesInstalled || !this.TryExecuteArray<string>( query, out varTypes ) )
             {
                varTypes = null;
             }

             if ( ( null != varTypes ) && ( 0 != varTypes.Length ) )
             {
                // Sorted so that each known property type name can be binary-searched. Any missing
                // name means the units need updating. E.g. rows {A, C} against known types {A, B,
                // C}: B is not found, so the update flag is true.
                Array.Sort( varTypes );

                _unitsInstalled = true;
                _requiresUnitsUpdate = PropertyTypes.All.Where( propType => Array.BinarySearch<string>( varTypes, propType.Name ) < 0 ).Any();
             }
             else
             {
                // An empty or missing table counts as not installed and needing an update.
                _unitsInstalled = false;
                _requiresUnitsUpdate = true;
             }
          }
       }

       public bool CanUpdateUnits
       {
          get
          {
             if ( false == _canUpdateUnits.HasValue )
             {
                // All four unit tables in schema dbo need INSERT permission;
                // HasSecurablePermissions decides each one.
                bool canUpdateVarTypes = this.HasSecurablePermissions( "dbo.PetroSIM_VariableTypes", "OBJECT", "INSERT" );
                bool canUpdateUnitSets = this.HasSecurablePermissions( "dbo.PetroSIM_UnitSets", "OBJECT", "INSERT" );
                bool canUpdateunits = this.HasSecurablePermissions( "dbo.PetroSIM_Units", "OBJECT", "INSERT" );
                bool canUpdateUoms = this.HasSecurablePermissions( "dbo.PetroSIM_UOMs", "OBJECT", "INSERT" );

                _canUpdateUnits = canUpdateVarTypes && canUpdateUnitSets && canUpdateunits && canUpdateUoms;
             }

             return _canUpdateUnits.Value;
          }
       }

       // This is the overall 'Database Version'
      public int DbRevision
      {
         get
          {
             // A missing general revision row is cached as -1, so RequiresUpgrade is true for
             // databases that never recorded a revision.
             if ( false == _dbRevision.HasValue )
             {
                _dbRevision = GetRevisionValue( "Petro-SIM General" );

               if ( false == _dbRevision.HasValue )
                {
                   _dbRevision = -1;
                }
             }

             return _dbRevision.Value;
          }
       }

       public static int CurrentDbRevision
       {
          // The schema revision this code expects; RequiresUpgrade compares DbRevision against it.
          get { return 29; }
       }

       public bool RequiresUpgrade
       {
          get
          {
             // Only older revisions need an upgrade; a newer database answers false.
             return this.DbRevision < PSDbConnection.CurrentDbRevision;
          }
       }

       public bool IsEF6Available
       {
          get
          {
             return DbProviderInfo.IsEF6Available;
          }
       }

       // This is the Petro-SIM revisions table.
       // Used internally by Petro-SIM to maintain things like Stored Procedure version numbers, Collections Views, etc...
       private Dictionary<string, int> RevisionValues
       {
          get
          {
             // Loads the revisions table on demand, so this never returns null.
             this.LoadRevisionValues();
             return _revisionValues;
          }
       }

       private void LoadRevisionValues()
       {
          try
          {
             // Loads once per cache lifetime, and only when the revisions table exists. If the
             // query or ToDictionary throws, for example on duplicate Item rows, the exception
             // propagates, but the finally still caches an empty map until Refresh or the next
             // revision write.
             if ( this._revisionValues == null && this.TablesInstalled )
             {
                string queryStr = "SELECT Item, Revision FROM PetroSIM_Revisions";
                using ( DataSet data = this.TryExecute( queryStr ) )
                {
                   DataTable table = data.GetDataTable();
                   if ( null != table )
                   {
                      _revisionValues = ( from r in table.AsEnumerable()
                                          select new { Name = r.GetStringValue( "Item" ), Value = r.GetIntValue( "Revision" ) } ).ToDictionary( x => x.Name, x => x.Value );
                   }
                }
             }
          }
          finally
          {
             if ( null == _revisionValues )
             {
                _revisionValues = new Dictionary<string, int>();
             }
          }
       }

       public int ? GetRevisionValue( string item )
       {
          int value;
          // Null when the item is absent, including when the revisions table itself is absent.
          if ( this.RevisionValues.TryGetValue( item, out value ) )
          {
             return value;
          }
          return null;
       }

       public T GetRevisionValue<T>( string item, T defaultValue )
       {
          int value;
          if ( this.RevisionValues.TryGetValue( item, out value ) )
          {
             // The stored int is converted with Convert.ChangeType, so T can be any type that
             // conversion accepts from Int32; e.g. T bool gives true for any nonzero value.
             return (T)Convert.ChangeType( value, typeof( T ) );
          }

          return defaultValue;
       }

       /// <summary>
       /// Sets the value of the given revision setting.
       /// </summary>
       /// <param name="item">The name of the revision item to set.</param>
       /// <param name="value">The new value of the revision item.</param>
       private void SetRevisionValue( string item, int value )
       {
          string query = string.Empty;
          // Upsert per provider: SQLite uses INSERT OR REPLACE, SQL Server a MERGE with HOLDLOCK
          // held over the check and the write, and Oracle a MERGE against dual. The item text is
          // quoted and escaped by Queries.GetSQLParameter.
          if ( DbProvider.SQLite == this.Provider )
          {
             query = string.Format( "INSERT OR REPLACE INTO PetroSIM_Revisions(Item, Revision) VALUES({0}, {1})", Queries.GetSQLParameter( item ), value );
          }
          else if ( DbProvider.SqlServer == this.Provider )
          {
             StringBuilder qry = new StringBuilder();

             qry.AppendLine( "MERGE" );
             qry.AppendLine( "   PetroSIM_Revisions WITH(HOLDLOCK) AS rev" );
             qry.AppendFormatLine( "   USING (VALUES ({0}, {1})) AS source(Item, Revision)", Queries.GetSQLParameter( item ), value );
             qry.AppendLine( "   ON rev.Item = source.Item" );
             qry.AppendLine( "WHEN MATCHED THEN" );
             qry.AppendLine( "   UPDATE" );
             qry.AppendLine( "   SET Item = source.Item," );
             qry.AppendLine( "       Revision = source.Revision" );
             qry.AppendLine( "WHEN NOT MATCHED BY TARGET THEN" );
             qry.AppendLine( "   INSERT (Item, Revision)" );
             qry.AppendLine( "   VALUES (source.Item, source.Revision);" );

             query = qry.ToString();
          }
          else if ( DbProvider.Oracle == this.Provider )
          {
             StringBuilder qry = new StringBuilder();

             qry.AppendFormatLine( "MERGE INTO PetroSIM_Revisions USING dual ON (Item = {0})", Queries.GetSQLParameter( item ) );
             qry.AppendFormatLine( "WHEN MATCHED THEN UPDATE SET Revision = {0}", value );
             qry.AppendFormatLine( "WHEN NOT MATCHED THEN INSERT(Item, Revision) VALUES({0}, {1})", Queries.GetSQLParameter( item ), value );

             query = qry.ToString();
          }
          else
          {
             // Any other provider cannot store revisions, so nothing is written.
             throw new InvalidOperationException( "Cannot update Revisions table, unsupported provider." );
          }

          // The revision cache is cleared only on success. A failed write keeps the old cached
          // values and the caller is not told.
          if ( TryExecuteNonQuery( query ) )
          {
             _revisionValues = null;
          }
       }

       private void SetRevisionValue<T>( string item, T value )
       {
          // E.g. true becomes 1 and false becomes 0 before the write.
          int intValue = Convert.ToInt32( value );
          this.SetRevisionValue( item, intValue );
       }

       public bool IsUndergoingMaintenance
       {
          get
          {
             // Any positive value of the maintenance item counts; a missing item counts as 0.
             return this.GetRevisionValue<int>( "Undergoing Maintenance", 0 ) > 0;
          }
       }

       #endregion


       #region Change connection properties.

       public override string Nickname
       {
          get
          {
             return base.Nickname;
          }

          set
          {
             // The base nickname is set first. Registry errors below are logged, not thrown, so
             // the in-memory nickname survives them.
             base.Nickname = value;

             try
             {
                // Keeps the registry copies in step: the default entry is rewritten if it
                // describes this connection, and every equivalent MRU entry is renamed before the
                // list is saved back.
                if ( PSDbConnection.DefaultConnection.IsEquivalentTo( this.ConnectionInfo ) )
                {
                   // Update default
                   this.ToRegistryKey( PSDbConnection.RegistryLocation );
                }

                List<DbConnectionInfo> recentCxns = PSDbConnection.GetRecentConnections();
                DbConnectionInfo[] equivalentCxns = recentCxns.Where( c => c.IsEquivalentTo( this.ConnectionInfo ) ).ToArray();

                if ( equivalentCxns.Length > 0 )
                {
                   foreach ( var cxnInfo in equivalentCxns )
                   {
                      cxnInfo.Nickname = value;
                   }

                   PSDbConnection.SetRecentConnections( recentCxns );
                }
            }
            catch( Exception e )
            {
               NORVOTORUtil.IAppInfo.EmitException(e);
            }
          }
       }

       #endregion


       #region Database Roles and Permissions Management

       /// <summary>
       /// Gets the current user's database role membership.
       /// </summary>
       private Dictionary<string, bool> RoleMembership
       {
          get
          {
             // Loaded on demand; the result is never null, but it is empty after a failed load.
             this.LoadRoleMembership();
             return _roleMembership;
          }
       }

       /// <summary>
       /// Determines whether the connected database supports roles/permissions other than NATIVE.
       /// </summary>
       /// <returns>True if the connected database has PetroSIM roles applied. False otherwise.</returns>
       public bool RolesInstalled
       {
          get
          {
             this.LoadRoleMembership();
             // True only if at least one product role (a collection role or the DBA role) came
             // back from the membership query. Fixed database roles never count.
             return _databaseRoles.Count > 0;
          }
       }

       public bool IsRoleInstalled( string role )
       {
          this.LoadRoleMembership();
          // Exact, case-sensitive match against product role names only.
          return _databaseRoles.Contains( role );
       }

       /// <summary>
       /// Reloads database role info.
       /// Only triggers if the database roles are already installed.
       /// </summary>
       private void RefreshRoles()
       {
          // Clears every role-derived cache and reloads immediately. The delete and recover paths
          // call this so their checks see current membership. Bound UI is then notified.
          _isDbOwner = null;
          _isDbWriter = null;
          _isDbReader = null;
          _canChangeDbStructure = null;
          _canChangeDbRoles = null;
          _databaseRoles = null;
          _roleMembership = null;

          this.LoadRoleMembership();

          this.NotifyPropertiesChanged( "IsDbOwner", "IsDBA", "IsDbWriter", "IsDbReader", "CanChangeDbStructure", "CanChangeDbRoles", "RolesInstalled" );
       }

       private void LoadRoleMembership()
       {
          try
          {
             if ( _roleMembership == null )
             {
                _databaseRoles = null;

                // The DBA role is a role but not a securable. It is removed from the securable
                // list and added back to the role list separately.
                var excludedSecurables = new string[] { "Petro-SIM DBA" };

                IEnumerable<string> securables = null;
                string query;
                // Securables come from the provider's embedded query. Without that query, or if it
                // fails, every collection type is used instead.
                if ( Queries.TryGetEmbeddedQuery( "GetSecurables", this.Provider, out query ) )
                {
                   string[] currSec;
                   if ( this.TryExecuteArray<string>( query, out currSec ) )
                   {
                      securables = currSec.Except( excludedSecurables );
                   }
                }

                if ( null == securables )
                {
                   securables = CollectionTypes.AsEnumerable();
                }

                // Every securable is crossed with every role type to build candidate role names;
                // e.g. 2 securables and 3 role types give 6 names, to which the DBA role is added.
                var collectionRoles = securables.SelectMany( securable => DbRoleTypes.AsEnumerable(),
                                                            ( securable, roleType ) => DbRoleTypes.GetRole( roleType, securable ) );

                string[] norvotorRoles = collectionRoles.Union( excludedSecurables ).ToArray();

                string[] validRoles = null;
                if ( DbProvider.SqlServer == this.Provider )
                {
                   // On SQL Server the fixed database roles are requested too, so IsDbOwner,
                   // IsDbWriter and IsDbReader read them from the same map.
                   validRoles = norvotorRoles.Union( DbRoles.AsEnumerable().Except( excludedSecurables ) ).ToArray();
                }
                else
                {
                   validRoles = norvotorRoles.ToArray();
                }

                // Builds a VALUES-style list such as ('R1'),('R2') for the membership query.
                // validRoles always contains at least the DBA role, so Aggregate never sees an
                // empty sequence.
                string filter = validRoles.Select( role => string.Format( "('{0}')", Queries.GetUnquotedSQLParameter( role ) ) ).Aggregate( ( accum, item ) => accum + "," + item );

                if ( Queries.TryGetEmbeddedQuery( "GetRoleMembership", this.Provider, out query, filter ) )
                {
                   using ( var data = this.TryExecute( query ) )
                   {
                      var table = data.GetDataTable();
                      if ( table != null )
                      {
                         // Each result row maps a role name to IsMember = 1. Only roles the query
                         // returns become keys, so roles missing from the database stay undefined.
                         _roleMembership = ( from r in table.AsEnumerable()
                                            select new { RoleName = r.GetStringValue( "Role" ), IsMember = ( 1 == r.GetIntValue( "IsMember" ) ) } ).ToDictionary( x => x.RoleName, x => x.IsMember );
                      }
                   }
                }
                 else
                {
                   // No membership query exists for this provider, so the three fixed roles are
                   // made up. Owner and writer follow file writability for file databases and are
                   // granted for servers; reading is always allowed.
                   bool allowModify = this.ConnectionInfo.WritesToFile
                                      ? this.Writable
                                      : true;

                   _roleMembership = new Dictionary<string, bool>();
                   _roleMembership.Add( "db_owner", allowModify );
                   _roleMembership.Add( "db_datawriter", allowModify );
                   _roleMembership.Add( "db_datareader", true );
                }

                if ( null != _roleMembership )
                {
                   // Only product role names are kept, so fixed roles never make RolesInstalled
                   // true.
                   _databaseRoles = _roleMembership.Where( kvp => norvotorRoles.Contains( kvp.Key ) )
                                                  .Select( kvp => kvp.Key )
                                                  .ToList();
                }
             }
          }
          finally
          {
             // Guarantees both caches are non-null after any failure path; an exception still
             // propagates after this runs.
             if ( _roleMembership == null )
             {
                _roleMembership = new Dictionary<string, bool>();
                _databaseRoles = new List<string>();
             }
          }
       }

       /// <summary>
       /// Determines if the current user is a member of a particular database role.
       /// </summary>
       /// <param name="role">The name of the role to check for.</param>
       /// <returns>True if the current user is a member of the role. False otherwise.</returns>
       /// <seealso cref="NORVOTOR.Data.PSDbConnection.RolesInstalled"/>
       public bool IsRoleMember( string role )
       {
          bool returnVal;
          // Undefined roles count as non-membership here, unlike the fixed-role properties, which
          // assume membership.
          if ( this.RoleMembership.TryGetValue( role, out returnVal ) )
          {
             return returnVal;
          }

          return false;
       }

       /// <summary>
       /// Gets role membership from DB permissions that existed before the introduction of the PetroSIM roles.
       /// This is used for connections that do not inherit roles, e.g. Read-Only, connections to archived databases, etc...
       /// </summary>
       /// <param name="roleType"><see cref="NORVOTOR.Data.DbRoleType"/> indicating the DB permissions to check from.</param>
       /// <returns>True if the user has the named role; otherwise, false.</returns>
       private bool GetNativeRoleMembership( DbRoleType roleType )
       {
          // Reader checks fall back to db_datareader. Writer and Administrator checks both fall
          // back to db_datawriter.
          if ( DbRoleType.Reader == roleType )
          {
             return this.IsDbReader;
          }
          else
          {
             return this.IsDbWriter;
          }
       }

       /// <summary>
       /// Returns whether or not the current user is a member of a particular security role.
       /// </summary>
       /// <remarks>
       /// This method wraps the <see cref="NORVOTOR.Data.PSDbConnection.IsRoleMember(String)"/> method.  In the case that a generic Administrator, Writer, Reader role is being checked for and the database is utilizing the PetroSIM collection roles, the specified <paramref name="securable"/> is checked for first.
       /// </remarks>
       /// <param name="securable">Securable item to get role for.  Supply <c>string.Empty</c> for generic access.</param>
       /// <param name="roleType">Specifies the type of access being requested.</param>
       /// <param name="action">Defines how to behave when the requested <paramref name="roleType"/> is undefined for <paramref name="securable"/></param>
       /// <returns>
       /// True if the role has been defined and the current user is a member of that role - otherwise, false.
       /// If the role has not been defined and <paramref name="action"/> is set to <see cref="NORVOTOR.Data.UndefinedRoleAction.None"/>, <c>Null</c>.
       /// </returns>
       /// <exception cref="System.InvalidOperationException">Thrown when the role is undefined and <paramref name="action"/> is set to <see cref="NORVOTOR.Data.UndefinedRoleAction.Error"/>.</exception>
       private bool? GetRoleMembership( string securable, DbRoleType roleType, UndefinedRoleAction action )
       {
          // Checks run in a fixed order and the first decisive one wins: owner, then native roles
          // when no product roles exist, then the DBA role, then the securable's administrator
          // role, then the exact role asked for.
          if ( this.IsDbOwner )
          {
             return true;
          }

          if ( ( false == this.RolesInstalled ) )
          {
             return GetNativeRoleMembership( roleType );
          }

          if ( this.IsRoleMember( "Petro-SIM DBA" ) )
          {
             return true;
          }

          // Check Administrator role first.
          // This allows testing roles with custom permissions sets 
          // without also granting the full role.
          if( DbRoleType.Administrator != roleType )
          {
             string adminRole = DbRoleTypes.GetRole(DbRoleType.Administrator, securable);
             if( IsRoleMember(adminRole) )
             {
                return true;
             }
          }

          bool isMember;
          string role = DbRoleTypes.GetRole( roleType, securable );
          // Looks up the exact role for this securable. When it is undefined, action decides: None
          // returns null so callers can try another securable, Error throws, and any other action
          // tries the default role and then the native roles.
          if ( _roleMembership.TryGetValue( role, out isMember ) )
          {
             return isMember;
          }
          else if ( UndefinedRoleAction.None == action )
          {
             return null;
          }
          else if( UndefinedRoleAction.Error == action )
          {
             throw new InvalidOperationException( String.Format( "'{0}' role not defined.", role ) );
          }
          else if ( CollectionTypes.AsEnumerable().Contains( securable ) )
          {
             // The default role applies only when the securable is a collection type name, not a
             // collection name.
             var defaultRole = DbRoleTypes.GetRole( roleType, "Petro-SIM Default" );
             if ( _roleMembership.TryGetValue( defaultRole, out isMember ) )
             {
                return isMember;
             }
          }
          
          return GetNativeRoleMembership( roleType );
       }

       /// <summary>
       /// Drops the security roles defined for a specified securable.
       /// </summary>
       /// <param name="securable"></param>
       /// <returns></returns>
       /// <seealso cref="NORVOTOR.Data.PSDbConnection.RolesInstalled" />
       private bool DropRolesFor( string securable )
       {
          // Only drop them if they exist.
          if ( !this.IsSecured( securable ) )
          {
             // A name without roles has nothing to drop, which counts as success.
             return true;
          }

          bool returnVal = false;

          try
          {
             // The drop procedure returns 0 on success. Any exception is logged and reported as
             // false, which DeleteCollectionImpl turns into an exception.
             int ? resultCode = this.ExecuteStoredProcedure<int>( "psdbDropRole", securable );
             if ( resultCode == 0 )
             {
                returnVal = true;
             }
          }
          catch( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException(e);
          }
          return returnVal;
       }

       private bool RenameRolesFor( string securable, string newSecurable )
       {
          // Only rename them if they exist.
          if ( !this.IsSecured( securable ) )
          {
             // As in DropRolesFor, an unsecured name needs no rename and succeeds.
             return true;
          }

          try
          {
             // Any exception from the rename procedure is logged and reported as false;
             // RenameCollection then throws before changing rows.
             this.ExecuteStoredProcedure( "psdbRenameRole", securable, newSecurable );
          }
          catch(Exception e)
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
             return false;
          }

          return true;
       }

       /// <summary>
       /// Determines if the database contains explicit security for a securable.
       /// </summary>
       /// <param name="securable"></param>
       /// <returns></returns>
       public bool IsSecured( string securable )
       {
          // A name counts as secured when a role of any role type exists for it; e.g. a reader
          // role alone is enough.
          string[] roles = DbRoleTypes.AsEnumerable().Select( rt => DbRoleTypes.GetRole( rt, securable ) ).ToArray();
          return roles.Any( role => this.IsRoleInstalled( role ) );
       }

       /// <summary>
       /// Gets a distinct sorted list of named collections which have explicit security set on them.
       /// </summary>
       /// <returns></returns>
       public IEnumerable<string> GetSecuredItems()
       {
          this.LoadRoleMembership();
          // Strips the role-type suffix after the last '-', so X-Reader and X-Writer both yield X
          // once; the result is distinct and sorted.
          return (from role in _databaseRoles
                  where ( role.EndsWith( "-Reader" ) || role.EndsWith( "-Writer" ) || role.EndsWith( "-Administrator" ) )
                  select role.Substring( 0, role.LastIndexOf( '-' ) )).Distinct().OrderBy( s => s );
       }

       public bool CanReadCollectionType( string collectionType )
       {
          try
          {
             // The default role is used as a fallback, so an undefined type-level role resolves to
             // the default role or native membership rather than null.
             bool? canRead = this.GetRoleMembership( collectionType, DbRoleType.Reader, UndefinedRoleAction.UseDefaultRole );
             return canRead.GetValueOrDefault();
          }
          catch
          {
          }

          return true;
       }

       public bool CanReadCollection( PSEntities.PetroSIM_Collections coll )
       {
          // A null collection cannot be read.
          if(null == coll)
          {
             return false;
          }

          // The securable name is used for the name-level reader role; a missing parent is passed
          // as 0, which skips the inherited check.
          return this.CanReadCollection( coll.CollectionID, coll.ParentCollectionID ?? 0, 
                                         coll.SecurableName,
                                         coll.CollectionType, false );
       }

       public bool CanReadCollection( string name, string collectionType )
       {
          // ignore hierarchy check - inferred from parents
          return this.CanReadCollection( 0, 0, name, collectionType, true ); 
       }

       public bool CanReadCollection( long collId, long parentId, string name, string collectionType, bool ignoreHierarchy )
       {
          try
          {
             // First check for inherited
             if ( !ignoreHierarchy && this.RolesInstalled && ( parentId > 0 ) )
             {
                // A child collection with product roles installed is decided only by the embedded
                // access query. The query receives the collection ID, the reader role type and
                // db_datareader as the fallback role, and runs on a clone. 1 means readable.
                int canReadInherited = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) => { return dbCxn.ExecuteEmbeddedScalar<int>( "CollectionAccess", collId, DbRoleType.Reader, "db_datareader" ); } );
                return ( 1 == canReadInherited );
             }

             // Now check securable itself
             // Administrators get access combined type and name
             bool? canRead = this.GetRoleMembership( collectionType, DbRoleType.Administrator, UndefinedRoleAction.None );
             // Administrators of the type can read every collection of that type.
             if ( canRead.HasValue && canRead.Value )
             {
                return true;
             }

             // An explicit reader role for this collection name overrides the type-level answer;
             // null means no such role is defined.
             canRead = this.GetRoleMembership( name, DbRoleType.Reader, UndefinedRoleAction.None );
             if ( canRead.HasValue )
             {
                return canRead.Value;
             }

             if ( !this.CanReadCollectionType( collectionType ) )
             {
                return false;
             }

             return true;
          }
          catch
          {
          }

          // Any exception in the checks above denies read.
          return false;
       }

       public bool CanSaveCollectionType( string collectionType )
       {
          try
          {
             // A read-only connection can never save.
             if ( this.ReadOnly )
             {
                return false;
             }

             // Uses the default role and native roles as fallbacks, so the answer is never null in
             // practice.
             bool? canSave = this.GetRoleMembership( collectionType, DbRoleType.Writer, UndefinedRoleAction.UseDefaultRole );
             return canSave.GetValueOrDefault();
          }
          catch
          {
          }

          return true;
       }

       public bool CanSaveCollection(PetroSIM_Collections coll )
       {
          if( null == coll)
          {
             return false;
          }

          return this.CanSaveCollection( coll.CollectionID, coll.ParentCollectionID ?? 0, 
                                         coll.Name, coll.CollectionType,
                                         coll.LockedBy, false );
       }

       public bool CanSaveCollection( long collId, long parentId, string name, string collectionType, string lockedBy, bool ignoreHierarchy )
       {
          // Application folders require admin privileges.
          bool requiresAdmin = "Petro-SIM Application" == collectionType;
          // Collections of the application type need the administrator role on their name, not the
          // writer role.
          return this.CanSaveCollection(collId, parentId, name, collectionType, lockedBy, ignoreHierarchy, requiresAdmin );
       }

       public bool CanSaveDescendantsOfCollection( PetroSIM_Collections coll )
       {
          if( null == coll)
          {
             return false;
          }

          return this.CanSaveDescendantsOfCollection( coll.CollectionID, coll.ParentCollectionID ?? 0, 
                                                      coll.Name, coll.CollectionType,
                                                      coll.LockedBy, false );
       }

       public bool CanSaveDescendantsOfCollection( long collId, long parentId, string name, string collectionType, string lockedBy, bool ignoreHierarchy )
       {
          // Needed when saving an existing folder
          // or observation storage location.
          // This is needed to allow reorganization of application
          // case studies.
          bool requiresAdmin = false;

          // requiresAdmin is false, so writers can save inside application folders and reorganise
          // them.
          return this.CanSaveCollection( collId, parentId, name, collectionType, lockedBy, ignoreHierarchy, requiresAdmin );
       }

       private bool CanSaveCollection( long collId, long parentId, string name, string collectionType, string lockedBy, bool ignoreHierarchy, bool requiresAdmin )
       {
          try
          {
             // A read-only connection can never save.
             if ( this.ReadOnly )
             {
                return false;
             }

             // Deleted folders are unrecoverable as of Petro-SIM v7.0
             // Note - deleting collections recursivly passes in an empty name when checking for role membership.
             if ( "DELETE" == name )
             {
                // DELETE is the deleted marker written by DeleteCollectionImpl. Such collections
                // can only be recovered, never saved.
                return false;
             }

             // First check for inherited
             if ( !ignoreHierarchy && this.RolesInstalled && ( parentId > 0 ) )
             {
                // An ID of -1 means the collection does not exist yet, so the parent's writer
                // access decides; e.g. collId -1 with parentId 42 checks collection 42.
                if ( -1 == collId )
                {
                   // This is almost always a user-level access exception.  Assume the
                   // user is creating a new collection and check access based on the parent.
                   collId = parentId;
                }

                // Runs the embedded access query on a clone with the writer role type and
                // db_datawriter as the fallback. A result of 1 allows saving and nothing below is
                // consulted.
                int canSaveInherited = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) => { return dbCxn.ExecuteEmbeddedScalar<int>( "CollectionAccess", collId, DbRoleType.Writer, "db_datawriter" ); } );
                return ( 1 == canSaveInherited );
             }

             // Now check securable itself
             // Administrators get access combined type and name
             bool canSave = false;
             // Type administrators may save any collection of the type.
             bool? roleMemb = this.GetRoleMembership( collectionType, DbRoleType.Administrator, UndefinedRoleAction.None );
             if ( roleMemb.HasValue && roleMemb.Value )
             {
                canSave = roleMemb.Value;
             }
             else
             {
                // The name-level role is administrator when requiresAdmin is set, otherwise
                // writer. With no such role defined, the type-level check decides.
                DbRoleType desiredRole = requiresAdmin ? DbRoleType.Administrator : DbRoleType.Writer;
                roleMemb = this.GetRoleMembership( name, desiredRole, UndefinedRoleAction.None );
                if ( roleMemb.HasValue )
                {
                   canSave = roleMemb.Value;
                }
                else if ( this.CanSaveCollectionType( collectionType ) )
                {
                   canSave = true;
                }
             }

             // TFS 27676.
             if ( canSave )
             {
                // Even with permission, a change-control lock held by another user blocks saving.
                // The lock owner is compared with DbUserName by exact string equality.
                bool isLocked = false;
                bool lockedByCurrentUser = false;
                if ( false == String.IsNullOrEmpty( lockedBy ) )
                {
                   isLocked = true;
                   lockedByCurrentUser = ( lockedBy == this.DbUserName );
                }

                if ( isLocked && !lockedByCurrentUser )
                {
                   canSave = false;
                }
             }

             return canSave;
          }
          catch( Exception e )
          {
             // Exceptions are logged and deny saving.
             NORVOTORUtil.IAppInfo.EmitException( e );
          }

          return false;
       }

       public bool CanRecoverCollection( PSEntities.PetroSIM_Collections coll )
       {
          if ( null == coll )
          {
             return false;
          }

          return this.CanRecoverCollection( coll.CollectionID, coll.ParentCollectionID ?? 0,
                                            coll.Name, coll.CollectionType,
                                            coll.SecurableName, coll.LockedBy, false );
       }

       public bool CanRecoverCollection( long collId, long parentId, string name, string collectionType, string recoveredName, string lockedBy, bool ignoreHierarchy )
       {
          try
          {
             // A read-only connection can never recover.
             if ( this.ReadOnly )
             {
                return false;
             }

             // Only deleted folders can be recovered
             if ( "DELETE" != name )
             {
                // Only collections carrying the DELETE marker can be recovered.
                return false;
             }

             // First check for inherited
             if ( !ignoreHierarchy && this.RolesInstalled && ( parentId > 0 ) )
             {
                if ( -1 == collId )
                {
                   // This is almost always a user-level access exception.  Assume the
                   // user is creating a new collection and check access based on the parent.
                   collId = parentId;
                }

                // The inherited case uses the embedded recovery query on a clone, where 1 means
                // allowed. A -1 ID is replaced by the parent first, as in CanSaveCollection.
                int canRecover = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) => { return dbCxn.ExecuteEmbeddedScalar<int>( "CanRecover", collId ); } );
                return ( 1 == canRecover );
             }

             // Now check securable itself
             // Administrators get access combined type and name
             bool canSave = false;
             bool? roleMemb = this.GetRoleMembership( collectionType, DbRoleType.Administrator, UndefinedRoleAction.None );
             if ( roleMemb.HasValue && roleMemb.Value )
             {
                canSave = roleMemb.Value;
             }
             else if ( collectionType != "Petro-SIM Application" )
             {
                // Application collections can be recovered only by type administrators. Others
                // need the writer role on the name they will be recovered under, or else writer
                // access to the type.
                roleMemb = this.GetRoleMembership( recoveredName, DbRoleType.Writer, UndefinedRoleAction.None );
                if ( roleMemb.HasValue )
                {
                   canSave = roleMemb.Value;
                }
                else if ( this.CanSaveCollectionType( collectionType ) )
                {
                   canSave = true;
                }
             }

             // TFS 27676.
             if ( canSave )
             {
                // As in CanSaveCollection, a lock held by another user blocks recovery.
                bool isLocked = false;
                bool lockedByCurrentUser = false;
                if ( false == String.IsNullOrEmpty( lockedBy ) )
                {
                   isLocked = true;
                   lockedByCurrentUser = ( lockedBy == this.DbUserName );
                }

                if ( isLocked && !lockedByCurrentUser )
                {
                   canSave = false;
                }
             }

             return canSave;
          }
          catch ( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
          }

          return false;
       }

       public bool IsAdminForCollection( PSEntities.PetroSIM_Collections coll )
       {
          if ( null == coll )
          {
             return false;
          }

          return this.IsAdminForCollection( coll.CollectionID, coll.Name,
                                            coll.CollectionType, false );
       }

       public bool IsAdminForCollection( long collId, string name, string collectionType, bool ignoreHierarchy )
       {
          try
          {
             // First check for inherited
             if ( !ignoreHierarchy && this.RolesInstalled )
             {
                // Unlike the read and save checks, no parent is required here: with product roles
                // installed, the embedded access query with the administrator role type decides on
                // its own.
                int isAdminInherited = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) => { return dbCxn.ExecuteEmbeddedScalar<int>( "CollectionAccess", collId, DbRoleType.Administrator, "db_datawriter" ); } );
                return ( 1 == isAdminInherited );
             }

             bool isAdmin = false;
             // Without the hierarchy check, only the type-level administrator role counts;
             // name-level roles are not consulted.
             bool? collTypeAdmin = this.GetRoleMembership( collectionType, DbRoleType.Administrator, UndefinedRoleAction.None );
             if ( collTypeAdmin.HasValue && collTypeAdmin.Value )
             {
                isAdmin = true;
             }

             return isAdmin;
         }
          catch ( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
          }

          return false;
       }

       public bool IsAdminForCollectionType( string collectionType )
       {
          try
          {
             // Like CanSaveCollectionType, but for the administrator role, with the default role
             // and native roles as fallbacks.
             bool? canSave = this.GetRoleMembership( collectionType, DbRoleType.Administrator, UndefinedRoleAction.UseDefaultRole );
             return canSave.GetValueOrDefault();
          }
          catch
          {
          }

          return true;
       }

       // This is a more finely controlled method.
       public bool CanDeleteOrRenameCollection( PetroSIM_Collections coll )
       {
          // Three gates in order: application collections need admin rights, the collection must
          // be saveable (which also rejects locks held by others), and secured names need
          // role-changing rights.
          if ( null == coll )
          {
             return false;
          }

          // Application folders require admin privileges to modify.
          if ( ( coll.CollectionType == "Petro-SIM Application" ) && ( false == this.IsAdminForCollection(coll) ) )
          {
             return false;
          }

          if ( false == this.CanSaveCollection( coll ) )
          {
             return false;
          }

          // A secured name has roles that must be dropped or renamed along with it, which needs
          // CanChangeDbRoles.
          return ( !this.IsSecured( coll.Name ) || this.CanChangeDbRoles );
       }

       public string GetRoleRequiredToSave( long collId )
       {
          // Asks the embedded query, on a clone, which role grants write access to the collection.
          // The result is "Unknown" when the query fails; GetRecoveryFailureMessage also handles
          // "Invalid" and empty results.
          return this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) =>
          {
             string role;
             if ( !dbCxn.TryExecuteEmbeddedScalar<string>( "RoleRequired", out role, collId, DbRoleType.Writer, "db_datawriter" ) )
             {
                role = "Unknown";
             }
             return role;
          } );
       }

       #endregion

       #region Manage collections.

       #region Create new Folder

       public DbCollection CreateFolder( string name, long parentId )
       {
          if ( this.ReadOnly )
          {
             throw new InvalidOperationException( "Database is read-only." );
          }
          // DELETE is the deleted marker, so it cannot be a folder name.
          if ( name == "DELETE" )
          {
             throw new ArgumentException( "Invalid collection name." );
          }

          // The standard access methods for this are not valid given the current state
          Tuple<string, int> parentInfo;
          // The embedded query returns the parent's collection type and how many sibling
          // collections already use the name; both are checked before anything is stored.
          if ( !this.TryExecuteEmbeddedTuple<string, int>( "FolderCreationInfo", out parentInfo, Queries.GetUnquotedSQLParameter( name ), parentId ) )
          {
             throw new InvalidOperationException( "Unable to validate folder creation." );
          }

          // A non-root parent must itself be a folder.
          if ( ( parentId != 0 ) && ( "Folder" != parentInfo.Item1 ) )
          {
             // TFS 29214.
             // Must be a folder.
             throw new ArgumentException( "Invalid parent for new folder." );
          }

          // The name must be unique among the parent's children.
          if ( parentInfo.Item2 > 0 )
          {
             throw new ArgumentException( "A folder with this name already exists." );
          }

          DbCollection folder = new DbCollection()
          {
             ParentCollectionID = parentId,
             Name = name,
             CollectionType = "Folder"
          };

          // Root folders (parent 0) are stored as new collections; all others are stored as
          // children.
          StorageMethod method = ( 0 == parentId ) ? StorageMethod.NewCollection : StorageMethod.NewChild;

          // On success, Refresh clears the caches and retires the context, so the new folder is
          // visible; a failed store returns null.
          if ( CollectionStorage.StoreCollection( this, folder, method ) )
          {
             this.Refresh();

             return folder;
          }

          return null;
       }

       #endregion


       #region Change Control Support Methods

       private bool IsChangeControlRevision( string item )
       {
          // Suffix test only; the value of the item is checked by the callers.
          return item.EndsWith( UsesChangeControlSuffix );
       }

       private bool IsChangeControlRevision( string item, out string collType )
       {
          collType = String.Empty;

          if ( item.EndsWith( UsesChangeControlSuffix ) )
          {
             // E.g. Case-UsesChangeControl gives collType Case; other items return false with an
             // empty type.
             collType = item.Substring( 0, item.Length - UsesChangeControlSuffix.Length );
             return true;
          }

          return false;
       }

       public bool CollectionTypeUsesChangeControl( string collectionType )
       {
          try
          {
             // Requires change control to be on database-wide and the type's own revision item to
             // be 1. Errors and missing items mean false.
             if ( this.UsesChangeControl )
             {
                string revision = collectionType + UsesChangeControlSuffix;

                int controlled = this.GetRevisionValue( revision ) ?? -1;

                return ( 1 == controlled );
             }
          }
          catch
          {
          }

          return false;
       }

       [Obsolete("Use CanSaveCollection instead to account for collection-level security.")]
       public bool CanLockCollectionType( string collectionType )
       {
          try
          {
             // Only change-controlled types can be locked, and then only by users who can save the
             // type.
             if ( this.CollectionTypeUsesChangeControl( collectionType ) )
             {
                return this.CanSaveCollectionType( collectionType );
             }
          }
          catch
          {
          }

          return false;
       }

       #endregion Change Control Support Methods


       #endregion Manage collections.

       /// <summary>
       /// Closes this connection and releases any relevant resources.
       /// </summary>
       public override void Disconnect()
       {
          base.Disconnect();
          // Setting PSEntities to null disposes the context so it does not outlive the connection.
          this.PSEntities = null;
       }

       protected override bool OpenConnection()
       {
          // Without EF6 the connection is never opened, and the EF6 error is recorded for the
          // caller.
          if ( this.IsEF6Available )
          {
             return base.OpenConnection();
          }
          else
          {
             ConnectionErrorString = DbProviderInfo.EF6ErrorString;
             return false;
          }
       }

       /// <summary>
       /// Installs stored procedures located in the specified folder to the current database.
       /// </summary>
       /// <param name="path">Folder to load stored procedure SQL scripts from.</param>
       public bool InstallStoredProceduresFrom( string path )
       {
          // No progress callback is passed, so installation is silent.
          return this.InstallStoredProceduresFrom( path, null );
       }

       public bool InstallStoredProceduresFrom( string path, Action<string> diagnosticsFunc )
       {
          if ( false == this.SupportsStoredProcedures )
          {
             throw new InvalidOperationException( "Stored procedures not supported by this provider." );
          }

          if ( false == this.IsDbOwner )
          {
             // Only the database owner may install procedures.
             throw new InvalidOperationException( "dbo privileges required to install stored procedures." );
          }

          if ( false == Directory.Exists( path ) && false == File.Exists( path ) )
          {
             throw new DirectoryNotFoundException( "Invalid path: " + path );
          }

          // Refresh runs in the finally, so cached procedure flags and versions are read again
          // even when installation throws.
          try
          {
             if ( this.Provider == DbProvider.SqlServer )
             {
                return InstallSQLServerStoredProcedures( path, diagnosticsFunc );
             }
          }
          finally
          {
             this.Refresh();
          }

          // Reached only for providers other than SQL Server.
          return false;
       }

       private bool InstallSQLServerStoredProcedures( string path, Action<string> diagnosticsFunc )
       {
          bool succeeded = true;

          // Files run in the order GetSQLFilesToInstall returns. InstallSQLFile rethrows on error,
          // so the first failing file stops the loop and its exception propagates.
          foreach ( string file in GetSQLFilesToInstall( path ) )
          {
             if ( false == this.InstallSQLFile( file, diagnosticsFunc ) )
             {
                succeeded = false;
             }
          }

          if ( null != diagnosticsFunc )
          {
             diagnosticsFunc( "Stored procedure installation complete." );
          }

          return succeeded;
       }

       /// <summary>
       /// Returns an array of file paths for files to install.
       /// </summary>
       /// <param name="path">A fully qualified file or folder path.</param>
       /// <param name="includeViews">Include view scripts in the array.  Default is true.</param>
       /// <returns>An array of strings.</returns>
       private string[] GetSQLFilesToInstall( string path, bool includeViews = true )
       {
          if ( Directory.Exists( path ) )
          {
             // An index file in the folder, if present, fixes both which files run and in what
             // order.
             string indexFilePath = Path.Combine( path, "SPFileList.xml" );

             if ( File.Exists( indexFilePath ) )
             {
                try
                {
                   List<string> files = new List<string>();
                   // DTD processing is prohibited and no resolver is set, so external entities in
                   // the index are not loaded.
                   XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                   using ( XmlReader xmlReader = XmlReader.Create( indexFilePath, settings ) )
                   {
                      foreach ( XElement fileElem in XDocument.Load( xmlReader ).Element( "SQLFileList" ).Elements( "SQLFile" ) )
                      {
                         // Entries without a Type are skipped. Procedure entries are always taken,
                         // View entries only when includeViews is set, and listed files missing on
                         // disk are dropped silently.
                         string type = fileElem.Element( "Type" )?.Value;
                         if ( !string.IsNullOrEmpty( type ) )
                         {
                            if ( ( type == "Procedure" ) || ( includeViews && ( type == "View" ) ) )
                            {
                               string file = Path.Combine( path, fileElem.Element( "FileName" ).Value );
                               if ( File.Exists( file ) )
                               {
                                  files.Add( file );
                               }
                            }
                         }
                      }
                   }

                   return files.ToArray();
                }
                catch
                {
                   // Fall back to scanning the folder.
                }
             }

             // Without an index, views run first, then the other scripts, then permission scripts
             // last, each group in Directory.GetFiles order. E.g. a.sql, bview.sql and
             // cpermissions.sql give bview.sql, a.sql, cpermissions.sql; with includeViews false
             // they give a.sql, cpermissions.sql.
             string[] viewFiles = Directory.GetFiles( path, "*view.sql" );
             string[] permissionFiles = Directory.GetFiles( path, "*permissions.sql" );

             var resultFiles = Directory.GetFiles( path, "*.sql" ).Except( viewFiles.Concat( permissionFiles ) ).Concat( permissionFiles );

             if ( includeViews )
             {
                return viewFiles.Concat( resultFiles ).ToArray();
             }
             else
             {
                return resultFiles.ToArray();
             }
          }
          else if ( File.Exists( path ) )
          {
             // A single file path is installed on its own.
             return new[] { path };
          }

          // A path that is neither a folder nor a file gives nothing to install.
          return new string[0];
       }

       private bool InstallSQLFile( string sqlFile, Action<string> diagnosticsFunc )
       {
          bool succeeded = true;

          try
          {
             if ( null != diagnosticsFunc )
             {
                if ( _verbose )
                {
                   diagnosticsFunc( "Installing " + sqlFile + "..." + Environment.NewLine );
                }
                else
                {
                   diagnosticsFunc( "Installing " + Path.GetFileName( sqlFile ) + "..." );
                }
             }

             // For each batch: in verbose mode echo the batch's first meaningful line, then pause
             // and run the batch on this connection. Batches run outside any transaction, so
             // earlier batches stay applied if a later one fails.
             Action<string, string> handleBatch = (firstLine, batch) =>
             {
                if ( _verbose && ( null != diagnosticsFunc ) && ( null != firstLine ) )
                {
                   diagnosticsFunc( "   " + firstLine + Environment.NewLine );
                }

                // Sleep for 100 ms to yield to SQL Server.  Otherwise you would get this error randomly:
                //    "Failed to update database, because the database is read only."
                Thread.Sleep( 100 );

                this.ExecuteNonQuery( batch );
             };

             // The file is streamed line by line rather than loaded whole.
             using ( var reader = File.OpenText( sqlFile ) )
             {
                BreakSQLIntoBatches( reader, handleBatch );
             }
          }
          catch
          {
             // succeeded is set to false before rethrowing, so the finally writes the Failed
             // suffix.
             succeeded = false;
             throw;
          }
          finally
          {
             if ( null != diagnosticsFunc )
             {
                if ( _verbose )
                {
                   diagnosticsFunc( ( succeeded ? "Done." : "Failed." ) + Environment.NewLine );
                }
                else
                {
                   diagnosticsFunc( ( succeeded ? " Done." : " Failed." ) + Environment.NewLine );
                }
             }
          }

          return succeeded;
       }

       public string GetDefaultStoredProcedureFolder()
       {
          if ( this.SupportsStoredProcedures )
          {
             // Probes folders relative to the executing assembly in a fixed order, each with a
             // subfolder named after the provider; e.g. for SqlServer the first candidate is
             // DbScripts\SqlServer under the assembly folder. The first existing one wins; the
             // result is empty when none exists or procedures are unsupported.
             string appFolder = Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );

             string[] relativePaths = new string[] { @"DbScripts", @"..\DbScripts", @"support\DbScripts", @"..\Petro-SIM\support\DbScripts" };
             string providerFolder = this.Provider.ToString();

             foreach ( string relPath in relativePaths )
             {
                string path = Path.Combine( appFolder, relPath, providerFolder );
                if ( Directory.Exists( path ) )
                {
                   path = Path.GetFullPath( path );
                   return path;
                }
             }
          }

          return string.Empty;
       }

       public string GetStoredProcedureUpdateCommandsFrom( string path )
       {
          // Views are left out; only procedures and the other scripts are joined.
          return GetStoredProcedureUpdateCommandsFrom( path, false );
       }

       public string GetStoredProcedureUpdateCommandsFrom( string path, bool includeViews )
       {
          if ( false == this.SupportsStoredProcedures )
          {
             throw new InvalidOperationException( "Stored procedures not supported by this provider." );
          }

          if ( false == Directory.Exists( path ) && false == File.Exists( path ) )
          {
             throw new DirectoryNotFoundException( "Invalid path: " + path );
          }

          // Joins all files into one script. On SQL Server each file ends with GO if it does not
          // already, then a blank line follows, so the text can be split by BreakSQLIntoBatches or
          // run by an external tool.
          StringBuilder rtnVal = new StringBuilder( 1000 );

          foreach ( string file in GetSQLFilesToInstall( path, includeViews ) )
          {
             string contents = File.ReadAllText( file ).TrimEnd();

             rtnVal.AppendLine( contents );

             if ( ( DbProvider.SqlServer == this.Provider ) && ( false == contents.EndsWith( "GO" ) ) )
             {
                rtnVal.AppendLine( "GO" );
             }

             rtnVal.AppendLine();
          }

          return rtnVal.ToString();
       }

       /// <summary>
       /// Splits on separator lines: any line whose first two characters are G and O, in either
       /// case, ends the current batch and is not itself sent. Empty batches are skipped and text
       /// after the last separator is flushed at the end. E.g. lines A, GO, GO, B give the batches
       /// A and B.
       /// </summary>
       private static void BreakSQLIntoBatches( StreamReader reader, Action<string, string> handleCommandBatch )
       {
          var currBatch = new StringBuilder( 15000 );
          string currLine = null;
          string line = null;
          while( ( line = reader.ReadLine() ) != null )
          {
             if ( ( line.Length >= 2 ) && ( 'G' == Char.ToUpper( line[ 0 ] ) ) && ( 'O' == Char.ToUpper( line[ 1 ] ) ) )
             {
                if ( currBatch.Length > 0 )
                {
                   handleCommandBatch( currLine, currBatch.ToString() );
                }

                currBatch.Clear();
                currLine = null;
             }
             else
             {
                currBatch.AppendLine( line );

                // In verbose mode, the first non-blank line that does not start a block comment
                // labels the batch in diagnostics.
                if ( _verbose && ( null == currLine ) && !String.IsNullOrEmpty( line ) && !line.TrimStart().StartsWith( "/*" ) )
                {
                   currLine = line;
                }
             }
          }

          if ( currBatch.Length > 0 )
          {
             handleCommandBatch( currLine, currBatch.ToString() );
          }
       }

       public bool ValidateReportingTables( bool throwException = true )
       {
          // Cached after the first call. An outdated schema or missing units count as invalid
          // without touching Entity Framework.
          if ( false == this._validReportingTables.HasValue )
          {
             bool entFrameworkAvail = false;

             try
             {
                if ( this.RequiresUpgrade || this.RequiresUnitsUpdate )
                {
                   _validReportingTables = false;
                }
                else
                {
                   // Materialising a small entity set shows that the model maps onto this
                   // database; any exception lands in the catch.
                   using ( var ctx = this.NewContext() )
                   {
                      entFrameworkAvail = ( null != ctx );

                      var testQuery = ctx.PetroSIM_Views.ToArray();
                   }

                   // Both reporting views must exist as well.
                   _validReportingTables = this.ViewsInstalled( "PetroSIM_ObjectDataDisplay", "PetroSIM_Hierarchy" );
                }
             }
             catch(Exception ex)
             {
                string msg = ex.Message;

                // The message depends on whether a context could be created at all. Either way the
                // finally caches false, so a later call returns false instead of throwing again.
                if ( throwException )
                {
                   if ( entFrameworkAvail )
                   {
                      throw new InvalidOperationException( "The Petro-SIM database needs to be upgraded." );
                   }
                   else
                   {
                      throw new InvalidOperationException( "The Petro-SIM database does not support Entity Framework." );
                   }
                }
             }
             finally
             {
                if ( !this._validReportingTables.HasValue )
                {
                   this._validReportingTables = false;
                }
             }
          }

          return this._validReportingTables.Value;
       }

       #region SimCase Change Control

       public bool CheckOutCollection( long collectionId, out int status )
       {
          // Use stored procedure to check out collections.  This provides explicit user control.
          object[] parameters = new object[] { collectionId, 0, -1, -1 };
          // Parameters are passed as an array that receives the procedure's output values;
          // afterwards the fourth slot holds the status, and 0 means success. The context is
          // retired next, so lock columns are reread.
          int result = this.ExecuteStoredProcedure<int>( "psdbLockRevision", parameters );
          this.SignalEntitiesChanged( this._entities );

          status = (int)parameters[ 3 ];
          return ( 0 == status );
       }

       public bool RevertCollection( long collectionId, out int status )
       {
          // Use stored procedure to revert collections.  This provides explicit user control.
          object[] parameters = new object[] { collectionId, -1 };
          // Same pattern as CheckOutCollection: the second slot receives the status, and 0 means
          // the lock was released.
          int result = this.ExecuteStoredProcedure<int>( "psdbUnlockRevision", parameters );
          this.SignalEntitiesChanged( this._entities );

          status = (int)parameters[ 1 ];
          return ( 0 == status );
       }

       public bool PublishCollection( long collectionId, out int status )
       {
          // Use stored procedure to publish collections.  This provides explicit user control.
          object[] parameters = new object[] { collectionId, -1 };
          // Same pattern: the second slot receives the submit status, and 0 means the collection
          // was published.
          int result = this.ExecuteStoredProcedure<int>( "psdbSubmitRevision", parameters );
          this.SignalEntitiesChanged( this._entities );

          status = (int)parameters[ 1 ];
          return ( 0 == status );
       }

       /// <summary>
       /// Gets the name of the user who has checked out the specified collection or returns an empty string if not locked.
       /// </summary>
       /// <param name="collectionId">Collection ID.</param>
       /// <param name="lockedBy">Name of who owns the lock.</param>
       /// <param name="lockedByCurrentUser">Collection is locked by the current user.</param>
       /// <returns>True if the collection is locked.</returns>
       public bool IsLocked( long collectionId, out string lockedBy, out bool lockedByCurrentUser )
       {
          bool isLocked = false;
          // The children-locked output is computed and then discarded.
          return this.IsLocked( collectionId, out lockedBy, out lockedByCurrentUser, out isLocked );
       }

       /// <summary>
       /// Gets the name of the user who has checked out the specified collection or returns an empty string if not locked.
       /// </summary>
       /// <param name="collectionId">Collection ID.</param>
       /// <param name="lockedBy">Name of who owns the lock.</param>
       /// <param name="lockedByCurrentUser">Collection is locked by the current user.</param>
       /// <param name="childrenLocked">A child collection of the specified collection is locked by somebody else.</param>
       /// <returns>True if the collection is locked.</returns>
       public bool IsLocked( long collectionId, out string lockedBy, out bool lockedByCurrentUser, out bool childrenLocked )
       {
          // The outputs default to unlocked; without change control nothing can be locked.
          lockedBy = String.Empty;
          lockedByCurrentUser = false;
          childrenLocked = false;

          if ( this.UsesChangeControl )
          {
             Tuple<string, string> lockedByInfo = null;
             // Runs the embedded lock query on a clone. Item1 is the lock owner, and a non-empty
             // Item2 marks a descendant locked by someone else. childrenLocked is reported even
             // when the collection itself is unlocked and false is returned.
             if( this.ThreadSafeInvoke((PSDbConnection dbCxn) => { return dbCxn.TryExecuteEmbeddedTuple<string, string>( "CollectionLockedBy", out lockedByInfo, collectionId ); }) )
             {
                lockedBy = lockedByInfo.Item1;
                childrenLocked = !String.IsNullOrEmpty( lockedByInfo.Item2 );

                if ( !String.IsNullOrEmpty( lockedBy ) )
                {
                   lockedByCurrentUser = ( lockedBy == this.DbUserName );
                   return true;
                }
             }

          }

          return false;
       }

       public Dictionary<string, bool> GetChangeControlRoles()
       {
          // Exclude Application-* collections unless their type applies <- This is most cases.
          var excludedTypes = new string[] { "Petro-SIM Application", "Petro-SIM Full SimCase", "Petro-SIM Default" }; // Excluded for backwards compatibility.

          // For each collection type that has an installed role of the first role type (matched
          // against RoleMembership keys), maps the type to whether it uses change control, sorted
          // by type. The listed types are included only if they already use change control.
          return ( from a in CollectionTypes.AsEnumerable().SelectMany( collType => this.RoleMembership.Keys, ( collType, validRole ) => new { collType = collType, validRole = validRole } )
                where ( !excludedTypes.Contains( a.collType ) || this.CollectionTypeUsesChangeControl( a.collType ) ) && ( a.validRole == DbRoleTypes.GetRole( DbRoleTypes.AsEnumerable().First(), a.collType ) )
                select a.collType ).Distinct().OrderBy( ct => ct ).ToDictionary( ct => ct, collType => this.CollectionTypeUsesChangeControl( collType ) );
       }

       #endregion

        /// <summary>
        /// Set this connection as the default connection for future sessions.
        /// </summary>
        public void MakeDefault()
        {
            // Overwrites the per-user default entry, which DefaultConnection reads back.
            this.ToRegistryKey( PSDbConnection.RegistryLocation );
        }

        #region Delete Collection(s)

        /// <summary>
        /// Marks the specified collection as deleted.  This prevents it from appearing in standard collection queries.
        /// </summary>
        /// <param name="collId">A valid collection ID.</param>
        /// <returns>True if the collection is marked as  deleted; otherwise false.</returns>
        /// <exception cref="System.UnauthorizedAccessException">The current user does not have the proper permissions to delete the specified collection.</exception>
        public bool DeleteCollection( long collId )
        {
           // Without a confirmation callback, deletion proceeds after the checks.
           return this.DeleteCollection( collId, null );
        }

        public bool DeleteCollection( long collId, Func<int, bool> confirmDelete )
        {
           bool returnVal = false;

           // Validate ID.
           // Check for exceptions.  Must have administrator role to delete a collection or need explicit writer permission if collection name is secured.
           var coll = PSEntities.PetroSIM_Collections.Where( c => c.CollectionID == collId && c.Name != "DELETE" ).FirstOrDefault();
           if ( null == coll )
           {
              // Not valid or already deleted.
              return false;
           }

           // Roles are reloaded first, so the checks below use current membership rather than
           // cached results.
           this.RefreshRoles();
           if ( !this.CanDeleteOrRenameCollection( coll ) )
           {
              throw new UnauthorizedAccessException( "You do not have sufficient permissions to delete '" + coll.Name + "'" );
           }

           // Needed to recover child collections for auto-renamed recovered collections.
           if ( ( "Folder" == coll.CollectionType ) && this.UsesCollectionsView && !this.IsDbOwner && !this.IsDBA )
           {
              throw new UnauthorizedAccessException( "You do not have sufficient permissions to delete '" + coll.Name + "'. You must be a [db_owner] or [Petro-SIM DBA] to delete folders when the collections view is in place" );
           }

           // Folders containing explicitly secured sub-collections require more than admin access to delete.
           List<PetroSIM_Collections> children = this.GetAllDescendants( collId );

           bool proceed = true;
           if ( null != confirmDelete )
           {
              // The callback sees how many descendants will go with the collection and can cancel.
              proceed = confirmDelete( children.Count );
           }

           if ( !proceed )
           {
              return false;
           }

           // Any secured descendant needs role-changing rights, because its roles will be dropped.
           if ( !this.CanChangeDbRoles && children.Any( c => this.IsSecured( c.Name ) ) )
           {
              throw new UnauthorizedAccessException( "You do not have sufficient permissions to delete '" + coll.Name + "'" );
           }

           // Folders containing inaccessible collections cannot be deleted.
           if ( "Folder" == coll.CollectionType )
           {
              // A folder can be deleted only if the user can save every collection type found
              // below it.
              if ( children.Select( c => c.CollectionType ).Distinct().Any( ct => !this.CanSaveCollectionType( ct ) ) )
              {
                 throw new UnauthorizedAccessException( "You do not have sufficient permissions to delete folder '" + coll.Name + "'. It contains collections you are not authorized to delete." );
              }
           }

           returnVal = true;
           // Descendants are in depth-first pre-order, so walking backwards deletes each child
           // before its parent, and the collection itself goes last.
           for ( int childCtr = children.Count - 1; childCtr >= 0; childCtr-- )
           {
              this.DeleteCollectionImpl( children[ childCtr ] );
              children[ childCtr ] = null;
           }

           this.DeleteCollectionImpl( coll );

           if ( this.DeletesCollectionsImmediately )
           {
              // Before 27567 was implemented, we needed this. PSEntities.SaveChanges would fail
              // because the SQLite database is just a translated SQL Server database, and there
              // are no foreign keys in the old SQL Server databases (we do add foreign keys now, for
              // data integrity).
              SignalEntitiesChanged();  // This is costly, only query if the collection was deleted immediately.
           }
           else
           {
              // Marked deletions only change tracked entities; SaveChanges writes them.
              this.PSEntities.SaveChanges();
           }

           return returnVal;
        }

        public bool DeleteCollections( IEnumerable<long> collIds )
        {
           return this.DeleteCollections( collIds, null, null );
        }

        public bool DeleteCollections( IEnumerable<long> collIds, Func<bool> confirmDelete, Action<PSEntities.PetroSIM_Collections> collectionDying )
        {
           // Already-deleted collections and unknown IDs are simply left out. Every check below
           // runs for the whole batch before the first deletion, so a permission failure leaves
           // all collections intact.
           PSEntities.PetroSIM_Collections[] collsToDelete = this.PSEntities.PetroSIM_Collections.Where( c => ( collIds.Contains( c.CollectionID ) && c.Name != "DELETE" ) ).ToArray();

           this.RefreshRoles();

           // Do a validity check.
           var invalid = collsToDelete.Where( c => !this.CanDeleteOrRenameCollection( c ) ).ToList();
           if ( invalid.Count > 0 )
           {
              StringBuilder msg = new StringBuilder( "Unable to delete the following collections because you do not have sufficient permissions." );
              // The message lists each refused collection on its own line using the entity's
              // ToString.
              invalid.ForEach( s => { msg.AppendLine(); msg.Append( s ); } );
              throw new UnauthorizedAccessException( msg.ToString() );
           }

           // Folders containing explicitly secured sub-collections require more than admin access to delete.
           // Needed to recover sub collections when auto-renaming.
           if ( ( collsToDelete.Any( c => c.CollectionType == "Folder" ) ) && this.UsesCollectionsView && !this.IsDbOwner && !this.IsDBA )
           {
              throw new UnauthorizedAccessException( "You must be a [db_owner] or [Petro-SIM DBA] to delete folders when the collections view is in place." );
           }

           if ( null != confirmDelete )
           {
              bool proceed = true;
              if ( null != confirmDelete )
              {
                 proceed = confirmDelete();
              }

              if ( !proceed )
              {
                 return false;
              }
           }

           // Get all of the children needed for validation and to avoid a DB roundtrip.
           Dictionary<long, List<PetroSIM_Collections>> descendantsMap = collsToDelete.ToDictionary( c => c.CollectionID, c => this.GetAllDescendants( c.CollectionID ) );

           // Without role-changing rights, any descendant with an installed administrator role
           // blocks the whole batch.
           if ( !this.CanChangeDbRoles )
           {
              if ( collsToDelete.SelectMany( c => descendantsMap[ c.CollectionID ] ).Select( c => DbRoleTypes.GetRole( DbRoleType.Administrator, c.Name ) ).Any( r => this.IsRoleInstalled( r ) ) )
              {
                 throw new UnauthorizedAccessException( "You do not have sufficient permissions to perform this operation." );
              }
           }

           foreach ( var folder in collsToDelete.Where( c => c.CollectionType == "Folder" ).ToArray() )
           {
              // Folders containing inaccessible collections cannot be deleted.
              if ( descendantsMap[ folder.CollectionID ].Select( c => c.CollectionType ).Distinct().Any( ct => !this.CanSaveCollectionType( ct ) ) )
              {
                 throw new UnauthorizedAccessException( "You do not have sufficient permissions to delete folder '" + folder.Name + "'. It contains collections you are not authorized to delete." );
              }
           }

           bool returnValue = false;

           foreach ( var coll in collsToDelete )
           {
              List<PetroSIM_Collections> children = descendantsMap[ coll.CollectionID ];

              returnValue = true;
              // collectionDying runs for each collection just before its deletion, children first
              // and the selected collection last.
              for ( int childCtr = children.Count - 1; childCtr >= 0; childCtr-- )
              {
                 if ( null != collectionDying )
                 {
                    collectionDying( children[ childCtr ] );
                 }

                 this.DeleteCollectionImpl( children[ childCtr ] );
                 children[ childCtr ] = null;
              }

              if ( null != collectionDying )
              {
                 collectionDying( coll );
              }

              this.DeleteCollectionImpl( coll );
           }

           if ( this.DeletesCollectionsImmediately )
           {
              // Before 27567 was implemented, we needed this. PSEntities.SaveChanges would fail
              // because the SQLite database is just a translated SQL Server database, and there
              // are no foreign keys in the old SQL Server databases (we do add foreign keys now, for
              // data integrity).
              SignalEntitiesChanged();  // This is costly, only query if one or more collections were deleted.
           }
           else
           {
              // One SaveChanges writes all marked deletions of the batch together.
              this.PSEntities.SaveChanges();
           }

           return returnValue;
        }

       private void DeleteCollectionImpl( PSEntities.PetroSIM_Collections coll )
        {
           // Roles are dropped first; if that fails, nothing else is removed for this collection.
           if ( !this.DropRolesFor( coll.Name ) )
           {
              throw new InvalidOperationException( "Failed to drop roles for '" + coll.Name + "'" );
           }

           // Immediate mode removes dependent rows first and the collection row last. A failure of
           // any single delete is ignored.
           if ( this.DeletesCollectionsImmediately )
           {
              // Stop memory access violation
              TryExecuteNonQuery( "DELETE FROM PetroSIM_ObjectData WHERE CollectionID = " + coll.CollectionID );
              TryExecuteNonQuery( "DELETE FROM PetroSIM_Objects WHERE CollectionID = " + coll.CollectionID );
              TryExecuteNonQuery( "DELETE FROM PetroSIM_PFD WHERE CollectionID = " + coll.CollectionID );
              TryExecuteNonQuery( "DELETE FROM PetroSIM_Blob WHERE CollectionID = " + coll.CollectionID );
              TryExecuteNonQuery( "DELETE FROM PetroSIM_CollectionData WHERE CollectionID = " + coll.CollectionID );
              TryExecuteNonQuery( "DELETE FROM PetroSIM_Collections WHERE CollectionID = " + coll.CollectionID );
           }
           else
           {
              // Mark as Deleted
              if ( coll.Name != "DELETE" )
              {
                 // Soft delete: the old name moves to Path and Name becomes the DELETE marker that
                 // every query and check in this class treats as deleted. An already-marked
                 // collection keeps its Path.
                 coll.Path = coll.Name;
                 coll.Name = "DELETE";
              }

              coll.CollectionStatus = (int)NORVOTOR.Data.PSEntities.CollectionStatuses.Deleted;
           }
        }

   #endregion

        #region Recover Collections

        /// <summary>
        /// Restores a deleted collection to active status.
        /// </summary>
        /// <param name="collId"></param>
        /// <returns></returns>
        public bool RecoverCollection( long collId )
        {
           // Rows that were physically removed cannot come back, so databases that delete
           // immediately always return false.
           if( this.DeletesCollectionsImmediately )
           {
              return false;
           }

           var coll = PSEntities.PetroSIM_Collections.Where( c => ( c.CollectionID == collId )).FirstOrDefault();
           if( null == coll)
           {
               throw new CollectionNotFoundException(collId);
           }

           if (coll.Name != "DELETE")
           {
              throw new InvalidOperationException( "Collection is not deleted." );
           }

           this.RefreshRoles();
           if ( !this.CanRecoverCollection( coll ) )
           {
              throw new UnauthorizedAccessException( this.GetRecoveryFailureMessage( coll ) );
           }

           // HACK.  Need to change this to the Time Series Base securable name.
           bool ts = false;
           // Time series bases are restored under their old name and renamed afterwards if needed.
           // Other collections get unique names while they are restored.
           if( coll.IsApplication() &&
               coll.SecurableName.StartsWith( "Application-" ) )
           {
              // This is the Time Series Base application
              ts = true;
           }
           else
           {
              ts = ( CaseType.TimeSeriesBase == coll.CaseType );
           }

           // Names of all active collections across the database. Names are added as they are
           // chosen, so later restores avoid them.
           List<string> recoveredNames = ( from c in this.PSEntities.PetroSIM_Collections
                                           where c.CollectionStatus == (int)NORVOTOR.Data.PSEntities.CollectionStatuses.Active
                                           select c.Name ).ToList();

           // Recover the parent first.
           this.RecoverCollectionImpl( coll, ts ? null : recoveredNames );
   
           // Descendants include deleted ones, since they were marked together with the parent.
           // Only those of types the user may save are restored.
           List<PetroSIM_Collections> descendants = this.GetAllDescendants( collId, true );

           // Sorted so that the binary search below can test membership.
           string[] saveableTypes = descendants.Select( c => c.CollectionType )
                                               .Distinct()
                                               .Where( ct => CanSaveCollectionType( ct ) )
                                               .OrderBy( ct => ct )
                                               .ToArray();


           // Handle children
           foreach ( var child in descendants.Where( c => NORVOTORUtil.ArrayFunctions.BinarySearch<string>( saveableTypes, c.CollectionType ) >= 0 ).ToList() )
           {
              this.RecoverCollectionImpl( child, ts ? null : recoveredNames );
           }

           // Save everything
           // If the save fails it's usually due to a collection being restored at the same level with the same name.
           // Recovered collections must have unique names within that level.
           try
           {
               // The context's change notification is suppressed during the save;
               // SignalEntitiesChanged or RenameCollection raises it afterwards.
               PSEntities.SuppressEntitiesChanged = true;
               PSEntities.SaveChanges();
           }
           finally
           {
              PSEntities.SuppressEntitiesChanged = false;
           }

           // A recovered time series whose name is already taken is renamed to the first free "
           // (n)" form and the user is told. RenameCollection raises the change signal itself.
           if ( ts && recoveredNames.Contains( coll.Name ) )
           {
              string uniqueName = FindUniqueName( coll.Name, recoveredNames );

              string message = String.Format( "'{0}' was recovered as '{1}'.", coll.Name, uniqueName );

              this.RenameCollection( coll, uniqueName );

              NORVOTORUtil.MsgBox.ShowInfo( message );
           }
           else
           {
              this.SignalEntitiesChanged();
           }

           return true;
        }

       private void RecoverCollectionImpl( PetroSIM_Collections coll )
       {
          // Collects the names of active collections so this single restore picks a free name.
          List<string> knownNames = ( from c in this.PSEntities.PetroSIM_Collections where c.CollectionStatus == (int)NORVOTOR.Data.PSEntities.CollectionStatuses.Active select c.Name ).ToList();

          RecoverCollectionImpl( coll, knownNames );
       }

       private void RecoverCollectionImpl( PetroSIM_Collections coll, List<string> knownNames )
       {
          // Base Admin needs to have unique name.
          string restoreName = coll.SecurableName;
          // The name comes from SecurableName, or from a fixed placeholder when that is empty.
          if ( String.IsNullOrEmpty( restoreName ) )
          {
             restoreName = "Recovered Collection";
          }

          if ( null != knownNames )
          {
             // With knownNames, the name is made unique and recorded; e.g. with X and X (2) taken,
             // X becomes X (3). A null list keeps the name as is.
             if ( knownNames.Contains( restoreName ) )
             {
                restoreName = FindUniqueName( restoreName, knownNames );
             }

             knownNames.Add( restoreName );
          }

          coll.Name = restoreName;
          // Path held the pre-deletion name, so it is cleared once the name is back; the DELETE
          // author placeholder is replaced by the current OS user name.
          coll.Path = String.Empty;

          if ( "DELETE" == coll.Author )
          {
             coll.Author = Environment.UserName;
          }

          coll.CollectionStatus = (int)NORVOTOR.Data.PSEntities.CollectionStatuses.Active;
       }

       internal static string FindUniqueName( string name, IEnumerable<string> allNames )
       {
          // With no names to avoid, the input comes back unchanged. Callers call this only when
          // the name is already taken, since the result always carries a " (n)" suffix.
          if ( ( null == allNames ) || !allNames.Any() )
          {
             return name;
          }

          string match = name;

          // Any trailing " (...)" is removed first, so X (2) yields X (3) rather than X (2) (2).
          // The index must be at least 1, so a name that starts with " (" keeps its suffix.
          if ( match.EndsWith( @")" ) )
          {
             int startIdx = match.LastIndexOf( @" (" );
             if ( startIdx >= 1 )
             {
                // Should always be true.
                match = name.Substring( 0, startIdx );
             }
          }

          string prefix = match + @" (";

          // Things like Oil-SIM prepend "Application-"
          int parsedCopyNum;

          var copyEntries = allNames.Where( s => s.StartsWith( prefix ) && s.EndsWith( ")" ) );

          int startPos = prefix.Length;
          int totalLength = startPos + ")".Length;

          // Only names with something between the brackets are parsed. Non-numbers become -1 and
          // numbers below 2 are ignored.
          var copyNumbers = copyEntries.Where( s => s.Length > totalLength )
                                       .Select( s => s.Substring( startPos, s.Length - totalLength ) );

          int copyNum = 2;
          int[] existing = copyNumbers.Select( s => ( int.TryParse( s, out parsedCopyNum ) ? parsedCopyNum : -1 ) ).Where( i => i >= copyNum ).ToArray();

          // Picks the smallest free number from 2 upward; e.g. with X (2) and X (4) taken, the
          // result is X (3).
          while ( existing.Contains( copyNum ) )
          {
             ++copyNum;
          }

          return prefix + copyNum + ")";
       }

       private string GetRecoveryFailureMessage( PetroSIM_Collections coll )
       {
          // Reads the parent's ID, so the collection must have a parent. When the query names no
          // role, the collection's own writer role, then its type's writer role, is used if
          // secured.
          string requiredRole = this.GetRoleRequiredToSave(coll.ParentCollectionID.Value);
          if( string.IsNullOrEmpty( requiredRole ) )
          {
             if ( this.IsSecured( coll.SecurableName ) )
             {
                requiredRole = DbRoleTypes.GetRole( DbRoleType.Writer, coll.SecurableName );
             }
             else if ( this.IsSecured( coll.CollectionType ) )
             {
                requiredRole = DbRoleTypes.GetRole( DbRoleType.Writer, coll.CollectionType );
             }
          }

          string message = null;

          // "Invalid" from the query means an ancestor is itself deleted.
          if ( requiredRole == "Invalid" )
          {
             message = "Cannot recover this collection because ancestors are deleted.";
          }
          else if ( requiredRole == "Unknown" || string.IsNullOrEmpty( requiredRole ) )
          {
             message = "User has insufficient permissions to recover this collection.";
          }
          else
          {
             message = String.Format( "'{0}' role required to recover this collection.", requiredRole );
          }

          return message;
       }

      #endregion


      #region Rename Collection

      /// <summary>
      /// Rename the specified collection.
      /// </summary>
      /// <param name="collId">A valid collection ID.</param>
      /// <param name="newName">The new collection name.</param>
      /// <returns>True if the collection has been renamed correctly.</returns>
      /// <exception cref="System.UnauthorizedAccessException">The current user does not have the proper permissions to rename the specified collection.</exception>
      public bool RenameCollection( long collId, string newName )
      {
         // An unknown ID returns false instead of throwing.
         var collection = PSEntities.PetroSIM_Collections.Where( c => c.CollectionID == collId ).FirstOrDefault();

         return ( null != collection ) && this.RenameCollection(collection, newName);
      }

       public bool RenameCollection( PSEntities.PetroSIM_Collections coll, string newName )
       {
          // Deleted collections keep their DELETE marker and only their Path changes, which is the
          // name they would be recovered under. Live collections are checked for locks and
          // permissions, have their roles renamed, and then have their rows updated.
          if ( null == coll )
          {
             throw new ArgumentNullException( "coll" );
          }

          bool ts = false;
          if ( coll.IsApplication()
               && coll.SecurableName.StartsWith( "Application-" ) )
          {
                // This is the Time Series Base application
                ts = true;
                // For application time series the "Application-" prefix is removed from the new
                // name before use.
                newName = NORVOTORUtil.StringFunctions.RemovePrefix( newName, "Application-" );
          }
          else
          {
             ts = ( CaseType.TimeSeriesBase == coll.CaseType );
          }

          // Both DELETE and Delete spellings count as deleted here and in GetAllDescendants.
          if ( ( "DELETE" == coll.Name ) || ( "Delete" == coll.Name ) )
          {
             if ( ts )
             {
                throw new InvalidOperationException( "Cannot rename deleted time series" );
             }

             if ( !this.CanRecoverCollection( coll ) )
             {
                throw new UnauthorizedAccessException( "You do not have sufficient permissions to rename deleted collection '" + coll.SecurableName + "'" );
             }

             // Providers other than SQLite need the N prefix to store the literal as Unicode.
             string unicodeIdentifier = ( DbProvider.SQLite == this.Provider ) ? null : "N";
             string query = String.Format( @"UPDATE PetroSIM_Collections SET Path = {2}'{0}' WHERE CollectionID = {1}", Queries.GetUnquotedSQLParameter( newName ), coll.CollectionID, unicodeIdentifier );
             this.ExecuteNonQuery( query );
          }
          else
          {
             string lockedBy;
             bool lockedByCurrentUser;

             if ( this.IsLocked( coll.CollectionID, out lockedBy, out lockedByCurrentUser ) && !lockedByCurrentUser )
             {
                // A lock held by the current user does not block renaming.
                throw new UnauthorizedAccessException( "Selected collection is locked by '" + lockedBy + "'" );
             }

             if ( !CanDeleteOrRenameCollection( coll ) )
             {
                throw new UnauthorizedAccessException( "You do not have sufficient permissions to rename '" + coll.Name + "'" );
             }

             // Roles are renamed before rows, so a failed role rename throws before any row
             // changes.
             if ( !this.RenameRolesFor( coll.Name, newName ) )
             {
                throw new InvalidOperationException( "Failed to rename roles for '" + coll.Name + "'" );
             }

                // TFS 23929 - Renaming TimeSeries will update Name field, Path field, and Unit field where necessary
                if( ts )
                {
                   // Time series renames go through an embedded query that updates more than the
                   // Name column.
                   this.ExecuteEmbeddedQuery( "RenameTimeSeries", coll.CollectionID, Queries.GetUnquotedSQLParameter( newName ) );
                }
                else
                {
                   string unicodeIdentifier = ( DbProvider.SQLite == this.Provider ) ? null : "N";
                   // Matches on the old Name, so every collection row carrying that name is
                   // renamed in the same statement.
                   string query = String.Format( @"UPDATE PetroSIM_Collections SET Name = {2}'{0}' WHERE Name = {2}'{1}'", Queries.GetUnquotedSQLParameter( newName ), Queries.GetUnquotedSQLParameter( coll.Name ), unicodeIdentifier );
                   this.ExecuteNonQuery( query );
                }
             }

             // Entity state is stale after direct SQL, so the context is retired.
             this.SignalEntitiesChanged();

             return true;
       }

      #endregion

      #region Get All Child Collections

      private List<PSEntities.PetroSIM_Collections> GetAllDescendants(long collId, bool includeDeleted = false)
      {
         // Builds a parent-ID to children map from one query over all collections, then walks it;
         // top-level collections are keyed under 0. Deleted rows are excluded unless
         // includeDeleted is set. The result is in depth-first pre-order and does not include the
         // root itself.
         List<PSEntities.PetroSIM_Collections> returnVal = new List<PSEntities.PetroSIM_Collections>();

         MultiValueDictionary<long, PSEntities.PetroSIM_Collections> collsByParent = null;
         if( includeDeleted )
         {
            collsByParent = this.PSEntities.PetroSIM_Collections.ToMultiValueDictionary( k => k.ParentCollectionID ?? 0, v => v );
         }
         else
         {
            collsByParent = this.PSEntities.PetroSIM_Collections.Where( c => (c.Name != "DELETE") && (c.Name != "Delete") ).ToMultiValueDictionary( k => k.ParentCollectionID ?? 0, v => v );
         }

         CollectDescendantsFor( collId, null, returnVal, collsByParent );

         return returnVal;
      }

      private void CollectDescendantsFor( long rootCollId, PSEntities.PetroSIM_Collections descendant, List<PSEntities.PetroSIM_Collections> children, MultiValueDictionary<long, PSEntities.PetroSIM_Collections> collsByParent )
      {
         // A null descendant marks the starting call for the root. Seeing the root again, or a
         // node already collected, returns at once, so circular parent links cannot recurse
         // forever.
         long collIdToRecurse = 0;
         if ( null != descendant )
         {
            collIdToRecurse = descendant.CollectionID;

            // Prevents looping forever if a circular reference is defined.
            if ( collIdToRecurse == rootCollId || children.Any( c => c.CollectionID == collIdToRecurse ) )
            {
               return;
            }

            children.Add( descendant );
         }
         else
         {
            collIdToRecurse = rootCollId;
         }

         // ID 0, the top level, is never expanded, so asking for descendants of 0 returns nothing.
         if ( 0 != collIdToRecurse )
         {
            List<PetroSIM_Collections> grandChildren = null;

            // Without a prebuilt map, each node's children are queried one by one, with deleted
            // ones excluded.
            if ( null == collsByParent )
            {
               grandChildren = ( from c in PSEntities.PetroSIM_Collections
                                 where
                                    ( c.ParentCollectionID == collIdToRecurse ) &&
                                    ( c.Name != "DELETE" && c.Name != "Delete" )
                                 select c ).ToList();
            }
            else
            {
               ICollection<PetroSIM_Collections> grandChildrenCollection;
               grandChildren = ( collsByParent.TryGetValue( collIdToRecurse, out grandChildrenCollection ) ) ? grandChildrenCollection.ToList() : new List<PetroSIM_Collections>();
            }

            foreach ( var coll in grandChildren )
            {
               CollectDescendantsFor( rootCollId, coll, children, collsByParent );
            }
         }
      }

      #endregion

      #region Entity Framework

      /// <summary>
      /// The current database connection string with its password encrypted.
      /// </summary>
      /// <returns></returns>
      public string EncryptedConnectionString
      {
         get
         {
            // Goes through the same encoding as the registry copy; empty when there is no
            // connection info.
            return PSDbConnection.GetEncryptedConnectionString( this.ConnectionInfo );
         }
      }

      public bool SupportsEntities
      {
         get
         {
            // Entity Framework is available for SQL Server, for SQLite except through ODBC, and
            // for Oracle.
            return ( ( DbProvider.SqlServer == this.Provider ) || ( DbProvider.SQLite == this.Provider && !this.ConnectionInfo.IsOdbc ) || (DbProvider.Oracle == this.Provider) );
         }
      }

       /// <summary>
       /// Creates an Entity Framework context.
       /// </summary>
       /// <returns>An entity framework context or null if not supported by this connection.</returns>
       public PSEntities.PSEntities NewContext()
       {
          // Validate runs outside the try, so its exceptions reach the caller. Anything after it
          // is logged and yields null, as does a database without tables or an unsupported
          // provider. The caller owns and disposes the returned context.
          this.Validate();

          try
          {
             if ( this.TablesInstalled && this.SupportsEntities )
             {
                // Each provider gets its own invariant name and CSDL/SSDL/MSL resource set; SQLite
                // and Oracle use provider-specific storage models from this assembly's resources.
                var connectionString = new EntityConnectionStringBuilder();

                if ( DbProvider.SqlServer == this.Provider )
                {
                   connectionString.Provider = "System.Data.SqlClient";
                   connectionString.ProviderConnectionString = this.ConnectionInfo.ProviderConnectionString;
                   connectionString.Metadata = "res://*//PSEntities.PSModel.csdl|res://*/PSEntities.PSModel.ssdl|res://*/PSEntities.PSModel.msl";
                }
                else if ( DbProvider.SQLite == this.Provider )
                {
                   connectionString.Provider = "System.Data.SQLite";
                   connectionString.ProviderConnectionString = this.ConnectionInfo.ProviderConnectionString;
                   connectionString.Metadata = "res://*/PSEntities.PSModel.csdl|res://*/NORVOTOR.Data.Resources.PSModel.SQLite.ssdl|res://*/PSEntities.PSModel.msl";
                }
                else if ( DbProvider.Oracle == this.Provider )
                {
                   connectionString.Provider = "Oracle.ManagedDataAccess.Client";
                   connectionString.ProviderConnectionString = this.ConnectionInfo.ProviderConnectionString;
                   connectionString.Metadata = "res://*/PSEntities.PSModel.csdl|res://*/NORVOTOR.Data.Resources.PSModel.Oracle.ssdl|res://*/NORVOTOR.Data.Resources.PSModel.Oracle.msl";
                }

                // Database links the context back to this connection.
                PSEntities.PSEntities retVal = new PSEntities.PSEntities( new EntityConnection( connectionString.ToString() ) )
                                                   { Database = this };

                int defaultCommandTimeout = this.CommandTimeout;
                // CommandTimeout is -1 when nothing is configured, and negative values become 0
                // for the context.
                defaultCommandTimeout = ( defaultCommandTimeout >= 0 ) ? defaultCommandTimeout : 0;
                retVal.CommandTimeout = defaultCommandTimeout;

                return retVal;
             }
          }
          catch ( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
          }
          return null;
       }

       private bool CreateEntities()
       {
          try
          {
             // The field is cleared first, so a failing NewContext leaves null rather than the old
             // context. The old context is not disposed here.
             this._entities = null;

             this._entities = this.NewContext();

             return true;
          }
          catch
          {
          }

          return false;
       }

       public PSEntities.PSEntities PSEntities
       {
          get
          {
             // Rebuilt on demand after SignalEntitiesChanged or Disconnect cleared it; it can
             // still be null if NewContext fails.
             if ( null == this._entities )
             {
                this.CreateEntities();
             }

             return this._entities;
          }
          private set
          {
             // Only valid to set the entities to null.
             // Private, because users should never need to be poking into it.
             if ( null != value )
             {
                // Only null is accepted, and it disposes the current context.
                throw new ArgumentException( "You can only set PSEntities to null." );
             }

             // Dispose of the old one so we don't leak.
             if ( null != this._entities )
             {
                this._entities.Dispose();
                this._entities = null;
             }
          }
       }

       public void SignalEntitiesChanged()
       {
          // Passes the current context as the one being retired.
          this.SignalEntitiesChanged( this._entities );
       }

       /// <summary>
       /// This will trigger a refresh of the PSEntities context.
       /// The old Context is marked in the event args.
       /// </summary>
       internal void SignalEntitiesChanged( PSEntities.PSEntities ctx )
       {
          // Get it out of the way, so nobody tries to use it when we are disposing it, because
          // we disposed it in the finally block.
          PSEntities.PSEntities retiringContext = null;

          // The field is cleared before handlers run, so a handler reading PSEntities builds a
          // fresh context instead of reusing the retiring one. The retiring context is disposed
          // afterwards with errors ignored. Finally the unit set map is cleared with errors
          // swallowed, which also clears AvailableUnitSets through its setter.
          try
          {
             retiringContext = this._entities;
             this._entities = null;

             EventHandler<EntitiesChangedEventArgs> hndlr = this.EntitiesChanged;
             if ( null != hndlr )
             {
                hndlr( this, new EntitiesChangedEventArgs( this, ctx ) );
             }
          }
          finally
          {
             // Go ahead and dispose of the context, we have a new one by now.
             // No need whatsoever to wait for the garbage collector for this.

             try
             {
                if ( null != retiringContext )
                {
                   retiringContext.Dispose();
                }
             }
             catch
             {
             }
             finally
             {
                retiringContext = null;
             }

            //TFS 25564 -Revised to correct handling of static objects.
            NORVOTORUtil.ExceptionHandler.Swallow(() => { this.UnitSetMap = null; });
          }
       }

       #endregion


       #region PetroSIM_BLOBs

       /// <summary>
      /// Persists a BLOB to the PetroSIM_BLOB table.
      /// </summary>
      /// <param name="collId">The collection ID link for the BLOB.</param>
       /// <param name="blobId">The BLOB identifier to store the BLOB under.  Must be a unique identifier within the collection.</param>
      /// <param name="blobType">A string identifying the type of BLOB stored.</param>
      /// <param name="blobName">A string providing a more user-friendly name for the BLOB.</param>
      /// <param name="blob">The BLOB to save - pass null to delete the specified BLOB.</param>
       /// <param name="overwrite">Overwrite an existing BLOB with conflicting IDs.</param>
      /// <returns>True if the BLOB was successfully added.</returns>
       public bool AddBLOB( long collId, long blobId, string blobType, string blobName, byte[] blob, bool overwrite )
      {
          // Counts existing rows for the ID pair first. An existing BLOB without overwrite returns
          // false and writes nothing; otherwise one INSERT or UPDATE runs.
          string queryStr = "SELECT COUNT(*) FROM PetroSIM_BLOB WHERE CollectionID = {0} AND BLOBID = {1}";
         queryStr = string.Format( queryStr, collId, blobId );

         int currBlobCount = this.ExecuteScalar<int>( queryStr );

         if ( ( 0 != currBlobCount ) && !overwrite )
         {
            return false;
         }

          // The bytes travel as a command parameter whose placeholder text comes from
          // GetParameterValueId. The type and name are escaped and embedded in the SQL, with null
          // treated as empty.
          var sqlParamWrapper = this.NewDbParameter("blob", System.Data.DbType.Binary, blob);
          string paramValueId = this.GetParameterValueId( sqlParamWrapper );

          string safeBlobType = Queries.GetUnquotedSQLParameter( blobType ?? string.Empty );
          string safeBlobName = Queries.GetUnquotedSQLParameter( blobName ?? string.Empty );

         StringBuilder cmd = new StringBuilder();

         // Insert
         if ( 0 == currBlobCount )
         {
             cmd.AppendLine( "INSERT INTO PetroSIM_BLOB (CollectionID, BLOBID, BLOBType, BLOBName, TheBLOB)" );
             cmd.AppendFormat( "VALUES ({0}, {1}, '{2}', '{3}', {4})", collId, blobId, safeBlobType, safeBlobName, paramValueId );

         }
         // update
         else if ( overwrite )
         {
             cmd.AppendLine( "UPDATE PetroSIM_BLOB" );
             cmd.AppendFormat( "SET BLOBType='{0}', BLOBName='{1}', TheBLOB={2}", safeBlobType, safeBlobName, paramValueId );
            cmd.AppendLine();
             cmd.AppendFormat( "WHERE CollectionID={0} AND BLOBID={1}", collId, blobId );
         }

         using ( var tempCmd = this.NewDbCommand( cmd.ToString() ) )
         {
             tempCmd.Parameters.Add( sqlParamWrapper );

            tempCmd.ExecuteNonQuery();
         }

         return true;
      }

       /// <summary>
       /// Attempts to read the specified BLOB.
       /// </summary>
       /// <param name="collId">The collection containing the blob.</param>
       /// <param name="blobId">The blob identifier to read.</param>
       /// <param name="blob">The BLOB</param>
       /// <returns>True if the BLOB is found.</returns>
       public bool GetBLOB ( long collId, long blobId, out byte[] blob )
      {
         blob = null;

         string queryStr = "SELECT TheBLOB FROM PetroSIM_BLOB WHERE CollectionID={0} AND BLOBID={1}";
         queryStr = string.Format( queryStr, collId, blobId );

         using ( var reader = this.ExecuteReader( queryStr ) )
          {
             // Only the first column of the first row is read. A DBNull or non-byte[] value
             // returns false with blob left null.
             if ( reader.Read() )
            {
                object data = reader[0];

                blob = data as Byte[];

                return ( null != blob );
            }
         }

         return false;
      }

       #endregion

       /// <summary>
       /// Returns whether or not the specified PSDbConnection instance is null or invalid (i.e. is not
       /// connected or has no entity context).
       /// </summary>
       /// <param name="cxn">The PSDbConnection instance to query.</param>
       /// <returns>Whether or not the passed Connection is null or invalid.</returns>
       public static bool IsNullOrInvalid( PSDbConnection cxn )
       {
          // Reading PSEntities may create a context, so this check can itself run queries.
          return cxn == null ? true : !cxn.Connected || cxn.PSEntities == null;
       }


       #region d3DataDictionary Tables - [Units]

       public string GetUnitsForType( string varType, int unitSetId )
       {
          if ( string.IsNullOrWhiteSpace( varType ) )
          {
             throw new ArgumentException( "Variable type cannot be empty", "varType" );
          }

          // Looks up the unit string for one variable type in one unit set; the type text is
          // escaped before being embedded.
          string unitCmd = string.Format( "SELECT UnitString FROM PetroSIM_Units WHERE VariableType = '{0}' AND UnitSetID = {1}", Queries.GetUnquotedSQLParameter( varType ), unitSetId );

          string units = string.Empty;
          this.TryExecuteScalar<string>( unitCmd, out units );

          return units;
       }

       private Dictionary<string, int> UnitSetMap
       {
          get
          {
             if ( null == _unitSetMap )
             {
                using ( var ctx = this.NewContext() )
                {
                   if ( null == ctx )
                   {
                      this.UnitSetMap = new Dictionary<string, int>();
                      return _unitSetMap;
                   }

                   // Groups unit sets by name and keeps the lowest ID per name; e.g. rows (SI,1),
                   // (SI,7), (F,3) give {F:3, SI:1}. Without a context the map is empty.
                   var query = ctx.PetroSIM_UnitSets.GroupBy( us => us.UnitSetName );

                   var tmp = from g in query
                             let a = new
                                     {
                                        UnitSetName = g.Key,
                                        UnitSetID = g.Min( v => v.UnitSetID )
                                     }
                             orderby a.UnitSetName
                             select a;

                   this.UnitSetMap = tmp.ToDictionary( a => a.UnitSetName, a => a.UnitSetID );
                }
             }

             return _unitSetMap;
          }

          set
          {
             // A reference comparison: assigning a new map or null notifies listeners and drops
             // the cached name array, so AvailableUnitSets rebuilds.
             if ( ( this._unitSetMap != value ) )
             {
                this._unitSetMap = value;
                this.NotifyPropertiesChanged( "UnitSetMap" );

                this.AvailableUnitSets = null;
             }
          }
       }

       public string[] AvailableUnitSets
       {
          get
          {
             if ( null == _availUnitSets )
             {
                // Built from the map keys and cached until the map is replaced.
                this.AvailableUnitSets = this.UnitSetMap.Keys.ToArray();
             }

             return _availUnitSets;
          }

          private set
          {
             if ( _availUnitSets != value )
             {
                _availUnitSets = value;
                this.NotifyPropertiesChanged( "AvailableUnitSets" );
             }
          }
       }

       public UnitSet UnitSet
       {
          get
          {
             if ( _unitSet == null )
             {
                using ( var ctx = this.NewContext() )
                {
                   if ( ctx == null )
                   {
                      throw new InvalidOperationException( "No context: Unable to create database UnitSet" );
                   }

                   // Units of the set named by DatabaseUnitSetName (the lowest ID if several share
                   // it) become a map from property type to unit string. Variable types unknown to
                   // PropertyType are skipped. The result is cached until Refresh and throws when
                   // no context can be made.
                   var unitSetIdQuery = ctx.PetroSIM_UnitSets.Where( us => us.UnitSetName == NORVOTOR.Data.Display.UnitSet.DatabaseUnitSetName ).Select( us => us.UnitSetID );

                   var units = ctx.PetroSIM_Units.Where( unitSet => unitSet.UnitSetID == unitSetIdQuery.Min() );

                   var tmp = from unitSet in units
                             let a = new { VariableType = unitSet.VariableType, UnitString = unitSet.UnitString }
                             select a;

                   Dictionary<PropertyType, string> unitMap = new Dictionary<PropertyType, string>();
                   foreach ( var item in tmp.ToArray() )
                   {
                      PropertyType type = PropertyType.FindTypeByName( item.VariableType, false );
                      if ( type != null )
                      {
                         unitMap.Add( type, item.UnitString );
                      }
                   }

                   _unitSet = new UnitSet( NORVOTOR.Data.Display.UnitSet.DatabaseUnitSetName, unitMap );
                }
             }

             return _unitSet;
          }
       }

       public int GetPreferredUnitSetId()
       {
          // The application setting names the preferred set, defaulting to Database.
          string preferredSetName = NORVOTORUtil.IAppInfo.GetAppSetting( "UnitSetName", "Database" );

          return this.GetUnitSetId( preferredSetName );
       }

       public int GetUnitSetId( string unitSetName )
       {
          int unitSetId = -1;
          // Looks the name up in UnitSetMap, which is loaded on first use.
          this.UnitSetMap.TryGetValue( unitSetName, out unitSetId );
          return unitSetId;
       }

       public bool IsValidUnitSetId( int unitSetId )
       {
          // Checks only this database's unit set IDs.
          return this.UnitSetMap.ContainsValue( unitSetId );
       }

       #endregion d3DataDictionary Tables - [Units]


       #region DB Specific Properties

       public override void Refresh()
       {
          // Clears every cached capability, role and unit result so each is queried again on next
          // read; the user name and read-only flag are kept.
          this._tablesInstalled = null;
          this._unitsInstalled = null;
          this._requiresUnitsUpdate = null;
          this._canUpdateUnits = null;
          this._storedProceduresInstalled = null;
          this._requiredStoredProcVersion = null;
          this._usesChangeControl = null;
          this._usesCollectionsView = null;
          this._collectionsTableName = null;
          this._canLockCollections = null;
          this._isDbOwner = null;
          this._isDbWriter = null;
          this._isDbReader = null;
          this._canChangeDbStructure = null;
          this._canChangeDbRoles = null;
          this._dbRevision = null;
          this._supportsUnicode = null;
          this._usesCompression = null;
          this._validReportingTables = null;
          this._unitSetMap = null;
          this._availUnitSets = null;
          this._unitSet = null;
          this._revisionValues = null;
          this._databaseRoles = null;
          this._roleMembership = null;

          // If change monitoring is active, a new baseline checksum is taken, so the refreshed
          // state is the one later polls compare against.
          if ( this._collectionsState != null )
          {
             this._collectionsState = this.GetCollectionsState();
          }

          base.Refresh();

          // Retires the entity context last, after the base refresh.
          this.SignalEntitiesChanged();
       }

       protected override void NotifyConnectionChanged()
       {
          base.NotifyConnectionChanged();
          // Listeners rebind every derived property, since any of them may now answer differently.
          this.NotifyPropertiesChanged( "ReadOnly", "SupportsStoredProcedures", "StoredProceduresInstalled", "SupportsChangeControl",
                                        "UsesChangeControl", "UsesCollectionsView", "DbUserName", "IsDbOwner",
                                        "IsDBA",
                                        "IsDbWriter", "IsDbReader", "CanChangeDbStructure", "CanChangeDbRoles", "TablesInstalled", "RolesInstalled",
                                        "SupportsImmediateDeletion", "DeletesCollectionsImmediately", "DbRevision", "RequiresUpgrade",
                                        "SupportsUnicode", "UsesCompression", "Description",
                                        "CollectionsTableName", "SupportsEntities",
                                        "StoredProcedureVersion", "RequiredStoredProcedureVersion", "RequiresStoredProcedureUpdate",
                                        "UnitSetMap", "AvailableUnitSets", "UnitSet", "UnitsInstalled", "RequiresUnitsUpdate", "CanUpdateUnits" );

       }
       #endregion


       #region Registry and MRUs

       /// <summary>
       /// The last connection made the default.
       /// </summary>
       public static DbConnectionInfo DefaultConnection
       {
          // Read from the per-user registry on every access. A read error gives an empty
          // DbConnectionInfo, while a missing key gives null from FromRegistryKey.
          get
          {
             try
             {
                return PSDbConnection.FromRegistryKey( PSDbConnection.RegistryLocation );
             }
             catch
             {
             }

             return new DbConnectionInfo();
          }
       }

       /// <summary>
       /// Whether machine settings allow editing of server databases.
       /// </summary>
       public static bool CanEdit
       {
          get
          {
             // Machine-wide setting: the first of two keys that has the value wins. No value
             // anywhere allows editing; a value that does not parse as a boolean forbids it.
             object canEditValue = null;

             foreach ( string keyName in new string[] { "Software\\NORVOTOR\\Database", "Software\\NORVOTOR Rentera\\Database" } )
             {
                using ( RegistryKey reg = Registry.LocalMachine.OpenSubKey( keyName ) )
                {
                   object regValue = ( null != reg ) ? reg.GetValue( "DBExplorerCanEdit" ) : null;
                   if ( null != regValue )
                   {
                      canEditValue = regValue;
                      break;
                   }
                }
             }

             if ( null == canEditValue )
             {
                return true;
             }

             bool canEdit = false;
             if ( bool.TryParse( canEditValue.ToString(), out canEdit ) )
             {
                return canEdit;
             }

             return false;
          }
       }

       public override int CommandTimeout
       {
          get
          {
             // An explicitly set timeout wins. Otherwise the per-user registry string is parsed,
             // and -1 means nothing is configured. Registry errors are ignored.
             if ( this.RawCommandTimeout.HasValue )
             {
                return this.RawCommandTimeout.Value;
             }

             int timeout = -1;

             try
             {
                using ( RegistryKey reg = Registry.CurrentUser.OpenSubKey( PSDbConnection.RegistryLocation ) )
                {
                   int regTimeout;
                   if ( ( null != reg ) && int.TryParse( (string)reg.GetValue( "CommandTimeOut" ), out regTimeout ) )
                   {
                      timeout = regTimeout;
                   }
                }
             }
             catch
             {
             }

             return timeout;
          }
       }

       private static DbConnectionInfo FromRegistryKey( string keyName )
       {
          using ( RegistryKey reg = Registry.CurrentUser.OpenSubKey( keyName ) )
          {
             // A missing key returns null, not an empty info.
             if ( null == reg )
             {
                return null;
             }

             DbConnectionInfo cxnInfo = null;
             string providerStr = ( string ) reg.GetValue( "Provider" );
             DbProvider provider = DbConnectionInfo.ParseProvider( providerStr );

             // Update deprecated UseODBC connection value.
             string useOdbc_deprecated = (string)reg.GetValue( "UseODBC", string.Empty );
             // ODBC entries for providers other than SQLite, flagged either by the old UseODBC
             // value or by the provider string, are restored verbatim from the stored connection
             // string. Everything else is rebuilt from individual values.
             bool useOdbc = false;

             if ( !string.IsNullOrEmpty( useOdbc_deprecated ) )
             {
                bool.TryParse(useOdbc_deprecated, out useOdbc);
             }

             // Fix stupid legacy setting.
             bool isOdbcCxn = DbConnectionInfo.IsOdbcCxn( providerStr );

             // Only load it from the ConnectionString if UseODBC is true.
             if ( ( useOdbc || isOdbcCxn ) && ( DbProvider.SQLite != provider ) ) // SQLite is the only provide where the ODBC option makes sense.
             {
                cxnInfo = new DbConnectionInfo( ( string ) reg.GetValue( "ConnectionString" ) );
             }

             if ( null == cxnInfo )
             {
                // File name for local files; data source otherwise.
                string datasource = string.Empty;
                string initialCatalog = string.Empty;
                string userName = string.Empty;
                string password = string.Empty;

                // File providers use the stored file name; server providers use data source and
                // catalog.
                if ( DbConnectionInfo.ProviderWritesToFile( provider ) )
                {
                   datasource = ( string ) reg.GetValue( "FileName" );
                }
                else
                {
                   datasource = ( string ) reg.GetValue( "DataSource" );
                   initialCatalog = ( string ) reg.GetValue( "InitialCatalog" );

                   if ( DbProvider.Oracle == provider && !String.IsNullOrEmpty( initialCatalog ) )
                   {
                      string isTNSStr = ( string ) reg.GetValue( "IsTNSOracle" );
                      bool isTNS = false;

                      // An Oracle TNS entry is stored without its prefix and gets dbq= back; e.g.
                      // X becomes dbq=X. ToRegistryKey strips it again when saving.
                      if ( ( bool.TryParse( isTNSStr, out isTNS ) ) && isTNS )
                      {
                         initialCatalog = String.Format( "dbq={0}", initialCatalog );
                      }
                   }
                }

                string useSSPIStr = ( string ) reg.GetValue( "UseSSPI" );
                bool useSSPI = false;
                // Credentials are read only when UseSSPI parses as false. A missing or unparseable
                // UseSSPI means integrated security and no user name.
                if ( bool.TryParse( useSSPIStr, out useSSPI ) && ( false == useSSPI ) )
                {
                   userName = ( string ) reg.GetValue( "UserName" );
                   password = ( string ) reg.GetValue( "UserPassword" );

                   if ( false == String.IsNullOrEmpty( password ) )
                   {
                      password = PSDbConnection.DecryptPassword( password );
                   }
                }

                // Hack SQLite, because we didn't have SQLite<->ODBC switch before.
                if ( DbProvider.SQLite == provider && isOdbcCxn )
                {
                   // A SQLite entry stored under an ODBC provider string is opened with the
                   // managed SQLite provider.
                   providerStr = "System.Data.SQLite";
                }

                cxnInfo = new DbConnectionInfo( providerStr, datasource, initialCatalog, userName, password );
             }

             if ( null != cxnInfo )
             {
                string nickname = (string)reg.GetValue( "Nickname", String.Empty );
                // The nickname applies to whichever path built the info.
                cxnInfo.Nickname = nickname;
             }

             return cxnInfo;
          }
       }

      /// <summary>
      /// Stores key details of this connection to the registry.
      /// This is used to remember the last successful connection
      /// or persist an MRU connections.
      /// </summary>
      /// <param name="keyName"></param>
      private void ToRegistryKey( string keyName )
      {
         // Saves this connection's info under the given key.
         ToRegistryKey( keyName, this.ConnectionInfo );
      }

      /// <summary>
      /// Stores key details of this connection to the registry.
      /// This is used to remember the last successful connection
      /// or persist an MRU connections.
      /// </summary>
      /// <param name="keyName">The registry key to save the connection info to.</param>
      /// <param name="cxnInfo">The connection to save to the registry.</param>
      private static void ToRegistryKey( string keyName, DbConnectionInfo cxnInfo )
      {
         // Writes both the encoded full connection string and its parts, so FromRegistryKey can
         // use whichever path applies. Every value is overwritten, so fields that do not apply are
         // stored empty.
         using ( RegistryKey reg = Registry.CurrentUser.CreateSubKey( keyName ) )
         {
            if ( null != reg )
            {
               string connection = GetEncryptedConnectionString( cxnInfo );
               DbProvider prov = ( cxnInfo != null ) ? cxnInfo.Provider : DbProvider.Unknown;
               string providerStr = cxnInfo[ "Provider" ];

               // Custom to Oracle
               bool oraTns = false;

               // Local Files
               string filePath = string.Empty;
               string datasource = string.Empty;
               string initialCatalog = string.Empty;
               string userName = string.Empty;
               string password = string.Empty;
               string useSSPI = false.ToString();

               if ( cxnInfo.WritesToFile )
               {
                  filePath = cxnInfo.FileName;
               }
               else
               {
                  datasource = cxnInfo[ "Data Source" ];
                  initialCatalog = cxnInfo[ "Initial Catalog" ];
                  
                  // An Oracle TNS catalog loses the dbq= prefix and sets IsTNSOracle; e.g. dbq=X
                  // is stored as X.
                  if( DbProvider.Oracle == prov && initialCatalog.StartsWith( "dbq=" ) )
                  {
                     oraTns = true;
                     initialCatalog = (initialCatalog.Length > 4) ? initialCatalog.Substring(4) : string.Empty;
                  }
               }

               // SQLite never stores credentials. Other providers without a user ID store UseSSPI
               // as true; otherwise the password is stored encoded.
               if ( DbProvider.SQLite != prov )
               {
                  userName = cxnInfo[ DbConnectionInfo.UserIDKey ];

                  if ( String.IsNullOrEmpty( userName ) )
                  {
                     useSSPI = true.ToString();
                  }
                  else
                  {
                     password = cxnInfo[ DbConnectionInfo.PasswordKey ];
                     password = PSDbConnection.EncryptPassword( password );
                  }
               }

               reg.SetValue( "ConnectionString", connection );
               reg.SetValue( "Provider", providerStr );
               reg.SetValue( "IsTNSOracle", oraTns.ToString() );
               reg.SetValue( "FileName", filePath );
               reg.SetValue( "Location", string.Empty );

               reg.SetValue( "DataSource", datasource );
               reg.SetValue( "InitialCatalog", initialCatalog );
               reg.SetValue( "UserName", userName );
               reg.SetValue( "UserPassword", password );
               reg.SetValue( "UseSSPI", useSSPI );

               reg.SetValue( "UseSSPI", useSSPI );
               reg.SetValue( "Nickname", cxnInfo.Nickname ?? string.Empty );
            }
         }
       }

       private static DbConnectionInfo DecryptConnectionInfo( DbConnectionInfo cxnInfo )
       {
          try
          {
             // If decoding changes the password, the connection string is rebuilt with every
             // password alias set to the decoded value. Otherwise, or on any error, the original
             // info is returned unchanged.
             if ( false == DbConnectionInfo.IsNullOrEmpty( cxnInfo ) )
             {
                string pwd = cxnInfo[ DbConnectionInfo.PasswordKey ];

                if ( false == String.IsNullOrEmpty( pwd ) )
                {
                   // This is ineffecient, but I don't see a better way.
                   string decryptedPwd = PSDbConnection.DecryptPassword( pwd );

                   if ( decryptedPwd != pwd )
                   {
                      // A builder in ODBC mode is used for ODBC strings, so their key syntax
                      // survives the rebuild.
                      DbConnectionStringBuilder builder = new DbConnectionStringBuilder( cxnInfo.IsOdbc );
                      builder.ConnectionString = cxnInfo.ConnectionString;

                      string[] keys = new string[ builder.Keys.Count ];
                      builder.Keys.CopyTo( keys, 0 );

                      foreach ( string key in keys )
                      {
                         if ( DbConnectionInfo.IsAliasOf( DbConnectionInfo.PasswordKey, key ) )
                         {
                            builder[ key ] = decryptedPwd;
                         }
                      }

                      return new DbConnectionInfo( builder.ConnectionString );
                   }
                }
             }
          }
          catch
          {
          }

          return cxnInfo;
       }

       public static string GetEncryptedConnectionString( DbConnectionInfo cxnInfo )
       {
          try
          {
             // Returns the connection string with every password alias encoded. Null or empty
             // info, or any error, gives an empty string.
             if ( false == DbConnectionInfo.IsNullOrEmpty( cxnInfo ) )
             {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder( cxnInfo.IsOdbc );
                builder.ConnectionString = cxnInfo.ConnectionString;

                string[] keys = new string[ builder.Keys.Count ];
                builder.Keys.CopyTo( keys, 0 );

                foreach ( string key in keys )
                {
                   if ( DbConnectionInfo.IsAliasOf( DbConnectionInfo.PasswordKey, key ) )
                   {
                      string pwd = ( string ) builder[ key ];

                      // Weak 'encryption', but it's better than splattering the password in plain text in the registry.
                      pwd = PSDbConnection.EncryptPassword( pwd );

                      builder[ key ] = pwd;
                   }
                }

                return builder.ConnectionString;
             }
          }
          catch
          {
          }

          return string.Empty;
       }


       internal static string DecryptPassword( string password )
       {
          // Inverse of EncryptPassword. Strings of five characters or fewer, or without the
          // five-character marker, are returned unchanged, so plain passwords pass through.
          uint pwdLength = (uint)password.Length;

          if ( pwdLength <= 5 )
          {
             return password;
          }

          if ( password[ 0 ] == 'K' && password[ 1 ] == 'P' && password[ 2 ] == 'C' && password[ 3 ] == 'X' && password[ 4 ] == '1' )
          {
             string decoded = string.Empty;
             // Each original character takes two letters after the marker; e.g. a 21-character
             // string holds 8 characters.
             uint charCount = ( pwdLength - 5 ) / 2;  // Each encoded character uses 2 bytes.
             uint offset = 0;
             uint mask = charCount & 31;
             bool addOffset = true;

             for ( int charIdx = 0; charIdx < charCount; charIdx++ )
             {
                // Each letter pair becomes one value: (first - 'A') * 26 + (second - 'A'); e.g.
                // D,W gives 3*26+22 = 100.
                int high = password[ charIdx * 2 + 5 ] - 65;
                uint low = (uint)( password[ charIdx * 2 + 6 ] - 65 );
                uint charValue = (uint)( high * 26 ) + low;

                // Undoes the index and mask XORs, whose order does not matter, then the
                // alternating ±offset around 25.
                charValue ^= (uint)charIdx % 16;
                charValue ^= mask & 31;

                if ( addOffset )
                {
                   charValue = charValue - 25 - offset;
                }
                else
                {
                   charValue = charValue - 25 + offset;
                }

                decoded += ( (char)charValue ).ToString();

                // The mask and offset advance exactly as in EncryptPassword, using the recovered
                // character, so both sides stay in step. The offset cycles 0 to 6 and the sign
                // flips every character.
                mask ^= (uint)charIdx;
                mask ^= charValue;

                ++offset;
                if ( offset == 7 )
                {
                   offset = 0;
                }

                addOffset = !addOffset;
             }

             return decoded;
          }

          return password;
       }

       private static string EncryptPassword( string password )
       {
          uint pwdLength = (uint)password.Length;
          // Empty or already-marked passwords are returned unchanged.
          if ( password.StartsWith( "KPCX1" ) || ( pwdLength == 0 ) )
          {
             return password;
          }

          // The buffer is larger than needed; the result is cut to 5 + 2n characters below, e.g. 8
          // characters give 21.
          char[] buffer = new char[ ( pwdLength + 5 ) * 2 ] ;

          buffer[ 0 ] = 'K';
          buffer[ 1 ] = 'P';
          buffer[ 2 ] = 'C';
          buffer[ 3 ] = 'X';
          buffer[ 4 ] = '1';

          // Weak encryption.
          // Apparently used to hide passwords in plain text in our INI files in the days of yore.
          uint offset = 0;
          // The starting mask is the low five bits of the length, which DecryptPassword rebuilds
          // from the encoded length.
          uint mask = pwdLength & 31;
          bool addOffset = true;
          int lastIdx = 0;

          for ( int charIdx = 0; charIdx < pwdLength; charIdx++ )
          {
             uint encoded = password[ charIdx ];

             if ( addOffset )
             {
                // Adds 25 plus or minus the current offset, alternating per character; e.g. the
                // first character gets +25+0 and the second +25-1.
                encoded = encoded + 25 + offset;
             }
             else
             {
                encoded = encoded + 25 - offset;
             }

             // Each character is mixed with the running mask and its own index; the mask then
             // absorbs the character and index, so each output depends on all earlier characters.
             encoded ^= mask & 31;
             mask ^= password[ charIdx ];
             mask ^= (uint)charIdx;
             encoded ^= (uint)charIdx % 16;

             // The value is written as two base-26 letters starting at 'A'; e.g. 100 gives D
             // (100/26 = 3) and W (100 % 26 = 22).
             buffer[ charIdx * 2 + 5 ] = (char)( 65 + encoded / 26 );
             buffer[ charIdx * 2 + 6 ] = (char)( 65 + encoded % 26 );
             lastIdx = charIdx * 2 + 6;

             ++offset;
             if ( offset == 7 )
             {
                offset = 0;
             }

             addOffset = !addOffset;
          }

          string encodedStr = new string( buffer );

          return encodedStr.Substring( 0, lastIdx + 1 );
       }

       private static string RegistryLocation
       {
          get
          {
             // Per-user key that holds the default connection, with MRU0, MRU1 and so on as
             // subkeys.
             return "Software\\NORVOTOR Rentera\\Database";
          }
       }

       #endregion

       #region Query Logging

       private static void SetLogFile( string logFile )
       {
          // Unsubscribes first so repeated calls never double-log. It subscribes again only for a
          // non-blank path that the process can create or modify.
          DbQueryLogger.QueryLogged -= QueryLogged;

          _logFile = logFile;

          if ( !string.IsNullOrWhiteSpace( _logFile ) && NORVOTORUtil.FileFunctions.CanCreateOrModifyFile( _logFile ) )
          {
             DbQueryLogger.QueryLogged += QueryLogged;
          }
       }

       private static void QueryLogged( object sender, NORVOTORUtil.DiagnosticsEventArgs eventArgs )
       {
          // Creates the file on the first entry; later entries are appended after a blank line.
          // Being static, it serves every connection.
          if ( !File.Exists( _logFile ) )
          {
             using ( StreamWriter writer = File.CreateText( _logFile ) )
             {
                writer.WriteLine( eventArgs.Diagnostics );
             }
          }
          else
          {
             using ( StreamWriter writer = File.AppendText( _logFile ) )
             {
                writer.WriteLine();
                writer.WriteLine( eventArgs.Diagnostics );
             }
          }
       }

       private static void AppSettingChanged( object sender, NORVOTORUtil.IAppInfo.SettingChangedEventArgs eventArgs )
       {
          // Only the log file setting is followed at run time; other settings are read when used.
          if ( eventArgs.Setting == "QueryLogFile" )
          {
             PSDbConnection.SetLogFile( eventArgs.NewValue.ToString() );
          }
       }

       #endregion

       #region Most Recently USed Connections Handling

       /// <summary>
       /// Returns a list of the most recent database connections the application has successfully established.
       /// </summary>
       /// <returns>A list of size zero or more containing strings indicating recently established database connections.</returns>
       public static List<DbConnectionInfo> GetRecentConnections()
       {
          // Reads slots MRU0 through MRU30. Missing, unknown or unreadable slots are skipped, and
          // entries equivalent to an earlier one are dropped, so the order follows the slot
          // numbers.
          List<DbConnectionInfo> recentCxns = new List<DbConnectionInfo>();

          // Most Recently Used
          for ( int i = 0; i <= _maxMrus; ++i )
          {
             try
             {
                string navKey = RegistryLocation + "\\MRU" + i;

                DbConnectionInfo mruInfo = PSDbConnection.FromRegistryKey( navKey );
                if ( DbConnectionInfo.IsNullOrUnknown( mruInfo ) )
                {
                   continue;
                }

                // Server + Database must be unique.
                if ( !recentCxns.Any( c => c.IsEquivalentTo( mruInfo ) ) )
                {
                   recentCxns.Add( mruInfo );
                }
             }
             catch
             {
                continue;
             }
          }

          return recentCxns;
       }

       /// <summary>
       /// Adds an arbitrary connection to the list of most recent connections.
       /// </summary>
       /// <param name="cxnInfo">A database connection object reference.</param>
       public static void AddRecentConnection( DbConnectionInfo cxnInfo )
       {
          // Nothing to do
          if ( ( null == cxnInfo ) || ( DbProvider.Unknown == cxnInfo.Provider ) )
          {
             return;
          }

          // Moves an equivalent entry to the front, or inserts the new one there, then rewrites
          // all slots; an entry already first needs no write.
          List<DbConnectionInfo> recentCxns = PSDbConnection.GetRecentConnections();
          int index = recentCxns.FindIndex( d => d.IsEquivalentTo( cxnInfo ) );

          if ( 0 == index )
          {
             // Is already first in the list.
             return;
          }

          if ( index >= 0 )
          {
             // Existing entry.
             recentCxns.RemoveAt( index );
          }

          recentCxns.Insert( 0, cxnInfo );

          PSDbConnection.SetRecentConnections( recentCxns );
       }


       /// <summary>
       /// Removes a specified connection from the list of most recent connections.
       /// </summary>
       /// <param name="cxnInfo"></param>
       public static void RemoveRecentConnection( DbConnectionInfo cxnInfo )
       {
          // Nothing to do
          if ( ( null == cxnInfo ) || ( DbProvider.Unknown == cxnInfo.Provider ) )
          {
             return;
          }

          // Only the first equivalent entry is removed; the slots are rewritten only when
          // something was removed.
          List<DbConnectionInfo> recentCxns = PSDbConnection.GetRecentConnections();
          int index = recentCxns.FindIndex( d => d.IsEquivalentTo( cxnInfo ) );

          if ( index >= 0 )
          {
             // Existing entry.
             recentCxns.RemoveAt( index );
             PSDbConnection.SetRecentConnections( recentCxns );
          }
       }

       /// <summary>
       /// Removes a specified connection from the list of most recent connections.
       /// </summary>
       /// <param name="pos"></param>
       public static void RemoveRecentConnection( int pos )
       {
          // Negative or out-of-range positions are ignored.
          if ( pos < 0 )
          {
             return;
          }

          List<DbConnectionInfo> recentCxns = PSDbConnection.GetRecentConnections();

          if ( pos < recentCxns.Count )
          {
             recentCxns.RemoveAt( pos );
             PSDbConnection.SetRecentConnections( recentCxns );
          }
       }

       /// <summary>
       /// Overwites the MRU registry entries with the provided list.
       /// </summary>
       /// <param name="recentCxns"></param>
       private static void SetRecentConnections( List<DbConnectionInfo> recentCxns )
       {
          // Writes at most the first 30 entries into MRU0 onward, in list order, then asks to
          // delete the subkeys for the remaining slot numbers.
          int count = Math.Min( recentCxns.Count, _maxMrus );

          // Add the specified connections
          for ( int i = 0; i < count; i++ )
          {
             string navKey = RegistryLocation + "\\MRU" + i;

             DbConnectionInfo cxnInfo = recentCxns[ i ];

             ToRegistryKey( navKey, cxnInfo );
          }

          // Unused Items
          for ( int i = count; i < _maxMrus; i++ )
          {
             using ( RegistryKey reg = Registry.CurrentUser.OpenSubKey( PSDbConnection.RegistryLocation, true ) )
             {
                if ( null != reg )
                {
                   string keyName = "\\MRU" + i;
                   reg.DeleteSubKey( keyName, false );
                }
             }
          }
       }

       #endregion

       #region Hierarchical Methods

       public DbHierarchy GetCaseSelectionHierarchy( ICollection<string> objectTypes, ReportStyle reportStyle )
       {
          // Delegates to DbHierarchy, passing this connection as the data source.
          return DbHierarchy.GetCaseSelectionHierarchy( this, objectTypes, reportStyle );
       }

       public DbHierarchy GetCollectionHierarchy( ICollection<string> collectionTypes, HierarchyStyle hierarchyStyle, bool includeTypes, bool showDeleted )
       {
          return DbHierarchy.GetCollectionHierarchy( this, collectionTypes, hierarchyStyle, includeTypes, showDeleted );
       }

      public DbHierarchy GetCollectionHierarchy(ICollection<string> collectionTypes, HierarchyStyle hierarchyStyle, bool includeTypes = true)
      {
          return GetCollectionHierarchy(collectionTypes, hierarchyStyle, includeTypes, false );
      }

       public DbHierarchy GetCollectionHierarchy( bool showDeleted = false )
      {
         return DbHierarchy.GetCollectionHierarchy( this, showDeleted );
      }

       public T ThreadSafeInvoke<T>( Func<PSDbConnection, T> func )
      {
         T retVal;
         // Runs the function against a disposable clone, so the work uses its own connection
         // object instead of this one. The clone starts with this connection's cached capability
         // and role flags.
         using ( PSDbConnection dbCxn = this.Clone() )
         {
            retVal = func( dbCxn );
         }

         return retVal;
      }

       public void ThreadSafeInvoke( Action<PSDbConnection> action )
       {
          using ( PSDbConnection dbCxn = this.Clone() )
          {
             action( dbCxn );
          }
       }

       #endregion

       #region Data Dictionary

       internal static string GetDataDictionaryPath()
       {
          // The bundled dictionary file sits next to the executing assembly.
          return Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), "DataDictionary.kdb" );
       }

       private static bool IsDataDictionaryConnection( DbConnectionInfo cxnInfo )
       {
          // Only file connections can match. The comparison uses full paths and ignores case, so a
          // relative path to the same file still matches.
          if ( !DbConnectionInfo.IsNullOrEmpty( cxnInfo ) && cxnInfo.WritesToFile )
          {
             string dataDictionaryPath = Path.GetFullPath( GetDataDictionaryPath() );
             string cxnPath = Path.GetFullPath( cxnInfo.FileName );

             return string.Compare( dataDictionaryPath, cxnPath, true ) == 0;
          }

          return false;
       }

       public static PSDbConnection TryOpenDataDictionary()
       {
          return PSDbConnection.OpenDataDictionary( false );
       }

       public static PSDbConnection OpenDataDictionary()
       {
          return PSDbConnection.OpenDataDictionary( true );
       }

       private static PSDbConnection OpenDataDictionary( bool throwEx )
       {
          // A missing file throws or returns null, depending on throwEx.
          string path = GetDataDictionaryPath();

          if ( !File.Exists( path ) )
          {
             if ( throwEx )
             {
                throw new FileNotFoundException( "DataDictionary.kdb could not be found.", path );
             }

             return null;
          }

          try
          {
             // A file reported as virtualized is deleted before opening. Errors there are logged
             // and opening proceeds.
             if ( NORVOTORUtil.FileFunctions.IsFileVirtualized( path ) )
             {
                File.Delete( path );
             }
          }
          catch ( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
          }

          // Always opened through the managed SQLite provider without credentials.
          return new PSDbConnection( new DbConnectionInfo( "System.Data.SQLite", path, null, null, null ) );
       }

       #endregion

       #region Database Creation

       public static PSDbConnection CreateDatabase( DbConnectionInfo cxnInfo, int unitSetID = 1 )
       {
          // Only the unit set is chosen; the other options keep their defaults.
          DbCreateOptions options = new DbCreateOptions() { UnitSetID = unitSetID };
          return PSDbConnection.CreateDatabase( cxnInfo, (IDbCreateOptions)options );
       }

       public static PSDbConnection CreateDatabase( DbConnectionInfo cxnInfo, IDbCreateOptions options )
       {
          PSDbConnection dbCxn = new PSDbConnection( cxnInfo );
          dbCxn.Install( options );

          // In capture-only mode the connection is disposed and null is returned; the generated
          // script stays in options.Commands.
          if ( options.CaptureCommandsOnly )
          {
             dbCxn.Dispose();
             dbCxn = null;
          }

          return dbCxn;
       }

       public bool Install( IDbCreateOptions options )
       {
          // A database whose tables already exist is left untouched and false is returned.
          if ( this.TablesInstalled )
          {
             return false;
          }

          if ( null == options )
          {
             throw new ArgumentNullException( "options" );
          }

          options.AddDiagnostics( "Validating unit set..." );
          // Unit set IDs not present in the dictionary are rejected before anything is created.
          PSDbConnection.ValidateUnitSetID( options.UnitSetID );

          // File databases get their file created, made writable and opened before the script
          // runs.
          if ( this.ConnectionInfo.WritesToFile && !options.CaptureCommandsOnly )
          {
             if ( !File.Exists( this.ConnectionInfo.FileName ) )
             {
                options.AddDiagnostics( "Creating file..." );

                using ( File.Create( this.ConnectionInfo.FileName ) )
                {
                }
             }

             if ( !File.Exists( this.ConnectionInfo.FileName ) )
             {
                throw new AccessViolationException( "Failed to create new file." );
             }

             // Setting Writable on the info may fail without an error, so the second check catches
             // that.
             if ( !this.ConnectionInfo.Writable )
             {
                this.ConnectionInfo.Writable = true;
             }

             if ( !this.ConnectionInfo.Writable )
             {
                throw new AccessViolationException( "New file is not writable." );
             }

             this.OpenConnection();
          }

          // The script name depends on the Unicode and compression choices; see
          // GetCreateDbResourceName.
          string resourceName = this.GetCreateDbResourceName( options );
          string createCommands;
          if ( !this.TryGetEmbeddedQuery( resourceName, out createCommands ) )
          {
             throw new InvalidOperationException( "Unable to find resource: " + resourceName );
          }

          try
          {
             // options.Commands gathers every statement whether or not it is executed, so a
             // capture-only run yields a complete script.
             options.Commands = createCommands;

             if ( !options.CaptureCommandsOnly )
             {
                options.AddDiagnostics( "Installing tables..." );

                // The script goes through a MemoryStream in Encoding.Default so
                // BreakSQLIntoBatches can read it line by line; each batch runs after a 100 ms
                // pause.
                using ( MemoryStream stream = new MemoryStream( Encoding.Default.GetBytes( createCommands ) ) )
                {
                   using ( StreamReader reader = new StreamReader( stream, Encoding.Default ) )
                   {
                      BreakSQLIntoBatches( reader, ( firstLine, batch ) =>
                      {
                         Thread.Sleep( 100 );
                         this.ExecuteNonQuery( batch );
                      } );
                   }
                }
             }

             this.InstallUnits( options );

             // Stored procedures, views included, are added to the script and installed unless
             // capturing.
             if ( this.SupportsStoredProcedures && options.InstallStoredProcedures )
             {
                string spFolder = this.GetDefaultStoredProcedureFolder();
                if ( !string.IsNullOrEmpty( spFolder ) )
                {
                   string spCommands = this.GetStoredProcedureUpdateCommandsFrom( spFolder, true );
                   options.Commands = options.Commands + Environment.NewLine + Environment.NewLine + spCommands;

                   if ( !options.CaptureCommandsOnly )
                   {
                      this.InstallStoredProceduresFrom( spFolder, s => options.AddDiagnostics( s ) );
                   }
                }
             }

             if ( !options.CaptureCommandsOnly )
             {
                // Read-only status is decided again now that the tables exist.
                this.DetermineReadOnly();
             }
          }
          finally
          {
             // Refresh runs in the finally, so TablesInstalled and UnitsInstalled below are
             // queried fresh. Success also records the connection in the MRU list.
             this.Refresh();
          }

          if ( this.TablesInstalled && this.UnitsInstalled )
          {
             PSDbConnection.AddRecentConnection( this.ConnectionInfo );
             return true;
          }

          return false;
       }

       public void InstallUnits( IDbCreateOptions options )
       {
          // Copies the unit tables from the data dictionary; it does nothing if units are already
          // present.
          if ( this.UnitsInstalled )
          {
             return;
          }

          if ( !options.CaptureCommandsOnly )
          {
             options.AddDiagnostics( "Installing units..." );
          }

          using ( PSDbConnection dataDictCxn = PSDbConnection.OpenDataDictionary() )
          {
             string allCommands = options.Commands;

             // copyTable records insert commands for the selected rows and, unless capturing,
             // copies them. The column list comes from this database, or from the creation script
             // if the table is not there yet.
             Action<string, string> copyTable = ( tableName, filter ) =>
             {
                List<string> columns = this.GetColumnNames( tableName );
                string copyQuery = this.GetTableCopyQuery( tableName, columns, filter );

                using ( DataSet data = dataDictCxn.Execute( copyQuery ) )
                {
                   string insertCommands = data.GetDataTable().GetInsertCommand( this, tableName );
                   allCommands = allCommands + Environment.NewLine + Environment.NewLine + insertCommands;
                }

                if ( !options.CaptureCommandsOnly )
                {
                   this.CopyTableFrom( dataDictCxn, tableName, filter );
                }
             };

             copyTable( "PetroSIM_VariableTypes", null );
             copyTable( "PetroSIM_UOMs", null );
             copyTable( "PetroSIM_UnitSets", null );

             // The dictionary's own Database unit set is skipped. Instead, the chosen set's rows
             // are copied under the Database set's ID, so the new database's Database set starts
             // as a copy of the chosen one. E.g. UnitSetID 3 with Database ID 1: the rows of set 3
             // are inserted with UnitSetID 1.
             int databaseUnitSetId = dataDictCxn.ExecuteScalar<int>( "SELECT UnitSetID FROM PetroSIM_UnitSets WHERE UnitSetName = 'Database'" );
             copyTable( "PetroSIM_Units", "WHERE UnitSetID <> " + databaseUnitSetId );

             string unitsQuery = "SELECT * FROM PetroSIM_Units WHERE UnitSetID = " + options.UnitSetID;
             using ( DataSet data = dataDictCxn.Execute( unitsQuery ) )
             {
                DataTable table = data.GetDataTable();
                table.BeginLoadData();

                foreach ( DataRow row in table.Rows )
                {
                   row.BeginEdit();
                   row[ "UnitSetID" ] = databaseUnitSetId;
                   // Accepting each edited row keeps the new ID as its current value without
                   // leaving it marked modified.
                   row.AcceptChanges();
                }

                table.AcceptChanges();

                string insertCommands = table.GetInsertCommand( this, "PetroSIM_Units" );
                allCommands = allCommands + Environment.NewLine + Environment.NewLine + insertCommands;

                if ( !options.CaptureCommandsOnly )
                {
                   using ( DbBulkInsert bulkInsert = new DbBulkInsert( this, "PetroSIM_Units" ) )
                   {
                      bulkInsert.Insert( data.GetDataTable() );
                   }
                }

                // The next unit set ID is recorded as one past the dictionary's highest ID; e.g. a
                // maximum of 12 gives 13.
                int maxUnitSetId = dataDictCxn.ExecuteScalar<int>( "SELECT MAX(UnitSetID) FROM PetroSIM_UnitSets" );
                string nextIdCommand = string.Format( "INSERT INTO PetroSIM_Revisions (Item, Revision) VALUES ('NextUnitSetsID', {0});", maxUnitSetId + 1 );
                allCommands = allCommands + Environment.NewLine + Environment.NewLine + nextIdCommand;

                if ( !options.CaptureCommandsOnly )
                {
                   this.ExecuteNonQuery( nextIdCommand );
                }
             }

             options.Commands = allCommands;
          }
       }

       public void UpdateUnits( IDbCreateOptions options )
       {
          // Missing units are installed first, then any still-missing types are filled in below.
          if ( !this.UnitsInstalled )
          {
             this.InstallUnits( options );
          }

          string[] missingTypes = null;
          string[] varTypes;
          string query = "SELECT VariableType FROM PetroSIM_VariableTypes";
          // Missing types are known property type names not found by binary search in this
          // database's sorted variable types.
          if ( this.TryExecuteArray<string>( query, out varTypes ) )
          {
             Array.Sort( varTypes );
             missingTypes = PropertyTypes.All.Where( propType => Array.BinarySearch<string>( varTypes, propType.Name ) < 0 )
                                             .Select( propType => propType.Name )
                                             .ToArray();
          }

          if ( ( null == missingTypes ) || ( 0 == missingTypes.Length ) )
          {
             // options may be null here; then nothing is reported and every statement is executed.
             if ( ( null != options ) && !options.CaptureCommandsOnly )
             {
                options.AddDiagnostics( "Detected no missing variable types." );
             }

             return;
          }

          if ( ( null != options ) && !options.CaptureCommandsOnly )
          {
             options.AddDiagnostics( "Updating units..." );
          }

          using ( PSDbConnection dataDictCxn = PSDbConnection.OpenDataDictionary() )
          {
             string allCommands = options?.Commands;

             Action<string> addCommands = commands =>
             {
                if ( string.IsNullOrEmpty( allCommands ) )
                {
                   allCommands = commands;
                }
                else
                {
                   allCommands = allCommands + Environment.NewLine + Environment.NewLine + commands;
                }
             };

             Action<string, string> deleteRows = ( tableName, filter ) =>
             {
                string deleteCommand = string.Format( "DELETE FROM {0} {1}", tableName, filter );
                addCommands( deleteCommand );

                if ( ( null == options ) || !options.CaptureCommandsOnly )
                {
                   this.TryExecuteNonQuery( deleteCommand );
                }
             };

             Action<string, string> copyTable = ( tableName, filter ) =>
             {
                List<string> columns = this.GetColumnNames( tableName );
                string copyQuery = this.GetTableCopyQuery( tableName, columns, filter );

                using ( DataSet data = dataDictCxn.Execute( copyQuery ) )
                {
                   addCommands( data.GetDataTable().GetInsertCommand( this, tableName ) );
                }

                if ( ( null == options ) || !options.CaptureCommandsOnly )
                {
                   this.CopyTableFrom( dataDictCxn, tableName, filter );
                }
             };

             string typeList = Queries.BuildList( missingTypes );
             string filterStr = string.Format( "WHERE VariableType IN ({0})", typeList );

             copyTable( "PetroSIM_VariableTypes", filterStr );
             copyTable( "PetroSIM_UOMs", filterStr );

             filterStr = string.Format( "WHERE VariableType IN ({0})", typeList );
             // Existing unit rows for the missing types are deleted first, so the copies below do
             // not duplicate them.
             deleteRows( "PetroSIM_Units", filterStr );

             int databaseUnitSetId = dataDictCxn.ExecuteScalar<int>( "SELECT UnitSetID FROM PetroSIM_UnitSets WHERE UnitSetName = 'Database'" );
             filterStr = string.Format( "WHERE UnitSetID <> {0} AND VariableType IN ({1})", databaseUnitSetId, typeList );
             copyTable( "PetroSIM_Units", filterStr );

             // The source for the Database set is the unit set whose preferred units match this
             // database's current Database set, or SI if none does. Its ID is looked up in this
             // database's unit set map.
             NORVOTOR.Data.Display.UnitSet preferredSet = NORVOTOR.Data.Display.UnitSet.GetUnitSetByPreferredUnits( this.UnitSet.PreferredUnits );
             int sourceUnitSetId = this.GetUnitSetId( preferredSet?.Name ?? "SI" );

             filterStr = string.Format( "WHERE UnitSetID = {0} AND VariableType IN ({1})", sourceUnitSetId, typeList );
             string unitsQuery = "SELECT * FROM PetroSIM_Units " + filterStr;

             using ( DataSet data = dataDictCxn.Execute( unitsQuery ) )
             {
                DataTable table = data.GetDataTable();
                table.BeginLoadData();

                foreach ( DataRow row in table.Rows )
                {
                   row.BeginEdit();
                   // As in InstallUnits, the source rows are re-tagged with the dictionary's
                   // Database unit set ID before insertion.
                   row[ "UnitSetID" ] = databaseUnitSetId;
                   row.AcceptChanges();
                }

                table.AcceptChanges();

                addCommands( table.GetInsertCommand( this, "PetroSIM_Units" ) );

                if ( ( null == options ) || !options.CaptureCommandsOnly )
                {
                   using ( DbBulkInsert bulkInsert = new DbBulkInsert( this, "PetroSIM_Units" ) )
                   {
                      bulkInsert.Insert( data.GetDataTable() );
                   }
                }
             }

             if ( null != options )
             {
                options.Commands = allCommands;
             }
          }
       }

       private static void ValidateUnitSetID( int unitSetID )
       {
          using ( PSDbConnection dataDictCxn = PSDbConnection.OpenDataDictionary() )
          {
             // Valid IDs are the dictionary's unit sets other than Database. If no table comes
             // back, nothing is checked.
             string query = "SELECT UnitSetID FROM PetroSIM_UnitSets WHERE UnitSetName <> 'Database'";

             using ( DataSet data = dataDictCxn.TryExecute( query ) )
             {
                DataTable table = data.GetDataTable();
                if ( null != table )
                {
                   int[] validIds = table.AsEnumerable().Select( r => r.GetIntValue( 0 ) ).ToArray();

                   if ( !validIds.Contains( unitSetID ) )
                   {
                      string validIdList = NORVOTORUtil.ArrayFunctions.ToString( validIds );
                      throw new ArgumentException( "UnitSetID must be one of (" + validIdList + ")." );
                   }
                }
             }
          }
       }

       internal string GetCreateDbResourceName( IDbCreateOptions options )
       {
          // An unknown provider has no creation script.
          DbProvider provider = this.Provider;
          if ( DbProvider.Unknown == provider )
          {
             throw new ArgumentException( "Unknown database provider", "cxnInfo" );
          }

          StringBuilder resourceName = new StringBuilder();
          resourceName.Append( "CreateDatabase" );

          // E.g. a SQL Server Enterprise target with both options gives
          // CreateDatabase.Unicode.Compressed; SQLite always gives CreateDatabase.
          if ( this.SupportsASCII && options.UseUnicode )
          {
             resourceName.Append( ".Unicode" );
          }

          if ( this.SupportsCompression && options.UseCompression )
          {
             resourceName.Append( ".Compressed" );
          }

          return resourceName.ToString();
       }

       public override List<string> GetColumnNames( string tableName )
       {
          if ( this.TableInstalled( tableName ) )
          {
             // Installed tables report their live columns.
             return base.GetColumnNames( tableName );
          }

          // Not installed yet, so read the columns from the creation script.
          DbCreateOptions options = new DbCreateOptions() { UseCompression = false };
          string resourceName = this.GetCreateDbResourceName( options );
          string createCommands;
          if ( !this.TryGetEmbeddedQuery( resourceName, out createCommands ) )
          {
             throw new InvalidOperationException( "Unable to find resource: " + resourceName );
          }

          string pattern = @"^.*CREATE.*TABLE.*\b" + tableName + @"\b.*$";
          Match match = Regex.Match( createCommands, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline );
          if ( !match.Success )
          {
             return new List<string>();
          }

          string createLine = match.Value;
          int startIdx = createLine.IndexOf( '(' );
          int endIdx = createLine.LastIndexOf( ')' );
          // E.g. CREATE TABLE T (A INT, B NVARCHAR(50), PRIMARY KEY (A)): the text between the
          // first '(' and the last ')' is A INT, B NVARCHAR(50), PRIMARY KEY (A); the key clause
          // is removed and the first word of each part gives A and B.
          string columnDefs = createLine.Substring( startIdx + 1, endIdx - startIdx - 1 );

          string primaryKeyPattern = @",\s+PRIMARY KEY.*";

          return Regex.Replace( columnDefs, primaryKeyPattern, string.Empty, RegexOptions.IgnoreCase )
                      .Split( ',' )
                      .Select( s => s.Trim() )
                      .ToArray()
                      .Select( s => s.Split( ' ' ).First() )
                      .Where( s => string.Compare( s, "PRIMARY", true ) != 0 )
                      .ToList();
       }

       #endregion

       #region Change Monitoring

       private object GetCollectionsState()
       {
          // The checksum covers the columns whose change should count as new data.
          return this.GetCheckSum( "PetroSIM_Collections", "CollectionID", "Name", "Author", "GenerationDate", "SampleDate" );
       }

       private static bool IsSafeIdentifier( string name )
       {
          // Letters, digits, underscore and dots are allowed, not starting with a digit or dot.
          // Names are spliced into SQL, so anything else is refused.
          return !string.IsNullOrEmpty( name ) && Regex.IsMatch( name, @"^[A-Za-z_][A-Za-z0-9_\.]*$" );
       }

       public object GetCheckSum( string tableName, params string[] columnNames )
       {
          // Refused names return 0 without any query.
          if ( !IsSafeIdentifier( tableName ) || ( null == columnNames ) || !columnNames.All( IsSafeIdentifier ) )
          {
             return 0;
          }

          object checkSum = null;

          try
          {
             // SQL Server and SQLite use CHECKSUM_AGG over BINARY_CHECKSUM of the listed columns.
             // Oracle sums ORA_HASH of the columns joined with '|'. Both run on a clone and give 0
             // if the query fails. SQL Server and SQLite return a long, Oracle a decimal.
             if ( ( DbProvider.SqlServer == this.Provider ) || ( DbProvider.SQLite == this.Provider ) )
             {
                StringBuilder queryStr = new StringBuilder();
                queryStr.Append( "SELECT CHECKSUM_AGG(BINARY_CHECKSUM(" );
                queryStr.Append( columnNames.Aggregate( ( seed, accum ) => seed + ", " + accum ) );
                queryStr.AppendLine( ")) FROM " );
                queryStr.Append( tableName );

                string query = queryStr.ToString();
                checkSum = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) =>
                {
                   long value;
                   return dbCxn.TryExecuteScalar<long>( query, out value ) ? value : 0L;
                } );
             }
             else if ( DbProvider.Oracle == this.Provider )
             {
                StringBuilder queryStr = new StringBuilder();
                queryStr.Append( "SELECT SUM(ORA_HASH(" );
                queryStr.Append( columnNames.Aggregate( ( seed, accum ) => seed + " || '|' || " + accum ) );
                queryStr.AppendLine( ")) FROM " );
                queryStr.Append( tableName );

                string query = queryStr.ToString();
                checkSum = this.ThreadSafeInvoke( ( PSDbConnection dbCxn ) =>
                {
                   decimal value;
                   return dbCxn.TryExecuteScalar<decimal>( query, out value ) ? value : decimal.Zero;
                } );
             }
          }
          catch ( Exception e )
          {
             NORVOTORUtil.IAppInfo.EmitException( e );
          }

          // Other providers, or a query that threw, fall back to a CRC32 per row computed locally
          // and then aggregated. An empty table leaves null, which becomes 0.
          if ( null == checkSum )
          {
             // Compute it locally.
             try
             {
                StringBuilder queryStr = new StringBuilder();
                queryStr.Append( "SELECT " );
                queryStr.Append( columnNames.Aggregate( ( seed, accum ) => seed + ", " + accum ) );
                queryStr.AppendLine( " FROM " );
                queryStr.Append( tableName );

                using ( DataSet data = this.ThreadSafeExecute( queryStr.ToString() ) )
                {
                   DataTable table = data.GetDataTable();
                   var rows = ( null != table ) ? table.AsEnumerable() : null;
                   if ( null != rows )
                   {
                      var rowValues = rows.Select( row => row.ItemArray );
                      if ( rowValues.Any() )
                      {
                         checkSum = Checksum.ComputeAggregate( rowValues.Select( arr => Checksum.ComputeCrc32( arr ) ) );
                      }
                   }
                }
             }
             catch ( Exception e )
             {
                NORVOTORUtil.IAppInfo.EmitException( e );
             }
          }

          if ( null == checkSum )
          {
             checkSum = 0;
          }

          return checkSum;
       }

       private void CheckForNewData( object state )
       {
          // Runs on the timer and holds _eventLock for the whole poll, so subscriber and period
          // changes wait for it. Handlers are invoked inside the lock.
          lock ( _eventLock )
          {
             Stopwatch timer = Stopwatch.StartNew();

             try
             {
                object newState = this.GetCollectionsState();

                // A switch between null and non-null counts as a change; otherwise Equals on the
                // boxed checksums decides.
                bool changed = ( null != newState ) != ( null != _collectionsState );
                if ( !changed && ( null != newState ) )
                {
                   changed = !newState.Equals( _collectionsState );
                }

                if ( changed )
                {
                   _collectionsState = newState;
                   _collectionsChanged?.Invoke( this, new CollectionsChangedEventArgs() );
                }
             }
             catch ( Exception e )
             {
                // Errors are logged at verbose level only; the snapshot stays as it was, so the
                // next poll compares against the old state.
                NORVOTORUtil.IAppInfo.EmitException( e, NORVOTORUtil.DiagnosticLevel.Verbose );
             }
             finally
             {
                timer.Stop();
                double seconds = timer.ElapsedMilliseconds / 1000d;
                // Poll duration is always logged, even after an error.
                NORVOTORUtil.IAppInfo.EmitVerbose( string.Format( "'{0}' checked for new data in {1} s.", this.DisplayName, seconds ) );
             }
          }
       }

       /// <summary>
       /// Suspends the data change monitor until every returned suppressor has been disposed.
       /// </summary>
       public ChangeMonitorSuppressor SuppressChangeMonitor()
       {
          lock ( _eventLock )
          {
             // The first caller creates the shared suppressor with a count of 1. Later callers
             // raise the count on the same instance, which is reused even after its count has
             // fallen back to zero.
             if ( null == _changeMonitorSuppressor )
             {
                _changeMonitorSuppressor = new ChangeMonitorSuppressor( this );
             }
             else
             {
                _changeMonitorSuppressor.AddRef();
             }
          }

          return _changeMonitorSuppressor;
       }

       /// <summary>
       /// Reference-counted pause of polling: the first reference saves the period and sets it to
       /// 0, and the last Dispose restores the saved period.
       /// </summary>
       public class ChangeMonitorSuppressor : IDisposable
       {
          private int _refCount;

          private int _originalChangePeriod;

          /// <summary>
          /// A lock private to the suppressor; the period change itself goes through the
          /// connection's own lock.
          /// </summary>
          private object _eventLock = new object();

          internal ChangeMonitorSuppressor( PSDbConnection dbCxn )
          {
             this.Connection = dbCxn;
             this.AddRef();
          }

          ~ChangeMonitorSuppressor()
          {
             // The finalizer also releases one reference, so an undisposed suppressor can restore
             // the period when collected.
             this.Dispose( false );
          }

          public void Dispose()
          {
             this.Dispose( true );
             GC.SuppressFinalize( this );
          }

          private void Dispose( bool disposing )
          {
             lock ( _eventLock )
             {
                // Extra Dispose calls once the count is zero do nothing.
                if ( _refCount > 0 )
                {
                   --_refCount;

                   if ( 0 == _refCount )
                   {
                      this.Connection.DataChangeMonitorPeriod = _originalChangePeriod;
                   }
                }
             }
          }

          internal PSDbConnection Connection { get; private set; }

          internal int RefCount
          {
             get
             {
                return _refCount;
             }
          }

          internal void AddRef()
          {
             lock ( _eventLock )
             {
                ++_refCount;

                // Only the transition from 0 to 1 saves the period, so nested suppressors restore
                // the value that was current before the first one.
                if ( 1 == _refCount )
                {
                   _originalChangePeriod = this.Connection.DataChangeMonitorPeriod;
                   this.Connection.DataChangeMonitorPeriod = 0;
                }
             }
          }
       }

       #endregion
   }
}
