/*
 * Projects between radian longitude/latitude and x,y for Hammer-Aitoff on a sphere of radius
 * sph[0]. Both directions overwrite coord in place and return the number of points processed.
 */
namespace ESRI.ArcGIS.PE
{
using System;

internal class PePrjHammerAitoff
{
    static internal PeProjListEntry vector = new PeProjListEntry(43044, "ESRI", "10.3.1", "Hammer_Aitoff", new PeProjectionFunction(PePrjHammerAitoff.forward), new PeProjectionFunction(PePrjHammerAitoff.inverse), null);

    static internal int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
    {
        double a = sph[0];
        double centralMeridian = parm[2];
        int count = 0;
        for (int i = 0; i < n_in; i++)
        {
            // Longitude is taken relative to parm[2] and passed through PeMath.delta. For example,
            // lambda = pi/2 and phi = 0 give cosTerm = 0.7071, factor = 1.0824, x = 1.5307a and y
            // = 0.
            double lambda = PeMath.delta(coord[i, 0] - centralMeridian);
            double phi = coord[i, 1];
            double halfLambda = lambda / 2d;
            double cosPhi = Math.Cos(phi);
            double cosTerm = cosPhi * Math.Cos(halfLambda);
            double factor = Math.Sqrt(2d / (1d + cosTerm));
            double scaled = a * factor;
            double x = 2d * scaled * cosPhi * Math.Sin(halfLambda);
            double y = scaled * Math.Sin(phi);
            coord[i, 0] = x;
            coord[i, 1] = y;
            count++;
        }
        return count;
    }

    static internal int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
    {
        double radius = sph[0];
        double centralMeridian = parm[2];
        int count = 0;
        for (int i = 0; i < n_in; i++)
        {
            double lambda;
            double x = coord[i, 0];
            double y = coord[i, 1];
            double radiusSq = radius * radius;
            double phi = Math.Asin((y / (4d * radiusSq)) * Math.Sqrt((16d * radiusSq) - (4d * y * y) - (x * x)));
            // On the equator the latitude formula gives 0, and longitude comes straight from x.
            // Inverting x = 1.5307a gives 4 asin(0.3827) = pi/2, matching the forward example.
            if (PeMacros.PE_ZERO(y))
            {
                lambda = 4d * Math.Asin(x / (4d * radius));
            }
            else if (!PeMacros.PE_EQ(PeMacros.PE_ABS(phi), 1.5707963267948966))
            {
                lambda = 2d * Math.Asin(x / (2d * y) * Math.Tan(phi));
            }
            else
            {
                lambda = 0d;
            }
            coord[i, 0] = PeMath.delta(lambda + centralMeridian);
            coord[i, 1] = phi;
            count++;
        }
        return count;
    }
}
}
