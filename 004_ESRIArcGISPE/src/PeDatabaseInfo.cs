/*
 * Holds the settings and open state of one database and forwards each database operation to the
 * routine vector loaded for its module. An instance is made by copying another PeDatabaseInfo or
 * from a PeDatabaseDef. Both constructors leave the vector and data unset, set the ID to 0 and
 * enable the database. Load must run before the operation methods do anything: each checks
 * dbVector and, while it is null, returns a fixed fallback (-1, 0 or null). The finalizer calls
 * Close while dbData is still set, so the module's close routine can release it.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeDatabaseInfo.
    /// </summary>
    public class PeDatabaseInfo
    {
        /// <summary>
        /// Routine table for this database's module; it stays null until Load finds one, and every
        /// forwarding method returns its fallback while it is null.
        /// </summary>
        public PeDatabaseRoutineVector dbVector;
        /// <summary>
        /// Per-open state handled by the module routines; Close resets it to null, and the
        /// finalizer takes a non-null value as the sign that Close is still needed.
        /// </summary>
        public Object dbData;
        public string dbModule;
        public string dbName;
        public string dbLang;
        public string dbUopt;
        public int dbID;
        public bool dbEnabled;
        public int dbMask;
        public int dbMode;
        public int dbStatus;
        public string dbAuthName;
        public string dbAuthVersion;
        public int dbReservedInt;
        public Object dbReservedObj;
        public int dbVerMajor;
        public int dbVerMinor;
        public int dbVerRelease;

        /// <summary>
        /// Copies the descriptive, reserved and version fields but not the vector, data or ID, so
        /// the copy must be loaded and opened on its own.
        /// </summary>
        public PeDatabaseInfo(PeDatabaseInfo db)
        {
            dbVector = null;
            dbData = null;
            dbModule = db.dbModule;
            dbName = db.dbName;
            dbLang = db.dbLang;
            dbUopt = db.dbUopt;
            dbID = 0;
            dbEnabled = true;
            dbMask = db.dbMask;
            dbMode = db.dbMode;
            dbStatus = db.dbStatus;
            dbAuthName = db.dbAuthName;
            dbAuthVersion = db.dbAuthVersion;
            dbReservedInt = db.dbReservedInt;
            dbReservedObj = db.dbReservedObj;
            dbVerMajor = db.dbVerMajor;
            dbVerMinor = db.dbVerMinor;
            dbVerRelease = db.dbVerRelease;
            return;
        }

        /// <summary>
        /// Reserved fields are cleared, and the version is fixed at 10.3.1 instead of being taken
        /// from the definition.
        /// </summary>
        public PeDatabaseInfo(PeDatabaseDef def)
        {
            dbVector = null;
            dbData = null;
            dbModule = def.dbModule;
            dbName = def.dbName;
            dbLang = def.dbLang;
            dbUopt = def.dbUopt;
            dbID = 0;
            dbEnabled = true;
            dbMask = def.dbMask;
            dbMode = def.dbMode;
            dbStatus = def.dbStatus;
            dbAuthName = def.dbAuthName;
            dbAuthVersion = def.dbAuthVersion;
            dbReservedInt = 0;
            dbReservedObj = null;
            dbVerMajor = 10;
            dbVerMinor = 3;
            dbVerRelease = 1;
            return;
        }

        ~PeDatabaseInfo()
        {
            if (dbData != null)
                Close();

            dbVector = null;
            dbModule = null;
            dbName = null;
            dbLang = null;
            dbUopt = null;
            dbAuthName = null;
            dbAuthVersion = null;
            dbReservedObj = null;
            return;
        }

        public int Load()
        {
            // Looks up the routine vector by module name; if none is found dbVector stays null and
            // -1 is returned.
            dbVector = PeDatabaseVector.getVector(dbModule);
            if (dbVector == null)
                return -1;

            return 0;
        }
        public int Open()
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getOpenRtn()(this);

            return rtn;
        }
        public void Close()
        {
            if (dbVector != null)
                dbVector.getCloseRtn()(this);

            // Clearing dbData here keeps the finalizer from calling Close again on a database that
            // is already closed, even when no vector was loaded.
            dbData = null;
            return;
        }
        public int Mask()
        {
            // Unlike the record operations, Mask falls back to 0 rather than -1 when no vector is
            // loaded.
            Int32 rtn = 0;
            if (dbVector != null)
                rtn = dbVector.getMaskRtn()(this);

            return rtn;
        }
        public int Create(int objtype, int rectype)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getCreateRtn()(this, objtype, rectype);

            return rtn;
        }
        public int Delete(int objtype, int rectype)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getDeleteRtn()(this, objtype, rectype);

            return rtn;
        }
        public int Flush(int objtype, int rectype)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getFlushRtn()(this, objtype, rectype);

            return rtn;
        }
        public int Addrec(int objtype, int rectype, PeFactoryObj obj)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getAddrecRtn()(this, objtype, rectype, obj);

            return rtn;
        }
        public int Updrec(int objtype, int rectype, PeFactoryObj obj)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getUpdrecRtn()(this, objtype, rectype, obj);

            return rtn;
        }
        public int Delrec(int objtype, int rectype, PeDatabaseKey key)
        {
            Int32 rtn = -1;
            if (dbVector != null)
                rtn = dbVector.getDelrecRtn()(this, objtype, rectype, key);

            return rtn;
        }
        public int Count(int objtype, int rectype)
        {
            // Count also falls back to 0, so an unloaded database reads as empty rather than
            // failed.
            Int32 rtn = 0;
            if (dbVector != null)
                rtn = dbVector.getCountRtn()(this, objtype, rectype);

            return rtn;
        }
        public PeFactoryObj Index(int objtype, int rectype, int index)
        {
            // Index and Search return null when no vector is loaded, which callers can't tell
            // apart from a null result of the routine.
            PeFactoryObj rtn = null;
            if (dbVector != null)
                rtn = dbVector.getIndexRtn()(this, objtype, rectype, index);

            return rtn;
        }
        public PeFactoryObj Search(int objtype, int rectype, PeDatabaseKey key, int keytype)
        {
            PeFactoryObj rtn = null;
            if (dbVector != null)
                rtn = dbVector.getSearchRtn()(this, objtype, rectype, key, keytype);

            return rtn;
        }
    }
}
