/*
 * Opens a VERTCON grid file and reads its header into a PeVtmHdr. file_open builds the path from
 * the vertical data home, the vertcon subfolder and the dataset name, then opens it. from_file
 * reads the description and grid fields, detects byte order from the version field and skips bytes
 * based on the column count. It then sets the defaults from default_hdr and overrides them with
 * the grid layout read from the file.
 */
using System;
using System.IO;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeVtmVERTCONHdr.
    /// </summary>
    class PeVtmVERTCONHdr
    {
        const int FLOAT_FIELD_SIZE = 4;
        const int INT_FIELD_SIZE = 4;
        /// <summary>
        /// The fixed header is 24 four-byte fields, 96 bytes, while from_file reads 64 description
        /// bytes plus seven numeric fields, 92 bytes.
        /// </summary>
        const int VERTCON_HDR_SIZE = (24 * INT_FIELD_SIZE);

        const  String VERTCON_SUBDIR = "vertcon";
        const String VERTCON_EXT =  null;

        internal static int file_open(PeVtmHdr hdr, String dataset_name)
        {
            // A null or empty name and an unresolved path both give -1; otherwise the result of
            // the header's open is returned.
            if (dataset_name == null || dataset_name.Length == 0)
                return -1;

            String pathname = PeDataHome.getPath(PeDataHome.VERTICAL, VERTCON_SUBDIR, dataset_name, VERTCON_EXT);
            if (pathname == null)
                return -1;

            return hdr.open(pathname);
        }

        internal static int from_file(PeVtmHdr hdr, int type)
        {
            byte[] desc = new byte[64];
            char[] charArray = new char[64];
            bool byte_flip = false;
            int ncols, nrows, version;
            float lonmin, lonstep, latmin, latstep;
	        int i, n;

            // A short file raises EndOfStreamException, which is an IOException, so it also ends
            // in -1.
            try
            {
                hdr.rfp.Read(desc, 0, 64);
                ncols = hdr.rfp.ReadInt32();
                nrows = hdr.rfp.ReadInt32();
                version = hdr.rfp.ReadInt32();
                lonmin = hdr.rfp.ReadSingle();
                lonstep = hdr.rfp.ReadSingle();
                latmin = hdr.rfp.ReadSingle();
                latstep = hdr.rfp.ReadSingle();

                // A version other than 1 is taken as the other byte order, so the counts and grid
                // values are swapped; the version itself is not.
                if (version != 1)
                {
                    byte_flip = true;
                    ncols = PeSwap.pe_swap4_int(ncols);
                    nrows = PeSwap.pe_swap4_int(nrows);
                    lonmin = PeSwap.pe_swap4_flt(lonmin);
                    lonstep = PeSwap.pe_swap4_flt(lonstep);
                    latmin = PeSwap.pe_swap4_flt(latmin);
                    latstep = PeSwap.pe_swap4_flt(latstep);
                }

                // With ncols = 461 this skips 462·4 − 96 = 1752 bytes; when the result is zero or
                // negative nothing is skipped.
                n = ((ncols + 1) * INT_FIELD_SIZE) - VERTCON_HDR_SIZE;
                for (i = 0; i < n; i++)
                    hdr.rfp.ReadByte();
            }
            catch (IOException) { return -1; }

            // Defaults go in before the fields below, so the values read from the file overwrite
            // them.
            default_hdr(hdr, type);

            int m = 0;
            // The description runs up to the first zero byte, one char per byte; an empty
            // description leaves info at the default subfolder name.
            for (i = 0; i < desc.Length; i++)
            {
                if (desc[i] == 0)
                    break;

                charArray[i] = (char)desc[i];
                m++;
            }
            if (m > 0)
                hdr.info = new String(charArray, 0, m);

            hdr.ncols = ncols;
            hdr.nrows = nrows;
            // Header length and record length are both one record of ncols+1 four-byte fields.
            hdr.hdrlen = (ncols + 1) * INT_FIELD_SIZE;
            hdr.reclen = hdr.hdrlen;
            hdr.qbyteflip = byte_flip;
            hdr.lonmin = lonmin;
            // The extent follows from origin and step: lonmin −131, lonstep 0.25 and ncols 461
            // give lonmax −131 + 0.25·460 = −16, and cm = (−16 − 131)/2 = −73.5.
            hdr.lonmax = lonmin + (lonstep * (ncols - 1));
            hdr.delta_lon = lonstep;
            hdr.latmin = latmin;
            hdr.latmax = latmin + (latstep * (nrows - 1));
            hdr.delta_lat = latstep;
            hdr.cm = (hdr.lonmax + hdr.lonmin) / 2.0;
            return 0;
        }

        internal static void default_hdr(PeVtmHdr hdr, int type)
        {
            if (hdr != null)
            {
		        hdr.pathname = "";
		        hdr.info = VERTCON_SUBDIR;
		        hdr.fvals = null;
		        hdr.ncols = 0;
		        hdr.nrows = 0;
		        hdr.hdrlen = VERTCON_HDR_SIZE;
		        hdr.reclen = 0;
		        hdr.qbyteflip =  false;
		        hdr.is_std =  false;
		        hdr.l_pad = FLOAT_FIELD_SIZE;
		        hdr.r_pad = 0;
		        hdr.file_type = type;
		        hdr.lat_dir = PeVtm.DIR_BOTTOM;
		        hdr.mode = PeVtm.MODE_SIXTEENTH;
		        hdr.version = 0;
		        hdr.reserved = 0;
		        hdr.lonmin = 0.0;
		        hdr.lonmax = 0.0;
		        hdr.latmin = 0.0;
		        hdr.latmax = 0.0;
		        hdr.delta_lon = 0.0;
		        hdr.delta_lat = 0.0;
		        hdr.scale = 1000.0;
		        hdr.cm = 0.0;
		        hdr.empty = 9999.0;
            }
        }
    }
}
