/*
 * Vertical transformation method for VERTCON grids, registered with forward, inverse, constants
 * and defaults routines. Forward and inverse both call transform with bilinear interpolation and
 * differ only in direction: geoid to ellipsoid forward, ellipsoid to geoid inverse. transform uses
 * the grid from the three constant arrays when all are given, and otherwise opens the named
 * dataset, reads its header and transforms from the file. constants reads the same file with the
 * standard file type and returns the loaded constants for later calls.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeVtmVERTCON.
    /// </summary>
    class PeVtmVERTCON
    {
        internal static PeVTMethListEntry vector =
            new PeVTMethListEntry(PeVTMethodType.VERTCON,
                                   "ESRI",
                                   "10.3.1",
                                   "VERTCON",
                                   new PeVTMethodFunction(forward),
                                   new PeVTMethodFunction(inverse),
                                   new PeVTConstFunction(constants),
                                   new PeVTDefaultsFunction(defaults));

        private static int transform(double[] sph,
                                    double unit_factor,
                                    double longitude,
                                    double axis1_direction,
                                    double axis2_direction,
                                    double[] parm,
                                    String dataset_name,
                                    int[] iconst, float[] fconst, double[] dconst,
                                    int transform_direction,
                                    int interp,
                                    int n,
                                    double[,] coord,
                                    double[] h)
        {
            // A fresh header is made on each call, so no grid state is shared between calls.
            PeVtmHdr hdr = new PeVtmHdr();
            int stat = 0;

            // All three constant arrays must be present for the in-memory path; if any is null the
            // dataset file is read instead.
            if (iconst != null && fconst != null && dconst != null)
            {
                // If the header can't be rebuilt from the constants, or the file can't be opened
                // or read, stat stays 0 and coord is not transformed.
                if(hdr.from_data(iconst, fconst, dconst) == 0)
                    stat = PeVtm.std_transform(hdr, interp, unit_factor, longitude, axis1_direction, axis2_direction,
                        transform_direction, n, coord, h);
            }
            else
            {
                if (PeVtmVERTCONHdr.file_open(hdr, dataset_name) == 0)
                {
                    if (PeVtmVERTCONHdr.from_file(hdr, 0) == 0)
                        stat = PeVtm.std_transform(hdr, interp, unit_factor, longitude, axis1_direction, axis2_direction,
                            transform_direction, n, coord, h);

                    // The file is closed whenever it was opened, whether or not its header was
                    // read.
                    hdr.close();
                }
            }
            return stat;
        }

        internal static int forward(double[] sph,
                                                    double unit_factor,
                                                    double longitude,
                                                    double axis1_direction,
                                                    double axis2_direction,
                                                    double[] parm,
                                                    string dataset_name,
                                                    int[] iconst, float[] fconst, double[] dconst,
                                                    int n,
                                                    double[,] coord,
                                                    double[] h)
        {
            int stat = transform(sph,
                    unit_factor,
                    longitude,
                    axis1_direction,
                    axis2_direction,
                    parm,
                    dataset_name,
                    iconst, fconst, dconst,
                    PeVtm.TRANS_GEOID_TO_ELL,
                    PeVtm.INTP_BILINEAR,
                    n,
                    coord,
                    h);

            return stat;
        }

        internal static int inverse(double[] sph,
                                                    double unit_factor,
                                                    double longitude,
                                                    double axis1_direction,
                                                    double axis2_direction,
                                                    double[] parm,
                                                    string dataset_name,
                                                    int[] iconst, float[] fconst, double[] dconst,
                                                    int n,
                                                    double[,] coord,
                                                    double[] h)
        {
            int stat = transform(sph,
                    unit_factor,
                    longitude,
                    axis1_direction,
                    axis2_direction,
                    parm,
                    dataset_name,
                    iconst, fconst, dconst,
                    PeVtm.TRANS_ELL_TO_GEOID,
                    PeVtm.INTP_BILINEAR,
                    n,
                    coord,
                    h);

            return stat;
        }

        internal static PeConstants constants(String dataset_name)
        {
            PeConstants pv = null;
            PeVtmHdr hdr = new PeVtmHdr();

            if (hdr != null)
            {
                if (PeVtmVERTCONHdr.file_open(hdr, dataset_name) == 0)
                {
                    // Constants are loaded only when the header reads without error; otherwise
                    // null is returned, and the file is still closed.
                    if (PeVtmVERTCONHdr.from_file(hdr, PeVtm.FTYPE_STANDARD) == 0)
                        pv = hdr.std_load_constants();

                    hdr.close();
                }
            }

            return pv;
        }

        internal static int defaults(PeParameter[] parms)
        {
            // Writes the VERTCON file parameter into slot 15 of the caller's array, which must
            // have at least 16 entries, and returns 1.
            parms[15] = PeParmList.getParameter(PeParmList.VERTCON_FILE);
            return 1;
        }
    }
}
