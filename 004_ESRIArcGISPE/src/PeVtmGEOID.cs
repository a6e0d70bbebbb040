/*
 * Registers a grid-based vertical transformation named GEOID: forward and inverse both call
 * transform with interpolation flag 1 and direction 0 or 1. transform builds a grid header either
 * from the three constant arrays, when all are given, or by opening and reading the binary geoid
 * file named by dataset_name, then hands n coordinates and heights to PeVtm.std_transform.
 * constants reads the same file header and loads its constants, and defaults fills one parameter
 * slot.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The grid bilinear transformation method for vertical coordinate systems.
    /// </summary>
    internal class PeVtmGEOID
    {
        static int transform(double[] sph, double unit_factor, double longitude,
		        double axis1_direction, double axis2_direction,
		        double[] parm, string dataset_name,
		        int[] iconst, float[] fconst, double[] dconst,
		        int transform_direction, int interp,
		        int n, double[,] coord, double[] h)
        {
            int result;
            PeVtmHdr hdr = new PeVtmHdr();

            result = 0;

            // All three arrays must be non-null to use them; if any one is null the file path is
            // taken instead, and the other arrays are ignored.
            if (iconst != null && fconst != null && dconst != null)
            {
                if (hdr.from_data(iconst, fconst, dconst) == 0)
                {
                    result = PeVtm.std_transform(hdr, interp, unit_factor, longitude,
                        axis1_direction, axis2_direction,
                        transform_direction, n, coord, h);
                }
            }
            else
            {
                // file_open fails for a null or empty name or when no data path is found; in every
                // failure branch result stays 0 and no coordinate is touched.
                if (PeVtmGEOIDHdr.file_open(hdr, dataset_name) == 0)
                {
                    if (PeVtmGEOIDHdr.from_file(hdr, 0) == 0)
                    {
                        result = PeVtm.std_transform(hdr, interp, unit_factor, longitude,
                            axis1_direction, axis2_direction,
                            transform_direction, n, coord, h);
                    }

                    // Close runs once the file is open, whether or not reading the header
                    // succeeded.
                    hdr.close();
                }
            }

            return result;
        }

        static internal int forward(double[] sph, double unit_factor, double longitude,
		        double axis1_direction, double axis2_direction,
		        double[] parm, string dataset_name,
		        int[] iconst, float[] fconst, double[] dconst,
		        int n, double[,] coord, double[] h)
        {
            return transform(sph, unit_factor, longitude, axis1_direction, axis2_direction,
                parm, dataset_name, iconst, fconst, dconst,
                0, 1, n, coord, h);
        }

        static internal int inverse(double[] sph, double unit_factor, double longitude,
		        double axis1_direction, double axis2_direction,
		        double[] parm, string dataset_name,
		        int[] iconst, float[] fconst, double[] dconst,
		        int n, double[,] coord, double[] h)
        {
            return transform(sph, unit_factor, longitude, axis1_direction, axis2_direction,
                parm, dataset_name, iconst, fconst, dconst,
                1, 1, n, coord, h);
        }

        static internal PeConstants constants(string dataset_name)
        {
            PeConstants constants = null;
            PeVtmHdr hdr = new PeVtmHdr();

            if (hdr != null && PeVtmGEOIDHdr.file_open(hdr, dataset_name) == 0)
            {
                if (PeVtmGEOIDHdr.from_file(hdr, 0) == 0)
                {
                    // Stays null if the file cannot be opened or its header cannot be read.
                    constants = hdr.std_load_constants();
                }
                hdr.close();
            }

            return constants;
        }

        static internal int defaults(PeParameter[] parms)
        {
            // parms must hold at least 16 entries; only index 15 is set.
            parms[15] = PeParmList.getParameter(100047);
            return 1;
        }

        static internal PeVTMethListEntry vector =
            new PeVTMethListEntry(
                129665,
                "ESRI",
                "10.3.1",
                "GEOID",
                new PeVTMethodFunction(forward),
                new PeVTMethodFunction(inverse),
                new PeVTConstFunction(constants),
                new PeVTDefaultsFunction(defaults));
    }
}
