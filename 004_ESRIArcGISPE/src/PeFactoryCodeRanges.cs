namespace ESRI.ArcGIS.PE
{
    /// <summary>A block of codes of one object kind given out by one authority.</summary>
    public class PeFactoryCodeRangeEntry
    {
        private readonly int mMinCode;
        private readonly int mMaxCode;
        private readonly string mAuthName;
        private readonly string mAuthVersion;

        internal PeFactoryCodeRangeEntry(int minCode, int maxCode, string authName, string authVersion)
        {
            mMinCode = minCode;
            mMaxCode = maxCode;
            mAuthName = authName;
            mAuthVersion = authVersion;
        }

        public int getMinCode() { return mMinCode; }
        public int getMaxCode() { return mMaxCode; }
        public string getAuthName() { return mAuthName; }
        public string getAuthVersion() { return mAuthVersion; }
    }

    /// <summary>The code blocks of one object kind.</summary>
    public class PeFactoryCodeRangeTable
    {
        private readonly int mType;
        private readonly PeFactoryCodeRangeEntry[] mEntries;

        internal PeFactoryCodeRangeTable(int type, params PeFactoryCodeRangeEntry[] entries)
        {
            mType = type;
            mEntries = entries;
        }

        internal int getType() { return mType; }
        public int getSize() { return mEntries.Length; }
        public PeFactoryCodeRangeEntry getEntry(int i) { return mEntries[i]; }
    }

    /// <summary>
    /// Where the codes of each object kind lie: EPSG gives codes up to 32767, ESRI gives codes
    /// above. A code's block names the authority of the object made from it.
    /// </summary>
    public class PeFactoryCodeRanges
    {
        /// <summary>Every object kind, for getMask.</summary>
        public const int RANGE_ALL = PeDefs.PE_TYPE_ALL;

        private static PeFactoryCodeRangeEntry epsg(int min, int max)
        {
            return new PeFactoryCodeRangeEntry(min, max, PeDefs.PE_AUTHORITY_EPSG, PeDefs.PE_VERSION_EPSG);
        }

        private static PeFactoryCodeRangeEntry esri(int min, int max)
        {
            return new PeFactoryCodeRangeEntry(min, max, PeDefs.PE_AUTHORITY_ESRI, PeDefs.PE_VERSION_ESRI);
        }

        private static readonly PeFactoryCodeRangeTable[] tables =
        {
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_GEOGCS, epsg(3819, 6999), esri(37001, 37999), esri(104000, 104999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_PROJCS, epsg(2000, 32767), esri(53000, 54999), esri(65000, 65999), esri(102000, 103999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_GEOXYZCS, epsg(4000, 4999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_VERTCS, epsg(3855, 6999), esri(105600, 105999), esri(115700, 115999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_HVCOORDSYS, epsg(5500, 7499)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_DATUM, epsg(6000, 6999), esri(106000, 106999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_VDATUM, epsg(1000, 1199), epsg(5100, 5299), esri(105000, 105599)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_SPHEROID, epsg(7000, 7999), esri(107000, 107999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_PRIMEM, epsg(8900, 8999), esri(108900, 108999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_ANGUNIT, epsg(1000, 1099), epsg(9100, 9199), esri(109100, 109199)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_LINUNIT, epsg(1000, 1099), epsg(9000, 9099), epsg(9200, 9399), esri(109000, 109099)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_AREAUNIT, esri(109400, 109499)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_GEOGTRAN, epsg(1000, 1999), epsg(3817, 6999), epsg(8000, 8999), epsg(10000, 10999), epsg(15000, 15999), esri(108000, 108999)),
            new PeFactoryCodeRangeTable(PeDefs.PE_TYPE_VERTTRAN, epsg(4400, 5999), esri(105700, 105999), esri(110000, 110999)),
        };

        /// <summary>The code blocks of an object kind, or null when it has none.</summary>
        public static PeFactoryCodeRangeTable getTable(int type)
        {
            foreach (PeFactoryCodeRangeTable t in tables)
            {
                if (t.getType() == type)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>The block of an object kind holding a code, or null.</summary>
        public static PeFactoryCodeRangeEntry getRange(int type, int code)
        {
            PeFactoryCodeRangeTable t = getTable(type);
            if (t != null)
            {
                for (int i = 0; i < t.getSize(); i++)
                {
                    PeFactoryCodeRangeEntry e = t.getEntry(i);
                    if (code >= e.getMinCode() && code <= e.getMaxCode())
                    {
                        return e;
                    }
                }
            }
            return null;
        }

        /// <summary>The kinds, among those of mask, whose blocks hold a code.</summary>
        public static int getMask(int mask, int code)
        {
            int found = 0;
            foreach (PeFactoryCodeRangeTable t in tables)
            {
                if ((t.getType() & mask) != 0 && getRange(t.getType(), code) != null)
                {
                    found |= t.getType();
                }
            }
            return found;
        }
    }
}
