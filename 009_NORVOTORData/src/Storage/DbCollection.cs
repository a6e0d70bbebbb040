namespace NORVOTOR.Data.Storage
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using NORVOTOR.Data.Display;
    using NORVOTOR.Utilities;

    #endregion Using Directives

    /// <summary>
    /// Represents a complete collection of<see cref="DbObject">DbObjects</see> and
    /// <see cref="DbCollectionData">DbCollectionData</see> that has been stored
    /// in the database.
    /// </summary>
    public class DbCollection : IBulkInsertable
    {
        #region Public Properties

        /// <summary>
        /// The integer value used to uniquely identify the <see cref="DbCollection"/>
        /// in the database.
        /// </summary>
        public long CollectionID { get; internal set; }

        /// <summary>
        /// Gets or sets the ID of the parent collection of which this is a mutation.
        /// </summary>
        public Int64? ParentCollectionID { get; set; }

        /// <summary>
        /// Gets the name given to the <see cref="DbCollection"/>.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Gets a string that identifies the type of collection.
        /// </summary>
        public String CollectionType { get; set; }

        /// <summary>
        /// Gets a string description of the <see cref="DbCollection"/>.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets the name of the person or entity that created or modified this
        /// <see cref="DbObject"/>.
        /// </summary>
        public String Author { get; set; }

        /// <summary>
        /// Gets the <see cref="DbCollection"/> revision number that uniquely identifies this version of
        /// the collection. For every commit to the repository, one repository "blob" and one repository
        /// "tree" data record are created. The repository tree data record will have its revision integer
        /// determined by the number of times the particular "collection name" has been committed to the
        /// repository. The tree data record is tied to the blob data record through the "blob SHA" and
        /// the "blob name" (*not the same as the git-defined "name"). With the collection name being itself
        /// being a unique identifier, the tree and blob data record, and the collection being revisioned,
        /// come together to represent an individual version
        /// </summary>
        public int Revision { get; internal set; }

        /// <summary>
        /// Gets the name of the program under which the data was created.
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// Gets an integer that identifies the particular version and build
        /// of the program under which the data was saved.
        /// </summary>
        public int BuildSavedBy { get; set; }

        /// <summary>
        /// Gets a date/time indicating when the data was created.
        /// </summary>
        public DateTime? SampleDate { get; set; }

        /// <summary>
        /// Gets the <see cref="DbCollectionData"/> list that is part of the <see cref="DbCollection"/>.
        /// </summary>
        public List<DbCollectionData> CollectionData { get; private set; }

        /// <summary>
        /// Gets the list of <see cref="DbObject"/>s that make up the <see cref="DbCollection"/>.
        /// </summary>
        public List<DbObject> Objects { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbBlob"/> that is stored with the <see cref="DbCollection"/>
        /// (if present).
        /// </summary>
        public DbBlob Blob { get; set; }

        /// <summary>
        /// Gets the database connection which the collection and its objects are currently
        /// either read from or stored in.
        /// </summary>
        /// <value>
        /// The <see cref="PSDbConnection" /> being used by the <see cref="DbCollection" />.
        /// </value>
        public PSDbConnection Connection { get; internal set; }
        #endregion

        #region Private Properties
        private bool InPlaceUpdateRepository { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="DbCollection"/> object.
        /// </summary>
        public DbCollection()
        {
            CollectionID = -1;
            ParentCollectionID = null;
            BuildSavedBy = -1;
            CollectionData = new List<DbCollectionData>();
            Objects = new List<DbObject>();
        }

        /// <summary>
        /// Initializes a new <see cref="DbCollection"/> object on a given connection.
        /// </summary>
        /// <param name="dbCxn">The <see cref="PSDbConnection"/> that the collection should
        /// be associated with.</param>
        public DbCollection(PSDbConnection dbCxn) : this() { Connection = dbCxn; }

        /// <summary>
        /// Reads the stored collection with the given ID: its header, data, objects with their
        /// variables, and its own blob (BlobID 0).
        /// </summary>
        /// <exception cref="CollectionNotFoundException">No collection has that ID.</exception>
        public DbCollection(PSDbConnection dbCxn, long collectionID) : this(dbCxn)
        {
            var row = dbCxn.Execute("SELECT * FROM PetroSIM_Collections WHERE CollectionID = {0}", collectionID).GetDataTable().AsEnumerable().FirstOrDefault();
            if (row == null)
                throw new CollectionNotFoundException(collectionID);

            CollectionID = collectionID;
            ParentCollectionID = row.GetValueOrDefault<long?>("ParentCollectionID");
            Name = row.Field<string>("Name");
            Revision = row.GetValueOrDefault<int>("Revision");
            CollectionType = row.Field<string>("CollectionType");
            Description = row.Field<string>("Description");
            Origin = row.Field<string>("BuildType");
            Author = row.Field<string>("Author");
            int buildNumber;
            BuildSavedBy = int.TryParse(row.GetValueOrDefault<string>("BuildNumber"), out buildNumber) ? buildNumber : -1;
            var sampleDate = row.GetValueOrDefault<string>("SampleDate").TryGetDate(System.Globalization.DateTimeStyles.AssumeUniversal);
            SampleDate = sampleDate.HasValue ? sampleDate.Value.ToLocalTime() : (DateTime?)null;

            foreach (DataRow dataRow in dbCxn.Execute("SELECT * FROM PetroSIM_CollectionData WHERE CollectionID = {0}", collectionID).GetDataTable().Rows)
            {
                AttributeStatus status;
                Enum.TryParse(dataRow.GetValueOrDefault<string>("AttributeStatus"), out status);
                CollectionData.Add(new DbCollectionData
                {
                    CollectionID = collectionID,
                    Attribute = dataRow.Field<string>("Attribute"),
                    AttributeType = dataRow.Field<string>("AttributeType"),
                    Value = dataRow.GetValueOrDefault<double?>("AttributeValue"),
                    TextValue = dataRow.Field<string>("AttributeTextValue"),
                    Units = dataRow.Field<string>("AttributeUOM"),
                    Status = status
                });
            }

            Objects = DbObject.Populate(dbCxn, "SELECT * FROM PetroSIM_Objects WHERE CollectionID = {0}",
                "SELECT * FROM PetroSIM_ObjectData WHERE CollectionID = {0}", new DbObject[0], collectionID)
                .OrderBy(o => o.ObjectID).ToList();

            var blobRow = dbCxn.Execute("SELECT * FROM PetroSIM_BLOB WHERE BLOBID = 0 AND CollectionID = {0}", collectionID).GetDataTable().AsEnumerable().FirstOrDefault();
            if (blobRow != null)
                Blob = new DbBlob(blobRow.Field<string>("BLOBName"), blobRow.Field<string>("BLOBType"), blobRow.Field<byte[]>("TheBLOB")) { CollectionID = collectionID, BlobID = 0 };
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Save the <see cref="DbCollection"/> to a database connection.
        /// </summary>
        /// <param name="dbCxn">The <see cref="PSDbConnection"/> to save this <see cref="DbCollection"/>
        /// to.</param>
        /// <param name="method">The <see cref="StorageMethod"/> to use to save to the database.</param>
        /// <returns><b>true</b> if the save is successful, <b>false</b> if it is not.</returns>
        internal bool SaveTo(PSDbConnection dbCxn, StorageMethod method)
        {
            // IDs are reserved up front for the whole tree. A failed reservation aborts before
            // anything is written.
            IDManager idMgr = new IDManager(dbCxn);
            if (!idMgr.ReserveIDsFor(this, method)) { return false; }

            // Mitigate DELETEs (careful that a new CollectionID will be needed...).
            // DELETE / mitigation step must be done before getting ready for BulkInsert -- because
            // some database systems don't play well when you try to reset a table
            // after you have switched into BulkInsert mode.
            if (StorageMethod.UpdateInPlace == method)
            {
                // -1 means no holding collection exists, so the rows of this collection are
                // deleted outright instead of being moved aside.
                long mitigateVersion = -1;
                if (!dbCxn.DeletesCollectionsImmediately)
                {
                    // The holding collection is saved as its own new collection. That reserves a
                    // fresh CollectionID that the replaced rows can be reassigned to.
                    // InPlaceUpdateRepository marks it so its status is later written as 3 rather
                    // than 2.
                    DbCollection dbDel = new DbCollection
                        { Name = "DELETE", ParentCollectionID = 0, CollectionType = CollectionType, Description = "Obsolete data from in-place update", InPlaceUpdateRepository = true };
                    // If saving the holding collection fails, mitigateVersion stays -1 and the
                    // rows are deleted rather than kept.
                    if (dbDel.SaveTo(dbCxn, StorageMethod.NewCollection)) { mitigateVersion = dbDel.CollectionID; }
                }

                // This transaction commits before the bulk insert begins, so the removal or
                // reassignment persists even if a later insert fails.
                using (DbTransaction dbTrans = dbCxn.BeginTransaction())
                using (DbCommand dbCmd = dbCxn.NewDbCommand(dbTrans))
                {
                    String updateCmdBase = null;
                    // With a holding collection, rows are re-pointed to its ID. Without one, they
                    // are deleted. Both commands share the same parameters and differ only in the
                    // statement.
                    if (mitigateVersion != -1)
                    {
                        DbParameter deletedCollectionIDParam = dbCxn.NewDbParameter("DeletedCollectionID", DbType.Int64, mitigateVersion);
                        dbCmd.Parameters.Add(deletedCollectionIDParam);
                        DbParameter collectionIDParam = dbCxn.NewDbParameter("CollectionID", DbType.Int64, CollectionID);
                        dbCmd.Parameters.Add(collectionIDParam);
                        updateCmdBase = String.Format("UPDATE {{0}} SET CollectionID = {0} WHERE CollectionID = {1}", dbCxn.GetParameterValueId(deletedCollectionIDParam), dbCxn.GetParameterValueId(collectionIDParam));
                    }
                    else
                    {
                        DbParameter collectionIDParam = dbCxn.NewDbParameter("CollectionID", DbType.Int64, CollectionID);
                        dbCmd.Parameters.Add(collectionIDParam);
                        updateCmdBase = String.Format("DELETE FROM {{0}} WHERE CollectionID = {0}", dbCxn.GetParameterValueId(collectionIDParam));
                    }

                    // Every child table keyed by CollectionID is cleared or moved before the new
                    // rows for the same CollectionID are inserted.
                    foreach (string tn in new string[]{ "PetroSIM_ObjectData", "PetroSIM_Objects", "PetroSIM_CollectionData", "PetroSIM_BLOB", "PetroSIM_PFD" })
                    {
                        // Table names are formatted into a command whose placeholder was escaped
                        // as {{0}}. That leaves the CollectionID parameter markers already
                        // substituted, so only the table name is filled here. Only the fixed table
                        // names listed above ever reach this format call.
                        string deleteCmd_tn = String.Format(updateCmdBase, tn); // same effect as "updateCmdBase.Replace("{0}", tn)" but slightly different semantics
                        dbCmd.CommandText = deleteCmd_tn;
                        dbCmd.ExecuteNonQuery();
                    }

                    dbTrans.Commit();
                }
            }

            // Crawl the collection and all objects:
            DbObject[] allObjects = Objects.Traverse(o => o.Objects).ToArray();
            // This flattens every nested object so that each object and each data row is inserted
            // once, in a flat list.
            DbObjectData[] allData = allObjects.SelectMany(o => o.Variables).ToArray();

            // Obtain all standard objects
            Boolean linkedObjects = StorageMethod.UpdateLinkedObjects == method || StorageMethod.UpdateInPlace == method;
            // Linked-object and in-place saves reuse the existing collection row, so standard
            // conditions are added only for a new collection. Even then they are added only when
            // the collection has data at all.
            if (!linkedObjects)
            {
                if (CollectionData.Count > 0 || allData.Length > 0)
                {
                    AddStdCond();
                }
            }            

            // Populate all of the ID fields
            PopulateIDs(idMgr);

            // Get ready for insert:
            foreach (DbObject dbObj in allObjects) { dbObj.PrepareForInsert(); }

            // Both branches insert in the same order: the collection row, then its data, then
            // objects, then object data. The collection row is skipped when linked objects are
            // saved, because that row already exists.
            if (CollectionStorage.UseParameterizedInsert)
            {
                // Insert with single parameterized command
                using (DbBulkInsert dbIns = new DbBulkInsert(dbCxn))
                {    
                    if (!linkedObjects) { this.Insert(dbIns); }
                    CollectionData.InsertAll(dbIns);
                    allObjects.InsertAll(dbIns);
                    allData.InsertAll(dbIns);
                }
            }
            else
            {      
                // Insert one command at a time
                using (DbTransaction dbTrans = dbCxn.BeginTransaction())
                using (DbCommand dbCmd = dbCxn.NewDbCommand(dbTrans))
                {
                    if (!linkedObjects)
                    {
                        dbCmd.CommandText = this.GetSQLInsertCommand(dbCxn);
                        dbCmd.ExecuteNonQuery();
                    }

                    foreach (DbCollectionData dbCollData in CollectionData)
                    {
                        dbCmd.CommandText = dbCollData.GetSQLInsertCommand(dbCxn);
                        dbCmd.ExecuteNonQuery();
                    }

                    foreach (DbObject dbObj in allObjects)
                    {
                        dbCmd.CommandText = dbObj.GetSQLInsertCommand(dbCxn);
                        dbCmd.ExecuteNonQuery();
                    }

                    foreach (DbObjectData dbObjData in allData)
                    {
                        dbCmd.CommandText = dbObjData.GetSQLInsertCommand(dbCxn);
                        dbCmd.ExecuteNonQuery();
                    }

                    dbTrans.Commit();
                }
            }

            if (Blob != null)
            {
                // The collection-level blob is stored with BlobID 0. Object text blobs use their
                // own BlobID.
                dbCxn.AddBLOB(CollectionID, 0, Blob.Type, Blob.Name, Blob.BinaryData, true);
            }

            foreach (DbTextBlob dbtb in allObjects.Where(o => o.TextBlob != null).Select(o => o.TextBlob).ToArray())
            {
                dbCxn.AddBLOB(CollectionID, dbtb.BlobID, dbtb.Type, dbtb.Name, dbtb.BinaryData, true);
            }

            // Linked saves only refresh the author and timestamp on the existing row. Other saves
            // set the final status, replacing the -1 written at insert.
            if (linkedObjects)
            {
                using (DbCommand dbCmd = dbCxn.NewDbCommand(String.Empty))
                {
                    DbParameter authorParam = dbCxn.NewDbParameter("Author", DbType.String, Environment.UserName);
                    dbCmd.Parameters.Add(authorParam);
                    DbParameter genDateParam = dbCxn.NewDbParameter("GenerationDate", DbType.String, DateFunctions.GetODBCCanonical(DateTime.UtcNow));
                    dbCmd.Parameters.Add(genDateParam);
                    DbParameter collIDParam = dbCxn.NewDbParameter("CollectionID", DbType.Int64, CollectionID);
                    dbCmd.Parameters.Add(collIDParam);
                    string updateCmd = String.Format("UPDATE PetroSIM_Collections SET Author = {0}, GenerationDate = {1} WHERE CollectionID = {2}", 
                        dbCxn.GetParameterValueId(authorParam), dbCxn.GetParameterValueId(genDateParam), dbCxn.GetParameterValueId(collIDParam));
                    dbCmd.CommandText = updateCmd;
                    dbCmd.ExecuteNonQuery();
                }
            }
            else
            {
                using (DbCommand dbCmd = dbCxn.NewDbCommand(String.Empty))
                {
                    int colStatus = 0; //for normal
                    // A collection named DELETE gets status 2, or 3 when it was created as the
                    // in-place holding collection. Every other collection gets 0.
                    if (this.Name == "DELETE") 
                        colStatus = InPlaceUpdateRepository ? 3 /*fake delete*/ : 2 /*real delete*/;
                    DbParameter colStatusParam = dbCxn.NewDbParameter("CollectionStatus", DbType.Int32, (int)colStatus);
                    dbCmd.Parameters.Add(colStatusParam);
                    DbParameter collIDParam = dbCxn.NewDbParameter("CollectionID", DbType.Int64,
                        CollectionID);

                    dbCmd.Parameters.Add(collIDParam);
                    string updateCmd = String.Format("UPDATE PetroSIM_Collections SET CollectionStatus = {0} WHERE CollectionID = {1}",
                        dbCxn.GetParameterValueId(colStatusParam), dbCxn.GetParameterValueId(collIDParam));
                    dbCmd.CommandText = updateCmd;
                    dbCmd.ExecuteNonQuery();
                }
            }
            // The connection is recorded only after every step has succeeded.
            Connection = dbCxn;
            return true;
        }

        /// <summary>
        /// Populate all of the ID fields within a collection.
        /// </summary>
        /// <param name="idMgr">An <see cref="IDManager"/> to use to obtain unique IDs for the various
        /// components of the collection.</param>
        internal void PopulateIDs(IDManager idMgr)
        {
            // The collection ID is taken from the manager before its data rows copy
            // idMgr.CollectionID, so they depend on this call happening first.
            CollectionID = idMgr.NextCollectionID();
            foreach (DbCollectionData dbcd in CollectionData) { dbcd.CollectionID = idMgr.CollectionID; }
            // Top-level objects get a null parent and 0 as the starting value. Nested objects are
            // handled inside DbObject.PopulateIDs.
            foreach (DbObject dbo in Objects) { dbo.PopulateIDs(idMgr, null, 0); }
        }

        /// <summary>
        /// Insert a single object into an existing collection.
        /// </summary>
        /// <param name="dbObject">The <see cref="DbObject"/> to insert.</param>
        /// <returns><b>true</b> if the insert succeeded, <b>false</b> if it did not.</returns>
        public bool InsertObject(DbObject dbObject)
        {
            // Don't allow inserts of matching names AND types.
            // It is valid to save a struct under the same name as a stream or tormat, since those object
            // names are treated as case-insensitive in PetroSIM.
            // Tray and condenser designs can share the same name.
            // Existing code that calls this particular method may not check against subtypes of process unit,
            // but there are wrinkles with the current object structure that must be considered in implementing that.
            if (Objects.Any(o => o.Name == dbObject.Name && o.ObjectType == dbObject.ObjectType))
            {
                // A duplicate is detected only among top-level objects by exact, case-sensitive
                // name plus type. Nested objects are not checked.
                throw new InvalidOperationException(dbObject.Name + " (" + dbObject.ObjectType + ") already exists.");
            }

            // Set collection ID
            dbObject.CollectionID = CollectionID;

            // Insert the object
            ObjectStorage.InsertObject(Connection, dbObject);

            // A null or 0 parent means a top-level object. Otherwise it is attached under the
            // matching parent anywhere in the tree.
            if (dbObject.ParentObjectID == null || dbObject.ParentObjectID.Value == 0) 
            {
                Objects.Add(dbObject);
            }
            else
            {
                DbObject parent = Objects.Traverse(obj => obj.Objects).Where(obj => obj.ObjectID == dbObject.ParentObjectID).FirstOrDefault();
                // If no parent with that ID is loaded, the object is still stored in the database
                // but is not added to this in-memory tree.
                if (parent != null)
                {
                    parent.Objects.Add(dbObject);
                }
            }

            return true;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the SQL insert command.
        /// </summary>
        /// <param name="targetCxn">The target cxn.</param>
        /// <returns>System.String.</returns>
        internal string GetSQLInsertCommand(PSDbConnection targetCxn)
        {
            SetAuthor();
            // Values pass through Queries.GetSQLParameter, but the IDs and revision are inserted
            // unquoted. An unset build number (-1) or a null SampleDate is stored as an empty
            // string. CollectionStatus is always inserted as -1 and updated after
            // the save.
            return String.Format(insertCmd,
                CollectionID,
                ParentCollectionID ?? 0,
                Queries.GetSQLParameter(Name),
                Revision,
                Queries.GetSQLParameter(CollectionType),
                Queries.GetSQLParameter(Description),
                Queries.GetSQLParameter(Origin),
                Queries.GetSQLParameter(Author),
                Queries.GetSQLParameter(DateFunctions.GetODBCCanonical(DateTime.UtcNow)),
                Queries.GetSQLParameter(BuildSavedBy != -1 ? BuildSavedBy.ToString() : String.Empty),
                Queries.GetSQLParameter(SampleDate != null ? DateFunctions.GetODBCCanonical(((DateTime)SampleDate).ToUniversalTime()) : String.Empty)
            );
        }

        #region ToString

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override String ToString()
        {
            if (String.IsNullOrEmpty(CollectionType))
            {
                return Name + " (<unknown>)";
            }
            else
            {
                return Name + " (" + CollectionType + ")";
            }
        }
        #endregion

        #region IBulkInsertable Properties and Methods

        /// <summary>
        /// Gets the name of the database table to perform the bulk insert on.
        /// </summary>
        public string DbTableName
        {
            get
            {
                return "PetroSIM_Collections";
            }
        }

        /// <summary>
        /// The twelve columns here must stay in the same order as _dbParamNames, _dbParamTypes and
        /// the indices filled by CollectionDbParamValues.
        /// </summary>
        private static string insertCmd = "INSERT INTO PetroSIM_Collections(CollectionID, ParentCollectionID, Name, Revision, " + Environment.NewLine +
            "    CollectionType, Description, BuildType, Author, GenerationDate, BuildNumber, " + Environment.NewLine +
            "    SampleDate, CollectionStatus)" + Environment.NewLine +
            "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, -1)";
        private static string[] _dbParamNames = new string[]
        {
            "CollectionID",
            "ParentCollectionID",
            "Name",
            "Revision",
            "CollectionType",
            "Description",
            "BuildType",
            "Author",
            "GenerationDate",
            "BuildNumber",
            "SampleDate",
            "CollectionStatus"
        };


        /// <summary>
        /// Gets the database parameter names.
        /// </summary>
        public string[] DbParamNames
        {
            get
            {
                return _dbParamNames;
            }
        }

        private static DbType[] _dbParamTypes = new DbType[]
        {
            DbType.Int64,
            DbType.Int64,
            DbType.String,
            DbType.Int32,
            DbType.String,
            DbType.String,
            DbType.String,
            DbType.String,
            DbType.String,
            DbType.String,
            DbType.String,
            DbType.Int32
        };

        /// <summary>
        /// Gets a list of the database parameter data types.
        /// </summary>
        public DbType[] DbParamTypes
        {
            get
            {
                return _dbParamTypes;
            }
        }

        /// <summary>
        /// Collects the database parameter values in the required format.
        /// </summary>
        /// <param name="paramValues">List where the database parameter values should be stored.</param>
        public void CollectDbParamValues(object[] paramValues, UnitSet unitSet)
        {
            if (_dbParamNames.Length != _dbParamTypes.Length)
                throw new InvalidOperationException("DbParamNames array does not have same length as DbParamTypes array.");
            // The caller supplies an array sized to the parameter count, which is 12.
            if (paramValues == null || paramValues.Length != _dbParamNames.Length)
                throw new ArgumentException("Array must have size of " + _dbParamNames.Length, "paramValues");

            SetAuthor();
            paramValues[0] = CollectionID;
            paramValues[1] = ParentCollectionID;
            // Strings are truncated to column widths, for example 150 characters for Name and 50
            // for CollectionType. Null becomes an empty string. Author is left as is because
            // SetAuthor has already made it non-null.
            paramValues[2] = StringFunctions.Left(Name, 150, true) ?? String.Empty;
            paramValues[3] = Revision;
            paramValues[4] = StringFunctions.Left(CollectionType, 50, true) ?? String.Empty;
            paramValues[5] = StringFunctions.Left(Description, 255, true) ?? String.Empty;
            paramValues[6] = StringFunctions.Left(Origin, 50, true) ?? String.Empty;
            paramValues[7] = StringFunctions.Left(Author, 50, true);
            paramValues[8] = StringFunctions.Left(DateFunctions.GetODBCCanonical(DateTime.UtcNow), 50, true) ?? String.Empty;
            paramValues[9] = BuildSavedBy != -1 ? BuildSavedBy.ToString() : String.Empty;
            paramValues[10] = SampleDate != null ? StringFunctions.Left(DateFunctions.GetODBCCanonical(((DateTime)SampleDate).ToUniversalTime()), 50, true) : String.Empty;
            // The status starts at -1, as in insertCmd, until the final UPDATE in SaveTo sets it.
            paramValues[11] = -1;
        }

        #endregion

        /// <summary>
        /// This falls back to the current Windows user name. The null check then guarantees that
        /// Author is never null even if that name is unavailable.
        /// </summary>
        private void SetAuthor()
        {
            if (String.IsNullOrEmpty(Author))
            {
                Author = Environment.UserName;
            }
            if (Author == null)
            {
                Author = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Returns a header copy of this collection whose objects are those in other that are new
        /// or changed, compared only at the top level by name and type. Objects present here but missing
        /// from other are not included.
        /// </summary>
        internal DbCollection CollectDifferences(DbCollection other)
        {
            DbCollection diff = new DbCollection
            {
                CollectionID = this.CollectionID,
                ParentCollectionID = this.ParentCollectionID,
                Name = this.Name,
                CollectionType = this.CollectionType,
                Description = this.Description,
                Revision = this.Revision,
                Origin = this.Origin,
                BuildSavedBy = this.BuildSavedBy,
                SampleDate = this.SampleDate
            };

            // This is deferred, so Contains re-enumerates this.Objects for each lookup.
            var origNames = this.Objects.Select(o => Tuple.Create(o.Name, o.ObjectType));

            // Add the objects that have modifications
            List<DbObject> objs = new List<DbObject>();
            // Objects are matched by name and type, so two top-level objects may share a name when
            // their types differ.
            var otherNames = other.Objects.Where(o => origNames.Contains(Tuple.Create(o.Name, o.ObjectType))).ToDictionary(o => Tuple.Create(o.Name, o.ObjectType));
            foreach (var obj in this.Objects)
            {
                DbObject dbObj;
                if (otherNames.TryGetValue(Tuple.Create(obj.Name, obj.ObjectType), out dbObj) && !obj.IsEquivalentTo(dbObj))
                    objs.Add(dbObj);
            }

            // and the new objects....
            var newObjs = other.Objects.Where(o => !origNames.Contains(Tuple.Create(o.Name, o.ObjectType))).ToArray();
            // Union removes duplicates by reference before sorting by name.
            diff.Objects = objs.Union(newObjs).OrderBy(o => o.Name).ToList();

            return diff;
        }

        #region Static

        /// <summary>
        /// Builds test data that has standard conditions, 1 to 4 collection data rows with unique
        /// attributes, and 10 to 29 objects, assuming NextInt treats its upper bound as exclusive.
        /// </summary>
        internal static DbCollection Random(Dictionary<string, string> unitsMap)
        {
            DbCollection coll = new DbCollection
                {
                    Name = "Test Collection",
                    CollectionType = "Test Collection Type",
                    Description = "Just doing some testing...",
                    Origin = (IAppInfo.RegisteredAppName + " " + IAppInfo.RegisteredVersionString).Trim(),
                    BuildSavedBy = NORVOTOR.Utilities.Numerics.Randomizer.NextInt(100, 500),
                    SampleDate = DateTime.UtcNow
                };

            // Add in StdCond
            coll.AddStdCond();

            // Collection Data for the rest.
            int cnt = NORVOTOR.Utilities.Numerics.Randomizer.NextInt(1, 5);
            for (int i = 0; i < cnt; i++)
            {
                DbCollectionData dbCollData = DbCollectionData.Random(unitsMap);
                // This redraws until the attribute is unused. It would loop forever if the
                // generator could not yield enough distinct attributes.
                while (coll.CollectionData.Any(cd => cd.Attribute == dbCollData.Attribute))
                {
                    dbCollData = DbCollectionData.Random(unitsMap);
                }
                coll.CollectionData.Add(dbCollData);

            };

            // Objects
            cnt = NORVOTOR.Utilities.Numerics.Randomizer.NextInt(10, 30);
            for (int i = 0; i < cnt; i++)
            {
                coll.Objects.Add(DbObject.RandomOwner(unitsMap));
            }

            return coll;
        }

        /// <summary>
        /// Adds each reference condition only when its attribute is missing, so existing values are
        /// kept and repeated calls add no duplicates.
        /// </summary>
        public void AddStdCond()
        {
            // Density of Air (kg/m3)
            if (!CollectionData.Any(cd => cd.Attribute == "RefDensityOfAir"))
            {
                DbCollectionData cd = new DbCollectionData
                {
                    Attribute = "RefDensityOfAir",
                    AttributeType = "Value",
                    Value = 1.225,
                    Status = AttributeStatus.Specified
                };
                CollectionData.Add(cd);
            }

            // Density of H2O (kg/m3)
            if (!CollectionData.Any(cd => cd.Attribute == "RefDensityOfH2O"))
            {
                DbCollectionData cd = new DbCollectionData
                {
                    Attribute = "RefDensityOfH2O",
                    AttributeType = "Value",
                    Value = 997.9879,
                    Status = AttributeStatus.Specified
                };
                CollectionData.Add(cd);
            }

            // Temperature of H2O (K)
            if (!CollectionData.Any(cd => cd.Attribute == "RefTempOfH2O"))
            {
                // 60 °F is converted to the internal temperature unit. The standard temperature
                // below uses the same value.
                DbCollectionData cd = new DbCollectionData
                {
                    Attribute = "RefTempOfH2O",
                    AttributeType = "Value",
                    Value = PropertyTypes.Temperature.DisplayToInternal(60, "F"),
                    Status = AttributeStatus.Specified
                };
                CollectionData.Add(cd);
            }

            // Standard Pressure
            if (!CollectionData.Any(cd => cd.Attribute == "StandardPressure"))
            {
                // 1 atm is converted to the internal pressure unit.
                DbCollectionData cd = new DbCollectionData
                {
                    Attribute = "StandardPressure",
                    AttributeType = "Value",
                    Value = PropertyTypes.Pressure.DisplayToInternal(1, "atm"),
                    Status = AttributeStatus.Specified
                }; ;
                CollectionData.Add(cd);
            }

            // Standard Temperature
            if (!CollectionData.Any(cd => cd.Attribute == "StandardTemperature"))
            {
                DbCollectionData cd = new DbCollectionData
                {
                    Attribute = "StandardTemperature",
                    AttributeType = "Value",
                    Value = PropertyTypes.Temperature.DisplayToInternal(60, "F"),
                    Status = AttributeStatus.Specified
                };
                CollectionData.Add(cd);
            }
        }
        #endregion

    }
}
