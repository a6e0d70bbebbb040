using System.IO;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// GEOID algorithm-specific data for the vertical transformation header 
    /// </summary>
    internal class PeVtmGEOIDHdr
    {
        const int INT_FIELD_SIZE = 4;
        const int FLOAT_FIELD_SIZE = 4;
        const int DOUBLE_FIELD_SIZE = 8;
        /// <summary>
        /// 4 doubles and 3 ints make 4*8 + 3*4 = 44 bytes. That is the fixed header: lat and lon
        /// origin, the two spacings, then nrows, ncols and hdrlen.
        /// </summary>
        const int GEOID_HDR_SIZE = (4 * DOUBLE_FIELD_SIZE + 3 * INT_FIELD_SIZE);

        private const string GEOID_SUBDIR = "geoid";
        private const string GEOID_EXT = "bin";

        /// <summary>
        /// Open a geoid file.
        /// </summary>
        /// <param name="hdr">Header structure.</param>
        /// <param name="dataset_name">File name.</param>
        /// <returns>0 if successful else -1.</returns>
        internal static int file_open(PeVtmHdr hdr, string dataset_name)
        {
            // A null or empty name fails with -1 before any path is built.
            if (dataset_name == null || dataset_name.Length == 0)
            {
                return -1;
            }

            string path = PeDataHome.getPath("vertical", GEOID_SUBDIR,
                    dataset_name, GEOID_EXT);
            if (path == null)
            {
                return -1;
            }

            return hdr.open(path);
        }

        /// <summary>
        /// Read a GEOID header.
        /// </summary>
        /// <param name="hdr">Header structure.</param>
        /// <param name="type">Data file type.</param>
        internal static int from_file(PeVtmHdr hdr, int type)
        {
            double lat_org, lon_org, delta_lat, delta_lon;
            int nrows, ncols;
            int hdrlen;
            bool qbyteflip;

            try
            {
                lat_org = hdr.rfp.ReadDouble();
                lon_org = hdr.rfp.ReadDouble();
                delta_lat = hdr.rfp.ReadDouble();
                delta_lon = hdr.rfp.ReadDouble();
                nrows = hdr.rfp.ReadInt32();
                ncols = hdr.rfp.ReadInt32();
                // The seven fields are read in a fixed order that must match the file layout. A
                // short or unreadable file gives -1.
                hdrlen = hdr.rfp.ReadInt32();
            }
            catch (IOException)
            {
                return -1;
            }

            qbyteflip = false;
            // hdrlen works as a byte-order probe. In the file's expected byte order it is a small
            // number, and if reading it gives something over 10, the header was written in the
            // other byte order. The doubles and row and column counts are then swapped. hdrlen
            // itself is only tested and never swapped or stored, so default_hdr always sets
            // hdr.hdrlen to 44.
            if (hdrlen > 10)
            {
                qbyteflip = true;
                lat_org = PeSwap.pe_swap8_dbl(lat_org);
                lon_org = PeSwap.pe_swap8_dbl(lon_org);
                delta_lat = PeSwap.pe_swap8_dbl(delta_lat);
                delta_lon = PeSwap.pe_swap8_dbl(delta_lon);
                nrows = PeSwap.pe_swap4_int(nrows);
                ncols = PeSwap.pe_swap4_int(ncols);
            }

            // default_hdr runs first because it resets ncols, nrows, reclen, qbyteflip and the
            // bounds to zero. The values read from the file are written only after that, so they
            // are not overwritten.
            default_hdr(hdr, type);
            hdr.ncols = ncols;
            hdr.nrows = nrows;
            // Each row is ncols values of 4 bytes each. For example, 1441 columns gives a row
            // length of 5764 bytes.
            hdr.reclen = ncols * INT_FIELD_SIZE;
            hdr.qbyteflip = qbyteflip;

            hdr.lonmin = lon_org;
            // The last grid node sits ncols - 1 steps from the origin. For example, an origin of 0
            // with a spacing of 60 and 3 columns gives a maximum of 120. latmax follows the same
            // rule using nrows.
            hdr.lonmax = lon_org + delta_lon *(ncols - 1);
            hdr.latmin = lat_org;
            hdr.latmax = lat_org + delta_lat *(nrows - 1);
            hdr.delta_lon = delta_lon;
            hdr.delta_lat = delta_lat;
            // The central meridian is the midpoint of the longitude range. For example, a minimum
            // of 0 and a maximum of 120 give 60.
            hdr.cm = (hdr.lonmax + hdr.lonmin) / 2.0;

            return 0;
        }

        internal static void default_hdr(PeVtmHdr hdr, int type)
        {
            // A null header is ignored without an error, and every field keeps whatever value it
            // had.
            if (hdr != null)
            {
                hdr.pathname = "";    /* full path name of data file        */
                hdr.info = GEOID_SUBDIR;      /* subdirectory static variable       */
                hdr.fvals = null;   /* pointer to nrows*ncols data floats */
                hdr.ncols = 0;     /* number of data columns              */
                hdr.nrows = 0;     /* number of data rows                 */
                hdr.hdrlen = GEOID_HDR_SIZE; /* size of header structure          */
                hdr.reclen = 0;    /* number of bytes in one data row     */
                hdr.qbyteflip = false;  /* indicates PC format byteflipped data*/
                hdr.is_std = false;     /* indicates byte flipped std. format  */
                hdr.l_pad = FLOAT_FIELD_SIZE; /* size of data predecessor field      */
                hdr.r_pad = 0;     /* size of data padding field          */
                hdr.file_type = type;   /* recognized file type                */
                hdr.lat_dir = 1;   /* latitude direction: 1=>S->N; -1=>N->S */
                hdr.mode = 1;      /* 1 => mode=MMAP 0 => mode=FREAD      */
                hdr.version = 0;   /* version number of this data set     */
                hdr.reserved = 0;  /* reserved for future use             */
                hdr.lonmin = 0.0;   /* min. longitude in arcseconds        */
                hdr.lonmax = 0.0;   /* max. longitude in arcseconds        */
                hdr.latmin = 0.0;   /* min. latitude in arcseconds         */
                hdr.latmax = 0.0;   /* max. latitude in arcseconds         */
                hdr.delta_lon = 0.0;/* longitude grid spacing in arcseconds*/
                hdr.delta_lat = 0.0;/* latitude grid spacing in arcseconds */
                hdr.scale = 1.0;  /* data value scale factor             */
                hdr.cm = 0.0;       /* central meridian                    */
                hdr.empty = 9999.0; /* value for "no data"                 */;
            }
        }
    }
}
