using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>Object type flags, as the factory and the database name them (the same bits as PeDefs.PE_TYPE_*).</summary>
    public class PeType
    {
        public const int PE_TYPE_FCS_GEOGCS = PeDefs.PE_TYPE_GEOGCS;
        public const int PE_TYPE_FCS_GCS = PeDefs.PE_TYPE_GEOGCS;
        public const int PE_TYPE_FCS_PROJCS = PeDefs.PE_TYPE_PROJCS;
        public const int PE_TYPE_FCS_PCS = PeDefs.PE_TYPE_PROJCS;
        public const int PE_TYPE_FCS_GEOXYZCS = PeDefs.PE_TYPE_GEOXYZCS;
        public const int PE_TYPE_FCS_VERTCS = PeDefs.PE_TYPE_VERTCS;
        public const int PE_TYPE_FCS_VCS = PeDefs.PE_TYPE_VERTCS;
        public const int PE_TYPE_FCS_HVCOORDSYS = PeDefs.PE_TYPE_HVCOORDSYS;
        public const int PE_TYPE_FCS_DATUM = PeDefs.PE_TYPE_DATUM;
        public const int PE_TYPE_FCS_VDATUM = PeDefs.PE_TYPE_VDATUM;
        public const int PE_TYPE_VDATUM = PeDefs.PE_TYPE_VDATUM;
        public const int PE_TYPE_FCS_GEOGTRAN = PeDefs.PE_TYPE_GEOGTRAN;
        public const int PE_TYPE_FCS_VERTTRAN = PeDefs.PE_TYPE_VERTTRAN;
        public const int PE_TYPE_FLAGS_VERTTRAN = PeDefs.PE_TYPE_VERTTRAN;
        public const int PE_TYPE_FCS_ANGUNIT = PeDefs.PE_TYPE_ANGUNIT;
        public const int PE_TYPE_FCS_LINUNIT = PeDefs.PE_TYPE_LINUNIT;
        public const int PE_TYPE_AREAUNIT = PeDefs.PE_TYPE_AREAUNIT;
        public const int PE_TYPE_FCS_PRIMEM = PeDefs.PE_TYPE_PRIMEM;
        public const int PE_TYPE_FCS_SPHEROID = PeDefs.PE_TYPE_SPHEROID;
        public const int PE_TYPE_FCS_METHOD = PeDefs.PE_TYPE_METHOD;
        public const int PE_TYPE_FCS_HTMETH = PeDefs.PE_TYPE_HTMETHOD;
        public const int PE_TYPE_FCS_VTMETH = PeDefs.PE_TYPE_VTMETHOD;
        public const int PE_TYPE_FCS_PROJ = PeDefs.PE_TYPE_PROJECTION;
        public const int PE_TYPE_FCS_PARM = PeDefs.PE_TYPE_PARAMETER;
        public const int PE_TYPE_FACTORY_OBJ_METADATA = PeDefs.PE_TYPE_METADATA;
    }

    /// <summary>Object type flags of the factory records.</summary>
    public class PeFactoryType
    {
        public const int GEOGCS = PeDefs.PE_TYPE_GEOGCS;
        public const int PROJCS = PeDefs.PE_TYPE_PROJCS;
        public const int VERTCS = PeDefs.PE_TYPE_VERTCS;
        public const int DATUM = PeDefs.PE_TYPE_DATUM;
        public const int VDATUM = PeDefs.PE_TYPE_VDATUM;
        public const int GEOGTRAN = PeDefs.PE_TYPE_GEOGTRAN;
        public const int VERTTRAN = PeDefs.PE_TYPE_VERTTRAN;
        public const int LINUNIT = PeDefs.PE_TYPE_LINUNIT;
        public const int ANGUNIT = PeDefs.PE_TYPE_ANGUNIT;
        public const int PRIMEM = PeDefs.PE_TYPE_PRIMEM;
        public const int SPHEROID = PeDefs.PE_TYPE_SPHEROID;
        public const int METADATA = PeDefs.PE_TYPE_METADATA;
    }

    /// <summary>Status of factory records and of objects made from them.</summary>
    public class PeFactoryStatus
    {
        /// <summary>Defined by a user.</summary>
        public const int USER1 = PeDefs.PE_STATUS_USER;
    }

    /// <summary>Comparisons and small helpers the engine's formulas use.</summary>
    public class PeMacros
    {
        /// <summary>Tolerance of PE_EQ and PE_ZERO, relative to the larger magnitude (at least 1).</summary>
        public const double PE_EPS = PeDefs.PE_EPS;

        public static double PE_ABS(double x)
        {
            return Math.Abs(x);
        }

        /// <summary>The magnitude of a with the sign of b.</summary>
        public static double PE_SGN(double a, double b)
        {
            return b < 0.0 ? -Math.Abs(a) : Math.Abs(a);
        }

        public static bool PE_EQ_EPS(double a, double b, double eps)
        {
            return a == b || Math.Abs(a - b) <= eps * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        public static bool PE_EQ(double a, double b)
        {
            return PE_EQ_EPS(a, b, PE_EPS);
        }

        public static bool PE_ZERO(double x)
        {
            return Math.Abs(x) <= PE_EPS;
        }

        /// <summary>True for a sphere: the eccentricity squared is zero.</summary>
        public static bool PE_SPHERE(double e2)
        {
            return PE_ZERO(e2);
        }
    }

    /// <summary>Error codes of the object classes (see PeErrtbl_en for their texts).</summary>
    public class PeError
    {
        public const int PE_ERR_INVALID_ARG = 456;
        public const int PE_ERR_NAME_TOO_LONG = 354;
        public const int PE_ERR_STR_PARSE = 462;
        public const int PE_ERR_STR_LEVELS = 459;
        public const int PE_ERR_EXPECTING_KEYWORD = 466;
        public const int PE_ERR_KEY_PARSE = 465;
        public const int PE_ERR_NO_NAME = 460;
        public const int PE_ERR_DUPLICATE_AUTH = 403;
        public const int PE_ERR_DUPLICATE_METADATA = 472;
        public const int PE_ERR_DUPLICATE_COORDSYS = 410;
        public const int PE_ERR_DUPLICATE_PARM = 411;
        public const int PE_ERR_PARM_NAME = 423;
        public const int PE_ERR_PARM_NOT_FOR_FACTORY = 424;
        public const int PE_ERR_HVD_STRING = 457;
        public const int PE_ERR_NULL_VERTCS1 = 335;
        public const int PE_ERR_NULL_VERTCS2 = 336;
        public const int PE_ERR_NULL_VTMETHOD = 337;
        public const int PE_ERR_NULL_PARAMETERS = 330;
        public const int PE_ERR_NEED_VERTCS1 = 434;
        public const int PE_ERR_NEED_VERTCS2 = 435;
        public const int PE_ERR_NEED_VTMETHOD = 436;
        public const int PE_ERR_TOO_MANY_VERTCS = 437;
        public const int PE_ERR_TOO_MANY_VTMETHODS = 438;
    }

    /// <summary>Error codes under the names the unit and vertical method classes use.</summary>
    public class PeErrorCode
    {
        public const int NULL = 0;
        public const int SYSTEM_NAME_LENGTH = PeError.PE_ERR_NAME_TOO_LONG;
        public const int UNIT_FACTOR_VALUE = 422;
        public const int NULL_STRING = PeError.PE_ERR_INVALID_ARG;
        public const int NULL_TOKEN_LIST = PeError.PE_ERR_STR_PARSE;
        public const int UNIT_LENGTH = PeError.PE_ERR_STR_LEVELS;
        public const int BAD_TOKEN = PeError.PE_ERR_EXPECTING_KEYWORD;
        public const int EXCESS_LEVEL = PeError.PE_ERR_KEY_PARSE;
        public const int DUPLICATE_TOKEN = PeError.PE_ERR_DUPLICATE_AUTH;
        public const int DuplicateAuthority = PeError.PE_ERR_DUPLICATE_AUTH;
        public const int PE_ERR_INVALID_ANGLEUNIT_FACTOR = UNIT_FACTOR_VALUE;
        public const int PE_ERR_INVALID_ANGLEUNIT_VALUE = UNIT_FACTOR_VALUE;
        public const int PE_ERR_INVALID_ARGUMENT_COUNT = PeError.PE_ERR_STR_LEVELS;
        public const int PE_ERR_INVALID_AUTHORITY = 320;
        public const int PE_ERR_INVALID_LEVEL = PeError.PE_ERR_KEY_PARSE;
        public const int PE_ERR_INVALID_NAME = PeError.PE_ERR_EXPECTING_KEYWORD;
        public const int PE_ERR_INVALID_TOKENPOS = PeError.PE_ERR_STR_PARSE;
        public const int PE_ERR_NULL_POINTER = PeError.PE_ERR_INVALID_ARG;
        public const int CreateVertTransFromName = 338;
        public const int CreateVertMethodNameTooLong = PeError.PE_ERR_NAME_TOO_LONG;
        public const int CreateVertMethodNull = PeError.PE_ERR_NULL_VTMETHOD;
        public const int CreateVertMethodStrNull = PeError.PE_ERR_INVALID_ARG;
        public const int ParseVertMethod = PeError.PE_ERR_STR_PARSE;
        public const int ParseVertMethodInsufLength = PeError.PE_ERR_STR_LEVELS;
        public const int ParseVertMethodInsufLength1 = PeError.PE_ERR_STR_LEVELS;
        public const int ParseVertMethodLowLevel = PeError.PE_ERR_NO_NAME;
        public const int ParseVertMethodSyntError = PeError.PE_ERR_EXPECTING_KEYWORD;
        public const int WARNING_DEFAULT_PARAMS = 1;
    }

    /// <summary>Codes, keywords and flags under the names the linear unit class uses.</summary>
    public class Peq
    {
        public const int PE_NAME_MAX_LEN = PeDefs.PE_NAME_MAX;
        public const int PE_HDR_LINUNIT = PeDefs.PE_TYPE_LINUNIT;
        public const int PE_OBJECT_DEFINED = PeObject.PE_OBJECT_STATUS_ONLINE;
        public const int PE_OBJECT_SPECIFIED = PeObject.PE_OBJECT_STATUS_INCORE;
        public const string PE_TEXT_LINUNIT = PeDefs.PE_NAME_LINUNIT;
        public const string PE_TEXT_UNIT = PeDefs.PE_NAME_UNIT;
        public const string PE_TEXT_AUTHORITY = PeDefs.PE_NAME_AUTHORITY;
        public const int PE_STR_ONEWAY = PeDefs.PE_STR_AUTH_TOP;
        public const int PE_STR_TWOWAY = PeDefs.PE_STR_AUTH_ALL;
        public const int PE_STR_DA1_0 = PeDefs.PE_STR_NAME_DISPLAY;
        public const int PEE_NULL_PTR = PeError.PE_ERR_INVALID_ARG;
        public const int PEE_ARG_NAME_TOO_LONG = PeError.PE_ERR_NAME_TOO_LONG;
        public const int PEE_ARG_UNITFACTOR_RANGE = PeErrorCode.UNIT_FACTOR_VALUE;
        public const int PEE_PARSE_ARG_IS_TOO_LARGE = PeError.PE_ERR_STR_PARSE;
        public const int PEE_PARSE_LINUNIT_NOT_ENOUGH_COMPONENTS = PeError.PE_ERR_STR_LEVELS;
        public const int PEE_PARSE_LOOKING_FOR_TEXT = PeError.PE_ERR_EXPECTING_KEYWORD;
        public const int PEE_PARSE_BAD_LEVEL_NAME = PeError.PE_ERR_KEY_PARSE;
        public const int PEE_PARSE_BAD_FACTOR = PeErrorCode.UNIT_FACTOR_VALUE;
        public const int PEE_PARSE_EXCESS_AUTHORITY = PeError.PE_ERR_DUPLICATE_AUTH;
    }

    /// <summary>English texts of the error codes.</summary>
    internal class PeErrtbl_en
    {
        private static readonly object[,] list =
        {
            { 302, "Invalid spheroid axis" },
            { 303, "Invalid spheroid flattening" },
            { 311, "Invalid object code" },
            { 320, "Invalid authority" },
            { 322, "Null angular unit" },
            { 327, "Null spheroid" },
            { 329, "Null prime meridian" },
            { 334, "Null datum" },
            { 354, "Name too long" },
            { 401, "Duplicate unit" },
            { 403, "Duplicate authority" },
            { 405, "Duplicate datum" },
            { 406, "Duplicate geographic coordinate system" },
            { 411, "Duplicate parameter" },
            { 412, "Duplicate prime meridian" },
            { 414, "Duplicate projection" },
            { 415, "Duplicate spheroid" },
            { 416, "Duplicate linear unit" },
            { 420, "Invalid spheroid axis" },
            { 421, "Invalid inverse flattening" },
            { 422, "Invalid unit factor" },
            { 423, "Unknown parameter name" },
            { 424, "Parameter not valid here" },
            { 427, "Missing angular unit" },
            { 431, "Missing datum" },
            { 433, "Missing geographic coordinate system" },
            { 440, "Missing prime meridian" },
            { 441, "Missing projection" },
            { 442, "Missing spheroid" },
            { 446, "Missing linear unit" },
            { 456, "Null string or argument" },
            { 459, "Not enough tokens" },
            { 460, "Token at the wrong level" },
            { 462, "Token index out of range" },
            { 465, "Name at the wrong level" },
            { 466, "Unexpected keyword" },
            { 472, "Duplicate metadata" },
        };

        internal static string find(int code)
        {
            for (int i = 0; i < list.GetLength(0); i++)
            {
                if ((int)list[i, 0] == code)
                {
                    return (string)list[i, 1];
                }
            }
            return null;
        }
    }

    /// <summary>A synonym: another spelling of an object's name and the name it stands for.</summary>
    public class PeSynonymEntry
    {
        private readonly string mSynName;
        private readonly string mActName;
        private readonly string mAuthName;
        private readonly bool mMistake;

        public PeSynonymEntry(string synName, string actName, string authName, bool mistake)
        {
            mSynName = synName;
            mActName = actName;
            mAuthName = authName;
            mMistake = mistake;
        }

        public string getSynName()
        {
            return mSynName;
        }

        public string getActName()
        {
            return mActName;
        }
    }

    /// <summary>A unit table row: code, name and factor (metres or radians per unit).</summary>
    internal class PeUnitTblEntry
    {
        internal int code;
        internal string name;
        internal double value;

        internal PeUnitTblEntry(int code, string name, double value)
        {
            this.code = code;
            this.name = name;
            this.value = value;
        }
    }

    /// <summary>Spheroids whose axis and flattening are snapped to their defined values when read.</summary>
    internal class PeSpheroidTbl
    {
        internal static PeSpheroidTblEntry[] list = new PeSpheroidTblEntry[]
        {
            new PeSpheroidTblEntry(7030, "WGS_1984", 6378137.0, 1.0 / 298.257223563),
            new PeSpheroidTblEntry(7019, "GRS_1980", 6378137.0, 1.0 / 298.257222101),
            new PeSpheroidTblEntry(7022, "International_1924", 6378388.0, 1.0 / 297.0),
            new PeSpheroidTblEntry(7008, "Clarke_1866", 6378206.4, 1.0 / 294.9786982),
        };
    }
}
