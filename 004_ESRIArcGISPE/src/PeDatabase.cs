using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    ///  database tables general database functions 
    /// </summary>
    public class PeDatabase
    {

        /// <summary>
        /// Database flags.
        /// </summary>
        /* database mode flags */
        public const int DB_MODE_READ = (0x0000);
        public const int DB_MODE_WRITE = (0x0001);
        public const int DB_MODE_RWMASK = (0x0001);
        public const int DB_MODE_MUTEX = (0x0002);
        public const int DB_MODE_NONAME = (0x0004);
        public const int DB_MODE_READONLY = (0x0008);
        public const int DB_MODE_LOADDATA = (0x0010);
        public const int DB_MODE_LOADLAZY = (0x0020);
        public const int DB_MODE_RESTRICT = (0x0040);
        public const int DB_MODE_USERONLY = (0x0080);
        public const int DB_MODE_NOUNLOAD = (0x0100);
        public const int DB_MODE_USERMASK = (0x01F0);

        /* database record flags */
        public const int DB_REC_OBJ = (0x01);
        public const int DB_REC_CHG = (0x02);
        public const int DB_REC_DEP = (0x03);
        public const int DB_REC_SYN = (0x04);
        /* database key types */
        public const int DB_KEY_CODE = (0x01);
        public const int DB_KEY_NAME = (0x02);
        public const int DB_KEY_TYPECODE = (0x03);
        public const int DB_KEY_SYNONYM_S = (0x04);
        public const int DB_KEY_SYNONYM_A = (0x05);
        public const int DB_KEY_CODE_OLD = (0x06);
        public const int DB_KEY_CODE_NEW = (0x07);
        public const int DB_KEY_CATEGORY = (0x08);

        /* no flags for init */
        public const int PE_DATABASE_FLAGS_NONE = 0;



        /* options values */
        public const string DB_OPTION_LOADDATA = ("loaddata");
        public const string DB_OPTION_LOADLAZY = ("loadlazy");
        public const string DB_OPTION_RESTRICT = ("restrict");
        public const string DB_OPTION_USERONLY = ("useronly");
        public const string DB_OPTION_NOUNLOAD = ("nounload");

        /* options key words */
        public const string DB_OPTION_LANGUAGE = ("language=");
        public const string DB_OPTION_TABLES = ("tables=");
        public const string DB_OPTION_USEROPTS = ("useropts=");
        public const string DB_OPTION_STATUS = ("status=");
        public const string DB_OPTION_AUTHNAME = ("authname=");
        public const string DB_OPTION_AUTHVER = ("authver=");
        public const string DB_OPTION_AUTHCR = ("*");
        /* database types */
        public const string DB_TYPE_BUILTIN = ("builtin");
        public const string DB_TYPE_OBJEDIT = ("objedit");
        public const string DB_TYPE_WKT = ("wkt");
        public const string DB_TYPE_CSV = ("csv");
        /* special database definition clear stack*/
        public const string DB_TYPE_CLEAR = ("-");

        public const string DB_DEF_ENV_VAR = "PEDATABASE";
        /* environment name for default db */
        public const string DB_LANG_ENV_VAR = "PELANG";
        /* environment name for default language */

        private static List<PeDatabaseInfo> dbList = null;
        private static bool dbInit = false;
        public static int dbCurID = 0;

        /* language attribute list */
        private static String[] dbLangs = null;
        private static String dbLangDef = null;
        /* language initialized flag */
        public static bool dbLangInit = false;

        /// <summary>
        /// Linear scan of the open databases by id. Returns null when nothing is open or the id is
        /// unknown.
        /// </summary>
        private static PeDatabaseInfo findDB(int id)
        {
            if (dbList != null)
            {
                for (int i = 0; i < dbList.Count; i++)
                {
                    if (dbList[i].dbID == id)
                    {
                        return dbList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The environment language is read only until languages have been set once, whether by
        /// this method or by an explicit setLanguages call.
        /// </summary>
        private static void setupLangs()
        {
            if (!dbLangInit)
            {
                setLanguages(PeEnvironment.getenv(DB_LANG_ENV_VAR));
            }
        }

        /// <summary>
        /// Opens the default PE database from the environment. This database is
        /// the only one enabled after the call, and the language table is set to
        /// the environment language setting or to the default of "all languages"
        /// if the environment variable was not set.
        /// </summary>
        /// <param name="defs">string if not null, overrides for environment definition</param>
        /// <param name="mask">int if not 0, object mask for database load all database by default.</param>
       public static void init(string defs, int mask)
        {
            PeDatabaseDef def = null;
            string[] cv = null;

            // Runs only once. Later calls return at once until uninit resets the flag.
            if (dbInit)
                return;

            // The flag is set before anything is opened because Open and the query methods call
            // back into init, and setting it first stops that from recursing.
            dbInit = true;
            setupLangs();

            if (defs == null)
                defs = PeEnvironment.getenv(DB_DEF_ENV_VAR);

            if (defs != null)
                cv = PeString.parseLine(defs, ";");

            // The builtin database is opened first unless the definition string starts with "-". A
            // "-" at any later position closes everything opened so far, including the builtin
            // database.
            if (cv == null || !cv[0].Equals(DB_TYPE_CLEAR))
            {
                def = PeDatabaseDef.parseDefstring(DB_TYPE_BUILTIN, mask, 0);

                if (def != null)
                {
                    Open(def);
                }
            }

            if (cv != null)
            {
                for (int i = 0; i < cv.Length; i++)
                {
                    if (cv[i].Equals(DB_TYPE_CLEAR))
                    {
                        Close(0);
                    }
                    else
                    {
                        def = PeDatabaseDef.parseDefstring(cv[i], mask, 0);
                        if (def != null)
                        {
                            Open(def);
                        }
                    }
                }
            }
        }

        /* uninitialize tpc databases */
        /// <summary>
        /// Unitializes PE Database. Databases must be opened with the init call.
        /// This function unloads opened databases and reset initialization variables.
        /// </summary>
        public static void uninit()
        {
            // Close(0) has to run before the counters are reset, otherwise the databases still
            // open would keep their old ids.
            Close(0);
            dbInit = false;
            dbCurID = 0;
            dbLangs = null;
            dbLangDef = null;
            dbLangInit = false;
        }

        /// <summary>
        /// Returns true if databases have been initialized, false
        /// otherwise. If databases have not been initialized, many PE functions may
        /// fail until init() is called.
        /// </summary>
        /// <returns>bool status of init</returns>
        public static bool isInit()
        {
            return dbInit;
        }
        /// <summary>
        /// Sets the list of languages to use when searching databases.
        /// </summary>
        /// <param name="langs">string comma-separated list of language names "*" imply all languages.</param>
        public static void setLanguages(String langs)
        {
            // The language is marked as initialized even when langs is null. A null value means no
            // language filter, and it also stops setupLangs from reading the environment variable
            // again.
            dbLangInit = true;
            dbLangDef = langs;
            dbLangs = null;
            if (langs != null)
            {
                dbLangs = PeString.parseLine(langs, ",");
            }
        }

        /// <summary>
        /// Returns the current list of languages to use when searching databases.
        /// </summary>
        /// <returns>string reference to langauge string</returns>
        public static String getLanguages()
        {
            return dbLangDef;
        }

        /// <summary>
        ///  Returns the number of databases which are loaded in memory.
        /// the db ids can be retrieved with the nthid fun
        /// </summary>
        /// <returns>int number of loaded databases</returns>
        public static int numLoaded()
        {
            init(null, 0);
            if (dbList != null)
            {
                return dbList.Count;
            }
            return 0;
        }

        /// <summary>
        ///  Returns the id of the n-th most recently opened database.
        /// </summary>
        /// <param name="n">position counted from the most recently opened database</param>
        /// <returns>id of the database or 0</returns>
        public static int nthID(int n)
        {
            init(null, 0);
            if (dbList == null || (n >= dbList.Count))
            {
                return 0;
            }
            // Databases are kept in the order they were opened, so n = 0 gives the newest one. A
            // negative n would index past the end of the list.
            return dbList[dbList.Count - n - 1].dbID;
        }

        /// <summary>
        ///  Returns a database identification structure for an opened database.
        /// </summary>
        /// <param name="id">id of the database to get information about</param>
        /// <returns>cs_Db_ reference to database identification structure</returns>
        public static PeDatabaseDef getInfo(int id)
        {
            init(null, 0);
            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return null;
            }
            // Only the user-settable mode bits are returned. Bits added at load time, such as
            // MUTEX, are masked off.
            return new PeDatabaseDef(db.dbModule, db.dbName, db.dbUopt, db.dbLang, db.dbMask, db.dbMode & PeDatabase.DB_MODE_USERMASK, db.dbStatus, db.dbAuthName, db.dbAuthVersion);
        }

        /// <summary>
        ///  Returns the database mode (read, write, etc.).
        /// </summary>
        /// <param name="id">database id</param>
        /// <returns>int mode</returns>
        public static int getMode(int id)
        {
            init(null, 0);
            PeDatabaseInfo db = findDB(id);
            if (db != null)
            {
                return db.dbMode;
            }
            return 0;
        }

        /// <summary>
        /// sets the database enabled flag
        /// </summary>
        /// <param name="id">database id</param>
        /// <param name="enabled">status of enabled flag</param>
        public static void setEnabled(int id, bool enabled)
        {
            init(null, 0);
            PeDatabaseInfo db = findDB(id);
            if (db != null)
            {
                db.dbEnabled = enabled;
            }
        }
        /// <summary>
        /// gets the database enabled flags
        /// </summary>
        /// <param name="id">database id</param>
        /// <returns>bool enabled flag status</returns>
        public static bool getEnabled(int id)
        {
            init(null, 0);
            PeDatabaseInfo db = findDB(id);
            return (db!=null)?db.dbEnabled:false;
        }

        /// <summary>
        /// Opens and loads a geodetic database. The engine is
        /// initialized if it was not already.
        /// </summary>
        /// <param name="def">ref cs_Db_ specifying the database to open</param>
        /// <returns>id of database if successful, otherwise 0</returns>
        public static int Open(PeDatabaseDef def)
        {

            // check if database already open that we are trying to open
            if (dbList != null)
            {
                for (int i = 0; i < dbList.Count; i++)
                {
                    PeDatabaseInfo db = dbList[i];
                    // The same module with the same name, or any name when the open one has NONAME
                    // set, and the same language returns the existing id. No second copy is opened
                    // in that case.
                    if (db.dbModule.Equals(def.dbModule))
                    {
                        if (db.dbName.Equals(def.dbName) || ((db.dbMode & PeDatabase.DB_MODE_NONAME) != 0))
                        {
                            if (db.dbLang.Equals(def.dbLang))
                            {
                                return db.dbID;
                            }
                        }
                    }
                }
            }

            PeDatabaseInfo dbt = new PeDatabaseInfo(def);
            // The constructor never returns null, so this -1 branch cannot be reached. A failed
            // load returns 0 from Load instead.
            if (dbt == null)
            {
                return -1;
            }

            // Opening a database directly also counts as initialization, so a later init call will
            // not add the builtin default.
            dbInit = true;
            setupLangs();

            return Load(dbt);
        }

        private static int Load(PeDatabaseInfo db)
        {

            // Load is called first and Open only if it succeeded. The database is registered only
            // when both return 0.
            if (db.Load() == 0 && db.Open() == 0)
            {
                if (dbList == null)
                {
                    dbList = new List<PeDatabaseInfo>();
                }
                dbList.Add(db);
                // Ids are assigned in increasing order and never reused until uninit. 0 means
                // failure or "all".
                db.dbID = ++dbCurID;
                // A writable database is given MUTEX, and its eager and lazy preload flags are
                // cleared. ANDing with (flag ^ -1) is the same as ANDing with ~flag.
                if ((db.dbMode & DB_MODE_WRITE) != 0)
                {
                    db.dbMode |= DB_MODE_MUTEX;
                    db.dbMode &= (DB_MODE_LOADLAZY ^ -1);
                    db.dbMode &= (DB_MODE_LOADDATA ^ -1);
                }
                return (db.dbID);
            }
            return (0);
        }

        /// <summary>
        /// The list is rebuilt without this database, and it is set back to null when it becomes
        /// empty. Close(0) relies on that null to end its loop.
        /// </summary>
        private static void Unload(PeDatabaseInfo db)
        {
            // remove from list
            db.Close();
            List<PeDatabaseInfo> newlist = new List<PeDatabaseInfo>();
            dbList.ForEach(d =>
            {
                if (d.dbID != db.dbID)
                    newlist.Add(d);
            });
            if (newlist.Count <= 0)
                newlist = null;
            dbList = newlist;
        }


        /// <summary>
        /// Closes the database identified by id. If id is 0, all open geodetic
        /// databases are closed. Note that if an application opens multiple
        /// instances of a database with the same module and language, all instances are
        /// closed with one call of this function.
        /// </summary>
        /// <param name="id">database id can be 0, will close all databases</param>
        public static void Close(int id)
        {
            if (id > 0)
            {
                PeDatabaseInfo db = findDB(id);
                if (db != null)
                {
                    Unload(db);
                }
            }
            else if (dbList != null)
            {
                // The loop always removes element 0. It ends only because Unload sets dbList to
                // null once the last entry is gone.
                while (dbList != null)
                {
                    Unload(dbList[0]);
                }
            }
        }

        /// <summary>
        /// Returns object mask for the database. If the database id is 0, the merged
        /// mask of all open databases is returned.
        /// </summary>
        /// <param name="id">database id</param>
        /// <returns>mask for the given database id</returns>
        public static int Mask(int id)
        {
            int mask = 0;

            init(null, 0);

            // An id of 0 or less ORs together the masks of all open databases. Unlike Count and
            // Search, this ignores whether each database is enabled.
            if (id > 0)
            {
                PeDatabaseInfo db = findDB(id);
                if (db != null)
                {
                    mask = db.Mask();
                }
            }
            else if (dbList != null)
            {
                for (int i = 0; i < dbList.Count; i++)
                {
                    mask |= (dbList[i]).Mask();
                }
            }

            return (mask);
        }

        /* ---------------------  Database Maintenace functions ------------ */
        /* after the database is opened the following functions may be used */
        /* to add replace delete and bulk load records */

        /// <summary>
        ///  Prepares a database to accept records of an object type and insures
        /// that internal data structures are created. Only one database must
        /// support the new object type to keep codes distinct.   If the 
        /// object is already supported by the database, this call simply returns
        /// </summary>
        /// <param name="id">database id</param>
        /// <param name="objtype">object type to create </param>
        /// <param name="rectype">record type to create</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// creating the object type or an internal or file I / O error</returns>
        public static int Create(int id, int objtype, int rectype)
        {
            // The shared pattern of the maintenance calls is: returns -1 for an unknown id,
            // otherwise passes the call to the database.
            init(null, 0);

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }
            return (db.Create(objtype, rectype));
        }

        /// <summary>
        ///  Deletes an object type from a database. Deleting all
        /// parameters and coordinate systems from a projection will result in the
        /// deletion of the projection object as well.
        /// </summary>
        /// <param name="id">database id</param>
        /// <param name="objtype">object type to delete </param>
        /// <param name="rectype">record type to delete</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// deleting the object type or an internal or file I / O error</returns>
        public static int Delete(int id, int objtype, int rectype)
        {
            init(null, 0);

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }
            return (db.Delete(objtype, rectype));
        }

        /// <summary>
        /// flush or save the database
        /// </summary>
        /// <param name="id">database id</param>
        /// <param name="objtype">object type to Flush </param>
        /// <param name="rectype">record type to Flush</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// Flushing the object type or an internal or file I / O error</returns>
        public static int Flush(int id, int objtype, int rectype)
        {
            init(null, 0);

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }
            return (db.Flush(objtype, rectype));
        }

        /// <summary>
        /// Allow a new object to be inserted in the database. The database must
        /// have been previously opened for writing. Typically, `Create()' is
        /// called before this function is used.
        /// </summary>
        /// <param name="id">numeric identifier for open database</param>
        /// <param name="objtype">general object type of the object</param>
        /// <param name="rectype">database record type for the object</param>
        /// <param name="obj">the projection mapping object to add</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// adding the object type or an internal or file I / O error</returns>
        public static int Addrec(int id, int objtype, int rectype, PeFactoryObj obj)
        {
            init(null, 0);
            if (obj == null)
            {
                return -1;
            }

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }

            return (db.Addrec(objtype, rectype, obj));
        }

        /// <summary>
        ///  If a object (the same code and type) already exists in the database, it
        /// will be replaced with the new one. This can be used, for example to
        /// replace projection objects with new ones from a new master database
        /// that contains new parameters, etc. for an existing projection. It
        /// is critical that the name, type and code match the previous object as
        /// just the numeric code is used as the key to replacing an existing
        /// record in the database. The database must have been opened for
        /// writing
        /// </summary>
        /// <param name="id">numeric identifier for open database</param>
        /// <param name="objtype">general object type of the object</param>
        /// <param name="rectype">database record type for the object</param>
        /// <param name="obj">object to update</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// replacing the object type or an internal or file I / O error</returns>
        public static int Updrec(int id, int objtype, int rectype, PeFactoryObj obj)
        {
            init(null, 0);
            if (obj == null)
            {
                return -1;
            }

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }

            return (db.Updrec(objtype, rectype, obj));
        }

        /// <summary>
        /// The key values specifies the object to delete from the
        /// database. If the database was not open for writing, an error is
        /// returned. This function assumes the database was previously opened for
        /// writing. Database writes are done lazily
        /// </summary>
        /// <param name="id">numeric identifier for open database</param>
        /// <param name="objtype">general object type of the object</param>
        /// <param name="rectype">database record type for the object</param>
        /// <param name="key">number to delete</param>
        /// <returns>DB_OK on success, DB_ERR_UNSUPORTED if database does not support
        /// deleting the object type or an internal or file I / O error</returns>
        public static int Delrec(int id, int objtype, int rectype, PeDatabaseKey key)
        {
            init(null, 0);

            if (key == null)
            {
                return -1;
            }

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return -1;
            }

            return (db.Delrec(objtype, rectype, key));
        }

        /* ---------------------  Query Database functions ------------ */

        /// <summary>
        ///  Returns the number of objects of a type in the database identified by
        /// id. If id is 0, the total count of all open databases is returned.
        /// If lang is not null, databases not of this language are ignored. The
        /// database objects of the specified type are enumerated with `Index()'
        /// by using indices in the range from zero to one less than the returned
        /// value.
        /// </summary>
        /// <param name="id">database id</param>
        /// <param name="lang">language of index used by `Index()'. If null the largest
        /// code for all databases is returned</param>
        /// <param name="objtype">object type to count, use -1 for all types</param>
        /// <param name="rectype">record type to count, use -1 for all types</param>
        /// <returns>integer count or 0 on error</returns>
        public static int Count(int id, string lang, int objtype, int rectype)
        {
            int i;
            int count = 0;

            init(null, 0);

            // A specific id counts that database without the enabled, mask or language filters.
            // The aggregate path applies all three.
            if (id > 0)
            {
                PeDatabaseInfo db = findDB(id);
                if (db != null)
                    count = (db.Count(objtype, rectype));
            }
            else if (dbList != null)
            {
                for (i = 0; i < dbList.Count; i++)
                {
                    PeDatabaseInfo db = dbList[i];
                    if (db.dbEnabled)
                    {
                        if ((db.dbMask & objtype) != 0)
                        {
                            if (lang == null
                                || PeString.equals(lang, db.dbLang))
                            {
                                count += (db.Count(objtype, rectype));
                            }
                        }
                    }
                }
            }
            return (count);
        }

         /// <summary>
         /// Looks up an object by its position in one database. Returns null if the id is unknown
         /// or the database's mask does not include objtype. An object with status 0 inherits the
         /// database's status.
         /// </summary>
         public static PeFactoryObj Index(int id, int objtype, int rectype, int index)
        {
            init(null, 0);

            PeDatabaseInfo db = findDB(id);
            if (db == null)
            {
                return null;
            }
            if ((objtype & db.dbMask) == 0)
            {
                return (null);
            }
            PeFactoryObj obj = db.Index(objtype, rectype, index);
            if (obj != null && obj.mHdr.getStatus() == 0)
            {
                obj.mHdr.setStatus(db.dbStatus);
            }
            return (obj);
        }

        /// <summary>
        ///  Returns handle of the object if it was found. The codes and names used
        /// in searching are based on the type given by `keytype': <ul> 
        /// <li> DB_KEY_NAME - object name,</li>
        ///<li> DB_KEY_CODE - object code, </li>
        /// <li>DB_KEY_TYPECODE - object typecode - use `key' as pt_Cnvrt_key *, </li>
        ///  <li> DB_KEY_SYNONYM_A - area codes - use `key' as pt_Synonym.</li>
        /// </ul> Currently, only the code and name are implemented for most objects.
        /// The language list is searched in array order and searches are limited
        /// to the database(s) defined by `id'. Note that both the id and language
        /// parameters are used in the search. When the
        /// mode of the database includes `DB_MODE_RESTRICT', there
        /// are no substitutions so substitution is turned off.
        /// </summary>
        /// <param name="id">database id, if -1, ignored, if not, search limited to this database</param>
        /// <param name="lang">language to search if null, ignored or all languages</param>
        /// <param name="objtype">general type of object to search for</param>
        /// <param name="rectype">general type of record to search</param>
        /// <param name="key">name, code or type code to search</param>
        /// <param name="keytype">defines data type of key parm constants DB_KEY_xxx</param>
        /// <returns>the object found or null</returns>
        public static PeFactoryObj Search(int id, string lang, int objtype, int rectype, PeDatabaseKey key, int keytype)
        {
            int i;

            init(null, 0);

            if (key == null)
                return null;

            if (dbList == null)
                return null;

            // Databases are searched in the order they were opened, and the first match wins. A
            // database with RESTRICT mode ends the search on a miss instead of falling through to
            // the next one.
            for (i = 0; i < dbList.Count; i++)
            {
                PeDatabaseInfo db = dbList[i];
                bool allowable = true;

                /* fast determination of whether to search this database db for this object type mask */
                if (!db.dbEnabled || ((db.dbMask & objtype) == 0) || (id > 0 && id != db.dbID))
                {
                    /* don't search this database */
                    allowable = false;
                }

                // The language filter applies only when id is 0 or negative. A positive id selects a
                // database regardless of language.
                if (allowable && id <= 0 && lang != null && !PeString.equals(lang, db.dbLang))
                {
                    allowable = false;
                }

                if (allowable)
                {

                    PeFactoryObj obj = db.Search(objtype, rectype, key, keytype);

                    if (obj != null)
                    {
                        obj.mHdr.setID(db.dbID);

                        /* note even operation status is not recorded  */
                        if (rectype == PeDatabase.DB_REC_OBJ)
                        {
                            int dprcreftype = objtype;
                            if (keytype == DB_KEY_TYPECODE)
                            {
                                PeDatabaseKeyTypeCode tc = (PeDatabaseKeyTypeCode)key;
                                dprcreftype = tc.type;
                            }
                            PeDatabaseKeyCode dprckey = new PeDatabaseKeyCode(obj.mHdr.getCode());
                            PeFactoryObj depObj = db.Search(dprcreftype, PeDatabase.DB_REC_DEP, dprckey, DB_KEY_CODE);
                            if (depObj != null)
                            {
                                obj.mHdr.setStatus(((PeFactoryObjDeprecated)depObj).status);
                            }
                            else if (obj.mHdr.getStatus() == 0)
                            {
                                obj.mHdr.setStatus(db.dbStatus);
                            }
                        }
                        return (obj);
                    }


                    /* substitution is implemented if the 
                    * specified database does not contain the object or
                    * object type. Note, if the database can contain the
                    * object or object type but 
                    * such-and-such object does not exist, do not do any
                    * substitution. Substitution is turned off where mode is DB_MODE_RESTRICT
                    */

                    if ((db.dbMode & PeDatabase.DB_MODE_RESTRICT) != 0)
                    {
                        return null;
                    }
                }

                // Once the requested database has been tried, the search stops without trying the
                // others.
                if (id == db.dbID)
                {
                    break;
                }

            }



            return (null);
        }

        /// <summary>
        /// Copies a db object from one db to another db.
        /// </summary>
        /// <param name="dbinp">databse for input handle, can be id of the db database handle will be searched.</param>
        /// <param name="dbout">databse for output handle, can  be id of the db.</param>
        /// <param name="objtype">object type</param>
        /// <param name="code">object code</param>
        /// <param name="recurse">recurse flag</param>
        /// <returns>DB_OK_OBJEXIST, DB_OK, or -1 if a database is not open</returns>
        public static int copyObj(int dbinp, int dbout, int objtype, int code, bool recurse)
        {
            // Does not call init, so this returns -1 if nothing has been opened yet.
            PeDatabaseInfo dbi = findDB(dbinp);
            PeDatabaseInfo dbo = findDB(dbout);
            if (dbi == null || dbo == null)
            {
                return -1;
            }

            return PeDatabaseObj.copy(dbi, dbo, objtype, code, recurse);
        }
    }
}
