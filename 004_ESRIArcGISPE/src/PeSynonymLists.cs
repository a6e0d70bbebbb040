namespace ESRI.ArcGIS.PE
{
    // Synonym lists of the object kinds that have no other spellings: their names are used as given.
    public class PeGeogcsSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeProjcsSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeVertcsSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeGeoxyzcsSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeHVCoordsysSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeVDatumSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeGeogtranSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeAngunitSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeMethodSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeHTMethodSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }

    public class PeProjectionSyns
    {
        private static PeSynonymEntry[] list = new PeSynonymEntry[0];

        public static PeSynonymEntry[] getList()
        {
            return list;
        }
    }
}
