/*
 * Configures Entity Framework 6 providers and exposes a database-first object context over a set
 * of PetroSIM_ tables, plus one generated entity type for stored binary data. PSDbConfiguration
 * registers the SQLite and Oracle provider factories and services under their invariant names.
 * PSEntities creates one cached ObjectSet per entity set on first access and offers lookups that
 * find a collection by ID, by name, or by name and revision. After each successful save it can
 * notify its owning PSDbConnection, unless a nestable counter suppresses the notification. The
 * attribute extension methods read values from already-fetched object data rows, falling back to
 * defaults.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Common;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Threading;
using System.Data.Common;
using System.Data.SQLite.EF6;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.EntityFramework;


namespace NORVOTOR.Data.PSEntities
{
    /// <summary>
    /// Code-based EF6 configuration that maps provider invariant names to concrete ADO.NET
    /// factories and EF provider services, so connections that name these providers can be opened
    /// and translated to SQL.
    /// </summary>
    internal class PSDbConfiguration : DbConfiguration
    {
        public PSDbConfiguration() 
        {
            // Both the plain SQLite name and the EF6 SQLite name get a factory, so either
            // invariant name written in a connection string or model can be resolved.
            SetProviderFactory(
                providerInvariantName: "System.Data.SQLite",
                providerFactory: System.Data.SQLite.SQLiteFactory.Instance);
            SetProviderFactory(
                providerInvariantName: "System.Data.SQLite.EF6",
                providerFactory: System.Data.SQLite.EF6.SQLiteProviderFactory.Instance);
            // The SQL generation services for SQLite are registered under the plain
            // "System.Data.SQLite" name but are taken from the EF6 factory via GetService, tying
            // that name to the EF6 implementation.
            SetProviderServices(
                providerInvariantName: "System.Data.SQLite",
                provider: (DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(
                    typeof(DbProviderServices)));

            // Oracle gets a new managed client factory plus the managed EF provider services
            // singleton, both under the same invariant name.
            SetProviderFactory(
                providerInvariantName: "Oracle.ManagedDataAccess.Client",
                providerFactory: new OracleClientFactory());
            SetProviderServices(
                "Oracle.ManagedDataAccess.Client",
                (DbProviderServices)EFOracleProviderServices.Instance);
        }
    }

    public static class PSEntitiesExtensions
    {
        /// <summary>
        /// Returns the numeric value of the first row whose Attribute matches exactly; later
        /// duplicates are ignored. A missing row and a row whose AttributeValue is null both yield
        /// defaultValue, which is -32767 unless the caller passes another. For example, rows {("T",
        /// 350.0), ("T", 400.0)} asked for "T" give 350.0, while asking for "P" gives -32767.
        /// </summary>
        public static double GetAttributeValue(this IEnumerable<PetroSIM_ObjectData> objDataEnum, string attribute, double defaultValue = -32767d)
        {
            PetroSIM_ObjectData objData = objDataEnum.Where(od => od.Attribute == attribute).FirstOrDefault();

            if (objData != null && objData.AttributeValue.HasValue)
            {
                return objData.AttributeValue.Value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Text counterpart of GetAttributeValue: the first matching row's AttributeTextValue, or
        /// String.Empty when there is no match or the text is null or empty, so callers never
        /// receive null.
        /// </summary>
        public static string GetAttributeTextValue(this IEnumerable<PetroSIM_ObjectData> objDataEnum, string attribute)
        {
            PetroSIM_ObjectData objData = objDataEnum.Where(od => od.Attribute == attribute).FirstOrDefault();

            if (objData != null && !String.IsNullOrEmpty(objData.AttributeTextValue))
            {
                return objData.AttributeTextValue;
            }

            return String.Empty;
        }
    }


    /// <summary>
    /// Object context over the PSEntities container; every entity set name passed to
    /// CreateObjectSet and AddObject must match a set in that container's model.
    /// </summary>
    public class PSEntities : ObjectContext
    {
        /// <summary>
        /// Owning connection wrapper, set from inside the assembly; when it is null, saves complete
        /// without any change notification.
        /// </summary>
        public PSDbConnection Database { get; internal set; }

        /// <summary>
        /// Saves first and signals afterwards, so listeners only hear about changes that reached
        /// the store; if base.SaveChanges throws, no signal is sent. The returned count is the base
        /// count unchanged.
        /// </summary>
        public override int SaveChanges(SaveOptions options)
        {
            int eResult = base.SaveChanges(options);

            if (!this.SuppressEntitiesChanged && this.Database != null)
            {
                this.Database.SignalEntitiesChanged(this);
            }

            return eResult;
        }

        /// <summary>
        /// Suppression depth counter behind SuppressEntitiesChanged; a value above zero means
        /// suppressed.
        /// </summary>
        int _suppressEntitiesChanged = 0;
        /// <summary>
        /// Acts as a nesting counter rather than a flag: setting true increments and setting false
        /// decrements, so every true must be matched by one false. For example, true, true, false
        /// leaves the count at 1 and notifications still suppressed. The getter uses
        /// CompareExchange with equal values purely as an atomic read.
        /// </summary>
        internal bool SuppressEntitiesChanged
        {
            get { return Interlocked.CompareExchange(ref _suppressEntitiesChanged, 0, 0) > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _suppressEntitiesChanged);
                }
                else
                {
                    Interlocked.Decrement(ref _suppressEntitiesChanged);
                }
            }
        }

        /// <summary>
        /// Queries the store for the first collection with this ID and throws
        /// CollectionNotFoundException instead of returning null when none exists.
        /// </summary>
        public PetroSIM_Collections GetCollection(long collectionID)
        {
            var cVal = this.PetroSIM_Collections.Where(c => c.CollectionID == collectionID).FirstOrDefault();

            if (cVal == null)
                throw new CollectionNotFoundException(collectionID);

            return cVal;
        }

        /// <summary>
        /// Non-throwing wrapper: any exception raised by the lookup, not only the not-found one,
        /// ends in a false result with collection set to null.
        /// </summary>
        public bool TryGetCollection(long collectionID, out PetroSIM_Collections collection)
        {
            try
            {
                var cVal = GetCollection(collectionID);
                if (cVal != null)
                {
                    collection = cVal;
                    return true;
                }
            }
            catch
            {
            };
            collection = null;
            return false;
        }

        /// <summary>
        /// Tries an exact name match first. If that fails, a name ending in "Revision
        /// &lt;number&gt;" is split into a base name and a revision and retried. Example: "Crude
        /// Unit Revision 3" finds "Revision " at index 11, parses the text from index 20 as 3,
        /// trims the prefix to "Crude Unit" and calls GetCollection("Crude Unit", 3).
        /// </summary>
        public PetroSIM_Collections GetCollection(string collectionName)
        {
            var cVal = this.PetroSIM_Collections.Where(c => c.Name == collectionName).FirstOrDefault();

            if (cVal == null)
            {
                // LastIndexOf picks the final occurrence, so a base name that itself contains
                // "Revision " keeps it in the prefix.
                int revisionPos = collectionName.LastIndexOf("Revision ");
                // The marker only counts when it starts at index 2 or later; otherwise the method
                // goes straight to the not-found exception.
                if (revisionPos > 1)
                {
                    // The offset of 9 is the length of "Revision " including its trailing space,
                    // so revStr is everything after the marker.
                    string revStr = collectionName.Substring(revisionPos + 9);
                    int rev = -1;
                    // If the suffix is not an integer, for example "Revision A", control falls
                    // through to the exception that carries the full original name.
                    if (Int32.TryParse(revStr, out rev))
                    {
                        string collName = collectionName.Substring(0, revisionPos).Trim();
                        // A miss here throws from the name-and-revision overload, so the exception
                        // text is rebuilt from the parsed parts rather than the original string.
                        return GetCollection(collName, rev);
                    }
                }
                // Reached when there is no exact match and no usable revision suffix.
                throw new CollectionNotFoundException(collectionName);

            }

            return cVal;
        }

        /// <summary>
        /// Same swallow-and-return-false pattern as the ID overload, covering both the exact match
        /// and the revision fallback.
        /// </summary>
        public bool TryGetCollection(string collectionName, out PetroSIM_Collections collection)
        {
            try
            {
                var cVal = GetCollection(collectionName);
                if (cVal != null)
                {
                    collection = cVal;
                    return true;
                }
            }
            catch
            { };
            collection = null;
            return false;
        }

        /// <summary>
        /// Requires both the name and the revision to match. The exception text uses the same
        /// "&lt;name&gt; Revision &lt;n&gt;" shape that the single-string overload parses.
        /// </summary>
        public PetroSIM_Collections GetCollection(string collectionName, int revision)
        {
            var cVal = this.PetroSIM_Collections.Where(c => c.Name == collectionName && c.Revision == revision).FirstOrDefault();

            if (cVal == null)
                throw new CollectionNotFoundException(collectionName + " Revision " + revision);

            return cVal;
        }

        /// <summary>
        /// Any exception from the name-and-revision lookup is turned into false with a null
        /// collection.
        /// </summary>
        public bool TryGetCollection(string collectionName, int revision, out PetroSIM_Collections collection)
        {
            try
            {
                var cVal = GetCollection(collectionName, revision);
                if (cVal != null)
                {
                    collection = cVal;
                    return true;
                }
            }
            catch
            { };
            collection = null;
            return false;
        }

        /// <summary>
        /// Backing fields for the entity set properties below; each stays null until its property
        /// is first read and is then reused for the life of this context.
        /// </summary>
        private ObjectSet<PetroSIM_BLOB> _PetroSIM_BLOB;
        private ObjectSet<PetroSIM_Collections> _PetroSIM_Collections;
        private ObjectSet<PetroSIM_DataSets> _PetroSIM_DataSets;
        private ObjectSet<PetroSIM_DataTransactions> _PetroSIM_DataTransactions;
        private ObjectSet<PetroSIM_DBJournal> _PetroSIM_DBJournal;
        private ObjectSet<PetroSIM_EnumData> _PetroSIM_EnumData;
        private ObjectSet<PetroSIM_Hierarchy> _PetroSIM_Hierarchy;
        private ObjectSet<PetroSIM_ObjectData> _PetroSIM_ObjectData;
        private ObjectSet<PetroSIM_ObjectDataDisplay> _PetroSIM_ObjectDataDisplay;
        private ObjectSet<PetroSIM_Objects> _PetroSIM_Objects;
        private ObjectSet<PetroSIM_PFD> _PetroSIM_PFD;
        private ObjectSet<PetroSIM_PropAttributes> _PetroSIM_PropAttributes;
        private ObjectSet<PetroSIM_Revisions> _PetroSIM_Revisions;
        private ObjectSet<PetroSIM_Units> _PetroSIM_Units;
        private ObjectSet<PetroSIM_UnitSets> _PetroSIM_UnitSets;
        private ObjectSet<PetroSIM_UOMs> _PetroSIM_UOMs;
        private ObjectSet<PetroSIM_VariableTypes> _PetroSIM_VariableTypes;
        private ObjectSet<PetroSIM_ViewData> _PetroSIM_ViewData;
        private ObjectSet<PetroSIM_ViewFilters> _PetroSIM_ViewFilters;
        private ObjectSet<PetroSIM_Views> _PetroSIM_Views;
        private ObjectSet<PetroSIM_CollectionData> _PetroSIM_CollectionData;
        private ObjectSet<PetroSIM_Classes> _PetroSIM_Classes;
        private ObjectSet<PetroSIM_ClassHierarchy> _PetroSIM_ClassHierarchy;
        private ObjectSet<PetroSIM_ClassProperties> _PetroSIM_ClassProperties;
        private ObjectSet<PetroSIM_ViewAttribute> _PetroSIM_ViewAttribute;
        private ObjectSet<PetroSIM_ViewDataAttribute> _PetroSIM_ViewDataAttribute;

        /// <summary>
        /// "name=PSEntities" makes the base class read the connection string named PSEntities from
        /// application configuration; "PSEntities" is the default entity container name.
        /// </summary>
        public PSEntities()
            : base("name=PSEntities", "PSEntities")
        {
            // Lazy loading lets navigation properties such as PetroSIM_BLOB.PetroSIM_Collections
            // load their targets from the store on first access, which requires this context to
            // still be open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Takes an explicit entity connection string in place of the configuration entry; lazy
        /// loading is enabled just as in the parameterless constructor.
        /// </summary>
        public PSEntities(string connectionString)
            : base(connectionString, "PSEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Wraps an existing EntityConnection with the same container name and lazy loading
        /// setting.
        /// </summary>
        public PSEntities(EntityConnection connection) : base(connection, "PSEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Each entity set property follows one pattern: create the ObjectSet from its entity set
        /// name on first get, cache it in the matching field, and return the cached set afterwards.
        /// </summary>
        public ObjectSet<PetroSIM_BLOB> PetroSIM_BLOB
        {
            get
            {
                if ((_PetroSIM_BLOB == null))
                {
                    _PetroSIM_BLOB = base.CreateObjectSet<PetroSIM_BLOB>("PetroSIM_BLOB");
                }
                return _PetroSIM_BLOB;
            }
        }
        /// <summary>
        /// Queried by all of the GetCollection overloads; results are materialized into this
        /// context and tracked by it.
        /// </summary>
        public ObjectSet<PetroSIM_Collections> PetroSIM_Collections
        {
            get
            {
                if ((_PetroSIM_Collections == null))
                {
                    _PetroSIM_Collections = base.CreateObjectSet<PetroSIM_Collections>("PetroSIM_Collections");
                }
                return _PetroSIM_Collections;
            }
        }
        public ObjectSet<PetroSIM_DataSets> PetroSIM_DataSets
        {
            get
            {
                if ((_PetroSIM_DataSets == null))
                {
                    _PetroSIM_DataSets = base.CreateObjectSet<PetroSIM_DataSets>("PetroSIM_DataSets");
                }
                return _PetroSIM_DataSets;
            }
        }
        public ObjectSet<PetroSIM_DataTransactions> PetroSIM_DataTransactions
        {
            get
            {
                if ((_PetroSIM_DataTransactions == null))
                {
                    _PetroSIM_DataTransactions = base.CreateObjectSet<PetroSIM_DataTransactions>("PetroSIM_DataTransactions");
                }
                return _PetroSIM_DataTransactions;
            }
        }
        public ObjectSet<PetroSIM_DBJournal> PetroSIM_DBJournal
        {
            get
            {
                if ((_PetroSIM_DBJournal == null))
                {
                    _PetroSIM_DBJournal = base.CreateObjectSet<PetroSIM_DBJournal>("PetroSIM_DBJournal");
                }
                return _PetroSIM_DBJournal;
            }
        }
        public ObjectSet<PetroSIM_EnumData> PetroSIM_EnumData
        {
            get
            {
                if ((_PetroSIM_EnumData == null))
                {
                    _PetroSIM_EnumData = base.CreateObjectSet<PetroSIM_EnumData>("PetroSIM_EnumData");
                }
                return _PetroSIM_EnumData;
            }
        }
        public ObjectSet<PetroSIM_Hierarchy> PetroSIM_Hierarchy
        {
            get
            {
                if ((_PetroSIM_Hierarchy == null))
                {
                    _PetroSIM_Hierarchy = base.CreateObjectSet<PetroSIM_Hierarchy>("PetroSIM_Hierarchy");
                }
                return _PetroSIM_Hierarchy;
            }
        }
        /// <summary>
        /// Object data rows of this type are what the GetAttributeValue and GetAttributeTextValue
        /// extensions search.
        /// </summary>
        public ObjectSet<PetroSIM_ObjectData> PetroSIM_ObjectData
        {
            get
            {
                if ((_PetroSIM_ObjectData == null))
                {
                    _PetroSIM_ObjectData = base.CreateObjectSet<PetroSIM_ObjectData>("PetroSIM_ObjectData");
                }
                return _PetroSIM_ObjectData;
            }
        }
        public ObjectSet<PetroSIM_ObjectDataDisplay> PetroSIM_ObjectDataDisplay
        {
            get
            {
                if ((_PetroSIM_ObjectDataDisplay == null))
                {
                    _PetroSIM_ObjectDataDisplay = base.CreateObjectSet<PetroSIM_ObjectDataDisplay>("PetroSIM_ObjectDataDisplay");
                }
                return _PetroSIM_ObjectDataDisplay;
            }
        }
        public ObjectSet<PetroSIM_Objects> PetroSIM_Objects
        {
            get
            {
                if ((_PetroSIM_Objects == null))
                {
                    _PetroSIM_Objects = base.CreateObjectSet<PetroSIM_Objects>("PetroSIM_Objects");
                }
                return _PetroSIM_Objects;
            }
        }
        public ObjectSet<PetroSIM_PFD> PetroSIM_PFD
        {
            get
            {
                if ((_PetroSIM_PFD == null))
                {
                    _PetroSIM_PFD = base.CreateObjectSet<PetroSIM_PFD>("PetroSIM_PFD");
                }
                return _PetroSIM_PFD;
            }
        }
        public ObjectSet<PetroSIM_PropAttributes> PetroSIM_PropAttributes
        {
            get
            {
                if ((_PetroSIM_PropAttributes == null))
                {
                    _PetroSIM_PropAttributes = base.CreateObjectSet<PetroSIM_PropAttributes>("PetroSIM_PropAttributes");
                }
                return _PetroSIM_PropAttributes;
            }
        }
        public ObjectSet<PetroSIM_Revisions> PetroSIM_Revisions
        {
            get
            {
                if ((_PetroSIM_Revisions == null))
                {
                    _PetroSIM_Revisions = base.CreateObjectSet<PetroSIM_Revisions>("PetroSIM_Revisions");
                }
                return _PetroSIM_Revisions;
            }
        }
        public ObjectSet<PetroSIM_Units> PetroSIM_Units
        {
            get
            {
                if ((_PetroSIM_Units == null))
                {
                    _PetroSIM_Units = base.CreateObjectSet<PetroSIM_Units>("PetroSIM_Units");
                }
                return _PetroSIM_Units;
            }
        }
        public ObjectSet<PetroSIM_UnitSets> PetroSIM_UnitSets
        {
            get
            {
                if ((_PetroSIM_UnitSets == null))
                {
                    _PetroSIM_UnitSets = base.CreateObjectSet<PetroSIM_UnitSets>("PetroSIM_UnitSets");
                }
                return _PetroSIM_UnitSets;
            }
        }
        public ObjectSet<PetroSIM_UOMs> PetroSIM_UOMs
        {
            get
            {
                if ((_PetroSIM_UOMs == null))
                {
                    _PetroSIM_UOMs = base.CreateObjectSet<PetroSIM_UOMs>("PetroSIM_UOMs");
                }
                return _PetroSIM_UOMs;
            }
        }
        public ObjectSet<PetroSIM_VariableTypes> PetroSIM_VariableTypes
        {
            get
            {
                if ((_PetroSIM_VariableTypes == null))
                {
                    _PetroSIM_VariableTypes = base.CreateObjectSet<PetroSIM_VariableTypes>("PetroSIM_VariableTypes");
                }
                return _PetroSIM_VariableTypes;
            }
        }
        public ObjectSet<PetroSIM_ViewData> PetroSIM_ViewData
        {
            get
            {
                if ((_PetroSIM_ViewData == null))
                {
                    _PetroSIM_ViewData = base.CreateObjectSet<PetroSIM_ViewData>("PetroSIM_ViewData");
                }
                return _PetroSIM_ViewData;
            }
        }
        public ObjectSet<PetroSIM_ViewFilters> PetroSIM_ViewFilters
        {
            get
            {
                if ((_PetroSIM_ViewFilters == null))
                {
                    _PetroSIM_ViewFilters = base.CreateObjectSet<PetroSIM_ViewFilters>("PetroSIM_ViewFilters");
                }
                return _PetroSIM_ViewFilters;
            }
        }
        public ObjectSet<PetroSIM_Views> PetroSIM_Views
        {
            get
            {
                if ((_PetroSIM_Views == null))
                {
                    _PetroSIM_Views = base.CreateObjectSet<PetroSIM_Views>("PetroSIM_Views");
                }
                return _PetroSIM_Views;
            }
        }
        public ObjectSet<PetroSIM_CollectionData> PetroSIM_CollectionData
        {
            get
            {
                if ((_PetroSIM_CollectionData == null))
                {
                    _PetroSIM_CollectionData = base.CreateObjectSet<PetroSIM_CollectionData>("PetroSIM_CollectionData");
                }
                return _PetroSIM_CollectionData;
            }
        }

        public ObjectSet<PetroSIM_Classes> PetroSIM_Classes
        {
            get
            {
                if ((_PetroSIM_Classes == null))
                {
                    _PetroSIM_Classes = base.CreateObjectSet<PetroSIM_Classes>("PetroSIM_Classes");
                }
                return _PetroSIM_Classes;
            }
        }
        public ObjectSet<PetroSIM_ClassHierarchy> PetroSIM_ClassHierarchy
        {
            get
            {
                if ((_PetroSIM_ClassHierarchy == null))
                {
                    _PetroSIM_ClassHierarchy = base.CreateObjectSet<PetroSIM_ClassHierarchy>("PetroSIM_ClassHierarchy");
                }
                return _PetroSIM_ClassHierarchy;
            }
        }
        public ObjectSet<PetroSIM_ClassProperties> PetroSIM_ClassProperties
        {
            get
            {
                if ((_PetroSIM_ClassProperties == null))
                {
                    _PetroSIM_ClassProperties = base.CreateObjectSet<PetroSIM_ClassProperties>("PetroSIM_ClassProperties");
                }
                return _PetroSIM_ClassProperties;
            }
        }
        public ObjectSet<PetroSIM_ViewAttribute> PetroSIM_ViewAttribute
        {
            get
            {
                if ((_PetroSIM_ViewAttribute == null))
                {
                    _PetroSIM_ViewAttribute = base.CreateObjectSet<PetroSIM_ViewAttribute>("PetroSIM_ViewAttribute");
                }
                return _PetroSIM_ViewAttribute;
            }
        }
        public ObjectSet<PetroSIM_ViewDataAttribute> PetroSIM_ViewDataAttribute
        {
            get
            {
                if ((_PetroSIM_ViewDataAttribute == null))
                {
                    _PetroSIM_ViewDataAttribute = base.CreateObjectSet<PetroSIM_ViewDataAttribute>("PetroSIM_ViewDataAttribute");
                }
                return _PetroSIM_ViewDataAttribute;
            }
        }
        /// <summary>
        /// Each AddTo method attaches a new entity to its named set in the Added state; nothing is
        /// written until SaveChanges runs, which then also raises the change signal unless
        /// suppressed.
        /// </summary>
        public void AddToPetroSIM_BLOB(PetroSIM_BLOB petroSIM_BLOB)
        {
            base.AddObject("PetroSIM_BLOB", petroSIM_BLOB);
        }
        /// <summary>
        /// Adds a collection; once saved, it becomes visible to the GetCollection lookups, which
        /// query the store.
        /// </summary>
        public void AddToPetroSIM_Collections(PetroSIM_Collections petroSIM_Collections)
        {
            base.AddObject("PetroSIM_Collections", petroSIM_Collections);
        }
        public void AddToPetroSIM_DataSets(PetroSIM_DataSets petroSIM_DataSets)
        {
            base.AddObject("PetroSIM_DataSets", petroSIM_DataSets);
        }
        public void AddToPetroSIM_DataTransactions(PetroSIM_DataTransactions petroSIM_DataTransactions)
        {
            base.AddObject("PetroSIM_DataTransactions", petroSIM_DataTransactions);
        }
        public void AddToPetroSIM_DBJournal(PetroSIM_DBJournal petroSIM_DBJournal)
        {
            base.AddObject("PetroSIM_DBJournal", petroSIM_DBJournal);
        }
        public void AddToPetroSIM_EnumData(PetroSIM_EnumData petroSIM_EnumData)
        {
            base.AddObject("PetroSIM_EnumData", petroSIM_EnumData);
        }
        public void AddToPetroSIM_Hierarchy(PetroSIM_Hierarchy petroSIM_Hierarchy)
        {
            base.AddObject("PetroSIM_Hierarchy", petroSIM_Hierarchy);
        }
        public void AddToPetroSIM_ObjectData(PetroSIM_ObjectData petroSIM_ObjectData)
        {
            base.AddObject("PetroSIM_ObjectData", petroSIM_ObjectData);
        }
        public void AddToPetroSIM_ObjectDataDisplay(PetroSIM_ObjectDataDisplay petroSIM_ObjectDataDisplay)
        {
            base.AddObject("PetroSIM_ObjectDataDisplay", petroSIM_ObjectDataDisplay);
        }
        public void AddToPetroSIM_Objects(PetroSIM_Objects petroSIM_Objects)
        {
            base.AddObject("PetroSIM_Objects", petroSIM_Objects);
        }
        public void AddToPetroSIM_PFD(PetroSIM_PFD petroSIM_PFD)
        {
            base.AddObject("PetroSIM_PFD", petroSIM_PFD);
        }
        public void AddToPetroSIM_PropAttributes(PetroSIM_PropAttributes petroSIM_PropAttributes)
        {
            base.AddObject("PetroSIM_PropAttributes", petroSIM_PropAttributes);
        }
        public void AddToPetroSIM_Revisions(PetroSIM_Revisions petroSIM_Revisions)
        {
            base.AddObject("PetroSIM_Revisions", petroSIM_Revisions);
        }
        public void AddToPetroSIM_Units(PetroSIM_Units petroSIM_Units)
        {
            base.AddObject("PetroSIM_Units", petroSIM_Units);
        }
        public void AddToPetroSIM_UnitSets(PetroSIM_UnitSets petroSIM_UnitSets)
        {
            base.AddObject("PetroSIM_UnitSets", petroSIM_UnitSets);
        }
        public void AddToPetroSIM_UOMs(PetroSIM_UOMs petroSIM_UOMs)
        {
            base.AddObject("PetroSIM_UOMs", petroSIM_UOMs);
        }
        public void AddToPetroSIM_VariableTypes(PetroSIM_VariableTypes petroSIM_VariableTypes)
        {
            base.AddObject("PetroSIM_VariableTypes", petroSIM_VariableTypes);
        }
        public void AddToPetroSIM_ViewData(PetroSIM_ViewData petroSIM_ViewData)
        {
            base.AddObject("PetroSIM_ViewData", petroSIM_ViewData);
        }
        public void AddToPetroSIM_ViewFilters(PetroSIM_ViewFilters petroSIM_ViewFilters)
        {
            base.AddObject("PetroSIM_ViewFilters", petroSIM_ViewFilters);
        }
        public void AddToPetroSIM_Views(PetroSIM_Views petroSIM_Views)
        {
            base.AddObject("PetroSIM_Views", petroSIM_Views);
        }
        public void AddToPetroSIM_CollectionData(PetroSIM_CollectionData petroSIM_CollectionData)
        {
            base.AddObject("PetroSIM_CollectionData", petroSIM_CollectionData);
        }

        public void AddToPetroSIM_Classes(PetroSIM_Classes petroSIM_Classes)
        {
            base.AddObject("PetroSIM_Classes", petroSIM_Classes);
        }
        public void AddToPetroSIM_ClassHierarchy(PetroSIM_ClassHierarchy petroSIM_ClassHierarchy)
        {
            base.AddObject("PetroSIM_ClassHierarchy", petroSIM_ClassHierarchy);
        }
        public void AddToPetroSIM_ClassProperties(PetroSIM_ClassProperties petroSIM_ClassProperties)
        {
            base.AddObject("PetroSIM_ClassProperties", petroSIM_ClassProperties);
        }
        public void AddToPetroSIM_ViewAttribute(PetroSIM_ViewAttribute petroSIM_ViewAttribute)
        {
            base.AddObject("PetroSIM_ViewAttribute", petroSIM_ViewAttribute);
        }
        public void AddToPetroSIM_ViewDataAttribute(PetroSIM_ViewDataAttribute petroSIM_ViewDataAttribute)
        {
            base.AddObject("PetroSIM_ViewDataAttribute", petroSIM_ViewDataAttribute);
        }
    }

    /// <summary>
    /// Entity mapped to the PetroSIM_BLOB type in the NORVOTOR.Data model; its key is the pair
    /// CollectionID and BLOBID.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_BLOB")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PetroSIM_BLOB : EntityObject
    {
        /// <summary>
        /// Factory that sets only the two non-nullable key values; the type, name and binary
        /// content stay null until assigned.
        /// </summary>
        public static PetroSIM_BLOB CreatePetroSIM_BLOB(long collectionID, long bLOBID)
        {
            return new PetroSIM_BLOB
            {
                CollectionID = collectionID,
                BLOBID = bLOBID
            };
        }

        /// <summary>
        /// First half of the composite key. The setter skips equal values, so change tracking is
        /// only told about real changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public long CollectionID
        {
            get
            {
                return _CollectionID;
            }
            set
            {
                if (_CollectionID != value)
                {
                    ReportPropertyChanging("CollectionID");
                    // SetValidValue without a nullable flag is the overload for a non-nullable
                    // long; the ReportPropertyChanging and ReportPropertyChanged calls around it
                    // keep the state manager in step with the new value.
                    _CollectionID = StructuralObject.SetValidValue(value, "CollectionID");
                    ReportPropertyChanged("CollectionID");
                }
            }
        }
        private long _CollectionID;

        /// <summary>
        /// Second half of the composite key; its setter uses the same equality guard and reporting
        /// as CollectionID.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public long BLOBID
        {
            get
            {
                return _BLOBID;
            }
            set
            {
                if (_BLOBID != value)
                {
                    ReportPropertyChanging("BLOBID");
                    _BLOBID = StructuralObject.SetValidValue(value, "BLOBID");
                    ReportPropertyChanged("BLOBID");
                }
            }
        }
        private long _BLOBID;

        /// <summary>
        /// Unlike the key setters, the nullable string setters have no equality guard, so assigning
        /// the current value still reports a property change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string BLOBType
        {
            get
            {
                return _BLOBType;
            }
            set
            {
                ReportPropertyChanging("BLOBType");
                // The true argument allows null, so clearing the type is accepted and stored as
                // null.
                _BLOBType = StructuralObject.SetValidValue(value, true, "BLOBType");
                ReportPropertyChanged("BLOBType");
            }
        }
        private string _BLOBType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string BLOBName
        {
            get
            {
                return _BLOBName;
            }
            set
            {
                ReportPropertyChanging("BLOBName");
                // Null is allowed here too, matching IsNullable=true in the mapping attribute.
                _BLOBName = StructuralObject.SetValidValue(value, true, "BLOBName");
                ReportPropertyChanged("BLOBName");
            }
        }
        private string _BLOBName;

        /// <summary>
        /// Raw binary content; both the getter and the setter go through StructuralObject helpers,
        /// and null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[]  TheBLOB
        {
            get
            {
                return StructuralObject.GetValidValue(_TheBLOB);
            }
            set
            {
                ReportPropertyChanging("TheBLOB");
                _TheBLOB = StructuralObject.SetValidValue(value, true, "TheBLOB");
                ReportPropertyChanged("TheBLOB");
            }
        }
        private byte[]  _TheBLOB;

        /// <summary>
        /// Navigation to the owning collection through the foreign key relationship named in the
        /// attribute. The XML and SOAP ignore attributes keep it out of those serializers, while
        /// DataMember keeps it in data contract output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__1B0907CE", "PetroSIM_Collections")]
        [System.ComponentModel.Browsable(false)]
        public PetroSIM_Collections PetroSIM_Collections
        {
            get
            {
                // Reading Value may load the related collection on demand, because lazy loading is
                // enabled by every PSEntities constructor.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_Collections").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_Collections").Value = value;
            }
        }

        /// <summary>
        /// Exposes the relationship end as an EntityReference, so callers can load it explicitly or
        /// inspect the related key without touching Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_Collections> PetroSIM_CollectionsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_Collections");
            }
            set
            {
                // A null assignment is ignored; only a non-null reference is passed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_Collections", value);
                }
            }
        }
    }
}
