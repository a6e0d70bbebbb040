/*
 * Extension methods on PSDbConnection that load collections by name, revision or ID and save them
 * under a chosen StorageMethod. A name lookup builds SQL text to find a CollectionID and then
 * hands off to the ID overload, which constructs a DbCollection. StoreCollection works inside one
 * entity context. It settles the parent ID, revision and target ID for the method, checks save
 * permission, calls SaveTo, and for overwrites repoints the old record's children and then deletes
 * that record. GetNameAndRevision splits a file-style name into a collection name and a revision
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;

using AnyInfo = NORVOTOR.Utilities.IAppInfo;

namespace NORVOTOR.Data.Storage
{
    public static class CollectionStorage
    {
        public static bool      UseParameterizedInsert { get; set; }

        public static bool      ApplyDbUnitsToPropertyValues { get; set; }

        static CollectionStorage()
        {
            // Parameterized inserts are on unless a caller turns them off.
            UseParameterizedInsert = true;
        }

        public static DbCollection ReadCollection(this PSDbConnection dbCxn, string collName)
        {
            // A revision of -1 selects the highest stored revision for the name.
            return ReadCollection(dbCxn, collName, -1);
        }

        public static DbCollection ReadCollection(this PSDbConnection dbCxn, string collName, int collRev)
        {
            // Single quotes are doubled so the name can sit inside the SQL string literal; a null
            // name formats as an empty string, giving Name = ''.
            string safeName = collName == null ? null : collName.Replace("'", "''");

            StringBuilder sql = new StringBuilder(256);
            sql.AppendLine("SELECT CollectionID FROM PetroSIM_Collections");
            sql.AppendLine("WHERE");
            sql.AppendFormat("   Name = '{0}'", safeName);
            sql.AppendLine();
            sql.Append("   AND Revision = ");
            // For example, name "A" with revision 2 gives "AND Revision = 2", while -1 gives a
            // subquery for MAX(Revision) of "A".
            if (collRev >= 0)
            {
                sql.Append(collRev);
            }
            else
            {
                sql.AppendFormat("(SELECT MAX(Revision) FROM PetroSIM_Collections WHERE Name = '{0}')", safeName);
            }

            long collID = -1;

            // When no ID is found, the exception carries the revision only if the caller asked for
            // a specific one.
            if (!dbCxn.TryExecuteScalar<long>(sql.ToString(), out collID))
            {
                if (collRev >= 0)
                {
                    throw new CollectionNotFoundException(collName, collRev);
                }
                else
                {
                    throw new CollectionNotFoundException(collName);
                }
            }

            return ReadCollection(dbCxn, collID);
        }

        public static DbCollection ReadCollection(this PSDbConnection dbCxn, long collID)
        {
            return new DbCollection(dbCxn, collID);
        }

        public static bool StoreCollection(this PSDbConnection dbCxn, DbCollection dbColl, StorageMethod method)
        {
            return StoreCollection(dbCxn, dbColl, method, NameConflictResolution.Exception);
        }

        /// <summary>
        /// Settles the parent ID and revision for the chosen method, checks write permission, then
        /// saves. Returns false only when a name conflict is resolved by Abort.
        /// </summary>
        public static bool StoreCollection(this PSDbConnection dbCxn, DbCollection dbColl, StorageMethod method, NameConflictResolution nameHandling)
        {
            bool ok = false;

            using (PSEntities.PSEntities context = dbCxn.NewContext())
            {
                // A collection without a usable connection takes the target connection, which
                // affects the IsEquivalentTo test for NewChild further down.
                if (PSDbConnection.IsNullOrInvalid(dbColl.Connection))
                {
                    dbColl.Connection = dbCxn;
                }

                // Check our current list for a valid record
                var recs = context.PetroSIM_Collections
                            .Where(coll => coll.Name == dbColl.Name && coll.Name != "DELETE")
                            .OrderBy(coll => coll.Revision)
                            .Select(coll => new { coll.ParentCollectionID, coll.CollectionID, coll.Revision, coll.CollectionType })
                            .ToArray();

                // oldCollID is set only by OverwriteLatest and marks the record to delete after
                // saving; colID stays -1 except for the two update methods, and it is passed to
                // the permission check.
                long oldCollID = -1;
                long colID     = -1;

                if (StorageMethod.OverwriteLatest == method)
                {
                    if (recs.Length > 0)
                    {
                        // An overwrite needs an existing record with exactly the collection's
                        // revision; it inherits that record's parent. When no record shares the
                        // name, the save becomes revision 0 with no parent.
                        var r = recs.Where(rev => rev.Revision == dbColl.Revision).FirstOrDefault();
                        if (r == null)
                        {
                            throw new InvalidOperationException("Could not find a collection to overwrite with Name = '" + dbColl.Name + "' and Revision = " + dbColl.Revision);
                        }
                        dbColl.ParentCollectionID = r.ParentCollectionID;
                        oldCollID = r.CollectionID;
                    }
                    else
                    {
                        dbColl.ParentCollectionID = 0;
                        dbColl.Revision = 0;
                    }
                }
                else if (StorageMethod.NewChild == method || StorageMethod.NewCollection == method)
                {
                    // A NewChild on the same database makes a collection with no positive parent a
                    // child of its own current record. In every other case only a null or negative
                    // parent is replaced, so 0 (no parent) is kept. For example, a null parent
                    // with CollectionID 42 becomes parent 42.
                    if (dbCxn.IsEquivalentTo(dbColl.Connection) && StorageMethod.NewChild == method)
                    {
                        if (dbColl.ParentCollectionID == null || dbColl.ParentCollectionID <= 0)
                        {
                            dbColl.ParentCollectionID = dbColl.CollectionID;
                        }
                    }
                    else
                    {
                        if (dbColl.ParentCollectionID == null || dbColl.ParentCollectionID < 0)
                        {
                            dbColl.ParentCollectionID = dbColl.CollectionID;
                            if (dbColl.ParentCollectionID < 0)
                            {
                                // This should never happen
                                dbColl.ParentCollectionID = 0;
                            }
                        }
                    }

                    // A non-zero parent must exist in this database, or the save stops before
                    // anything is written.
                    if (dbColl.ParentCollectionID != 0)
                    {
                        // Make sure our parent exists
                        var parent = context.PetroSIM_Collections.Where(coll => coll.CollectionID == dbColl.ParentCollectionID)
                                            .Select(coll => new { coll.Name })
                                            .FirstOrDefault();
                        if (parent == null)
                        {
                            throw new InvalidOperationException("Could not find parent with CollectionID = " + dbColl.ParentCollectionID);
                        }
                    }

                    // Name checks
                    var pair = context.PetroSIM_Collections.Where(coll => coll.Name == dbColl.Name && coll.Name != "DELETE")
                                    .Select(coll => new { coll.CollectionID })
                                    .FirstOrDefault();
                    // Any existing record with the same name triggers the conflict rule. Abort
                    // returns false with nothing written, Exception throws, and NameUniquely
                    // renames the collection; any other value keeps the name.
                    if (pair != null)
                    {
                        if (NameConflictResolution.Abort == nameHandling)
                        {
                            return false;
                        }
                        else if (NameConflictResolution.Exception == nameHandling)
                        {
                            throw new InvalidOperationException("A collection with the name '" + dbColl.Name + "' already exists, you must overwrite it or save it as a new revision");
                        }
                        else if (NameConflictResolution.NameUniquely == nameHandling)
                        {
                            // Let's name it uniquely
                            string collName = dbColl.Name;
                            string startsWith = dbColl.Name + " (";
                            string endsWith = ")";
                            var nameList = context.PetroSIM_Collections
                                .Where(coll => coll.CollectionStatus == 0
                                    && coll.Name.StartsWith(startsWith)
                                    && coll.Name.EndsWith(endsWith))
                                .Select(coll => coll.Name);
                            // The bare name is added to the taken names so FindUniqueName cannot
                            // return it; the other names come from status-0 records shaped like
                            // "Name (…)".
                            var allNames = new[] { collName }.Union(nameList).ToArray();

                            dbColl.Name = PSDbConnection.FindUniqueName(collName, allNames);
                        }
                    }

                    // Leave the revision at zero to let this save as a brand new collection
                    dbColl.Revision = 0;
                }
                else if (StorageMethod.PublicRevision == method)
                {
                    // Find the most recent record that is public
                    if (recs.Length == 0)
                    {
                        dbColl.ParentCollectionID = 0;
                        dbColl.Revision = 0;
                    }
                    else
                    {
                        dbColl.ParentCollectionID = recs[0].CollectionID;
                        dbColl.Revision = recs.Last().Revision.GetValueOrDefault() + 1;
                    }
                }
                else if (StorageMethod.UpdateLinkedObjects == method
                    || StorageMethod.UpdateInPlace == method)
                {
                    if (recs.Length > 0)
                    {
                        // Updates need a record that matches both the collection's ID and its
                        // revision.
                        var r = recs.Where(rev => rev.CollectionID == dbColl.CollectionID && rev.Revision == dbColl.Revision).FirstOrDefault();
                        if (r == null)
                        {
                            throw new InvalidOperationException("Could not find a collection to update with Name = '" + dbColl.Name + "' and Revision = " + dbColl.Revision);
                        }

                        if (StorageMethod.UpdateLinkedObjects == method)
                        {
                            // The stored copy is loaded and diffed against the incoming
                            // collection. If there are no data or object differences, the method
                            // returns true before the permission check and without saving.
                            DbCollection oldColl = new DbCollection(dbCxn, r.CollectionID);

                            // We must collect changes for revisioning
                            DbCollection newCollRev = oldColl.CollectDifferences(dbColl);
                            if (newCollRev.CollectionData.Count == 0 && newCollRev.Objects.Count == 0)
                            {
                                return true;
                            }

                            foreach (DbObject newObjRev in newCollRev.Objects)
                            {
                                // Do we already have this object?
                                DbObject oldObj = oldColl.Objects.Where(o => o.Name == newObjRev.Name).FirstOrDefault();
                                // Object revisions: a name not in the old collection starts at 1,
                                // a stored revision n becomes n + 1 (for example 2 becomes 3), and
                                // a stored null stays null.
                                newObjRev.Revision = (oldObj == null ? 1 : (oldObj.Revision != null ? (int?)(oldObj.Revision + 1) : (int?)null));
                            }

                            // From here on, the diff collection replaces the incoming one, so only
                            // the differences are saved, under the diff's CollectionID.
                            dbColl = newCollRev;
                            colID = dbColl.CollectionID;
                        }
                        else
                        {
                            colID = r.CollectionID;
                        }
                    }
                    else
                    {
                        // With no stored records, both update methods save a brand-new revision 0
                        // with colID left at -1.
                        dbColl.ParentCollectionID = 0;
                        dbColl.Revision = 0;
                    }
                }
                else
                {
                    throw new InvalidOperationException("Unknown storage method: " + method.ToString());
                }

                // Permission is checked before any write. The required role comes from the parent;
                // failing that, the writer role for a secured name is used, then for a secured
                // type.
                if (!dbCxn.CanSaveCollection(colID, dbColl.ParentCollectionID.GetValueOrDefault(), dbColl.Name, dbColl.CollectionType, string.Empty, false))
                {
                    string role = dbCxn.GetRoleRequiredToSave(dbColl.ParentCollectionID.GetValueOrDefault());
                    if (string.IsNullOrEmpty(role))
                    {
                        // need a generic role
                        if (dbCxn.IsSecured(dbColl.Name))
                        {
                            role = DbRoleTypes.GetRole(DbRoleType.Writer, dbColl.Name);
                        }
                        else if (dbCxn.IsSecured(dbColl.CollectionType))
                        {
                            role = DbRoleTypes.GetRole(DbRoleType.Writer, dbColl.CollectionType);
                        }
                    }

                    string emsg = null;

                    // Placeholder or empty roles give a generic message instead of naming a role.
                    if (role == "Invalid" || role == "Unknown" || string.IsNullOrEmpty(role))
                    {
                        emsg = "User has insufficient permissions to save this collection.";
                    }
                    else
                    {
                        emsg = string.Format("'{0}' role required to save this collection.", role);
                    }

                    throw new UnauthorizedAccessException(emsg);
                }

                double secs = 0;

                AnyInfo.EmitInfo("Saving collection '" + dbColl.Name + "'...");
                Stopwatch sw = Stopwatch.StartNew();
                try
                {
                    // The save result is what the method returns; the timing in finally is logged
                    // even when SaveTo throws.
                    ok = dbColl.SaveTo(dbCxn, method);

                    if (StorageMethod.OverwriteLatest == method
                        && oldCollID > 0)
                    {
                        // Move old revs back
                        string sql = string.Format("UPDATE PetroSIM_Collections SET ParentCollectionID = {0} WHERE ParentCollectionID = {1} AND CollectionID <> {0}", dbColl.CollectionID, oldCollID);

                        // For all the old revs for this collection
                        dbCxn.ExecuteNonQuery(sql);

                        // Finally delete the old collection
                        dbCxn.DeleteCollection(oldCollID);
                    }
                }
                finally
                {
                    sw.Stop();
                    secs = (double)sw.ElapsedMilliseconds / 1000.0;
                    AnyInfo.EmitInfo("Saved collection in " + secs + " seconds.");
                }
            }

            return ok;
        }

        /// <summary>
        /// Removes the directory, the extension and a case-insensitive " Revision N". For example,
        /// "data/Pump Revision 8.csv" gives "Pump" and 8, and a name without the pattern gives
        /// revision 0. The number comes from the first match, Replace removes every match, and
        /// digits beyond int range make Convert throw OverflowException.
        /// </summary>
        public static void GetNameAndRevision(string collNameWithRev, out string collName, out int rev)
        {
            // No extension, no path
            collName = Path.GetFileNameWithoutExtension(collNameWithRev);

            // No revision by default, could set this to 1 though
            rev = 0;

            // ' Revision 8'
            string revPat = " Revision (?<revNum>[0-9]+\\b)";
            var magick = System.Text.RegularExpressions.Regex.Match(collName,
                revPat,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (magick != null && magick.Success)
            {
                // Convert the group to revision
                rev = Convert.ToInt32(magick.Groups["revNum"].Value);

                // Remove the revision from the name
                collName = System.Text.RegularExpressions.Regex.Replace(collName,
                            revPat,
                            string.Empty,
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
        }
    }
}
