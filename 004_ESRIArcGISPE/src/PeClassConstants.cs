namespace ESRI.ArcGIS.PE
{
    // Constants the object classes read under their own class names; the values are those of
    // PeDefs.

    internal partial class PeConstants
    {
        internal const int PE_FACTORY_TYPE_GEOGCS = PeDefs.PE_TYPE_GEOGCS;
        internal const int PE_FACTORY_TYPE_PROJCS = PeDefs.PE_TYPE_PROJCS;
        internal const int PE_FACTORY_TYPE_GEOXYZCS = PeDefs.PE_TYPE_GEOXYZCS;
        internal const int PE_FACTORY_TYPE_VERTCS = PeDefs.PE_TYPE_VERTCS;
        internal const int PE_FACTORY_TYPE_HVCOORDSYS = PeDefs.PE_TYPE_HVCOORDSYS;
        internal const int PE_FACTORY_TYPE_DATUM = PeDefs.PE_TYPE_DATUM;
        internal const int PE_FACTORY_TYPE_VDATUM = PeDefs.PE_TYPE_VDATUM;
        internal const int PE_FACTORY_TYPE_GEOGTRAN = PeDefs.PE_TYPE_GEOGTRAN;
        internal const int PE_FACTORY_TYPE_VERTTRAN = PeDefs.PE_TYPE_VERTTRAN;
        internal const int PE_FACTORY_TYPE_ANGUNIT = PeDefs.PE_TYPE_ANGUNIT;
        internal const int PE_FACTORY_TYPE_LINUNIT = PeDefs.PE_TYPE_LINUNIT;
        internal const int PE_FACTORY_TYPE_AREAUNIT = PeDefs.PE_TYPE_AREAUNIT;
        internal const int PE_FACTORY_TYPE_PRIMEM = PeDefs.PE_TYPE_PRIMEM;
        internal const int PE_FACTORY_TYPE_SPHEROID = PeDefs.PE_TYPE_SPHEROID;
        internal const int PE_FACTORY_TYPE_METHOD = PeDefs.PE_TYPE_METHOD;
        internal const int PE_FACTORY_TYPE_HTMETHOD = PeDefs.PE_TYPE_HTMETHOD;
        internal const int PE_FACTORY_TYPE_VTMETHOD = PeDefs.PE_TYPE_VTMETHOD;
        internal const int PE_FACTORY_TYPE_PROJECTION = PeDefs.PE_TYPE_PROJECTION;
        internal const int PE_FACTORY_TYPE_PARAMETER = PeDefs.PE_TYPE_PARAMETER;
        internal const int PE_MAX_NUM_PARMS = PeDefs.PE_PARM_MAX;
        internal const int PE_PARM_NADGRIDS_IDX = PeDefs.PE_PARM_ND;
        internal const int PE_PC_STATUS_CANNOT_LOAD = PeDefs.PE_CONSTANTS_CANTLOAD;
        internal const int PE_PC_STATUS_NOT_LOADED = PeDefs.PE_CONSTANTS_NOTLOADED;
        internal const int PE_PC_STATUS_LOADED = PeDefs.PE_CONSTANTS_LOADED;
        internal const int PE_PC_STATUS_NO_LOADER = PeDefs.PE_CONSTANTS_NOTUSED;
    }

    public partial class PeString
    {
        /// <summary>Names must be shorter than this.</summary>
        public const int DEFAULT_SIZE = PeDefs.PE_NAME_MAX;
        public const string PE_KW_UNIT = PeDefs.PE_NAME_UNIT;
        public const string PE_KW_AUTHORITY = PeDefs.PE_NAME_AUTHORITY;
        // Output modes: the authority of the object only, or of it and all its parts; the
        // display names; no metadata.
        public const int PE_STR_NONE = PeDefs.PE_STR_OPTS_NONE;
        public const int PE_STR_AUTH = PeDefs.PE_STR_AUTH_TOP;
        public const int PE_STR_AUTH_TAB = PeDefs.PE_STR_AUTH_ALL;
        public const int PE_PE_STRING_CODES = PeDefs.PE_STR_AUTH_TOP;
        public const int PE_PE_STRING_FULL = PeDefs.PE_STR_AUTH_ALL;
        public const int PE_PE_STRING_NAMES = PeDefs.PE_STR_AUTH_ALL;
        public const int PE_PE_STRING_PAIRS = PeDefs.PE_STR_NAME_DISPLAY;
        public const int PE_STR_NO_METADATA = PeDefs.PE_STR_NO_METADATA;
    }

    public partial class PeParameter
    {
        public const int PE_MAX_NUM_PARMS = PeDefs.PE_PARM_MAX;
    }

    public partial class PeGeogtran
    {
        /// <summary>Slot of the longitude rotation of the Longitude_Rotation method.</summary>
        internal const int PARM_ROTATION = PeDefs.PE_PARM_DLON;
    }

    /// <summary>Constants under the names the unit and number conversion classes use.</summary>
    internal class Constants
    {
        /// <summary>Significant digits of a number written as text.</summary>
        internal const int PE_SIGDIG = 16;
        internal const int PE_MAXBUF = PeDefs.PE_NUMBUF_MAX;
        internal const int PE_FACTORY_MAXSTR = PeDefs.PE_NAME_MAX;
        /// <summary>Header type of an angular unit.</summary>
        internal const int PE_HDR_USER = PeDefs.PE_TYPE_ANGUNIT;
        internal const int PE_STATUS_NEW = PeObject.PE_OBJECT_STATUS_ONLINE;
        internal const int PE_STATUS_PART = PeObject.PE_OBJECT_STATUS_INCORE;
        internal const int PE_AUTH = PeDefs.PE_STR_AUTH_TOP;
        internal const int PE_CODE = PeDefs.PE_STR_AUTH_ALL;
        internal const int PE_OUTPUT_NEW_STYLE = PeDefs.PE_STR_NAME_DISPLAY;
    }

    /// <summary>Error codes of the prime meridian class.</summary>
    internal class PeStatus
    {
        internal const int ARGUMENT_TEXT = PeError.PE_ERR_NAME_TOO_LONG;
        internal const int BAD_LON = 304;
        internal const int BAD_LON_VAL = BAD_LON;
        internal const int BAD_STRING = PeError.PE_ERR_INVALID_ARG;
        internal const int BAD_STRING_TOKEN = PeError.PE_ERR_STR_PARSE;
        internal const int WKT_MISSING_ITEM = PeError.PE_ERR_STR_LEVELS;
        internal const int WKT_BAD_KEY = PeError.PE_ERR_EXPECTING_KEYWORD;
        internal const int BAD_WKT = PeError.PE_ERR_KEY_PARSE;
        internal const int BAD_WKT_LEVEL = PeError.PE_ERR_NO_NAME;
        internal const int DUPLICATE_KEY = PeError.PE_ERR_DUPLICATE_AUTH;
    }

    /// <summary>Status of a parameter built from arguments.</summary>
    internal class PeResolution
    {
        internal const int PE_RO_NATURE_VALUE = PeObject.PE_OBJECT_STATUS_ONLINE;
    }

    /// <summary>
    /// The horizontal transformation methods the engine knows, from the table of
    /// PeHTMethListTable.
    /// </summary>
    public class PeHTMethList
    {
        public static int getSize()
        {
            return PeHTMethListTable.mList.Length;
        }

        public static int getCode(int i)
        {
            return PeHTMethListTable.mList[i].getCode();
        }

        public static string getName(int i)
        {
            return PeHTMethListTable.mList[i].getName();
        }
    }

    // Records of the object kinds a database can copy between databases.

    public class PeFactoryObjGeoxyzcs : PeFactoryObj
    {
        public int mMacroGeogcs;
        public int mMacroLinunit;

        public PeFactoryObjGeoxyzcs()
        {
            mHdr = new PeHeader(PeDefs.PE_TYPE_GEOXYZCS);
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjGeoxyzcs { mHdr = mHdr.clone(), mMacroGeogcs = mMacroGeogcs, mMacroLinunit = mMacroLinunit };
        }
    }

    public class PeFactoryObjHVCoordsys : PeFactoryObj
    {
        public int mMacroCoordsys;
        public int mMacroVertcs;

        public PeFactoryObjHVCoordsys()
        {
            mHdr = new PeHeader(PeDefs.PE_TYPE_HVCOORDSYS);
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjHVCoordsys { mHdr = mHdr.clone(), mMacroCoordsys = mMacroCoordsys, mMacroVertcs = mMacroVertcs };
        }
    }

    public class PeFactoryObjVerttran : PeFactoryObj
    {
        public int mMacroCoordsys;
        public int mMacroVertcs1;
        public int mMacroVertcs2;

        public PeFactoryObjVerttran()
        {
            mHdr = new PeHeader(PeDefs.PE_TYPE_VERTTRAN);
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjVerttran { mHdr = mHdr.clone(), mMacroCoordsys = mMacroCoordsys, mMacroVertcs1 = mMacroVertcs1, mMacroVertcs2 = mMacroVertcs2 };
        }
    }

    public class PeAreaunitSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }
}
