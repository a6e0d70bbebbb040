using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using NORVOTOR.Data.Display;
using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Numerics;

namespace NORVOTOR.Data.Storage
{
    public class DbObject : IBulkInsertable
    {
        private static string insertCmd =
                                    "INSERT INTO PetroSIM_Objects(ObjectID, CollectionID, ParentObject, OwnerObject," +
                                        Environment.NewLine + "ObjectName, TaggedName, DBSourceTaggedName, Type, Revision, Description, ObjectStatus)" +
                                        Environment.NewLine + "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, '', 0)";

        // Used by DataLibExporter
        private static string[] _dbParamNames = new string[] {  "ObjectID", "CollectionID", "ParentObject", "OwnerObject",
                                                                "ObjectName", "TaggedName", "DBSourceTaggedName",
                                                                "Type", "Revision", "Description", "ObjectStatus" };
        private static DbType[] _dbParamTypes = new DbType[] {  DbType.Int64, DbType.Int64, DbType.Int64, DbType.Int64,
                                                                DbType.String, DbType.String, DbType.String,
                                                                DbType.String, DbType.Int32, DbType.String, DbType.Int32 };

        private DbObject _parent;
        private DbTextBlob _textBlob;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbObject"/> class.
        /// </summary>
        public DbObject()
        {
            // Minus one marks an object not yet given IDs.
            CollectionID = -1;
            ObjectID = -1;
            ParentObjectID = null;
            // Zero marks an unknown owner, which ID population treats the same as being an owner
            // itself.
            OwnerObjectID = 0;      // The owner is unknown, so set it to zero to indicate this.
            Revision = 1;
            Objects = new List<DbObject>();
            Variables = new List<DbObjectData>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbObject"/> class.
        /// </summary>
        /// <param name="row">A <see cref="DataRow"/> instance from a query against the PetroSIM_Objects table.</param>
        internal DbObject(DataRow row) : this()
        {
            Copy(row);
        }

        /// <summary>
        /// Reads the stored object with the given ID, with its child objects and variables. When
        /// no object has that ID, the instance stays empty (no name or type).
        /// </summary>
        public DbObject(PSDbConnection dbCxn, long objectID) : this()
        {
            var row = dbCxn.Execute("SELECT * FROM PetroSIM_Objects WHERE ObjectID = {0}", objectID).GetDataTable().AsEnumerable().FirstOrDefault();
            if (row == null)
                return;
            Copy(row);

            // Every descendant shares this object's owner (an owner object owns itself).
            var ownerID = OwnerObjectID.GetValueOrDefault() > 0 ? OwnerObjectID.Value : ObjectID;
            const string ownedObjects = "CollectionID = {0} AND (ObjectID = {1} OR OwnerObject = {1})";
            Populate(dbCxn, "SELECT * FROM PetroSIM_Objects WHERE " + ownedObjects,
                "SELECT * FROM PetroSIM_ObjectData WHERE CollectionID = {0} AND ObjectID IN (SELECT ObjectID FROM PetroSIM_Objects WHERE " + ownedObjects + ")",
                new[] { this }, CollectionID, ownerID);
        }

        /// <summary>
        /// Reads objects and their variables with the two queries, which share the values, and hangs
        /// them under their parents; the given roots take the place of the rows with their IDs.
        /// Returns the objects that have no parent among those read.
        /// </summary>
        internal static List<DbObject> Populate(PSDbConnection dbCxn, string objectsQuery, string objectDataQuery, DbObject[] roots, params object[] values)
        {
            var objects = dbCxn.Execute(objectsQuery, values).GetDataTable().AsEnumerable()
                .Select(r => roots.FirstOrDefault(o => o.ObjectID == r.GetLongValue("ObjectID")) ?? new DbObject(r))
                .ToList();
            var ids = new HashSet<long>(objects.Select(o => o.ObjectID));
            var childMap = objects.Where(o => ids.Contains(o.ParentObjectID.GetValueOrDefault()) && !roots.Contains(o))
                .GroupBy(o => o.ParentObjectID.Value).ToDictionary(g => g.Key, g => g.ToList());
            var objDataMap = dbCxn.Execute(objectDataQuery, values).GetDataTable().AsEnumerable()
                .Select(r => new DbObjectData(r))
                .GroupBy(d => d.ObjectID).ToDictionary(g => g.Key, g => g.ToList());

            var tops = objects.Where(o => roots.Contains(o) || !ids.Contains(o.ParentObjectID.GetValueOrDefault())).ToList();
            tops.ForEach(o => o.Populate(childMap, objDataMap));
            return tops;
        }

        /// <summary>
        /// Copies values from the row into this <see cref="DbObject"/> instance.
        /// </summary>
        /// <param name="row">A <see cref="DataRow"/> instance from a query against the PetroSIM_Objects table.</param>
        internal void Copy(DataRow row)
        {
            CollectionID = row.GetLongValue("CollectionID");
            ObjectID = row.GetLongValue("ObjectID");
            ParentObjectID = row.GetValueOrDefault<long?>("ParentObject");
            OwnerObjectID = row.GetValueOrDefault<long?>("OwnerObject");
            Name = row.Field<string>("ObjectName");
            ObjectType = row.Field<string>("Type");
            if (row.IsNull("Revision"))
                Revision = null;
            else
                Revision = row.GetIntValue("Revision");
        }

        /// <summary>
        /// Gets or sets the set identifier.
        /// </summary>
        public long CollectionID { get; internal set; }

        /// <summary>
        /// Gets or sets the object identifier.
        /// </summary>
        public long ObjectID { get; internal set; }

        /// <summary>
        /// Gets or sets the object identifier of this object's parent. A value of <c>null</c> indicates this object
        /// is an owner object.
        /// </summary>
        public long? ParentObjectID { get; internal set; }

        /// <summary>
        /// Gets or sets the object identifier of this object's parent owner. A value of <c>null</c> indicates this object
        /// is an owner object.
        /// </summary>
        public long? OwnerObjectID { get; internal set; }

        /// <summary>
        /// Gets or sets the name of this object.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of this object. The list of valid types is defined in the FW_PetroSIM project.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the object revision. This number is incremented by the application whenever the 
        /// object is updated. A value of <c>null</c> is returned for objects that have not been committed to (saved in) the database.
        /// </summary>
        public int? Revision { get; set; }

        /// <summary>
        /// Gets or sets the child objects associated with this instance.
        /// </summary>
        public List<DbObject> Objects { get; set; }

        /// <summary>
        /// Gets or sets the variables associated with this instance.
        /// </summary>
        public List<DbObjectData> Variables { get; set; }

        /// <summary>
        /// Gets or sets the parent object of this object.
        /// </summary>
        public DbObject Parent
        {
            get { return _parent; }
            set
            {
                // Reference check stops the setter removing and re-adding the same child when
                // assigned its current parent.
                if (!object.ReferenceEquals(_parent, value))
                {
                    if (_parent != null)
                        _parent.Objects.Remove(this);       // Remove the reference to this object from the old parent ...

                    _parent = value;

                    if (_parent != null)
                    {
                        // ParentObjectID follows the parent's ObjectID at assignment time; a later
                        // change to that ID is not picked up until IDs are synced.
                        ParentObjectID = _parent.ObjectID;
                        if (!_parent.Objects.Contains(this))
                            _parent.Objects.Add(this);      // ... Add a reference in the new parent
                    }
                    else
                    {
                        ParentObjectID = null;
                    }
                }
            }
        }

        /// <summary>
        /// Safely gets a reference to a child object of this object. If the object does not exist, one is created and added to
        /// this object's <see cref="Objects"/> collection.
        /// </summary>
        /// <param name="name">The <see cref="Name"/> of the child object to for.</param>
        /// <param name="objectType">The type of object to search for.</param>
        /// <returns>A reference to the child object, or the newly created object if it did not exist.</returns>
        public DbObject GetOrCreateChild(string name, string objectType)
        {
            // Children are keyed by Name and ObjectType together; only the first match is returned
            // or removed.
            var obj = Objects.FirstOrDefault(o => o.Name == name && o.ObjectType == objectType);
            if (obj == null)
            {
                obj = new DbObject() { Name = name, ObjectType = objectType };
                Objects.Add(obj);
            }
            return obj;
        }

        /// <summary>
        /// Safely removes a child object of this object without raising an exception if the child does not exist.
        /// </summary>
        /// <param name="name">The <see cref="Name"/> of the child object to remove.</param>
        /// <param name="objectType">The type of object to search for.</param>
        public void RemoveChild(string name, string objectType)
        {
            var obj = Objects.FirstOrDefault(o => o.Name == name && o.ObjectType == objectType);

            if (obj != null)
                Objects.Remove(obj);
        }

        /// <summary>
        /// Safely gets a reference to variable on this object. If the variable does not exist, one is created and added to
        /// this object's <see cref="Variables"/> collection.
        /// </summary>
        /// <param name="attribute">The attribute or name of the variable to get.</param>
        /// <returns>A reference to the variable, or the newly created object if it did not exist.</returns>
        public DbObjectData GetOrCreateVariable(string attribute)
        {
            var variable = Variables.FirstOrDefault(v => v.Attribute == attribute);
            if (variable == null)
            {
                variable = new DbObjectData() { Attribute = attribute };
                Variables.Add(variable);
            }
            return variable;
        }

        /// <summary>
        /// Safely removes a variable from this object.
        /// </summary>
        /// <param name="attribute">The attribute or name of the variable to remove.</param>
        public void RemoveVariable(string attribute)
        {
            var obj = Variables.FirstOrDefault(o => o.Attribute == attribute);

            if (obj != null)
                Variables.Remove(obj);
        }

        /// <summary>
        /// Populates the <see cref="CollectionID"/>, <see cref="ParentObjectID"/>, and <see cref="OwnerObjectID"/> information
        /// from the provided parent <see cref="DbObject"/>.
        /// </summary>
        /// <param name="parent">The <see cref="DbObject"/> instance to be used as a parent of this instance.</param>
        public void PopulateIDsFromParent(DbObject parent)
        {
            CollectionID = parent.CollectionID;
            ParentObjectID = parent.ObjectID;
            // Both null and zero mean the parent is itself an owner, so the parent becomes this
            // object's owner; otherwise the owner is inherited, keeping one owner per tree.
            if ((parent.OwnerObjectID ?? 0) == 0)
                OwnerObjectID = parent.ObjectID;
            else
                OwnerObjectID = parent.OwnerObjectID;
        }

        /// <summary>
        /// Populates the <see cref="CollectionID"/>, <see cref="ParentObjectID"/>, and <see cref="OwnerObjectID"/> information
        /// from the provided <see cref="IDManager"/> and recursively for all child objects.
        /// </summary>
        /// <param name="idMgr">The <see cref="IDManager"/> instance from which to get the <see cref="CollectionID"/>.</param>
        /// <param name="parentObjectID">The <see cref="ObjectID"/> of this instance's parent. A value of <c>null</c> indicates this is an owner object.</param>
        /// <param name="ownerObjectID">The <see cref="ObjectID"/> of this instance's owner. A value of zero indicates this is an owner object.</param>
        internal void PopulateIDs(IDManager idMgr, long? parentObjectID = null, long ownerObjectID = 0)
        {
            ObjectID = idMgr.NextObjectID();
            CollectionID = idMgr.CollectionID;
            ParentObjectID = parentObjectID;
            OwnerObjectID = ownerObjectID;

            // objId is captured after this object's own ID is drawn, so children get it as their
            // parent; a zero owner means this object is the owner, so descendants and variables
            // take objId as owner instead.
            var objId = ObjectID;
            if (ownerObjectID == 0)
                ownerObjectID = objId;

            foreach (var dataItem in Variables)
            {
                dataItem.CollectionID = idMgr.CollectionID;
                // Variables take the manager's current ObjectID rather than this instance's
                // ObjectID; the two match only if the manager's ObjectID tracks the value
                // NextObjectID just returned.
                dataItem.ObjectID = idMgr.ObjectID;
                dataItem.OwnerObjectID = ownerObjectID;
            }

            if (TextBlob != null)
            {
                TextBlob.CollectionID = idMgr.CollectionID;
                TextBlob.BlobID = idMgr.ObjectID;
            }

            foreach (var obj in Objects)
            {
                // Children are numbered after this object's variables and blob are set, so in a
                // depth-first walk each parent's ID is lower than its children's IDs.
                obj.PopulateIDs(idMgr, objId, ownerObjectID);
            }
        }

        /// <summary>
        /// Sets this instance's <see cref="DbObjectData"/> and address information based on the given object.
        /// </summary>
        /// <param name="parentObjectID">Parent object ID.</param>
        /// <param name="ownerObjectID">Owner object ID.</param>
        /// <remarks>This method is useful when simulations are first exported to the database; prior to sending objects to the database,
        /// binding is usually to the TaggedName rather than to the object ID. After sending to the database, binding will be to the object ID. </remarks>
        internal void SyncIDs(long? parentObjectID = null, long ownerObjectID = 0)
        {
            ParentObjectID = parentObjectID;
            OwnerObjectID = ownerObjectID;

            var objId = ObjectID;
            // Same owner rule as PopulateIDs, but existing ObjectIDs are kept and only pushed down
            // to variables, the blob and children.
            if (ownerObjectID == 0)
                ownerObjectID = objId;

            foreach (var dataItem in Variables)
            {
                dataItem.ObjectID = ObjectID;
                dataItem.OwnerObjectID = ownerObjectID;
            }

            if (TextBlob != null)
            {
                TextBlob.BlobID = ObjectID;
            }

            foreach (var obj in Objects)
            {
                obj.SyncIDs(objId, ownerObjectID);
            }
        }

        internal string GetSQLInsertCommand(PSDbConnection targetCxn)
        {
            string cmd = string.Empty;
            // A null parent is written as the SQL literal NULL; a missing owner is written as
            // zero, the owner marker.
            if (ParentObjectID != null)
                cmd = string.Format(insertCmd, ObjectID, CollectionID, ParentObjectID.Value, OwnerObjectID ?? 0,
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(ObjectType, false, null),
                                                        Revision == null ? 1 : Revision.Value);
            else
                cmd = string.Format(insertCmd, ObjectID, CollectionID, "NULL", OwnerObjectID ?? 0,
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(Name, false, null),
                                                        Queries.GetSQLParameter(ObjectType, false, null),
                                                        Revision == null ? 1 : Revision.Value);
            return cmd;
        }

        #region IBulkInsertable

        /// <summary>
        /// Used by the <see cref="DataLibExporter"/> to insert DxCollection objects using the Microsoft.Data.SQLClient.SQLBulkCopy class.
        /// Gets the table into which the object is inserted.
        /// </summary>
        public string DbTableName { get { return "PetroSIM_Objects"; } }

        /// <summary>
        /// Used by the <see cref="DataLibExporter"/> to insert DxCollection objects using the Microsoft.Data.SQLClient.SQLBulkCopy class.
        /// Gets a unique list of parameter names, which correspond to database columns. This list is used to build an DataTable
        /// required by the SqlBulkCopy class.
        /// </summary>
        public string[] DbParamNames      { get { return _dbParamNames; } }

        /// <summary>
        /// Used by the <see cref="DataLibExporter"/> to insert DxCollection objects using the Microsoft.Data.SQLClient.SQLBulkCopy class.
        /// Gets a list of DbTypes for the parameters defined in <see cref="DbParamNames"/>.
        /// </summary>
        public DbType[]   DbParamTypes    { get { return _dbParamTypes; } }

        /// <summary>
        /// Used by the <see cref="DataLibExporter"/> to insert DxCollection objects using the Microsoft.Data.SQLClient.SQLBulkCopy class.
        /// Populates paramValues array with corresponding paramater values for the array of parameter names defined by <see cref="DbParamNames"/>.
        /// </summary>
        /// <param name="paramValues">An array of arguments of the same size as <see cref="DbParamNames"/>
        /// used to store the current values to populate into a database table.</param>
        /// <param name="unitSet">The unit set of the values; not used by this type.</param>
        public void CollectDbParamValues(object[] paramValues, UnitSet unitSet)
        {
            // Guards that both static arrays stay aligned, since exporters pair names and types by
            // index.
            if (_dbParamNames.Length != _dbParamTypes.Length)
                throw new System.InvalidOperationException("DbParamNames array does not have same length as DbParamTypes array.");

            if (paramValues == null || paramValues.Length != _dbParamNames.Length)
                throw new ArgumentException("Array must have size of " + _dbParamNames.Length, nameof(paramValues));

            // Index order must match _dbParamNames exactly; Description is always empty and
            // ObjectStatus zero, as in the SQL command.
            paramValues[0] = ObjectID;
            paramValues[1] = CollectionID;
            paramValues[2] = ((ParentObjectID != null) ? ParentObjectID.Value : (object)null);
            paramValues[3] = OwnerObjectID;
            paramValues[4] = Name;
            paramValues[5] = Name;
            paramValues[6] = Name;
            paramValues[7] = ObjectType;
            paramValues[8] = (Revision == null) ? 1 : Revision.Value;
            paramValues[9] = string.Empty;
            paramValues[10] = 0;
        }

        #endregion

        /// <summary>
        /// Gets the DbParamNames (useful to callers who don't have an instance).
        /// </summary>
        internal static string[] GetDbParamNames()
        {
            return _dbParamNames;
        }

        #region Materialize

        internal void Populate(Dictionary<long, List<DbObject>> childMap, Dictionary<long, List<DbObjectData>> objDataMap, bool? hasFixedUnits = null)
        {
            // The parameter hasFixedUnits is a trick to elevate the fixed units flag to all objects
            // lower in the hierarchy once the value for an object is known.
            if (hasFixedUnits == null)
            {
                hasFixedUnits = false;

                #region Special case code

                // Special code checks:
                //
                // Some owner object types must always have fixed units, even when the
                // flag was not stored for them; set it here for those types.
                if (ParentObjectID.GetValueOrDefault() == 0 &&
                    (ObjectType == "MeterOperationObject" || ObjectType == "KPIUtilityObject" || ObjectType == "SpreadSheetOpObject"))
                {
                    hasFixedUnits = true;
                }

                #endregion
            }

            List<DbObjectData> objData = null;
            if (objDataMap.TryGetValue(ObjectID, out objData))
            {
                Variables = objData;
                Variables.ForEach(v => v.HasFixedUnits = hasFixedUnits.Value);       // Apply fixed units value
            }

            List<DbObject> childObjs = null;
            if (childMap.TryGetValue(ObjectID, out childObjs))
            {
                // The backing field is set directly so the Parent setter does not add the child
                // again to Objects, which is replaced just below.
                childObjs.ForEach(o => o._parent = this);
                // Children are ordered by ObjectID, which by PopulateIDs is creation order within
                // one save.
                Objects = childObjs.OrderBy(o => o.ObjectID).ToList();

                // Recurse into child objects to populate all variables
                Objects.ForEach(o => o.Populate(childMap, objDataMap, hasFixedUnits));
            }
        }

        #endregion // Materialize

        #region CollectionManager

        /// <summary>
        /// Examines another <see cref="DbObject"/> and tests for "functional equivalency."
        /// </summary>
        /// <param name="other">The other <see cref="DbObject"/> to examine.</param>
        /// <returns><c>true</c> if the other object is functionally equivalent to this instance; <c>false</c> otherwise.</returns>
        public bool IsEquivalentTo(DbObject other)
        {
            // Counts are compared first so the set differences below, which ignore duplicates,
            // cannot hide an extra item.
            if (Variables.Count != other.Variables.Count)
                return false;

            if (Objects.Count != other.Objects.Count)
                return false;

            // Check if variable lists have the same attributes
            var attrList1 = Variables.Select(v => v.Attribute);
            var attrList2 = other.Variables.Select(v => v.Attribute);

            if (attrList1.Except(attrList2).Count() > 0)
                return false;
            if (attrList2.Except(attrList1).Count() > 0)
                return false;

            // Check if child object names are the same
            var objNameList1 = Objects.Select(o => o.Name);
            var objNameList2 = other.Objects.Select(o => o.Name);

            if (objNameList1.Except(objNameList2).Count() > 0)
                return false;
            if (objNameList2.Except(objNameList1).Count() > 0)
                return false;

            // Dictionary is used below to efficiently look up variables since we don't know the order they are stored in
            var otherVarData = other.Variables.ToDictionary(v => v.Attribute);

            foreach (var thisVarData in Variables)
            {
                DbObjectData otherData;
                if (!otherVarData.TryGetValue(thisVarData.Attribute, out otherData) ||
                    !thisVarData.IsEquivalentTo(otherData))
                {
                    return false;
                }
            }

            // Dictionary is used below to efficiently look up child objects since we don't know the order they are stored in
            var otherObjs = other.Objects.ToDictionary(o => Tuple.Create(o.Name, o.ObjectType));

            foreach (var thisObj in Objects)
            {
                DbObject otherObj;
                if (!otherObjs.TryGetValue(Tuple.Create(thisObj.Name, thisObj.ObjectType), out otherObj) ||
                    !thisObj.IsEquivalentTo(otherObj))
                {
                    return false;
                }
            }

            // Everything is ok, signal functional equivalence
            return true;
        }

        /// <summary>
        /// Synchronizes this instance with a new revision of itself. It does not change the ObjectIDs.
        /// </summary>
        /// <param name="newRev">The new revision of this object.</param>
        internal void SyncWith(DbObject newRev)
        {
            try
            {
                // Variables sync
                var oldVarNames = Variables.Select(v => v.Attribute).ToList();
                // Variables are matched by Attribute: ones already present are copied in place, so
                // existing instances and their IDs survive.
                var updatedVars = (newRev.Variables.Where(v => oldVarNames.Contains(v.Attribute))).ToArray();
                foreach (var updatedVar in updatedVars)
                {
                    Variables.Where(v => v.Attribute == updatedVar.Attribute).First().Copy(updatedVar);
                }

                var newVars = (newRev.Variables.Where(v => !oldVarNames.Contains(v.Attribute))).ToArray();
                // Union uses reference equality here, so only the newly found variables are
                // appended; the list is then re-sorted by Attribute.
                Variables = Variables.Union(newVars).OrderBy(v => v.Attribute).ToList();

                // Child object sync
                var oldObjNames = Objects.Select(o => o.Name).ToList();
                var updatedObjs = (newRev.Objects.Where(o => oldObjNames.Contains(o.Name))).ToArray();

                foreach (var updatedObj in updatedObjs)
                {
                    // Children are matched by Name only, so two children sharing a name with
                    // different types merge into the first match.
                    Objects.Where(o => o.Name == updatedObj.Name).First().SyncWith(updatedObj);
                }

                var newObjs = (newRev.Objects.Where(o => !oldObjNames.Contains(o.Name))).ToArray();
                // New children are appended and the list is sorted by Name, which differs from the
                // ObjectID order used by Populate.
                Objects = Objects.Union(newObjs).OrderBy(o => o.Name).ToList();
            }
            finally
            {
                // Runs in finally so the revision and ID are taken from newRev even if the merge
                // above throws part way.
                Revision = newRev.Revision;     // Always updated the revision

                ObjectID = newRev.ObjectID;     // The isn't changed unless an object is deleted from the registry

                // Update the revision numbers for child objects, but only if this is an owner.
                if (ParentObjectID == null || ParentObjectID.Value == 0)
                {
                    SyncIDs(ParentObjectID);

                    foreach (var child in Objects.Traverse(o => o.Objects))
                    {
                        child.Revision = Revision;
                    }
                }
            }
        }

        #endregion // CollectionManager

        #region Serialization

        // Text values that exceed the data store's maximum get stuffed into
        // a text blob field, which is just an attribute with the value "<blob>"
        internal void PrepareForInsert()
        {
            TextBlob = null;   // clear the DbTextBlob for a new sim 

            // ToArray snapshots the matches because setting TextBlob changes TextValue on the same
            // variables.
            foreach (var textData in (from od in Variables
                                      where od.TextValue != null && od.TextValue.Length > DbObjectData.MaxTextValueLength
                                      select od).ToArray())
            {
                // Only the first over-long value goes to the blob; later ones are cut to
                // MaxTextValueLength - 1 characters, e.g. a limit of 4000 keeps 3999.
                if (TextBlob == null)       // only one blob allowed, so don't overwrite it
                {
                    TextBlob = new DbTextBlob(textData.Attribute, textData.TextValue);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Only one long text value can be saved per object, saving truncated string instead.");
                    sb.AppendFormatLine("Object = {0}, Attribute = {1}, CollectionID = {2}",
                                    ToString(), textData.Attribute, CollectionID);
                    IAppInfo.EmitWarning(sb.ToString());

                    // Truncate the string so the long serialized string is stored
                    textData.TextValue = textData.TextValue.Substring(0, DbObjectData.MaxTextValueLength - 1);
                }
            }
        }

        // Text blobs are stored in another table.
        // .. Sets the TextBlob's object and collection ID's automatically
        internal DbTextBlob TextBlob
        {
            get { return _textBlob; }
            set
            {
                // A blob is accepted only if a variable with its Name exists; otherwise the
                // assignment leaves the current blob unchanged.
                if (value != null)
                {
                    var existingVar = Variables.Where(od => od.Attribute == value.Name).FirstOrDefault();
                    if (existingVar != null)
                    {
                        // If the variable already holds the marker, the blob text is written back
                        // into it and the blob itself is not stored.
                        if (existingVar.TextValue == DbTextBlob.TextBlobMarker)     // overwrite placeholder value
                        {
                            existingVar.TextValue = value.TextValue;
                        }
                        else
                        {
                            // The variable keeps only the marker, and the blob takes this object's
                            // IDs so it can be found again by ObjectID.
                            existingVar.TextValue = DbTextBlob.TextBlobMarker;
                            _textBlob = value;
                            _textBlob.CollectionID = this.CollectionID;
                            _textBlob.BlobID = this.ObjectID;
                        }
                    }
                }
                else
                {
                    ClearTextBlob();
                }
            }
        }

        /// <summary>
        /// Restores the full text into the variable only if it still holds the marker, then drops
        /// the blob.
        /// </summary>
        private void ClearTextBlob()
        {
            if (_textBlob != null)
            {
                var existingVar = Variables.Where(od => od.Attribute == _textBlob.Name).FirstOrDefault();
                if (existingVar != null)
                {
                    if (existingVar.TextValue == DbTextBlob.TextBlobMarker)     // overwrite placeholder value
                    {
                        existingVar.TextValue = _textBlob.TextValue;
                    }
                }
                _textBlob = null;
            }
        }

        #endregion  // Serialization

        internal static DbObject RandomOwner(Dictionary<string, string> unitsMap)
        {
            var owner = new DbObject();

            string objType;
            owner.Name = StorageRandomizer.NextOwnerObject(out objType);
            owner.ObjectType = objType;

            // Depth of one to three extra levels, each level lowering maxHierarchyDepth until zero
            // stops recursion.
            var maxHierarchyDepth = Randomizer.NextInt(1, 4);
            owner.PopulateRandom(unitsMap, maxHierarchyDepth);

            return owner;
        }

        private static DbObject RandomSubObject(Dictionary<string, string> unitsMap, int maxHierarchyDepth)
        {
            var child = new DbObject();

            string objType;
            child.Name = StorageRandomizer.NextSubObject(out objType);
            child.ObjectType = objType;

            child.PopulateRandom(unitsMap, maxHierarchyDepth);

            return child;
        }

        private void PopulateRandom(Dictionary<string, string> unitsMap, int maxHierarchyDepth)
        {
            // Random variables
            var numVars = Randomizer.NextInt(3, 20);
            for (int i = 0; i < numVars; i++)
            {
                var dbObjData = DbObjectData.Random(unitsMap);

                // Redraws until the attribute is unique; Counter is stepped back so the discarded
                // draw does not advance the sequence.
                while (Variables.Any(od => od.Attribute == dbObjData.Attribute))   // avoid duplicates
                {
                    DbObjectData.Counter--;
                    dbObjData = DbObjectData.Random(unitsMap);
                }
                Variables.Add(dbObjData);
            }

            if (maxHierarchyDepth == 0)
                return;
            else
                maxHierarchyDepth--;

            // Random sub objects
            var numObjs = Randomizer.NextInt(0, 10);
            for (int i = 0; i < numObjs; i++)
                Objects.Add(DbObject.RandomSubObject(unitsMap, maxHierarchyDepth));
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="DbObject"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="DbObject"/> or constituent objects.</returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(ObjectType))
            {
                return Name + " (<unknown>)";
            }
            else if (Revision > 1)
            {
                return Name + " (" + ObjectType + ", Revision " + Revision + ")";
            }
            else
            {
                return Name + " (" + ObjectType + ")";
            }
        }
    }
}
