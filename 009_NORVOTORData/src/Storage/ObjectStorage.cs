/*
 * Inserts a new DbObject, with all its nested child objects and their attribute records, into the
 * database. InsertObject first checks the connection and the required fields. It then runs one
 * query that both confirms the collection exists and detects an existing object with the same name
 * and type under the same parent. Only after that does it reserve IDs, assign them across the
 * object tree and write every insert inside one transaction.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Linq;
using System.Text;
using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Numerics;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Storage
{
    public static class ObjectStorage
    {
        /// <summary>
        /// Inserts a new DbObject into the database
        /// </summary>
        /// <param name="dbCxn"></param>
        /// <param name="dbObject"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown if Name and ObjectType are not set,
        /// CollectionID is not set or ParentObjectID is not positive, or
        /// there is already an object in the collection with same ParentObjectID, 
        /// Type and ObjectName.
        /// </exception>
        public static bool InsertObject(this PSDbConnection dbCxn, DbObject dbObject)
        {
            if (PSDbConnection.IsNullOrInvalid(dbCxn)) {
                throw new InvalidOperationException("Valid database connection must be specified."); 
            }
            if (string.IsNullOrEmpty(dbObject.Name) || string.IsNullOrEmpty(dbObject.ObjectType)) {
                throw new InvalidOperationException("Name and ObjectType must be specified.");
            }
            if (dbObject.CollectionID <= 0 || dbObject.ParentObjectID <= 0) {
                throw new InvalidOperationException("CollectionID and ParentObjectID must be specified.");
            }
            var cmd = new StringBuilder();
            // The outer CASE folds two answers into one number: a positive CollectionID means no
            // object matched on parent, name and type, a negative one means a match exists, and no
            // row at all means the collection is missing.
            cmd.AppendLine("SELECT CASE WHEN Name IS NULL THEN ID ELSE -ID END AS ID FROM");
            cmd.AppendLine("(");
            cmd.AppendLine("SELECT c.CollectionID AS ID, o.ObjectName AS Name");
            cmd.AppendLine("FROM PetroSIM_Collections c");
            cmd.AppendLine("   LEFT OUTER JOIN PetroSIM_Objects o ON c.CollectionID = o.CollectionID");
            cmd.AppendFormatLine("      AND o.ParentObject = {0}", dbObject.ParentObjectID);
            // Single quotes are doubled so that names containing apostrophes stay inside the SQL
            // string literal.
            cmd.AppendFormatLine("      AND o.ObjectName = '{0}' AND o.Type = '{1}'", dbObject.Name.Replace("'", "''"), dbObject.ObjectType.Replace("'", "''"));
            cmd.AppendFormatLine("WHERE c.CollectionID = {0}", dbObject.CollectionID);
            cmd.AppendLine(") Screen");
            long? check = dbCxn.ExecuteScalar<long?>(cmd.ToString());
            if (check == null) { throw new InvalidOperationException("No collection exists with ID = " + dbObject.CollectionID); }
            if (check <= 0) { throw new InvalidOperationException(string.Format("An object with ObjectName = '{0}' and Type = '{1}' already exists.", dbObject.Name, dbObject.ObjectType)); }

            // IDs are reserved only after the checks pass, and PopulateIDs receives the parent and
            // owner IDs before any insert text is built; a null OwnerObjectID is passed as 0.
            IDManager idManager = new IDManager(dbCxn);
            if (!idManager.ReserveIDsFor(dbObject)) {
                throw new InvalidOperationException("Unable to reserve ObjectIDs on database.");
            }
            dbObject.PopulateIDs(idManager, dbObject.ParentObjectID, dbObject.OwnerObjectID ?? 0);
            using (var transaction = dbCxn.BeginTransaction())
            {
                using (var command = dbCxn.NewDbCommand(transaction))
                {
                    // The root comes first and Traverse adds the nested objects, while Union drops
                    // repeats under DbObject's equality; all objects are inserted before any data
                    // record.
                    var dbObjects = new DbObject[] { dbObject }.Union(dbObject.Objects.Traverse((DbObject o) => { return o.Objects; })).ToArray();
                    foreach (DbObject dbObj in dbObjects) {
                        command.CommandText = dbObj.GetSQLInsertCommand(dbCxn);
                        command.ExecuteNonQuery();
                    }
                    var dbObjectData = dbObjects.SelectMany((DbObject o) => { return o.Variables; }).ToArray();
                    foreach (DbObjectData variable in dbObjectData)
                    {
                        command.CommandText = variable.GetSQLInsertCommand(dbCxn);
                        command.ExecuteNonQuery();
                    }
                    // Commit is reached only if every insert succeeded; an exception leaves the
                    // using block, and the transaction is disposed without Commit.
                    transaction.Commit();
                }
            }
            return true;
        }
    }
}
