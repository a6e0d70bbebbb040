using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// <c>PeSynonym</c> is a class that provides a mechanism to search for the actual name for instances of well-known objects,
    /// given a synonym or an abbreviated name.
    /// </summary>
    /// <since version="9.3" />
    public class PeSynonym
    {
        /// <summary>
        /// Returns the canonical name for the first matching synonym, else the name unchanged; null
        /// becomes an empty string so callers never get null from this overload.
        /// </summary>
        internal static string lookup(string name, PeSynonymEntry[] list)
        {
            if (name != null && list != null)
            {
                for (int j = 0; j < list.Length; j++)
                {
                    if (PeString.equals(name, list[j].getSynName()))
                        return (list[j].getActName());
                }
            }

            return (name == null ? "" : name);
        }

        /// <summary>
        /// <c>lookup</c> is a method that returns the actual name for geometric object given a synonym or an abbreviated name.
        /// </summary>
        /// <param name="name"> Name of the object to be searched for.</param>
        /// <param name="type">Object type as per PeFactoryCodeRanges.</param>
        /// <returns>Actual name of the object typed in by the user.</returns>
        /// <since version="9.3" />
        public static string lookup(string name, int type)
        {
            switch (type)
            {
                case 1:
                    return lookup(name, PeGeogcsSyns.getList());
                case 2:
                    return lookup(name, PeProjcsSyns.getList());
                case 8:
                    return lookup(name, PeVertcsSyns.getList());
                case 4:
                    return lookup(name, PeGeoxyzcsSyns.getList());
                case 16:
                    return lookup(name, PeHVCoordsysSyns.getList());
                case 32:
                    return lookup(name, PeDatumSyns.getList());
                case 64:
                    return lookup(name, PeVDatumSyns.getList());
                case 128:
                    return lookup(name, PeGeogtranSyns.getList());
                case 524288:
                    return lookup(name, PeVerttranSyns.getList());
                case 512:
                    return lookup(name, PeAngunitSyns.getList());
                case 256:
                    return lookup(name, PeLinunitSyns.getList());
                case 1024:
                    return lookup(name, PePrimemSyns.getList());
                case 2048:
                    return lookup(name, PeSpheroidSyns.getList());
                case 4096:
                    return lookup(name, PeMethodSyns.getList());
                case 8192:
                    return lookup(name, PeHTMethodSyns.getList());
                case 1048576:
                    return lookup(name, PeVTMethodSyns.getList());
                case 16384:
                    return lookup(name, PeProjectionSyns.getList());
                case 32768:
                    return lookup(name, PeParameterSyns.getList());
                default:
                    return null;
            }
        }
    }

        /// <summary>
        /// Class <c>PeSwap</c> is a class that provide routines for byte swapping and a min function
        /// </summary>
        /// <since version="9.3" />
        internal class PeSwap
        {            

            internal static double min(double a, double b)
            {
                return (a < b) ? a : b;
            }

            /// <summary>
            /// Reverses four bytes in place, for example 01 02 03 04 becomes 04 03 02 01.
            /// </summary>
            private static void pe_flip4(byte[] b)
            {
                byte btemp = b[0];
                b[0] = b[3];
                b[3] = btemp;
                btemp = b[1];
                b[1] = b[2];
                b[2] = btemp;
            }

            private static void pe_flip8(byte[] b)
            {
                byte btemp = b[0];
                b[0] = b[7];
                b[7] = btemp;
                btemp = b[1];
                b[1] = b[6];
                b[6] = btemp;
                btemp = b[2];
                b[2] = b[5];
                b[5] = btemp;
                btemp = b[3];
                b[3] = b[4];
                b[4] = btemp;
            }

            internal static int pe_swap4_int(int val)
            {
                // The bytes come out in machine order, so the swap turns a value between little-
                // and big-endian regardless of which the host uses.
                byte[] hold = BitConverter.GetBytes(val);
                pe_flip4(hold);
                return BitConverter.ToInt32(hold, 0);
            }

            /// <summary>
            /// ntimes must not exceed the array length or an index exception is thrown.
            /// </summary>
            internal static void pe_swap4_int(int[] val, int ntimes)
            {
                for (int i = 0; i < ntimes; i++)
                    val[i] = pe_swap4_int(val[i]);
            }

            internal static float pe_swap4_flt(float val)
            {
                byte[] hold = BitConverter.GetBytes(val);
                pe_flip4(hold);
                return BitConverter.ToSingle(hold, 0);
            }

            internal static void pe_swap4_flt(float[] val, int ntimes)
            {
                for (int i = 0; i < ntimes; i++)
                    val[i] = pe_swap4_flt(val[i]);
            }

            internal static double pe_swap8_dbl(double val)
            {
                byte[] hold = BitConverter.GetBytes(val);
                pe_flip8(hold);
                return BitConverter.ToDouble(hold, 0);
            }

            internal static void pe_swap8_dbl(double[] val, int ntimes)
            {
                for (int i = 0; i < ntimes; i++)
                    val[i] = pe_swap8_dbl(val[i]);
            }

        }

}
