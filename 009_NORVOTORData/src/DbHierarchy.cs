/*
 * Builds an in-memory tree of collection nodes from database rows and answers queries over it.
 * Static factories choose a private constructor. The case-selection path runs an embedded
 * time-series or case-compare query. The navigation path runs an embedded collection query. The
 * by-parent path reads the collections table directly and builds the tree recursively. Each path
 * calls Initialize and then adds nodes one at a time to a shared id map, a flat list kept in
 * insertion order and a root list, while unreadable nodes and their descendants go to an excluded
 * map. Time-series methods filter the flat list by case type and timestamp, and entity records
 * load lazily on first lookup.
 */
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Reporting;
using NORVOTOR.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;

namespace NORVOTOR.Data
{
  #region DbHierarchy
  public class DbHierarchy
  {
    internal HierarchyType HierarchyType { get; private set; }
    internal ReportStyle ReportStyle { get; private set; }
    internal HierarchyStyle HierarchyStyle { get; private set; }

    /// <summary>
    /// Accepted nodes keyed by CollectionID. A parent must already be here before a child can link
    /// to it, and a duplicate id makes Add throw.
    /// </summary>
    private Dictionary<long, HierarchyNode> _nodeMap;
    /// <summary>
    /// Nodes dropped by the permission check or the type filter. A node whose parent id is here is
    /// dropped too, so one exclusion carries down through a whole subtree.
    /// </summary>
    private Dictionary<long, HierarchyNode> _excludedNodes;
    /// <summary>
    /// Filled on the first GetCollectionEntity call and never refreshed after that.
    /// </summary>
    private Dictionary<long, PetroSIM_Collections> _entityMap;
    private List<HierarchyNode> _rootNodes;
    /// <summary>
    /// Every accepted node in the order it was added, so a parent always comes before its children.
    /// GetFilteredHierarchy depends on this order.
    /// </summary>
    private List<HierarchyNode> _flatList;
    /// <summary>
    /// Maps column name to ordinal for the most recent result table. It is null until GetSchema
    /// runs, so row readers must not be called before then.
    /// </summary>
    private Dictionary<string, int> _ordinals;

    /// <summary>
    /// Construction is left to the static factory methods.
    /// </summary>
    private DbHierarchy() { }

    /// <summary>
    /// Resets every collection before a build. _entityMap goes back to null so the next entity
    /// lookup reloads it for the new node set.
    /// </summary>
    private void Initialize()
    {
      _nodeMap = new Dictionary<long, HierarchyNode>();
      _excludedNodes = new Dictionary<long, HierarchyNode>();
      _entityMap = null; // keep lazy
      _rootNodes = new List<HierarchyNode>();
      _flatList = new List<HierarchyNode>();
      _ordinals = null;
    }
    
    /// <summary>
    /// Rebuilt for each result table, so column lookups follow whatever columns the chosen query
    /// returned.
    /// </summary>
    private void GetSchema(DataTable dt)
    {
      _ordinals = new Dictionary<string, int>();
      foreach (DataColumn dc in dt.Columns)
      {
        _ordinals.Add(dc.ColumnName, dc.Ordinal);
      }
    }

    private T SafeGetValue<T>(DataRow dataRow, string columnName)
    {
      return SafeGetValueOrDefault(dataRow, columnName, default(T));
    }

    /// <summary>
    /// Returns defaultValue when the column is absent from the result or the cell is DBNull.
    /// Otherwise Convert.ChangeType converts the cell and throws if it cannot. This lets one reader
    /// handle queries that may or may not return a column such as Path.
    /// </summary>
    private T SafeGetValueOrDefault<T>(DataRow dataRow, string columnName, T defaultValue)
    {
      int ord;
      if (!_ordinals.TryGetValue(columnName, out ord)) return defaultValue;
      if (dataRow.IsNull(ord)) return defaultValue;

      T ret = (T)Convert.ChangeType(dataRow[ord], typeof(T));
      return ret;
    }

    #region Case Selection Hierarchy
    #region Public Methods

    public static DbHierarchy GetCaseSelectionHierarchy(PSDbConnection dbCxn, ICollection<string> objectTypes, ReportStyle reportStyle)
    {
      return new DbHierarchy(dbCxn, objectTypes, reportStyle);
    }

    #endregion Public Methods

    #region CaseSelection Constructor

    /// <summary>
    /// ReportStyle keeps the value passed in, but for choosing the query a Default style is treated
    /// as TimeSeries. The query receives the object types as one list argument, and an empty
    /// collection falls back to SimCaseObject.
    /// </summary>
    private DbHierarchy(PSDbConnection dbCxn, ICollection<string> objectTypes, ReportStyle reportStyle)
    {
      if (dbCxn == null)
        throw new ArgumentNullException("dbCxn");

      HierarchyType = HierarchyType.CaseSelection;
      this.ReportStyle = reportStyle;
      Connection = dbCxn;

      var objs = objectTypes.ToArray();
      if (objs == null || objs.Length == 0) objs = new string[] { "SimCaseObject" };

      // This reassigns only the parameter. The ReportStyle property was already set from the
      // original value.
      if (ReportStyle.Default == reportStyle) reportStyle = ReportStyle.TimeSeries;

      string qName = string.Empty;
      if (ReportStyle.TimeSeries == reportStyle)
        qName = "TimeSeriesHierarchy";
      else if (ReportStyle.CaseCompare == reportStyle || ReportStyle.Default == reportStyle)
        qName = "CaseCompareHierarchy";
      else
        throw new ArgumentException("Unknown report style: " + reportStyle.ToString());

      // Determine if we need to do any role-based validation for the nodes
      bool validateRoleMembership = !dbCxn.UsesCollectionsView;

      // Initialize has to run before any rows are read, because CreateCaseSelectionNode writes
      // into the maps it creates.
      Initialize();

      string objList = Queries.BuildList(objs);
      DataTable dt = dbCxn.ExecuteEmbeddedQuery(qName, new object[] { objList });
      if (dt != null)
      {
        // A null table leaves an empty hierarchy with no roots.
        GetSchema(dt);
        foreach (DataRow dataRow in dt.AsEnumerable())
        {
          CreateCaseSelectionNode(dataRow, validateRoleMembership);
        }
      }
    }
    #endregion CaseSelection Constructor

    #region CaseSelection Creation

    /// <summary>
    /// Reads one row of the case query into a node. The required columns are indexed through
    /// _ordinals directly, so a missing column throws KeyNotFoundException. Rows must arrive
    /// parent-first: a readable child whose parent is neither accepted nor excluded throws
    /// InvalidOperationException. For example, if row 7 names parent 3 and row 3 comes later, the
    /// build fails.
    /// </summary>
    private HierarchyNode CreateCaseSelectionNode(DataRow rootNode, bool validateRoleMembership)
    {
      long collId = rootNode.GetLongValueOrDefault(_ordinals["CollectionID"], 0);
      long parentId = rootNode.GetLongValueOrDefault(_ordinals["ParentCollectionID"], 0);
      long timeSeriesID = rootNode.GetLongValueOrDefault(_ordinals["TimeSeriesRootID"], 0);
      string name = rootNode.GetStringValue(_ordinals["Name"]);
      string collectionType = rootNode.GetStringValue(_ordinals["CollectionType"]);
      int level = rootNode.GetIntValueOrDefault(_ordinals["TreeLevel"], 0);
      string caseType = rootNode.GetStringValue(_ordinals["CaseType"]);
      string caseTimeStamp = rootNode.GetStringValue(_ordinals["CaseTimeStamp"]);

      var node = HierarchyNode.NewCaseSelectionNode(this, collId, name, parentId, timeSeriesID, collectionType, level, caseType, caseTimeStamp);

      bool excludeThisNode = false;
      // Checking the parent only works because rows are processed in order. If the parent was
      // excluded earlier, the child is excluded even when its own type is readable.
      if (validateRoleMembership)
      {
        if (!Connection.CanReadCollectionType(collectionType))
          excludeThisNode = true;
        else if (_excludedNodes.ContainsKey(parentId))
          excludeThisNode = true;
      }

      if (excludeThisNode)
      {
        _excludedNodes.Add(collId, node);
        return null;
      }
      else
      {
        _nodeMap.Add(collId, node);
        _flatList.Add(node);

        // A ParentCollectionID of 0, including a null cell read as 0, marks a root.
        if (node.ParentCollectionID == 0)
          _rootNodes.Add(node);
        else
        {
          HierarchyNode parentNode;
          if (!_nodeMap.TryGetValue(parentId, out parentNode))
            throw new InvalidOperationException("Could not find parent node for " + name + " (CollectionID=" + collId + ", ParentCollectionID=" + parentId + ")");

          node.HierarchyParent = parentNode;
          parentNode.AddChild(node);
        }
        return node;
      }
    }
    #endregion CaseSelection Creation
    #endregion Case Selection Hierarchy

    #region Collection Hierarchy
    #region Public Methods

    /// <summary>
    /// Convenience overload that keeps deleted collections out.
    /// </summary>
    public static DbHierarchy GetCollectionHierarchy(PSDbConnection dbCxn, ICollection<string> collectionTypes,
      HierarchyStyle hierarchyStyle, bool includeTypes = true)
    {
      return GetCollectionHierarchy(dbCxn, collectionTypes, hierarchyStyle, includeTypes, false);
    }

    public static DbHierarchy GetCollectionHierarchy(PSDbConnection dbCxn, ICollection<string> collectionTypes,
      HierarchyStyle hierarchyStyle, bool includeTypes, bool showDeleted)
    {
      return new DbHierarchy(dbCxn, collectionTypes, hierarchyStyle, includeTypes, showDeleted);
    }

    /// <summary>
    /// Builds the full by-parent tree from the collections table with no type filter.
    /// </summary>
    public static DbHierarchy GetCollectionHierarchy(PSDbConnection dbCxn, bool showDeleted = false)
    {
      return new DbHierarchy(dbCxn, showDeleted);
    }
    #endregion Public Methods

    #region Collection Constructors
    /// <summary>
    /// Chooses between two build strategies. A ByParent request that includes types goes to
    /// InitializeByParentHierarchy, where collectionTypes becomes a post-filter. Every other
    /// combination runs an embedded query, and the collection types are passed as an IN or NOT IN
    /// clause argument.
    /// </summary>
    private DbHierarchy(PSDbConnection dbCxn, ICollection<string> collectionTypes, HierarchyStyle hierarchyStyle,
      bool includeTypes, bool showDeleted)
    {
      if (hierarchyStyle == HierarchyStyle.ByParent && includeTypes)
      {
        InitializeByParentHierarchy(dbCxn, collectionTypes, showDeleted);
        return;
      }

      if (dbCxn == null)
        throw new ArgumentNullException("dbCxn");

      HierarchyType = HierarchyType.Navigation;
      HierarchyStyle = hierarchyStyle;
      Connection = dbCxn;

      string qName = string.Empty;
      object[] args = null;

      // Determine if we need to do any role-based validation for the nodes
      bool validateRoleMembership = !dbCxn.UsesCollectionsView;
      // When set, the query is skipped entirely, so an empty list never reaches an IN clause.
      bool noMatchingTypes = false;
      if (HierarchyStyle.Orphans == hierarchyStyle)
      {
        // Orphans needs no type list; args stays null for this query.
        qName = "GetOrphans";
      }
      else
      {
        // An empty type list means every distinct type present in the collections entity set.
        var list = collectionTypes.ToList();
        if (list == null || list.Count == 0)
          list = dbCxn.PSEntities.PetroSIM_Collections.Select(c => c.CollectionType).Distinct().ToList();

        if (HierarchyStyle.ByParent == hierarchyStyle)
          qName = "CollectionHierarchy";
        else if (HierarchyStyle.ByRevision == hierarchyStyle)
          qName = "CollRevisionHierarchy";
        else if (HierarchyStyle.TipRevision == hierarchyStyle)
          qName = "TipRevisions";
        else
          throw new ArgumentException("Unknown hierarchy style: " + hierarchyStyle.ToString());

        string inOrNotIn = "IN";
        if (includeTypes)
        {
          // !!PERMISSIONS!!
          if (validateRoleMembership)
          {
            // Types the user cannot read are removed before the query runs. Individual nodes are
            // still checked again in AddCollectionRevisionNode.
            list = list.Where(collType => dbCxn.CanReadCollectionType(collType)).ToList();
          }
        }
        else
        {
          // "NOT IN" instead of "IN"
          inOrNotIn = "NOT IN";
          // In exclusion mode these two names are always added to the excluded types, so a caller
          // asking to exclude nothing still gets neither.
          list.Add("DELETE");
          list.Add("Petro-SIM RuleSet");
        }
        // For users without collection read permissions, the query will find no rows.

        // If after all this we have a match of absolutely nothing, don't even bother to run the query
        noMatchingTypes = (list.Count == 0);
        string collTypes = Queries.BuildList(list);
        args = new object[] { inOrNotIn, collTypes };
      }

      // Runs after the style checks, so an unknown style throws before any state is touched.
      Initialize();

      if (!noMatchingTypes)
      {
        DataTable dt = dbCxn.ExecuteEmbeddedQuery(qName, args);
        if (dt != null)
        {
          GetSchema(dt);
          foreach (DataRow dataRow in dt.AsEnumerable())
          {
            // The return value is ignored. Excluded rows are simply recorded in _excludedNodes.
            CreateCollectionRevisionNode(dataRow, validateRoleMembership);
          }
        }
      }
    }

    #endregion Collection Hierarchy Constructor
    #region Collection Revision Hierarchy Constructor

    /// <summary>
    /// Holds one row of the collections table so siblings can be sorted before nodes are created.
    /// </summary>
    private class CollHierInfo
    {
      public CollHierInfo(long collId, long parentId, string name, string collectionType, int revision, string path)
      {
        Id = collId;
        ParentId = parentId;
        Name = name;
        Type = collectionType;
        Revision = revision;
        Path = path;
      }

      public long Id { get; private set; }
      public long ParentId { get; private set; }
      public string Name { get; private set; }
      public string Type { get; private set; }
      public int Revision { get; private set; }
      public string Path { get; private set; }
      /// <summary>
      /// Recomputed from Name on each access, including every comparison during a sort.
      /// </summary>
      public bool IsDeleted { get { return PetroSIM_Collections.GetIsDeleted(Name); } }
      public string SecurableName { get { return PetroSIM_Collections.GetSecurableName(Name, null, Path); } }

      public override string ToString()
      {
        return Id + " - " + Name;
      }
    }

    /// <summary>
    /// Default showDeleted is false, so rows named DELETE are left out.
    /// </summary>
    private DbHierarchy(PSDbConnection dbCxn, bool showDeleted = false)
    {
      InitializeByParentHierarchy(dbCxn, null, showDeleted);
    }

    /// <summary>
    /// Builds the tree top-down from the raw table instead of from a server-side hierarchy query,
    /// then optionally prunes it to the requested types. When the connection is not connected, the
    /// hierarchy stays empty after Initialize.
    /// </summary>
    private void InitializeByParentHierarchy(PSDbConnection dbCxn, ICollection<string> collectionTypes = null, bool showDeleted = false)
    {
      if (dbCxn == null)
        throw new ArgumentNullException("dbCxn");

      HierarchyType = HierarchyType.Navigation;
      HierarchyStyle = HierarchyStyle.ByParent;
      Connection = dbCxn;
      bool validateRoleMembership = !Connection.UsesCollectionsView;

      Initialize();

      //If not connected, return here.  This keeps the reporting functionality from crashing until the database has been fully setup.
      if (!dbCxn.Connected)
        return;

      // The showDeleted clause is appended after the parenthesised status test. With OR, rows
      // named DELETE are added whatever their status. With AND, they are removed from the active
      // rows.
      string cmd = "SELECT CollectionID, ParentCollectionID, Name, CollectionType, Revision, Path FROM PetroSIM_Collections WHERE (CollectionStatus IS NULL OR CollectionStatus = 0)";
      if (showDeleted)
        cmd += " OR Name = 'DELETE'";
      else
        cmd += " AND Name <> 'DELETE'";

      var dt = Connection.Execute(cmd).GetDataTable();
      // Columns are read by position, matching the SELECT list order, and rows are grouped by
      // ParentId so each level can be fetched by its parent id.
      var infos = dt.AsEnumerable().Select(row => new CollHierInfo(row.GetLongValueOrDefault(0, 0), row.GetLongValueOrDefault(1, 0), row.GetStringValue(2), row.GetStringValue(3), row.GetIntValueOrDefault(4, 0), row.GetStringValue(5))).ToArray()
        .ToMultiValueDictionary(k => k.ParentId, v => v);
      // Starts from parent id 0. A row whose ParentId chain never reaches 0 is never visited and
      // gets no node.
      CreateNodesForParent(infos, 0, validateRoleMembership, 0);

      // Now filter if requested
      if (collectionTypes == null || collectionTypes.Count == 0) return;

      // Pruning keeps each node of a requested type and every node the upward walk hands to the
      // callback. Any node outside that set is removed, including descendants of a hit that are
      // not hits themselves.
      var hitNodes = RootNodes.Traverse(n => n.Children).Where(n => collectionTypes.Contains(n.CollectionType)).ToArray();
      Dictionary<long, HierarchyNode> nodesToKeep = new Dictionary<long, HierarchyNode>();
      foreach (var hit in hitNodes)
      {
        hit.WalkMyselfToParent(cursor =>
        {
          if (!nodesToKeep.ContainsKey(cursor.CollectionID)) nodesToKeep.Add(cursor.CollectionID, cursor);
          return true;
        });
      }

      // Moves a node from the live maps into _excludedNodes and detaches it from its parent. It
      // always returns true so the walk continues.
      Func<HierarchyNode, bool> removeUnwantedFunc = node => {
        if (!nodesToKeep.ContainsKey(node.CollectionID)) {
          _nodeMap.Remove(node.CollectionID);
          _flatList.Remove(node);
          _excludedNodes.Add(node.CollectionID, node);

          if (node.HierarchyParent != null) node.HierarchyParent.RemoveChild(node);
        }
        return true;
      };

      try
      {
        // Iterates backward so RemoveAt does not shift the roots still to be visited.
        for (int i = _rootNodes.Count - 1; i >= 0; --i)
        {
          var rn = _rootNodes[i];
          rn.WalkChildren(removeUnwantedFunc);
          removeUnwantedFunc(rn);
          if (!nodesToKeep.ContainsKey(rn.CollectionID)) _rootNodes.RemoveAt(i);
        }
      }
      catch (Exception ex)
      {
        IAppInfo.EmitException(ex);
      }
    }

    private static IComparer<CollHierInfo> _typeSort = new CollHierTypeSort();
    /// <summary>
    /// Orders roots so non-deleted entries come first, then by the collection-type sort order
    /// ascending. Equal sort orders tie at 0 and are left to the name sort.
    /// </summary>
    private class CollHierTypeSort : IComparer<CollHierInfo>
    {
      public int Compare(CollHierInfo a, CollHierInfo b)
      {
        bool aIsDeleted = a.IsDeleted;
        if (aIsDeleted != b.IsDeleted)
          return (aIsDeleted) ? 1 : -1;

        var aSort = CollectionTypes.GetSortOrder(a.Type);
        var bSort = CollectionTypes.GetSortOrder(b.Type);
        if (aSort < bSort) return -1;
        if (aSort > bSort) return 1;
        return 0;
      }
    }

    private static IComparer<CollHierInfo> _nameSort = new CollHierNameSort();
    /// <summary>
    /// Orders by name with non-deleted entries first, then entries with a securable name before
    /// those without, then culture-sensitive string.Compare. For example, among non-deleted entries
    /// with names B and A and one without a name, the result is A, B, then the unnamed entry.
    /// </summary>
    private class CollHierNameSort : IComparer<CollHierInfo>
    {
      public int Compare(CollHierInfo a, CollHierInfo b)
      {
        bool aIsDeleted = a.IsDeleted;
        if (aIsDeleted != b.IsDeleted)
          return (aIsDeleted) ? 1 : -1;

        string aName = a.SecurableName;
        string bName = b.SecurableName;
        bool aNoName = string.IsNullOrEmpty(aName);
        if (aNoName != string.IsNullOrEmpty(bName))
          return (aNoName) ? 1 : -1;

        return string.Compare(aName, bName);
      }
    }

    /// <summary>
    /// Recursion is depth-first, so each parent node is added before its children, which
    /// AddCollectionRevisionNode requires. Level grows by one per recursion step. Only top-level
    /// siblings are sorted by type before name.
    /// </summary>
    private void CreateNodesForParent(MultiValueDictionary<long, CollHierInfo> infosByParent, long parentId, bool validateRoleMembership, int level)
    {
      ICollection<CollHierInfo> childInfos;
      if (infosByParent.TryGetValue(parentId, out childInfos))
      {
        IOrderedEnumerable<CollHierInfo> sortedInfos = null;
        if (parentId == 0)
          sortedInfos = childInfos.OrderBy(chi => chi, _typeSort).ThenBy(chi => chi, _nameSort);
        else
          sortedInfos = childInfos.OrderBy(chi => chi, _nameSort);

        foreach (var childInfo in sortedInfos)
        {
          var childNode = HierarchyNode.NewCollectionRevisionNode(this, childInfo.Id, childInfo.Name, childInfo.ParentId, childInfo.Type, childInfo.Revision, childInfo.Path, level);
          AddCollectionRevisionNode(childNode, validateRoleMembership);
          CreateNodesForParent(infosByParent, childInfo.Id, validateRoleMembership, level + 1);
        }
      }
    }

    /// <summary>
    /// Reads one row of an embedded collection query. Path is read through SafeGetValue because the
    /// query may not return that column, while the other columns are required.
    /// </summary>
    private HierarchyNode CreateCollectionRevisionNode(DataRow rootNode, bool validateRoleMembership)
    {
      long collId = rootNode.GetLongValueOrDefault(_ordinals["CollectionID"], 0);
      long parentId = rootNode.GetLongValueOrDefault(_ordinals["ParentCollectionID"], 0);
      string name = rootNode.GetStringValue(_ordinals["Name"]);
      string collectionType = rootNode.GetStringValue(_ordinals["CollectionType"]);
      int revision = rootNode.GetIntValueOrDefault(_ordinals["Revision"], 0);
      string path = SafeGetValue<string>(rootNode, "Path");
      int level = rootNode.GetIntValueOrDefault(_ordinals["TreeLevel"], 0);

      var node = HierarchyNode.NewCollectionRevisionNode(this, collId, name, parentId, collectionType, revision, path, level);
      return AddCollectionRevisionNode(node, validateRoleMembership);
    }

    /// <summary>
    /// Shared by both collection builds. The excluded-parent test comes before CanRead, so a child
    /// of an excluded node is dropped without a permission check. Returns null for excluded nodes.
    /// </summary>
    private HierarchyNode AddCollectionRevisionNode(HierarchyNode node, bool validateRoleMembership)
    {
      bool excludeThisNode = false;
      if (validateRoleMembership)
      {
        if (_excludedNodes.ContainsKey(node.ParentCollectionID))
          excludeThisNode = true;
        else if (!node.CanRead())
          excludeThisNode = true;
      }

      if (excludeThisNode)
      {
        _excludedNodes.Add(node.CollectionID, node);
        return null;
      }
      else
      {
        _nodeMap.Add(node.CollectionID, node);
        _flatList.Add(node);

        // Now add this node to its correct place in the hierarchy
        if (node.ParentCollectionID == 0 || HierarchyStyle.Orphans == HierarchyStyle)
          _rootNodes.Add(node);
        else
        {
          HierarchyNode parentNode;
          if (!_nodeMap.TryGetValue(node.ParentCollectionID, out parentNode))
            throw new InvalidOperationException(string.Format("Could not find parent node for {0} (CollectionID={1}, ParentCollectionID={2})", node.Name, node.CollectionID, node.ParentCollectionID));

          node.HierarchyParent = parentNode;
          parentNode.AddChild(node);
        }
        return node;
      }
    }
    #endregion Collection Hierarchy Constructors
    #endregion Collection Hierarchy

    #region Public Properties and Methods

    public PSDbConnection Connection { get; set; }

    public ICollection<HierarchyNode> RootNodes
    {
      // Returns a read-only wrapper over the live list. Callers cannot add or remove roots, but
      // the nodes themselves can still be changed.
      get { return _rootNodes.AsReadOnly(); }
    }

    public IEnumerable<long> CollectionIDs
    {
      // Deferred: the ids are read from _flatList when enumerated, not when the property is read.
      get { return (_flatList != null) ? _flatList.Select(h => h.CollectionID) : new long[0]; }
    }

    /// <summary>
    /// Valid only when ReportStyle is TimeSeries. MinValue and MaxValue mean an open bound. With
    /// both open, it returns all ids when includeParents is set and otherwise only Monitoring and
    /// Time Series cases. When a bound is given, only those case types with a non-null timestamp
    /// inside the inclusive bounds match. timeSeriesRootID of -1 means any root.
    /// </summary>
    public IEnumerable<long> GetCollectionIDsInRange(DateTime startTime, DateTime endTime, bool includeParents = false, long timeSeriesRootID = -1)
    {
      if (ReportStyle != ReportStyle.TimeSeries)
        throw new InvalidOperationException("DbHierarchy.GetCollectionsIDsInRange is only valid for time series hierarchies.");

      bool hasStartTime = startTime > DateTime.MinValue;
      bool hasEndTime = endTime < DateTime.MaxValue;

      if (!hasStartTime && !hasEndTime)
      {
        if (includeParents)
          return _flatList.Select(h => h.CollectionID);
        return _flatList.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series").Select(h => h.CollectionID);
      }

      IEnumerable<HierarchyNode> pre = _flatList;
      if (-1 != timeSeriesRootID)
        pre = _flatList.Where(h => h.TimeSeriesRootID == timeSeriesRootID);

      IEnumerable<HierarchyNode> filtered = null;
      if (hasStartTime && hasEndTime)
      {
        // Reversed bounds are swapped. For example, a start of March and an end of January become
        // a January-to-March range.
        if (startTime > endTime)
        {
          var tempTime = startTime;
          startTime = endTime;
          endTime = tempTime;
        }

        // Bounds become strings and are compared with CompareTo against CaseTimeStamp, so ordering
        // is lexical. It matches date order only when both strings share the same year-first,
        // fixed-width layout.
        string startTimeS = startTime.GetODBCCanonical();
        string endTimeS = endTime.GetODBCCanonical();
        filtered = pre.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series"
          ? ((h.CaseTimeStamp != null && h.CaseTimeStamp.CompareTo(startTimeS) >= 0 &&
            h.CaseTimeStamp.CompareTo(endTimeS) <= 0)) : false);
      }
      else if (hasStartTime)
      {
        var startTimeS = startTime.GetODBCCanonical();
        filtered = pre.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series"
          ? (h.CaseTimeStamp != null && h.CaseTimeStamp.CompareTo(startTimeS) >= 0) : false);
      }
      else if (hasEndTime)
      {
        var endTimeS = endTime.GetODBCCanonical();
        filtered = pre.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series"
          ? (h.CaseTimeStamp != null && h.CaseTimeStamp.CompareTo(endTimeS) <= 0) : false);
      }

      if (filtered != null)
      {
        if (includeParents)
          return AddParentIDs(filtered);
        return filtered.Select(h => h.CollectionID);
      }

      return new long[0];
    }

    /// <summary>
    /// Parents of the matching cases are included so every clone can link upward. The ids are
    /// sorted by their position in _flatList, which puts each parent ahead of its children, because
    /// a clone whose parent is not yet in localMap throws.
    /// </summary>
    public ICollection<HierarchyNode> GetFilteredHierarchy(DateTime startTime, DateTime endTime)
    {
      // This method returns an independent copy of the nodes in the specified range. It includes parents as part of the return value
      if (ReportStyle != ReportStyle.TimeSeries)
        throw new InvalidOperationException("DbHierarchy.GetFilteredHierarchy is only valid for time series hierarchies.");

      var filteredIDs = GetCollectionIDsInRange(startTime, endTime, true);
      var allIDs = _flatList.Select(h => h.CollectionID).ToArray();

      var filteredNodes = filteredIDs.OrderBy(id => id, new ListPositionComparer<long>(allIDs)).Select(id => _nodeMap[id]).ToArray();

      // New local objects used for this scope
      Dictionary<long, HierarchyNode> localMap = new Dictionary<long, HierarchyNode>();
      List<HierarchyNode> localRoots = new List<HierarchyNode>();

      foreach (var node in filteredNodes)
      {
        // Clone the node and correct the parent and child references in our local hierarchy
        var clone = node.Clone();
        localMap.Add(clone.CollectionID, clone);

        if (clone.ParentCollectionID == 0)
          localRoots.Add(clone);
        else
        {
          HierarchyNode parent;
          if (!localMap.TryGetValue(clone.ParentCollectionID, out parent))
            throw new InvalidOperationException("Could not find parent node for " + clone.Name + " (CollectionID=" + clone.CollectionID + ", ParentCollectionID=" + clone.ParentCollectionID + ")");

          clone.HierarchyParent = parent;
          parent.AddChild(clone);
        }
      }
      return localRoots.AsReadOnly();
    }

    /// <summary>
    /// Each time series is handled separately. Its latest timestamp, by string maximum, becomes the
    /// end of the range. ApplyDelta applied to that end gives the start, and only nodes under that
    /// root are considered. A series whose latest timestamp does not parse is skipped. The
    /// per-series results are combined with Union.
    /// </summary>
    public IEnumerable<long> GetCollectionIDsInRange(string deltaString, bool includeParents = false)
    {
      if (ReportStyle != ReportStyle.TimeSeries)
        throw new InvalidOperationException("DbHierarchy.GetCollectionsIDsInRange is only valid for time series hierarchies.");
      if (string.IsNullOrWhiteSpace(deltaString)) throw new ArgumentException("deltaString cannot be empty.");

      var grouped = _flatList.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series")
        .GroupBy(h => h.TimeSeriesRootID).Select(g => new { RootID = g.Key, LastDataSet = g.Max(max => max.CaseTimeStamp) });
      // Either there are no time series or this hierarchy does not contain cases
      IEnumerable<long> ids = null;
      foreach (var node in grouped)
      {
        DateTime dtEnd;
        if (DateTime.TryParse(node.LastDataSet, out dtEnd))
        {
          var startTime = dtEnd.ApplyDelta(deltaString);
          var thisGroupIDs = GetCollectionIDsInRange(startTime, dtEnd, false, node.RootID);
          // ... now combine the filtered collection IDs for this group into the return list
          if (ids == null) ids = thisGroupIDs;
          else ids = ids.Union(thisGroupIDs);
        }
      }

      // Degenerate case, but easier than having to check the result for null
      if (ids == null) return new long[0];

      if (includeParents)
        return AddParentIDs(ids);
      return ids;
    }

    /// <summary>
    /// Outputs the earliest and latest case timestamps by string order, or MinValue and MaxValue
    /// when there are no cases. A failed TryParse writes DateTime.MinValue to its out argument, so
    /// an unparseable end timestamp makes maxDate MinValue.
    /// </summary>
    public void GetDateRange(out DateTime minDate, out DateTime maxDate)
    {
      minDate = DateTime.MinValue;
      maxDate = DateTime.MaxValue;

      // Grouping on a constant gives at most one group, so FirstOrDefault is null only when there
      // are no case nodes.
      var dates = _flatList.Where(h => h.CaseType == "Monitoring" || h.CaseType == "Time Series")
                           .GroupBy(h => true).Select(g => new { StartTime = g.Min(min => min.CaseTimeStamp), EndTime = g.Max(max => max.CaseTimeStamp) })
                           .FirstOrDefault();
      if (dates != null)
      {
        DateTime.TryParse(dates.StartTime, out minDate);
        DateTime.TryParse(dates.EndTime, out maxDate);
      }
    }

    #endregion Public Properties and Methods

    #region Private Methods

    private IEnumerable<long> AddParentIDs(IEnumerable<HierarchyNode> childNodes)
    {
      var childIds = childNodes.Select(h => h.CollectionID);
      return AddParentIDs(childNodes, childIds);
    }

    /// <summary>
    /// Every id must belong to a node in _nodeMap; an unknown id throws KeyNotFoundException when
    /// the result is enumerated.
    /// </summary>
    private IEnumerable<long> AddParentIDs(IEnumerable<long> childIds)
    {
      var childNodes = childIds.Select(id => _nodeMap[id]);
      return AddParentIDs(childNodes, childIds);
    }

    /// <summary>
    /// Collects ancestor ids into parentMap. A node is skipped when its direct parent is already
    /// collected, and an upward walk returns false at the first ancestor already collected, since
    /// everything above it was added by an earlier walk. The result is the union of ancestor ids
    /// and child ids.
    /// </summary>
    private IEnumerable<long> AddParentIDs(IEnumerable<HierarchyNode> childNodes, IEnumerable<long> childIds)
    {
      Dictionary<long, HierarchyNode> parentMap = new Dictionary<long, HierarchyNode>();
      foreach (var node in childNodes)
      {
        if (!parentMap.ContainsKey(node.ParentCollectionID))
        {
          node.WalkParent(parent =>
          {
            if (!parentMap.ContainsKey(parent.CollectionID))
            {
              parentMap.Add(parent.CollectionID, parent);
              return true;
            }
            return false;
          });
        }
      }

      return parentMap.Keys.Union(childIds).Distinct();
    }

    #endregion Private Methods

    #region Entity Data Access

    /// <summary>
    /// On the first call, loads the collection entities for this hierarchy's ids into _entityMap.
    /// Above 400 distinct ids the whole table is read instead of sending a long Contains list. If
    /// PSEntities is null, the map stays empty and every lookup returns null. An id with no entity
    /// also returns null.
    /// </summary>
    internal PetroSIM_Collections GetCollectionEntity(long collId)
    {
      if (_entityMap == null)
      {
        _entityMap = new Dictionary<long, PetroSIM_Collections>();
        if (Connection.PSEntities != null)
        {
          var distinctIDs = CollectionIDs.Distinct().ToArray();

          IQueryable<PetroSIM_Collections> dsPopulator = null;
          if (distinctIDs.Length > 400) {
            // ... For clearly large sets simply take all collections.
            dsPopulator = Connection.PSEntities.PetroSIM_Collections.Select(coll => coll);
          } else {
            dsPopulator =
              Connection.PSEntities.PetroSIM_Collections.Where(coll => distinctIDs.Contains(coll.CollectionID));
          }

          foreach (var entity in dsPopulator)
          {
            _entityMap.Add(entity.CollectionID, entity);
          }
        }
      }

      PetroSIM_Collections ret = null;
      _entityMap.TryGetValue(collId, out ret);
      return ret;
    }

    #endregion Entity Data Access

    /// <summary>
    /// Affects only root nodes of the given collection type. A null or empty prefix changes
    /// nothing.
    /// </summary>
    public void RemovePrefix(string collectionType, string prefix)
    {
      if (!string.IsNullOrEmpty(prefix))
      {
        var relevant = RootNodes.Where(hn => hn.CollectionType == collectionType);
        foreach (var hn in relevant)
          hn.RemovePrefix(prefix);
      }
    }
  }
  #endregion DbHierarchy
}
