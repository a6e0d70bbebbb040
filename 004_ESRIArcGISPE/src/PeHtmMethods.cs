namespace ESRI.ArcGIS.PE
{
    /// <summary>The values of a horizontal transformation method, in the order the method reads them.</summary>
    public class PeArray
    {
        private readonly double[] mValues;

        public PeArray(double[] values)
        {
            mValues = values;
        }

        public int getNumValues()
        {
            return mValues.Length;
        }

        public double[] getValues()
        {
            return mValues;
        }
    }

    /// <summary>
    /// Affine parametric transformation of plane coordinates: x' = A0 + A1 x + A2 y and
    /// y' = B0 + B1 x + B2 y, with the values A0, A1, A2, B0, B1, B2.
    /// </summary>
    internal class PeHtmAffineParametric
    {
        internal static PeHTMethListEntry vector = new PeHTMethListEntry(PeHTMethodDefs.PE_HTMTH_AFFINE_PARAMETRIC, "ESRI", "10.3.1", "Affine_Parametric", forward, inverse, null);

        internal static int forward(int num_values, double[] v, int n, double[,] coord)
        {
            if (num_values < 6)
            {
                return 0;
            }
            for (int i = 0; i < n; i++)
            {
                double x = coord[i, 0], y = coord[i, 1];
                coord[i, 0] = v[0] + v[1] * x + v[2] * y;
                coord[i, 1] = v[3] + v[4] * x + v[5] * y;
            }
            return n;
        }

        internal static int inverse(int num_values, double[] v, int n, double[,] coord)
        {
            double det = num_values < 6 ? 0.0 : v[1] * v[5] - v[2] * v[4];
            if (det == 0.0)
            {
                return 0;
            }
            for (int i = 0; i < n; i++)
            {
                double x = coord[i, 0] - v[0], y = coord[i, 1] - v[3];
                coord[i, 0] = (v[5] * x - v[2] * y) / det;
                coord[i, 1] = (v[1] * y - v[4] * x) / det;
            }
            return n;
        }
    }

    /// <summary>
    /// 2D projective parametric transformation: x' = (A0 + A1 x + A2 y) / (C1 x + C2 y + 1) and
    /// y' = (B0 + B1 x + B2 y) / (C1 x + C2 y + 1), with the values A0, A1, A2, B0, B1, B2, C1, C2.
    /// </summary>
    internal class PeHtm2DProjectiveParametric
    {
        internal static PeHTMethListEntry vector = new PeHTMethListEntry(PeHTMethodDefs.PE_HTMTH_2D_PROJECTIVE_PARAMETRIC, "ESRI", "10.3.1", "2D_Projective_Parametric", forward, inverse, null);

        internal static int forward(int num_values, double[] v, int n, double[,] coord)
        {
            return num_values < 8 ? 0 : apply(new double[,] { { v[1], v[2], v[0] }, { v[4], v[5], v[3] }, { v[6], v[7], 1.0 } }, n, coord);
        }

        internal static int inverse(int num_values, double[] v, int n, double[,] coord)
        {
            if (num_values < 8)
            {
                return 0;
            }
            double[,] m = { { v[1], v[2], v[0] }, { v[4], v[5], v[3] }, { v[6], v[7], 1.0 } };
            // The inverse of a homography is its adjugate, up to scale.
            double[,] adj = new double[3, 3];
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                {
                    int r1 = (c + 1) % 3, r2 = (c + 2) % 3, c1 = (r + 1) % 3, c2 = (r + 2) % 3;
                    adj[r, c] = m[r1, c1] * m[r2, c2] - m[r1, c2] * m[r2, c1];
                }
            }
            return apply(adj, n, coord);
        }

        private static int apply(double[,] m, int n, double[,] coord)
        {
            int done = 0;
            for (int i = 0; i < n; i++)
            {
                double x = coord[i, 0], y = coord[i, 1];
                double w = m[2, 0] * x + m[2, 1] * y + m[2, 2];
                if (w == 0.0)
                {
                    coord[i, 0] = double.NaN;
                    coord[i, 1] = double.NaN;
                    continue;
                }
                coord[i, 0] = (m[0, 0] * x + m[0, 1] * y + m[0, 2]) / w;
                coord[i, 1] = (m[1, 0] * x + m[1, 1] * y + m[1, 2]) / w;
                done++;
            }
            return done;
        }
    }
}
