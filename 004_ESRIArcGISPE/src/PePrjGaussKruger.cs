using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Transverse Mercator on the ellipsoid (Gauss-Krüger), by Krüger's series in the third
    /// flattening n to sixth order, which holds to a few nanometres within 4000 km of the central
    /// meridian. coord holds longitude in column 0 and latitude in column 1, in radians, and gets
    /// x and y in metres from the natural origin, without false easting or northing. parm is the
    /// parameter array of PeProjcs.getParmArray: central meridian in slot 2, scale factor in
    /// slot 5, latitude of origin in slot 6.
    /// </summary>
    internal class PePrjGaussKruger
    {
        internal static PeProjListEntry vector = new PeProjListEntry(43006, "ESRI", "10.3.1", "Transverse_Mercator", new PeProjectionFunction(PePrjGaussKruger.forward), new PeProjectionFunction(PePrjGaussKruger.inverse), new PePCSConstFunction(PePrjGaussKruger.constants));

        internal static PeProjListEntry vectorGaussKruger = new PeProjListEntry(43005, "ESRI", "10.3.1", "Gauss_Kruger", new PeProjectionFunction(PePrjGaussKruger.forward), new PeProjectionFunction(PePrjGaussKruger.inverse), new PePCSConstFunction(PePrjGaussKruger.constants));

        // Layout of the constants: k0 times the rectifying radius, the scaled northing of the
        // origin, the eccentricity, then the six forward and the six inverse coefficients.
        private const int KA = 0, XI0 = 1, ECC = 2, ALPHA = 3, BETA = 9, COUNT = 15;

        internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
        {
            if (dconst == null)
            {
                PeConstants c = constants(sph, parm);
                if (c == null)
                {
                    return 0;
                }
                dconst = c.getDvals();
            }
            double lam0 = parm[PeDefs.PE_PARM_LAM0];
            int done = 0;
            for (int i = 0; i < n_in; i++)
            {
                double phi = coord[i, 1];
                double lam = PeMath.delta(coord[i, 0] - lam0);
                double xi, eta;
                if (double.IsNaN(phi) || double.IsNaN(lam) || Math.Abs(phi) > Math.PI / 2.0 + 1e-12 || !toPlane(dconst, phi, lam, out xi, out eta))
                {
                    coord[i, 0] = double.NaN;
                    coord[i, 1] = double.NaN;
                    continue;
                }
                coord[i, 0] = dconst[KA] * eta;
                coord[i, 1] = dconst[KA] * (xi - dconst[XI0]);
                done++;
            }
            return done;
        }

        internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
        {
            if (dconst == null)
            {
                PeConstants c = constants(sph, parm);
                if (c == null)
                {
                    return 0;
                }
                dconst = c.getDvals();
            }
            double lam0 = parm[PeDefs.PE_PARM_LAM0];
            double e = dconst[ECC];
            int done = 0;
            for (int i = 0; i < n_in; i++)
            {
                double eta = coord[i, 0] / dconst[KA];
                double xi = coord[i, 1] / dconst[KA] + dconst[XI0];
                if (double.IsNaN(eta) || double.IsNaN(xi) || Math.Abs(xi) > Math.PI / 2.0 + 1e-9)
                {
                    coord[i, 0] = double.NaN;
                    coord[i, 1] = double.NaN;
                    continue;
                }
                double xip = xi, etap = eta;
                for (int j = 1; j <= 6; j++)
                {
                    double b = dconst[BETA + j - 1];
                    xip -= b * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                    etap -= b * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
                }
                double sinhEta = Math.Sinh(etap);
                double cosXi = Math.Cos(xip);
                // Conformal latitude (as its tangent) and the longitude from the central meridian.
                double taup = Math.Sin(xip) / Math.Sqrt(sinhEta * sinhEta + cosXi * cosXi);
                double lam = Math.Atan2(sinhEta, cosXi);
                double tau = conformalToGeodetic(taup, e);
                coord[i, 1] = Math.Atan(tau);
                coord[i, 0] = PeMath.delta(lam + lam0);
                done++;
            }
            return done;
        }

        /// <summary>Computes the constants of a spheroid [a, e2] and parameter array; null for a bad spheroid.</summary>
        internal static PeConstants constants(double[] sph, double[] parm)
        {
            double a = sph[0];
            double e2 = sph[1];
            if (!(a > 0.0) || e2 < 0.0 || e2 >= 1.0)
            {
                return null;
            }
            double k0 = parm[PeDefs.PE_PARM_K0];
            double f = 1.0 - Math.Sqrt(1.0 - e2);
            double n = f / (2.0 - f);
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            double[] d = new double[COUNT];
            d[KA] = k0 * a / (1.0 + n) * (1.0 + n2 / 4.0 + n4 / 64.0 + n6 / 256.0);
            d[ECC] = Math.Sqrt(e2);
            d[ALPHA + 0] = n / 2.0 - 2.0 / 3.0 * n2 + 5.0 / 16.0 * n3 + 41.0 / 180.0 * n4 - 127.0 / 288.0 * n5 + 7891.0 / 37800.0 * n6;
            d[ALPHA + 1] = 13.0 / 48.0 * n2 - 3.0 / 5.0 * n3 + 557.0 / 1440.0 * n4 + 281.0 / 630.0 * n5 - 1983433.0 / 1935360.0 * n6;
            d[ALPHA + 2] = 61.0 / 240.0 * n3 - 103.0 / 140.0 * n4 + 15061.0 / 26880.0 * n5 + 167603.0 / 181440.0 * n6;
            d[ALPHA + 3] = 49561.0 / 161280.0 * n4 - 179.0 / 168.0 * n5 + 6601661.0 / 7257600.0 * n6;
            d[ALPHA + 4] = 34729.0 / 80640.0 * n5 - 3418889.0 / 1995840.0 * n6;
            d[ALPHA + 5] = 212378941.0 / 319334400.0 * n6;
            d[BETA + 0] = n / 2.0 - 2.0 / 3.0 * n2 + 37.0 / 96.0 * n3 - 1.0 / 360.0 * n4 - 81.0 / 512.0 * n5 + 96199.0 / 604800.0 * n6;
            d[BETA + 1] = 1.0 / 48.0 * n2 + 1.0 / 15.0 * n3 - 437.0 / 1440.0 * n4 + 46.0 / 105.0 * n5 - 1118711.0 / 3870720.0 * n6;
            d[BETA + 2] = 17.0 / 480.0 * n3 - 37.0 / 840.0 * n4 - 209.0 / 4480.0 * n5 + 5569.0 / 90720.0 * n6;
            d[BETA + 3] = 4397.0 / 161280.0 * n4 - 11.0 / 504.0 * n5 - 830251.0 / 7257600.0 * n6;
            d[BETA + 4] = 4583.0 / 161280.0 * n5 - 108847.0 / 3991680.0 * n6;
            d[BETA + 5] = 20648693.0 / 638668800.0 * n6;
            double xi0, eta0;
            toPlane(d, parm[PeDefs.PE_PARM_PHI0], 0.0, out xi0, out eta0);
            d[XI0] = xi0;
            PeConstants pc = new PeConstants();
            pc.setDvals(d);
            pc.setIvals(new int[] { COUNT });
            return pc;
        }

        /// <summary>
        /// The point (latitude, longitude from the central meridian) on the plane, in units of the
        /// rectifying radius: xi northwards, eta eastwards. False beyond 90 degrees of longitude.
        /// </summary>
        private static bool toPlane(double[] d, double phi, double lam, out double xi, out double eta)
        {
            xi = 0.0;
            eta = 0.0;
            if (Math.Abs(lam) > Math.PI / 2.0)
            {
                return false;
            }
            double e = d[ECC];
            double sinPhi = Math.Sin(phi);
            // Tangent of the conformal latitude.
            double t = Math.Sinh(atanh(sinPhi) - e * atanh(e * sinPhi));
            double cosLam = Math.Cos(lam);
            double xip = Math.Atan2(t, cosLam);
            double etap = atanh(Math.Sin(lam) / Math.Sqrt(1.0 + t * t));
            xi = xip;
            eta = etap;
            for (int j = 1; j <= 6; j++)
            {
                double al = d[ALPHA + j - 1];
                xi += al * Math.Sin(2 * j * xip) * Math.Cosh(2 * j * etap);
                eta += al * Math.Cos(2 * j * xip) * Math.Sinh(2 * j * etap);
            }
            return !double.IsInfinity(eta) && !double.IsNaN(eta);
        }

        /// <summary>The tangent of the geodetic latitude from that of the conformal latitude, by Newton's method.</summary>
        private static double conformalToGeodetic(double taup, double e)
        {
            double e2 = e * e;
            double tau = taup / (1.0 - e2);
            for (int i = 0; i < 10; i++)
            {
                double sq = Math.Sqrt(1.0 + tau * tau);
                double sigma = Math.Sinh(e * atanh(e * tau / sq));
                double taui = tau * Math.Sqrt(1.0 + sigma * sigma) - sigma * sq;
                double dtau = (taup - taui) * (1.0 + (1.0 - e2) * tau * tau) / ((1.0 - e2) * Math.Sqrt(1.0 + taui * taui) * sq);
                tau += dtau;
                if (Math.Abs(dtau) < 1e-14 * Math.Max(1.0, Math.Abs(tau)))
                {
                    break;
                }
            }
            return tau;
        }

        private static double atanh(double x)
        {
            return 0.5 * Math.Log((1.0 + x) / (1.0 - x));
        }
    }
}
