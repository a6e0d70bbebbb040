using System;
using NORVOTOR.Utilities;
using NORVOTOR.Data.Display;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// Extensions on Object Data via PSDbConnection.
    /// </summary>
    public static class ObjectDataStorage
    {
        /// <summary>
        /// Inserts the given DbObjectData object into the database for the object with given ID.
        /// This will throw an exception if:
        ///  - the dbCxn is null or represents an invalid database
        ///  - dbObjData.Attribute is null or empty
        ///  - dbObjData.AttributeType is null or empty
        ///  - An attribute with the same name already exists on the object (and overwrite=false)
        /// </summary>
        /// <param name="dbCxn"></param>
        /// <param name="objectID"></param>
        /// <param name="dbObjData"></param>
        /// <param name="overwrite">If true, and if an object data with matching attribute exists, instead of inserting a new record, it will overwrite the existing one.</param>
        /// <returns></returns>
        public static bool InsertObjectData(this PSDbConnection dbCxn, long objectID, DbObjectData dbObjData, bool overwrite = false)
        {
            // Validation happens before any query, so a bad call never touches the database.
            if (PSDbConnection.IsNullOrInvalid(dbCxn)) {
                throw new InvalidOperationException("Valid database connection must be specified."); 
            }
            if (string.IsNullOrEmpty(dbObjData.Attribute) || string.IsNullOrEmpty(dbObjData.AttributeType)) {
                throw new InvalidOperationException("Attribute and AttributeType must be specified.");
            }
            var cmd = new StringBuilder();
            // Attribute is null when the object does not have this attribute yet, which gives a
            // positive owner; an existing attribute makes the owner negative. An object with no
            // row at all makes TryExecuteTuple fail.
            cmd.AppendLine("SELECT CASE WHEN Attribute IS NULL THEN OwnerObject ELSE -OwnerObject END AS OwnerObject, CollectionID FROM");
            cmd.AppendLine("(");
            cmd.AppendLine("   SELECT");
            cmd.AppendLine("      c.CollectionID,");
            cmd.AppendLine("      od.Attribute,");
            // An owner of null or 0 means the object owns itself, so its own ObjectID becomes the
            // owner.
            cmd.AppendLine("      CASE WHEN (o.OwnerObject IS NULL OR o.OwnerObject = 0) THEN o.ObjectID ELSE o.OwnerObject END AS OwnerObject");
            cmd.AppendLine("   FROM PetroSIM_Collections c");
            cmd.AppendLine("   INNER JOIN PetroSIM_Objects o");
            cmd.AppendFormatLine("      ON (c.CollectionID = o.CollectionID AND o.ObjectID = {0})", objectID);
            cmd.AppendLine("   LEFT OUTER JOIN PetroSIM_ObjectData od");
            // Doubling single quotes keeps attribute names with apostrophes inside the SQL string
            // literal.
            cmd.AppendFormatLine("      ON (o.ObjectID = od.ObjectID AND od.Attribute = '{0}')", dbObjData.Attribute.Replace("'", "''"));
            cmd.Append(") Screen");
            Tuple<long, long> result;
            if (!dbCxn.TryExecuteTuple(cmd.ToString(), out result)) { throw new InvalidOperationException("No object exists with ID = " + objectID); }
            long ownerObject = result.Item1;
            long collectionID = result.Item2;
            bool isUpdate = false;
            // A negative owner marks an existing attribute. Its sign is cleared so the real owner
            // ID is stored on update.
            if (ownerObject < 0) {
                if (!overwrite) { throw new InvalidOperationException(string.Format("Object data with Attribute = '{0}' already exists.", dbObjData.Attribute)); }
                isUpdate = true;
                ownerObject = -ownerObject;
            }
            // Collection and owner come from the database row, overriding anything already set on
            // dbObjData.
            dbObjData.CollectionID = collectionID;
            dbObjData.ObjectID = objectID;
            dbObjData.OwnerObjectID = ownerObject;
            string sqlCommand = isUpdate ? dbObjData.GetSQLUpdateCommand(dbCxn) : dbObjData.GetSQLInsertCommand(dbCxn);
            dbCxn.ExecuteNonQuery(sqlCommand);
            return true;
        }
    }
}
