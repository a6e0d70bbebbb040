#define PLATFORM_DESKTOP

namespace ESRI.ArcGIS.PE
{
    internal class PeVtmEGM84Hdr
    {
        // size of a floating point field
        internal const int FLOAT_FIELD_SIZE = 4;
        // size of a EGM84 header
        internal const int EGM84_HDR_SIZE = 0;
        // the subdirectory to fetch EGM84 files
        internal const string EGM84_SUBDIR = "egm";
        // EGM84 grd extension
        internal const string EGM84_EXT = "grd";

        internal double latmin, lonmin, delta_lat, delta_lon;
        internal int nrows, ncols;
        internal int kind;


        // returns open file handle
        static internal int file_open(PeVtmHdr hdr, string dataset_name)
        {
            if (dataset_name == null || dataset_name.Length == 0)
                return -1;

            string pathname = PeDataHome.getPath(
                "vertical", EGM84_SUBDIR, dataset_name, EGM84_EXT);

            // A missing file returns -1, the same as an empty name.
            if (pathname == null)
                return -1; // not found;
            return hdr.open(pathname);
        }

        // create an egm84 header given and open file a file and datum transformation type
        static internal int from_file(PeVtmHdr hdr, int type)
        {
            // The layout is always the fixed default, and nothing is read from the file, so this
            // always returns 0.
            default_hdr(hdr, type);
            return 0;
        }

        // create a default header given a file name and data format
        static internal void default_hdr(PeVtmHdr hdr, int type)
        {
            if (hdr != null)
            {
                hdr.pathname = "";
                hdr.info = "EGM84";
                hdr.fvals = null;
                hdr.lonmin = 0;
                hdr.lonmax = 360;
                hdr.latmin = -90;
                hdr.latmax = 90;
                hdr.delta_lon = 10;
                hdr.delta_lat = 10;
                hdr.scale = 1.0;
                // The central meridian is the span midpoint, 180.
                hdr.cm = (hdr.lonmax + hdr.lonmin) / 2.0;
                hdr.empty = 9999.00;
                // Adding 0.5 before truncating rounds the step count, and adding 1 counts both
                // edges, so 360/10 gives 36 steps and 37 columns.
                hdr.ncols = (int)((hdr.lonmax - hdr.lonmin) / hdr.delta_lat + 0.5) + 1;
                // The 180-degree span at 10 degrees gives 18 steps, so there are 19 rows from -90
                // to 90.
                hdr.nrows = (int)((hdr.latmax - hdr.latmin) / hdr.delta_lat + 0.5) + 1;
                hdr.hdrlen = EGM84_HDR_SIZE;
                // Each row is 37 four-byte floats, which is 148 bytes, and rows start at offset 0
                // because the header size is zero.
                hdr.reclen = hdr.ncols * FLOAT_FIELD_SIZE;
                hdr.qbyteflip = false;
                hdr.is_std = false;
                hdr.l_pad = hdr.r_pad = 0;
                hdr.file_type = type;
                hdr.lat_dir = 2; // (south to north)
                hdr.mode = 1;
                hdr.version = 0;
                hdr.reserved = 0;
            }
        }
    }
}
