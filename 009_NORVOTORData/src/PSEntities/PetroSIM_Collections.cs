namespace NORVOTOR.Data.PSEntities
{
    #region Namespaces
    using NORVOTOR.Utilities;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using NORVOTOR.Data.Display;
    using NORVOTOR.Data.Monitoring;
    using NORVOTOR.Data.Reporting;
    using NORVOTOR.Data.Storage;
    using System.Collections;
    using System.Dynamic;
    using System.Globalization;
    #endregion

    /// <summary>
    /// There are no comments for Microsoft.PetroSim.PetroSimEntities.PetroSIM_Collections in the schema.
    ///
    /// </summary>
    /// <KeyProperties>
    /// CollectionID
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Collections")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_Collections: EntityObject
    {
        #region Fields
        private const string DeletedCaseName = "DELETE";
        private const int DeletedCollectionStatus = 2;
        private const string FullSimCaseCollectionType = "Petro-SIM Full SimCase";
        private const string FinalReportObjectType = "FinalReportObject";

        private bool? _hasBinaryCase = null;
        private bool? _hasBlob = null;
        private string _blobType = null;
        private ProcessWindow _processWindow = null;
        private string _versionSavedBy = null;
        private string[] _reportTemplateNames = null;
        private DbReportTemplate[] _reportTemplates = null;
        #endregion

        #region Properties
        [Browsable(false)]
        public string NameWithRevision
        {
            get
            {
                // A null Revision leaves the bare name. A null Name with a revision still produces
                // " Revision n".
                if (Revision.HasValue)
                    return Name + " Revision " + Revision;
                else
                    return Name;
            }
        }

        [Browsable(false)]
        public bool HasBinaryCase
        {
            get
            {
                GetBlobInfo();
                return _hasBinaryCase.Value;
            }
        }

        [Browsable(false)]
        public bool HasBlob
        {
            get
            {
                GetBlobInfo();
                return _hasBlob.Value;
            }
        }

        [Browsable(false)]
        public string BlobType
        {
            get
            {
                GetBlobInfo();
                return _blobType;
            }
        }

        /// <summary>
        /// Fills the three blob caches together from one query on blob row 0 of this collection.
        /// The query runs again only while one of them is unset; after it, none is null. So a
        /// collection with no blob gets false, false and an empty type, and later reads do not
        /// query again.
        /// </summary>
        private void GetBlobInfo()
        {
            // The empty-string blob type marks "looked up, nothing found". Null means "never
            // looked up", so this check must test the type for null, not for empty.
            if (!_hasBinaryCase.HasValue ||
                !_hasBlob.HasValue ||
                _blobType == null)
            {
                // Initialize state.
                _hasBinaryCase = null;
                _hasBlob = null;
                _blobType = null;

                // Could this collection even have a blob?
                string typeRestriction;
                // Only collection types that can hold a blob are queried. Other types skip the
                // database round trip and fall through to the no-blob defaults below.
                if (DbFileBlob.TryGetBlobType(CollectionType, out typeRestriction))
                {
                    // Only the blob type column is projected, so the blob payload is not loaded
                    // just to learn its type. Blob row 0 is the one whose type describes the case.
                    var blobInfo = this.GetPSEntities()
                        .PetroSIM_BLOB
                        .Where(blob => blob.CollectionID == this.CollectionID && blob.BLOBID == 0)
                        .Select(blob => new { blob.BLOBType })
                        .FirstOrDefault();
                    if (blobInfo != null)
                    {
                        // We determined that it may have a blob, and found its blob type.
                        _hasBlob = true;
                        _blobType = blobInfo.BLOBType;
                        // A binary case needs both the full-case collection type and the full-case
                        // blob type.
                        _hasBinaryCase = (FullSimCaseCollectionType == CollectionType && _blobType == "Full SimCase");
                    }
                }

                // If we didn't set the blob type above (either because its not the right collection type or the blob is not present),
                // then default values to empty (non-null).
                if (_blobType == null)
                {
                    _hasBinaryCase = false;
                    _hasBlob = false;
                    _blobType = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sets the blob caches for many collections with a single query instead of one query per
        /// collection. Collections whose cache is already set are left alone. An empty input runs a
        /// query with an empty ID list and changes nothing.
        /// </summary>
        internal static void BulkLoadBlobInfo(PSEntities ctx, IEnumerable<PetroSIM_Collections> collections)
        {
            // Only _hasBlob is tested here. The three caches are always set together, so it stands
            // for all of them.
            var potentialBlobColls = collections.Where(c => !c._hasBlob.HasValue).ToArray();
            // Collections whose type cannot save a binary are never sent to the database. They go
            // straight to the no-blob defaults.
            var allowBlobs = potentialBlobColls.Where(c => DbFileBlob.CanSaveBinary(c.CollectionType)).ToArray();
            var disallowedBlobs = potentialBlobColls.Except(allowBlobs).ToArray();

            // For those that can have blobs, bulk load that information.
            var collIds = allowBlobs.Select(c => c.CollectionID).ToArray();
            // ToDictionary throws on a duplicate key, so this relies on at most one blob row 0 per
            // collection. The collection ID array is turned into an IN list by Entity Framework. A
            // very large batch therefore makes a long SQL statement.
            var blobTypesTable = ctx.PetroSIM_BLOB.Where(blob => collIds.Contains(blob.CollectionID) && blob.BLOBID == 0)
                .Select(blob => new { blob.CollectionID, blob.BLOBType })
                .ToDictionary(blob => blob.CollectionID, blob => blob.BLOBType);

            // Set to false for those who can't have blobs or have none (saves us from running another initializer for each PetroSIM_collection).
            foreach (var coll in allowBlobs.Where(c => !blobTypesTable.ContainsKey(c.CollectionID)).Union(disallowedBlobs).ToArray())
            {
                coll._hasBinaryCase = false;
                coll._hasBlob = false;
                coll._blobType = string.Empty;
            }

            // For those that we found blobs for, we can determine if its a binary collection or not.
            foreach (var coll in allowBlobs.Where(a => blobTypesTable.ContainsKey(a.CollectionID)).ToArray())
            {
                coll._hasBlob = true;
                coll._blobType = blobTypesTable[coll.CollectionID];
                // Like GetBlobInfo, this path also requires the full-case collection type before
                // it reports a binary case.
                coll._hasBinaryCase = (FullSimCaseCollectionType == coll.CollectionType && coll._blobType == "Full SimCase");
            }
        }

        [Browsable(false)]
        public ProcessWindow ProcessWindow
        {
            get
            {
                // Built lazily once per entity and then reused. The bulk loader above can fill it
                // in ahead of time.
                if (_processWindow == null)
                    _processWindow = new ProcessWindow(this);
                return _processWindow;
            }
        }

        /// <summary>
        /// Creates process windows for many collections in one call rather than one per entity. It
        /// relies on CreateFor returning windows in the same order as the IDs it was given. Index i
        /// of the result is assigned to index i of noWindowsYet.
        /// </summary>
        internal static void BulkLoadProcessWindows(PSEntities ctx, IEnumerable<PetroSIM_Collections> collections)
        {
            // Collections that already have a window keep it. ToArray fixes the order, so the IDs
            // passed in and the results assigned back line up.
            var noWindowsYet = collections.Where(c => c._processWindow == null).ToArray();

            // Load them.
            var loadedWindows = ProcessWindow.CreateFor(ctx.Database, noWindowsYet.Select(c => c.CollectionID));
            for (int i = 0; i < noWindowsYet.Length; i++)
                noWindowsYet[i]._processWindow = loadedWindows[i];
        }

        /// <summary>
        /// Parses BuildNumber with invariant culture and NumberStyles.Any, so surrounding white
        /// space, a sign and thousands separators are accepted. For example, "7,222" parses to
        /// 7222. A null, empty or non-integer value, or one that overflows an Int32, returns -1.
        /// </summary>
        [Browsable(false)]
        public int BuildSavedBy
        {
            get
            {
                int building;
                if (!string.IsNullOrEmpty(BuildNumber) &&
                    int.TryParse(BuildNumber, NumberStyles.Any, CultureInfo.InvariantCulture, out building))
                {
                    return building;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Builds a readable "name edition version (Build n)" string from BuildType. The result is
        /// cached after the first read, including a fallback result, so later changes to BuildType
        /// or BuildNumber are not reflected.
        /// </summary>
        [Browsable(false)]
        public string VersionSavedBy
        {
            get
            {
                // Parse something like this in BuildType.  Note on CIP4 version only two digit version.
                // Petro-SIM Ultra 9.0.7222.0Petro-SIM SourceTransformation
                if (_versionSavedBy == null)
                {
                    // The regex is a fixed valid pattern. The catch is there for a null BuildType,
                    // which makes Regex.Match throw ArgumentNullException and lands in the finally
                    // fallback.
                    try
                    {
                        // Pull out the version.
                        var regex = @"Petro-SIM(?<edition>.*) .*(?<version>[0-9]+\.[0-9]+\b)";
                        var match = Regex.Match(BuildType, regex, RegexOptions.IgnoreCase);
                        // Match never returns null, so Success is the real test. With no match,
                        // the cache stays null and the finally block applies the fallback.
                        if (match != null && match.Success)
                        {
                            // Get the edition (may be empty), non-null.
                            var edition = match.Groups["edition"].Value.Trim();

                            // Get the matching version.
                            var version = match.Groups["version"].Value;

                            // Build up the string.
                            var b = new StringBuilder(64);
                            b.Append("Petro-SIM ");
                            // Skipping the empty edition avoids a double space between the product
                            // word and the version.
                            if (!string.IsNullOrEmpty(edition))
                            {
                                b.Append(edition);
                                b.Append(' ');
                            }

                            b.Append(version);

                            // Add the build, which is a trailing correct count number.
                            if (BuildSavedBy > 0)
                            {
                                b.Append(" (Build ");
                                b.Append(BuildSavedBy);
                                b.Append(')');
                            }

                            _versionSavedBy = b.ToString();
                        }
                    }
                    catch
                    {
                        // Ignored.
                    }
                    finally
                    {
                        // Falls back to the raw BuildType when parsing failed, threw, or matched
                        // nothing. A null BuildType becomes an empty string, so the cached value
                        // is never null after the first read.
                        if (string.IsNullOrEmpty(_versionSavedBy))
                            _versionSavedBy = BuildType;
                        if (_versionSavedBy == null)
                            _versionSavedBy = string.Empty;
                    }
                }
                return _versionSavedBy;
            }
        }
        #endregion

        /// <summary>
        /// The current date saved with the collection.
        /// </summary>
        [Browsable(false)]
        public string CurrentDate
        {
            get
            {
                // Reads the CaseTimeStamp attribute through the navigation collection, so the
                // related data rows may be loaded from the database. The first matching row wins
                // when duplicates exist.
                var cdCaseTimeStamp = this.PetroSIM_CollectionData.Where(cd => cd.Attribute == "CaseTimeStamp").FirstOrDefault();

                if (cdCaseTimeStamp != null)
                    return cdCaseTimeStamp.AttributeTextValue;

                return string.Empty;
            }
        }

        /// <summary>
        /// This case's collection date, either the current date saved with the case or the sample date.
        /// </summary>
        [Browsable(false)]
        public string CollectionDate
        {
            get
            {
                // In order we do (well, at least it should be).
                //
                // 1) If there is CurrentDate, return the value clients see in Petro-SIM Object Inspector for the collection, call it current date.
                // 2) If no current date, return sample date.
                string currentDate = CurrentDate;
                if (!string.IsNullOrEmpty(currentDate))
                    return currentDate;
                return SampleDate;
            }
        }

        /// <summary>
        /// This case's type.
        /// </summary>
        [Browsable(false)]
        public CaseType CaseType
        {
            get
            {
                // A missing CaseType attribute means Standard. A row whose value is null gives the
                // enum value 0. The numeric value is cast directly, so a number with no enum
                // member passes through unchecked.
                var cdCaseType = this.PetroSIM_CollectionData.Where(cd => cd.Attribute == "CaseType").FirstOrDefault();

                if (cdCaseType != null)
                    return (CaseType)cdCaseType.AttributeValue.GetValueOrDefault();

                return CaseType.Standard;
            }
        }

        /// <summary>
        /// Is this case marked as secured by a password, either being specifically a secured case or the owner of the session is an admin.
        /// </summary>
        [Browsable(false)]
        public bool IsSecured
        {
            get
            {
                // Each call opens a cloned database and disposes it after the check, so reading
                // this property is a database round trip every time. Callers should not read it in
                // tight loops.
                using (var db = this.GetPSEntities().Database.Clone())
                {
                    return db.IsSecured(this.Name);
                }
            }
        }

        /// <summary>
        /// Is this case marked as deleted.
        /// </summary>
        [Browsable(false)]
        public bool IsDeleted
        {
            get
            {
                return GetIsDeleted(this.Name, this.CollectionStatus);
            }
        }

        /// <summary>
        /// A collection counts as deleted when either its name is the deleted marker or its status
        /// is the deleted code. A null status maps to -1, which never equals that code, so a null
        /// status alone does not mark a collection deleted.
        /// </summary>
        internal static bool GetIsDeleted(string name, int? collectionStatus = null)
        {
            return name == DeletedCaseName || collectionStatus.GetValueOrDefault(-1) == DeletedCollectionStatus;
        }

        /// <summary>
        /// Gets the securable name of this case, which is the name of the case (of the file path in the case a deleted thing for R4.2).
        /// </summary>
        [Browsable(false)]
        public string SecurableName
        {
            get
            {
                return GetSecurableName(Name, CollectionStatus, Path);
            }
        }

        /// <summary>
        /// Returns the name for a collection that is not deleted. For a deleted one it returns the
        /// file name of Path without extension. For example, a Path of "C:\\cases\\Feed.psc" gives
        /// "Feed".
        /// </summary>
        internal static string GetSecurableName(string name, int? collectionStatus, string path)
        {
            // Some scenarios.
            //
            // 1. If its not a "deleted" case, return its the case's name.
            // 2. If its a "deleted" case:
            //      a) If we can parse the original case name out of it, return that.
            //      b) If the parsed name is the deleted marker itself, return an empty string.

            // Default behavior, assume our case is not deleted.
            string securableName = null;

            // For a deleted collection the stored name may be the marker itself, so the original
            // name is recovered from Path instead.
            if (GetIsDeleted(name, collectionStatus))
            {
                // Is it a Petro-SIM R4.2 deleted case?
                if (!string.IsNullOrEmpty(path))
                {
                    // Path.GetFileNameWithoutExtension throws on invalid path characters under
                    // .NET Framework 4.5.2. Such a path is treated as unrecoverable and leaves the
                    // name null.
                    try
                    {
                        securableName = System.IO.Path.GetFileNameWithoutExtension(path);
                    }
                    catch { }
                }

                // Is the name just the deleted marker?  Return an empty string.
                if (!string.IsNullOrEmpty(securableName) && securableName == DeletedCaseName)
                {
                    securableName = string.Empty;
                }
            }
            else
            {
                securableName = name;
            }

            return securableName;
        }

        /// <summary>
        /// Gets the display name of this case, which indicates if it is deleted.
        /// </summary>
        [Browsable(false)]
        public string DisplayName
        {
            get
            {
                return GetDisplayName(Name, CollectionStatus, Path);
            }
        }

        /// <summary>
        /// Appends " [Deleted]" to deleted collections. For example, Path "C:\\cases\\Feed.psc"
        /// gives "Feed [Deleted]". When no name can be recovered, it shows "&lt;name
        /// unrecoverable&gt; [Deleted]". Collections that are not deleted show the raw name, which
        /// may be null.
        /// </summary>
        internal static string GetDisplayName(string name, int? collectionStatus, string path)
        {
            // Some scenarios.
            //
            // 1. If its not a "deleted" case, return its the case's name.
            // 2. If its a "deleted" case:
            //      a) If we can parse the original case name out of it, return that plus " [Deleted]" at the end.
            //      b) Can't parse it, return "<name unrecoverable> [Deleted]".
            string displayName = name;

            if (GetIsDeleted(name, collectionStatus))
            {
                displayName = GetSecurableName(name, collectionStatus, path);
                // IsNullOrEmpty covers both the null from a missing Path and the empty string from
                // a marker-only file name.
                if (string.IsNullOrEmpty(displayName))
                    displayName = "<name unrecoverable>";

                displayName += " [Deleted]";
            }
            return displayName;
        }

        [Browsable(false)]
        public string ToolTip
        {
            get
            {
                return GetToolTip(this);
            }
        }

        /// <summary>
        /// Creates a tool tip that can used to provide the description of a collection in a tool tip.
        /// </summary>
        /// <param name="coll">The collection to create the tool tip for.</param>
        /// <returns>A string that fits the standard tool tip decription for a Collection.</returns>
        public static string GetToolTip(PetroSIM_Collections coll)
        {
            StringBuilder sb = new StringBuilder(128);
            sb.Append(coll.DisplayName);
            if (coll.Revision.HasValue)
            {
                sb.AppendLine();
                sb.Append("Revision " + coll.Revision.ToString());
            }

            sb.AppendLine();
            sb.Append("Collection ID: " + coll.CollectionID);

            var description = coll.Description;
            if (!string.IsNullOrWhiteSpace(description))
            {
                // Truncate to 1000 chars, but try to obey line structure for longer comments up to 10 lines.
                sb.AppendLine();
                sb.Append(StringFunctions.Truncate(description, 10, 1000, '\n'));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Is this collection an application collection, that is a child of the process file and referenced by a PetroSIM_AppCollection table row.
        /// </summary>
        [Browsable(false)]
        public bool IsApplication()
        {
            // A null parent ID is passed as -1.
            return CollectionTypes.IsApplication(this.Name, this.CollectionType, this.ParentCollectionID.GetValueOrDefault(-1));
        }

        /// <summary>
        /// Is this a standard time series base case.
        /// </summary>
        [Browsable(false)]
        public bool IsTimeSeriesBase()
        {
            return CaseType.TimeSeriesBase == this.CaseType;
        }

        [Browsable(false)]
        public string[] ReportTemplateNames
        {
            get
            {
                // The null cache is refilled only when the collection type matches. For any other
                // type the query is skipped and the property returns null, not an empty array, on
                // every read.
                if (_reportTemplateNames == null)
                {
                    if (CollectionType == FullSimCaseCollectionType)
                    {
                        // The names come back sorted by object name, the same order
                        // ReportTemplates uses for the same objects.
                        _reportTemplateNames = this.GetPSEntities().PetroSIM_Objects.Where(obj => obj.CollectionID == _CollectionID &&
                                                                                            obj.Type == FinalReportObjectType)
                                                                                .OrderBy(obj => obj.ObjectName)
                                                                                .Select(obj => obj.ObjectName)
                                                                                .ToArray();
                    }
                }

                return _reportTemplateNames;
            }
        }

        [Browsable(false)]
        public DbReportTemplate[] ReportTemplates
        {
            get
            {
                // Always caches an array once filled, so a collection that is not a full case gets
                // an empty array rather than null, unlike ReportTemplateNames.
                if (_reportTemplates == null)
                {
                    List<DbReportTemplate> reportTemplates = new List<DbReportTemplate>();
                    if (CollectionType == FullSimCaseCollectionType)
                    {
                        var psEntities = this.GetPSEntities();
                        // Only the object IDs are fetched here. Each template then builds itself
                        // from the database by ID, which means one template construction per
                        // report object.
                        var objIds = psEntities.PetroSIM_Objects
                                               .Where(obj => obj.CollectionID == _CollectionID &&
                                                             obj.Type == FinalReportObjectType)
                                               .OrderBy(obj => obj.ObjectName)
                                               .Select(obj => obj.ObjectID).ToArray();

                        foreach (var objId in objIds)
                        {
                            var reportTemplate = new DbReportTemplate(psEntities.Database, objId);
                            reportTemplates.Add(reportTemplate);
                        }
                    }

                    _reportTemplates = reportTemplates.ToArray();
                }

                return _reportTemplates;
            }
        }

        /// <summary>
        /// Friendly representation of collection.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For example, Name "Feed" with Revision 3 and ID 42 gives "Feed Revision 3 (ID =
            // 42)".
            return NameWithRevision + " (ID = " + CollectionID + ")";
        }

        #region Factory Method
        /// <summary>
        /// Create a new PetroSIM_Collections object.
        ///
        /// </summary>
        /// <param name="collectionID">Initial value of the CollectionID property.</param>
        public static PetroSIM_Collections CreatePetroSIM_Collections(long collectionID)
        {
            PetroSIM_Collections petroSimCollections = new PetroSIM_Collections();
            // Only the key is set. Every other column starts as its default until it is assigned
            // or loaded.
            petroSimCollections.CollectionID = collectionID;
            return petroSimCollections;
        }
        #endregion
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.CollectionID in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 CollectionID
        {
            get
            {
                return _CollectionID;
            }
            set
            {
                // Entity Framework change notifications fire only when the key value actually
                // changes. The other scalar setters below report a change even when the same value
                // is written.
                if (_CollectionID != value)
                {
                    OnCollectionIDChanging(value);
                    ReportPropertyChanging("CollectionID");
                    _CollectionID = StructuralObject.SetValidValue(value, "CollectionID");
                    ReportPropertyChanged("CollectionID");
                    OnCollectionIDChanged();
                }
            }
        }
        private global::System.Int64 _CollectionID;
        partial void OnCollectionIDChanging(global::System.Int64 value);
        partial void OnCollectionIDChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.ParentCollectionID in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ParentCollectionID
        {
            get
            {
                return _ParentCollectionID;
            }
            set
            {
                OnParentCollectionIDChanging(value);
                ReportPropertyChanging("ParentCollectionID");
                _ParentCollectionID = StructuralObject.SetValidValue(value, "ParentCollectionID");
                ReportPropertyChanged("ParentCollectionID");
                OnParentCollectionIDChanged();
            }
        }
        private Nullable<global::System.Int64> _ParentCollectionID;
        partial void OnParentCollectionIDChanging(Nullable<global::System.Int64> value);
        partial void OnParentCollectionIDChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.CollectionType in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CollectionType
        {
            get
            {
                return _CollectionType;
            }
            set
            {
                OnCollectionTypeChanging(value);
                ReportPropertyChanging("CollectionType");
                _CollectionType = StructuralObject.SetValidValue(value, true, "CollectionType");
                ReportPropertyChanged("CollectionType");
                OnCollectionTypeChanged();
            }
        }
        private global::System.String _CollectionType;
        partial void OnCollectionTypeChanging(global::System.String value);
        partial void OnCollectionTypeChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Name in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Path in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Path
        {
            get
            {
                return _Path;
            }
            set
            {
                OnPathChanging(value);
                ReportPropertyChanging("Path");
                _Path = StructuralObject.SetValidValue(value, true, "Path");
                ReportPropertyChanged("Path");
                OnPathChanged();
            }
        }
        private global::System.String _Path;
        partial void OnPathChanging(global::System.String value);
        partial void OnPathChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.BuildNumber in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BuildNumber
        {
            get
            {
                return _BuildNumber;
            }
            set
            {
                OnBuildNumberChanging(value);
                ReportPropertyChanging("BuildNumber");
                _BuildNumber = StructuralObject.SetValidValue(value, true, "BuildNumber");
                ReportPropertyChanged("BuildNumber");
                OnBuildNumberChanged();
            }
        }
        private global::System.String _BuildNumber;
        partial void OnBuildNumberChanging(global::System.String value);
        partial void OnBuildNumberChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.BuildType in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BuildType
        {
            get
            {
                return _BuildType;
            }
            set
            {
                OnBuildTypeChanging(value);
                ReportPropertyChanging("BuildType");
                _BuildType = StructuralObject.SetValidValue(value, true, "BuildType");
                ReportPropertyChanged("BuildType");
                OnBuildTypeChanged();
            }
        }
        private global::System.String _BuildType;
        partial void OnBuildTypeChanging(global::System.String value);
        partial void OnBuildTypeChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.GenerationDate in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GenerationDate
        {
            get
            {
                return _GenerationDate;
            }
            set
            {
                OnGenerationDateChanging(value);
                ReportPropertyChanging("GenerationDate");
                _GenerationDate = StructuralObject.SetValidValue(value, true, "GenerationDate");
                ReportPropertyChanged("GenerationDate");
                OnGenerationDateChanged();
            }
        }
        private global::System.String _GenerationDate;
        partial void OnGenerationDateChanging(global::System.String value);
        partial void OnGenerationDateChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Author in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Author
        {
            get
            {
                return _Author;
            }
            set
            {
                OnAuthorChanging(value);
                ReportPropertyChanging("Author");
                _Author = StructuralObject.SetValidValue(value, true, "Author");
                ReportPropertyChanged("Author");
                OnAuthorChanged();
            }
        }
        private global::System.String _Author;
        partial void OnAuthorChanging(global::System.String value);
        partial void OnAuthorChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Description in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Revision in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Revision
        {
            get
            {
                return _Revision;
            }
            set
            {
                OnRevisionChanging(value);
                ReportPropertyChanging("Revision");
                _Revision = StructuralObject.SetValidValue(value, "Revision");
                ReportPropertyChanged("Revision");
                OnRevisionChanged();
            }
        }
        private Nullable<global::System.Int32> _Revision;
        partial void OnRevisionChanging(Nullable<global::System.Int32> value);
        partial void OnRevisionChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.SampleDate in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SampleDate
        {
            get
            {
                return _SampleDate;
            }
            set
            {
                OnSampleDateChanging(value);
                ReportPropertyChanging("SampleDate");
                _SampleDate = StructuralObject.SetValidValue(value, true, "SampleDate");
                ReportPropertyChanged("SampleDate");
                OnSampleDateChanged();
            }
        }
        private global::System.String _SampleDate;
        partial void OnSampleDateChanging(global::System.String value);
        partial void OnSampleDateChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Tag in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                OnTagChanging(value);
                ReportPropertyChanging("Tag");
                _Tag = StructuralObject.SetValidValue(value, true, "Tag");
                ReportPropertyChanged("Tag");
                OnTagChanged();
            }
        }
        private global::System.String _Tag;
        partial void OnTagChanging(global::System.String value);
        partial void OnTagChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.LockedBy in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LockedBy
        {
            get
            {
                return _LockedBy;
            }
            set
            {
                OnLockedByChanging(value);
                ReportPropertyChanging("LockedBy");
                _LockedBy = StructuralObject.SetValidValue(value, true, "LockedBy");
                ReportPropertyChanged("LockedBy");
                OnLockedByChanged();
            }
        }
        private global::System.String _LockedBy;
        partial void OnLockedByChanging(global::System.String value);
        partial void OnLockedByChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.Dirty in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Dirty
        {
            get
            {
                return _Dirty;
            }
            set
            {
                OnDirtyChanging(value);
                ReportPropertyChanging("Dirty");
                _Dirty = StructuralObject.SetValidValue(value, "Dirty");
                ReportPropertyChanged("Dirty");
                OnDirtyChanged();
            }
        }
        private Nullable<global::System.Int32> _Dirty;
        partial void OnDirtyChanging(Nullable<global::System.Int32> value);
        partial void OnDirtyChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.SecurityTag in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SecurityTag
        {
            get
            {
                return _SecurityTag;
            }
            set
            {
                OnSecurityTagChanging(value);
                ReportPropertyChanging("SecurityTag");
                _SecurityTag = StructuralObject.SetValidValue(value, true, "SecurityTag");
                ReportPropertyChanged("SecurityTag");
                OnSecurityTagChanged();
            }
        }
        private global::System.String _SecurityTag;
        partial void OnSecurityTagChanging(global::System.String value);
        partial void OnSecurityTagChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.CollectionStatus in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CollectionStatus
        {
            get
            {
                return _CollectionStatus;
            }
            set
            {
                OnCollectionStatusChanging(value);
                ReportPropertyChanging("CollectionStatus");
                _CollectionStatus = StructuralObject.SetValidValue(value, "CollectionStatus");
                ReportPropertyChanged("CollectionStatus");
                OnCollectionStatusChanged();
            }
        }
        private Nullable<global::System.Int32> _CollectionStatus;
        partial void OnCollectionStatusChanging(Nullable<global::System.Int32> value);
        partial void OnCollectionStatusChanged();

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections.RevisionLabel in the schema.
        ///
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RevisionLabel
        {
            get
            {
                return _RevisionLabel;
            }
            set
            {
                OnRevisionLabelChanging(value);
                ReportPropertyChanging("RevisionLabel");
                _RevisionLabel = StructuralObject.SetValidValue(value, true, "RevisionLabel");
                ReportPropertyChanged("RevisionLabel");
                OnRevisionLabelChanged();
            }
        }
        private global::System.String _RevisionLabel;
        partial void OnRevisionLabelChanging(global::System.String value);
        partial void OnRevisionLabelChanged();
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections_BLOB in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__1B0907CE", "PetroSIM_BLOB")]
        public EntityCollection<PetroSIM_BLOB> PetroSIM_BLOB
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_BLOB>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_BLOB");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_BLOB>("NORVOTOR.Data.FK__PetroSIM___Colle__1B0907CE", "PetroSIM_BLOB", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections_Objects in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Objects")]
        public EntityCollection<PetroSIM_Objects> PetroSIM_Objects
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Objects");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Objects", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections_ObjectData in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__0AD2A005", "PetroSIM_ObjectData")]
        public EntityCollection<PetroSIM_ObjectData> PetroSIM_ObjectData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_ObjectData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_ObjectData", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections_PFD in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__117F9D94", "PetroSIM_PFD")]
        public EntityCollection<PetroSIM_PFD> PetroSIM_PFD
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_PFD>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_PFD");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_PFD>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_PFD", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for Microsoft.PetroSim.PetroSim_Collections_CollectionData in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__47DBAE45", "PetroSIM_CollectionData")]
        public EntityCollection<PetroSIM_CollectionData> PetroSIM_CollectionData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_CollectionData>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_CollectionData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_CollectionData>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_CollectionData", value);
                }
            }
        }

        #endregion

    }
}
