/*
 * ConnectionNode sits at the root of a tree of database items and answers queries about the
 * PetroSIM_Collections rows behind its PSDbConnection: children of a given parent ID, orphans, and
 * collections of chosen types, optionally trimmed to their highest revision. Every query reads
 * through the private Collections property. That property goes to the entity set unless a
 * NodeCollectionCache is active, in which case it uses the cache's in-memory snapshot. NewCache
 * builds a snapshot and installs it on the node at once, and disposing it puts back whatever cache
 * was active before, so nested caches must be disposed in reverse order of creation. The cache's
 * Hierarchy and ParentMap dictionaries are built together, on first access to either.
 */
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NORVOTOR.Data
{
    /// <summary>
    /// A root node for one connection that builds CollectionNode lists on demand rather than
    /// holding children of its own.
    /// </summary>
    public class ConnectionNode : IDbTreeNode
    {
        /// <summary>
        /// The connection is stored as given, and DisplayName, ToString and every collection query
        /// dereference it, so it must be non-null before they are used.
        /// </summary>
        public ConnectionNode(PSDbConnection cxn)
        {
            Connection = cxn;
        }

        public PSDbConnection Connection
        {
            get;
            set;
        }

        public string DisplayName
        {
            get
            {
                return Connection.DisplayName;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Joins up to three lines (full name, masked connection string and a parenthesised
        /// status), dropping any item that is empty.
        /// </summary>
        public string ToolTip
        {
            get
            {
                string suffix = string.Empty;
                // A missing connection, a missing entity context, a lost connection or reporting
                // tables that fail validation all count as not connected, and "Offline" is chosen
                // only when the connection reports itself offline. Reading ValidReportingTables
                // here can trigger the one-time validation.
                if (Connection == null ||
                    Connection.PSEntities == null ||
                    !Connection.Connected ||
                    !ValidReportingTables)
                {
                    suffix = Connection != null && Connection.IsOffline
                        ? "Offline"
                        : "Not connected";
                }
                else if (Connection.IsUndergoingMaintenance)
                {
                    suffix = "Undergoing maintenance";
                }

                if (!string.IsNullOrEmpty(suffix))
                {
                    suffix = "(" + suffix + ")";
                }

                IEnumerable<string> tipItems
                    = new String[]
                    {
                        Connection.FullName,
                        Connection.ConnectionInfo.GetMaskedConnectionString(new string[0]),
                        suffix
                    };

                // Aggregate has no seed, so it starts from the full name, and each later non-empty
                // item is added after a newline. Example: name "A", empty masked string and suffix
                // "(Offline)" give "A", a newline, then "(Offline)". If the name is empty, the
                // first non-empty item becomes the start.
                return tipItems.Aggregate(
                    (accum, item) =>
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            return string.IsNullOrEmpty(accum)
                                ? item
                                : $"{accum}{Environment.NewLine}{item}";
                        }

                        return accum;
                    });
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// As a tree root, this node reports no parent.
        /// </summary>
        public IDbTreeNode Parent
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Children are not supplied through ItemsSource; the Get methods below return them as new
        /// lists instead.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        private string _uniqueSearchId = null;
        /// <summary>
        /// Falls back to DisplayName while no ID is set or after it is set to null or empty.
        /// </summary>
        public string UniqueSearchId
        {
            get
            {
                if (string.IsNullOrEmpty(_uniqueSearchId))
                {
                    return DisplayName;
                }
                return _uniqueSearchId;
            }
            set
            {
                _uniqueSearchId = value;
            }
        }

        public override string ToString()
        {
            return Connection.ToString();
        }

        /// <summary>
        /// Root collections are those filed under parent ID 0.
        /// </summary>
        public List<CollectionNode> GetRootCollections()
        {
            return GetCollectionsWithParentID(0);
        }

        /// <summary>
        /// With a cache, the rows come from the Hierarchy map, already in the cache's type, name,
        /// revision order. Without one, the same name filter and ordering are applied to
        /// Collections.
        /// </summary>
        public List<CollectionNode> GetCollectionsWithParentID(long parentID)
        {
            List<PetroSIM_Collections> colls = null;

            if (Cache != null)
            {
                Cache.Hierarchy.TryGetValue(parentID, out colls);
            }
            else
            {
                // Both spellings "DELETE" and "Delete" are excluded, the same filter the cache
                // applies when it loads its snapshot.
                colls = Collections.Where(c => c.ParentCollectionID == parentID && c.Name != "DELETE" && c.Name != "Delete")
                    .OrderBy(c => c.CollectionType)
                    .ThenBy(c => c.Name)
                    .ThenBy(c => c.Revision)
                    .ToList();
            }

            var result = new List<CollectionNode>();
            // TryGetValue leaves colls null for a parent with no children, so the result is an
            // empty list, never null.
            if (colls != null)
            {
                foreach (var c in colls)
                    result.Add(new CollectionNode(Connection, c));
            }
            return result;
        }

        /// <summary>
        /// Tests every row in Collections with a fresh path list. Uncached, that is the raw entity
        /// set, so rows named "DELETE" are tested too. Each test may walk the whole parent chain,
        /// and without a cache each step scans the sequence again.
        /// </summary>
        public List<CollectionNode> GetOrphanCollections()
        {
            List<PetroSIM_Collections> allColls = Collections.ToList();

            var result = new List<CollectionNode>();
            foreach (var coll in allColls)
            {
                var path = new List<long?>();
                if (IsOrphan(coll.CollectionID, coll.ParentCollectionID, path))
                {
                    result.Add(new CollectionNode(Connection, coll));
                }
            }

            return result;
        }

        // Recursive call
        private bool IsOrphan(long collId, long? parentId, List<long?> path)
        {
            if (parentId == 0) return false;  // This is a root collection--not an orphan.
            if (!parentId.HasValue) return true;  // Parent was explicitly set to NULL, so this is an orphan.

            if (path.Contains(parentId))
            {
                return true;  // We found a circular reference.
            }

            // Recording each parent before recursing makes a loop end here. Example: A's parent is
            // B and B's parent is A. The path grows to [B], then [B, A], then B is met again and
            // the walk returns true.
            path.Add(parentId);

            if (Cache != null)
            {
                // ParentMap is keyed by collection ID, so a parent ID missing from it falls
                // through to the final true.
                long cacheParent = parentId.GetValueOrDefault();
                long? grandParentId;
                if (Cache.ParentMap.TryGetValue(cacheParent, out grandParentId))
                {
                    return IsOrphan(cacheParent, grandParentId, path);
                }
            }
            else
            {
                // Without a cache, the first row carrying the parent's ID supplies the next parent
                // ID to follow.
                PetroSIM_Collections parentColl = Collections.Where(c => c.CollectionID == parentId).FirstOrDefault();
                if (parentColl != null)
                    return IsOrphan(parentColl.CollectionID, parentColl.ParentCollectionID, path);
            }

            // We walked the parent chain back to a parent that didn't exist--must be an orphan.
            return true;
        }

        /// <summary>
        /// Returns the collections of one type sorted by name, or an empty list when the tables are
        /// not installed.
        /// </summary>
        public List<CollectionNode> GetCollectionChildObjects(string collectionType, bool tipRevsOnly)
        {
            if (!Connection.TablesInstalled)
            {
                return new List<CollectionNode>();
            }

            List<PetroSIM_Collections> colls = null;
            if (tipRevsOnly)
            {
                try
                {
                    // Rows are grouped by name; a row is kept if its revision equals its group's
                    // maximum or is null. Example: X at revisions 1, 2 and 3 plus Y with no
                    // revision gives X rev 3 and Y.
                    colls = Collections.Where(c => c.CollectionType == collectionType && c.Name != "DELETE" && c.Name != "Delete")
                        .GroupBy(c => c.Name)
                        .Select(grouped => new { grouped, MaxRev = grouped.Max(c => c.Revision) })
                        .SelectMany(a => a.grouped, (a, c2) => new { a, c2 })
                        .Where(a => a.c2.Revision == null || a.c2.Revision == a.a.MaxRev)
                        .Select(a => a.c2)
                        .OrderBy(c => c.Name)
                        .ToList();
                }
                catch (System.Data.Entity.Core.EntityCommandCompilationException)
                {
                }
            }
            

            // Used when tipRevsOnly is false or the trimmed query failed: every revision is
            // returned, ordered by name with the newest first within a name.
            if (colls == null)
            {
                colls = Collections.Where(c => c.CollectionType == collectionType && c.Name != "DELETE" && c.Name != "Delete")
                    .OrderBy(c => c.Name)
                    .ThenByDescending(c => c.Revision)
                    .ToList();
            }
            
            var result = new List<CollectionNode>();
            foreach (var c in colls)
                result.Add(new CollectionNode(Connection, c));

            return result;
        }

        /// <summary>
        /// Works like GetCollectionChildObjects, but over every type not listed in
        /// excludedCollTypes, with name and type forming each revision group.
        /// </summary>
        public List<CollectionNode> GetRemainingCollectionChildObjects(List<string> excludedCollTypes, bool tipRevsOnly)
        {
            if (!Connection.TablesInstalled)
            {
                return new List<CollectionNode>();
            }

            // The caller's list is changed in place, so after this call it also contains these two
            // types.
            if (!excludedCollTypes.Contains("DELETE"))
            {
                excludedCollTypes.Add("DELETE");
            }
            if (!excludedCollTypes.Contains("Petro-SIM RuleSet"))
            {
                excludedCollTypes.Add("Petro-SIM RuleSet");
            }

            List<PetroSIM_Collections> colls = null;
            if (tipRevsOnly)
            {
                try
                {
                    // Grouping is by Name and type, so same-named collections of different types
                    // each keep their own maximum revision.
                    colls = Collections.Where(c => !excludedCollTypes.Contains(c.CollectionType) && c.Name != "DELETE" && c.Name != "Delete")
                        .GroupBy(c => new { c.Name, c.CollectionType })
                        .Select(grouped => new { grouped, MaxRev = grouped.Max(c => c.Revision) })
                        .SelectMany(a => a.grouped, (a, c2) => new { a, c2 })
                        .Where(a => a.c2.Revision == null || a.c2.Revision == a.a.MaxRev)
                        .Select(a => a.c2)
                        .OrderBy(c => c.Name)
                        .ToList();
                }
                catch (System.Data.Entity.Core.EntityCommandCompilationException)
                {
                }
            }


            // Same fallback as in GetCollectionChildObjects: all revisions, newest first within a
            // name.
            if (colls == null)
            {
                colls = Collections.Where(c => !excludedCollTypes.Contains(c.CollectionType) && c.Name != "DELETE" && c.Name != "Delete")
                    .OrderBy(c => c.Name)
                    .ThenByDescending(c => c.Revision)
                    .ToList();
            }

            var result = new List<CollectionNode>();
            foreach (var c in colls)
                result.Add(new CollectionNode(Connection, c));

            return result;
        }

        /// <summary>
        /// Null until ValidReportingTables is first read, and never reset after that.
        /// </summary>
        private bool? _validReportingTables = null;

        /// <summary>
        /// Set by the NodeCollectionCache constructor and restored when that cache is disposed.
        /// </summary>
        private NodeCollectionCache Cache { get; set; }

        /// <summary>
        /// Uncached, this is the entity set with no name filter, so each query filters names
        /// itself. Cached, it is the snapshot, already filtered and sorted.
        /// </summary>
        private IEnumerable<PetroSIM_Collections> Collections
        {
            get
            {
                if (Cache == null)
                    return Connection.PSEntities.PetroSIM_Collections;

                return Cache.Collections;
            }
        }

        /// <summary>
        /// The returned cache is already active on this node, and disposing it restores the
        /// previous one.
        /// </summary>
        public NodeCollectionCache NewCache()
        {
            return new NodeCollectionCache(this);
        }

        /// <summary>
        /// Snapshot of the connection's collections that replaces entity-set reads while it is
        /// installed on a node.
        /// </summary>
        public class NodeCollectionCache : DisposableBase
        {
            ConnectionNode _cxnNode = null;
            /// <summary>
            /// The cache that was active when this one was created; disposal puts it back.
            /// </summary>
            NodeCollectionCache _originalCache = null;

            List<PetroSIM_Collections> _collections = null;
            Dictionary<long, List<PetroSIM_Collections>> _hierarchy = null;
            Dictionary<long, long?> _parentMap = null;

            NodeCollectionCache() { }

            /// <summary>
            /// Rows are read once, so database changes made afterwards stay unseen until a new
            /// cache is created.
            /// </summary>
            internal NodeCollectionCache(ConnectionNode cxnNode)
            {
                _cxnNode = cxnNode;
                _originalCache = _cxnNode.Cache;

                _collections = cxnNode.Connection.PSEntities.PetroSIM_Collections.Where(c => c.Name != "DELETE" && c.Name != "Delete")
                    .OrderBy(c => c.CollectionType)
                    .ThenBy(c => c.Name)
                    .ThenBy(c => c.Revision)
                    .ToList();

                // The cache is installed only after its snapshot has loaded.
                cxnNode.Cache = this;
            }

            #region Dispose
            /// <summary>
            /// Restores the previous cache and drops both maps; the snapshot list itself is kept.
            /// </summary>
            protected override void DisposeImpl()
            {
                if (_cxnNode != null)
                    _cxnNode.Cache = _originalCache;

                if (_hierarchy != null)
                {
                    _hierarchy.Clear();
                    _hierarchy = null;
                }

                if (_parentMap != null)
                {
                    _parentMap.Clear();
                    _parentMap = null;
                }
            }
            #endregion

            public List<PetroSIM_Collections> Collections
            {
                get { return _collections; }
            }

            /// <summary>
            /// Reading either map first builds both.
            /// </summary>
            public Dictionary<long, List<PetroSIM_Collections>> Hierarchy
            {
                get
                {
                    if (_hierarchy == null)
                        BuildMaps();

                    return _hierarchy;
                }
            }

            public Dictionary<long, long?> ParentMap
            {
                get
                {
                    if (_parentMap == null)
                        BuildMaps();
                    return _parentMap;
                }
            }

            /// <summary>
            /// One pass fills both maps. ParentMap keeps each ID's raw parent, null included, and a
            /// repeated ID keeps the last row's value. Hierarchy files each row under its parent,
            /// with a null parent filed under 0. Because _collections is sorted, each child list
            /// keeps the type, name, revision order.
            /// </summary>
            private void BuildMaps()
            {
                _hierarchy = new Dictionary<long, List<PetroSIM_Collections>>();
                _parentMap = new Dictionary<long, long?>();

                if (_collections != null)
                {
                    foreach (var c in _collections)
                    {
                        long id = c.CollectionID;
                        long parent = c.ParentCollectionID ?? 0;

                        if (_parentMap.ContainsKey(id))
                            _parentMap[id] = c.ParentCollectionID;
                        else
                            _parentMap.Add(id, c.ParentCollectionID);

                        List<PetroSIM_Collections> hierarchialCollection = null;
                        if (_hierarchy.ContainsKey(parent))
                            hierarchialCollection = _hierarchy[parent];
                        else
                        {
                            hierarchialCollection = new List<PetroSIM_Collections>();
                            _hierarchy.Add(parent, hierarchialCollection);
                        }
                            
                        hierarchialCollection.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Validation runs once per node, and later reads return the stored result even if the
        /// connection's state changes.
        /// </summary>
        public bool ValidReportingTables
        {
            get
            {
                if (!_validReportingTables.HasValue)
                {
                    _validReportingTables = Connection.ValidateReportingTables(false);
                }
                return _validReportingTables.Value;
            }
        }
    }
}
