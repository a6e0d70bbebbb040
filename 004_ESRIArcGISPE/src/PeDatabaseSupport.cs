using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>A key to search a database by. The key's class tells how it is matched.</summary>
    public abstract class PeDatabaseKey
    {
    }

    /// <summary>Key of an object kind and code, as metadata records are found.</summary>
    public class PeDatabaseKeyTypeCode : PeDatabaseKey
    {
        public int type;
        public int code;

        public PeDatabaseKeyTypeCode(int type, int code)
        {
            this.type = type;
            this.code = code;
        }
    }

    /// <summary>Key of an object name (or a definition string's macro name).</summary>
    public class PeDatabaseKeyName : PeDatabaseKey
    {
        public string name;

        public PeDatabaseKeyName(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Key of a synonym and the authority it belongs to.</summary>
    public class PeDatabaseKeySynonym : PeDatabaseKey
    {
        public string name;
        public string auth;

        public PeDatabaseKeySynonym(string name, string auth)
        {
            this.name = name;
            this.auth = auth;
        }
    }

    /// <summary>
    /// The definition of a database to open: its module (builtin, objedit...), name, options,
    /// language, object mask, mode and the status given to the objects read from it.
    /// </summary>
    public class PeDatabaseDef
    {
        public string dbModule;
        public string dbName;
        public string dbUopt;
        public string dbLang;
        public int dbMask;
        public int dbMode;
        public int dbStatus;
        public string dbAuthName;
        public string dbAuthVersion;

        public PeDatabaseDef(string module, string name, string uopt, string lang, int mask, int mode, int status, string authName, string authVersion)
        {
            dbModule = module ?? "";
            dbName = name ?? "";
            dbUopt = uopt;
            dbLang = lang ?? "";
            dbMask = mask;
            dbMode = mode;
            dbStatus = status;
            dbAuthName = authName;
            dbAuthVersion = authVersion;
        }

        /// <summary>
        /// Reads "module[,name][,option...]". The options are the PeDatabase.DB_OPTION_* words:
        /// loaddata, loadlazy, restrict, useronly, nounload set mode bits, and language=, tables=,
        /// useropts=, status=, authname=, authver= set values. A mask of 0 means every object kind.
        /// Returns null for an empty string.
        /// </summary>
        public static PeDatabaseDef parseDefstring(string defstring, int mask, int mode)
        {
            if (defstring == null)
            {
                return null;
            }
            string[] parts = PeString.parseLine(defstring, ",");
            if (parts == null || parts.Length == 0 || parts[0].Trim().Length == 0)
            {
                return null;
            }
            PeDatabaseDef def = new PeDatabaseDef(parts[0].Trim().ToLowerInvariant(), null, null, null, mask == 0 ? PeDefs.PE_TYPE_ALL : mask, mode, 0, null, null);
            for (int i = 1; i < parts.Length; i++)
            {
                string p = parts[i].Trim();
                string lower = p.ToLowerInvariant();
                if (lower == PeDatabase.DB_OPTION_LOADDATA) def.dbMode |= PeDatabase.DB_MODE_LOADDATA;
                else if (lower == PeDatabase.DB_OPTION_LOADLAZY) def.dbMode |= PeDatabase.DB_MODE_LOADLAZY;
                else if (lower == PeDatabase.DB_OPTION_RESTRICT) def.dbMode |= PeDatabase.DB_MODE_RESTRICT;
                else if (lower == PeDatabase.DB_OPTION_USERONLY) def.dbMode |= PeDatabase.DB_MODE_USERONLY;
                else if (lower == PeDatabase.DB_OPTION_NOUNLOAD) def.dbMode |= PeDatabase.DB_MODE_NOUNLOAD;
                else if (lower.StartsWith(PeDatabase.DB_OPTION_LANGUAGE)) def.dbLang = p.Substring(PeDatabase.DB_OPTION_LANGUAGE.Length);
                else if (lower.StartsWith(PeDatabase.DB_OPTION_USEROPTS)) def.dbUopt = p.Substring(PeDatabase.DB_OPTION_USEROPTS.Length);
                else if (lower.StartsWith(PeDatabase.DB_OPTION_STATUS)) def.dbStatus = PeConvert.atoi(p.Substring(PeDatabase.DB_OPTION_STATUS.Length));
                else if (lower.StartsWith(PeDatabase.DB_OPTION_AUTHNAME)) def.dbAuthName = p.Substring(PeDatabase.DB_OPTION_AUTHNAME.Length);
                else if (lower.StartsWith(PeDatabase.DB_OPTION_AUTHVER)) def.dbAuthVersion = p.Substring(PeDatabase.DB_OPTION_AUTHVER.Length);
                else if (lower.StartsWith(PeDatabase.DB_OPTION_TABLES)) def.dbMask = PeConvert.atoi(p.Substring(PeDatabase.DB_OPTION_TABLES.Length));
                else if (def.dbName.Length == 0) def.dbName = p;
            }
            return def;
        }
    }

    /// <summary>The routines of one database module, called through PeDatabaseInfo.</summary>
    public class PeDatabaseRoutineVector
    {
        private readonly PeDatabaseOpenRtn mOpen;
        private readonly PeDatabaseCloseRtn mClose;
        private readonly PeDatabaseMaskRtn mMask;
        private readonly PeDatabaseCreateRtn mCreate;
        private readonly PeDatabaseDeleteRtn mDelete;
        private readonly PeDatabaseFlushRtn mFlush;
        private readonly PeDatabaseAddrecRtn mAddrec;
        private readonly PeDatabaseUpdrecRtn mUpdrec;
        private readonly PeDatabaseDelrecRtn mDelrec;
        private readonly PeDatabaseCountRtn mCount;
        private readonly PeDatabaseIndexRtn mIndex;
        private readonly PeDatabaseSearchRtn mSearch;

        public PeDatabaseRoutineVector(PeDatabaseOpenRtn open, PeDatabaseCloseRtn close, PeDatabaseMaskRtn mask,
            PeDatabaseCreateRtn create, PeDatabaseDeleteRtn delete, PeDatabaseFlushRtn flush,
            PeDatabaseAddrecRtn addrec, PeDatabaseUpdrecRtn updrec, PeDatabaseDelrecRtn delrec,
            PeDatabaseCountRtn count, PeDatabaseIndexRtn index, PeDatabaseSearchRtn search)
        {
            mOpen = open;
            mClose = close;
            mMask = mask;
            mCreate = create;
            mDelete = delete;
            mFlush = flush;
            mAddrec = addrec;
            mUpdrec = updrec;
            mDelrec = delrec;
            mCount = count;
            mIndex = index;
            mSearch = search;
        }

        public PeDatabaseOpenRtn getOpenRtn() { return mOpen; }
        public PeDatabaseCloseRtn getCloseRtn() { return mClose; }
        public PeDatabaseMaskRtn getMaskRtn() { return mMask; }
        public PeDatabaseCreateRtn getCreateRtn() { return mCreate; }
        public PeDatabaseDeleteRtn getDeleteRtn() { return mDelete; }
        public PeDatabaseFlushRtn getFlushRtn() { return mFlush; }
        public PeDatabaseAddrecRtn getAddrecRtn() { return mAddrec; }
        public PeDatabaseUpdrecRtn getUpdrecRtn() { return mUpdrec; }
        public PeDatabaseDelrecRtn getDelrecRtn() { return mDelrec; }
        public PeDatabaseCountRtn getCountRtn() { return mCount; }
        public PeDatabaseIndexRtn getIndexRtn() { return mIndex; }
        public PeDatabaseSearchRtn getSearchRtn() { return mSearch; }
    }

    /// <summary>Finds the routines of a database module by its name.</summary>
    public class PeDatabaseVector
    {
        /// <summary>The builtin module is the one built into this library; other modules are not.</summary>
        public static PeDatabaseRoutineVector getVector(string module)
        {
            if (PeString.equals(module, PeDatabase.DB_TYPE_BUILTIN))
            {
                return DB.Builtin.PeDatabaseVector.getVector();
            }
            return null;
        }
    }

    /// <summary>Arguments of PeDatabase.Search under the names the definition strings use.</summary>
    public class PeDatabaseType
    {
        /// <summary>Search every open database.</summary>
        public const int OBJECT = 0;
    }

    public class PeRectype
    {
        /// <summary>The object kind of definition strings.</summary>
        public const int FACTORY = PeDefs.PE_TYPE_DEFSTRING;
        /// <summary>The record kind of definition strings: object records.</summary>
        public const int DEFSTRING = PeDatabase.DB_REC_OBJ;
    }

    public class PeDatabaseKeyType
    {
        public const int NAME = PeDatabase.DB_KEY_NAME;
        public const int TYPE_CODE = PeDatabase.DB_KEY_TYPECODE;
    }

    /// <summary>Which objects a factory search accepts.</summary>
    public class PeRefcode
    {
        public const int PE_REFCODE_ANYTHING = 0;
    }
}
