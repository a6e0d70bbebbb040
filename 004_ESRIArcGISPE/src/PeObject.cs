namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Base of every projection engine object. The header holds the object's type, authority code,
    /// status and name; each kind adds its parts and writes itself as well-known text.
    /// </summary>
    public abstract class PeObject
    {
        /// <summary>Longest name an object may have, as PeDefs.PE_NAME_MAX.</summary>
        public const int PE_STD_NAME_LEN = PeDefs.PE_NAME_MAX;
        /// <summary>Status of an object built from arguments.</summary>
        public const int PE_OBJECT_STATUS_ONLINE = PeDefs.PE_STATUS_NEW;
        /// <summary>Status of an object read from a string.</summary>
        public const int PE_OBJECT_STATUS_INCORE = PeDefs.PE_STATUS_STRING;
        /// <summary>Status of an object made from a database code.</summary>
        public const int PE_OBJECT_STATUS_PERMANENT = PeDefs.PE_STATUS_CODE;
        /// <summary>Keywords of the object kinds, as the well-known text writes them.</summary>
        public const string PE_TYPE_NAME_DATUM = PeDefs.PE_NAME_DATUM;
        public const string PE_TYPE_NAME_VDATUM = PeDefs.PE_NAME_VDATUM;
        public const string PE_TYPE_NAME_GEOGCS = PeDefs.PE_NAME_GEOGCS;
        public const string PE_TYPE_NAME_PROJCS = PeDefs.PE_NAME_PROJCS;
        public const string PE_TYPE_NAME_VERTCS = PeDefs.PE_NAME_VERTCS;
        public const string PE_TYPE_NAME_VERTTRAN = PeDefs.PE_NAME_VERTTRAN;
        public const string PE_TYPE_NAME_VTMETHOD = PeDefs.PE_NAME_VTMETHOD;
        public const string PE_TYPE_NAME_PARAMETER = PeDefs.PE_NAME_PARAMETER;
        public const string PE_TYPE_NAME_METADATA = PeDefs.PE_NAME_METADATA;
        public const string PE_TYPE_NAME_AUTH = PeDefs.PE_NAME_AUTHORITY;

        internal PeHeader mHdr;

        public abstract PeObject clone();
        public abstract void Delete();
        public abstract bool isEqual(PeObject peobj);
        public abstract string toString();
        public abstract string toString(int mode);
        public abstract PeAuthority getAuth();
        public abstract void setAuth(PeAuthority authority);

        public virtual string getName()
        {
            return mHdr.getName();
        }

        public virtual int getCode()
        {
            return mHdr.getCode();
        }

        public virtual void setCode(int code, string authName, string authVersion)
        {
            mHdr.setCode(code, authName, authVersion);
        }

        public int getType()
        {
            return mHdr.getType();
        }
    }

    /// <summary>A coordinate system: geographic or projected. Either may carry metadata.</summary>
    public abstract class PeCoordsys : PeObject
    {
        public abstract PeMetadata getMetadata();
        public abstract void setMetadata(PeMetadata metadata);
    }

    /// <summary>An integer passed by reference.</summary>
    public class PeInteger
    {
        public int val;

        public PeInteger()
        {
        }
    }

    /// <summary>A double passed by reference.</summary>
    public class PeDouble
    {
        public double val;

        public PeDouble()
        {
        }

        public PeDouble(double val)
        {
            this.val = val;
        }

        public static bool isNaN(double d)
        {
            return double.IsNaN(d);
        }

        public static bool isPosInfinity(double d)
        {
            return double.IsPositiveInfinity(d);
        }

        public static bool isNegInfinity(double d)
        {
            return double.IsNegativeInfinity(d);
        }
    }
}
