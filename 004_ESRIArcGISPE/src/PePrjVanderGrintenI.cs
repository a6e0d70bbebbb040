using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjVanderGrintenI
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43029, "ESRI", "10.3.1", "Van_der_Grinten_I", new PeProjectionFunction(PePrjVanderGrintenI.forward), new PeProjectionFunction(PePrjVanderGrintenI.inverse), null);

		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			double radius = sph[0];
			double centralMeridian = parm[2];
			int count = 0;
			for (int i = 0; i < n_in; i++)
			{
				double lat = coord[i, 1];
				double dlon = PeMath.delta(coord[i, 0] - centralMeridian);
				double x;
				double y;
				// On the equator the formula reduces to x = R·dlon; for example, dlon = π/2 gives
				// x = R·π/2.
				if (PeMacros.PE_EQ(lat, 0.0))
				{
					x = radius * dlon;
					y = 0.0;
				}
				else if (PeMacros.PE_EQ(dlon, 0.0) || PeMacros.PE_EQ(PeMacros.PE_ABS(lat), 1.5707963267948966))
				{
					double theta = PeMacros.PE_ABS(lat / 1.5707963267948966);
					// Rounding can push |lat|/(π/2) past 1, where Asin returns NaN, so the ratio
					// is clamped.
					theta = ((theta > 1.0) ? 1.0 : theta);
					theta = Math.Asin(theta);
					x = 0.0;
					y = 3.141592653589793 * radius * Math.Tan(theta / 2.0);
					y = ((lat < 0.0) ? (-y) : y);
				}
				else
				{
					// The general case works with |dlon| and |lat| in the first quadrant, then
					// gives x the sign of dlon and y the sign of lat.
					double coefA = PeMacros.PE_ABS(3.141592653589793 / dlon - dlon / 3.141592653589793) / 2.0;
					double theta = PeMacros.PE_ABS(lat / 1.5707963267948966);
					theta = ((theta > 1.0) ? 1.0 : theta);
					theta = Math.Asin(theta);
					double sinTheta = Math.Sin(theta);
					double cosTheta = Math.Cos(theta);
					double coefG = cosTheta / (sinTheta + cosTheta - 1.0);
					double coefP = coefG * (2.0 / sinTheta - 1.0);
					double coefQ = coefA * coefA + coefG;
					double gMinusP2 = coefG - coefP * coefP;
					double a2PlusP2 = coefA * coefA + coefP * coefP;
					x = 3.141592653589793 * radius * (coefA * gMinusP2 + Math.Sqrt(coefA * coefA * gMinusP2 * gMinusP2 - (coefG * coefG - coefP * coefP) * a2PlusP2)) / a2PlusP2;
					x = ((dlon < 0.0) ? (-x) : x);
					y = 3.141592653589793 * radius * (coefP * coefQ - coefA * Math.Sqrt((coefA * coefA + 1.0) * a2PlusP2 - coefQ * coefQ)) / a2PlusP2;
					y = ((lat < 0.0) ? (-y) : y);
				}
				coord[i, 0] = x;
				coord[i, 1] = y;
				count++;
			}
			return count;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			double radius = sph[0];
			double centralMeridian = parm[2];
			int count = 0;
			for (int i = 0; i < n_in; i++)
			{
				double x = coord[i, 0];
				double y = coord[i, 1];
				// Scaling by πR puts the pole at yn = 1, so the cubic for latitude below works in
				// unit terms.
				double xn = x / (3.141592653589793 * radius);
				double yn = y / (3.141592653589793 * radius);
				double xx = xn * xn;
				double yy = yn * yn;
				// c1, c2 and c3 are coefficients of a cubic in the scaled latitude, solved below
				// by the trigonometric method.
				double c1 = -PeMacros.PE_ABS(yn) * (1.0 + xx + yy);
				double c2 = c1 - 2.0 * yy + xx;
				double c3 = -2.0 * c1 + 1.0 + 2.0 * yy + (xx + yy) * (xx + yy);
				double d = yy / c3 + c2 / c3 * (2.0 * (c2 / c3) * (c2 / c3) - 9.0 * (c1 / c3)) / 27.0;
				double a1 = (c1 - c2 * c2 / (3.0 * c3)) / c3;
				double m1 = 2.0 * Math.Sqrt(PeMacros.PE_ABS(a1) / 3.0);
				double lat;
				// m1 is zero when a1 is zero, as at x = y = 0, where c1 and c2 are 0. The latitude
				// is then 0, and this branch avoids dividing by a1·m1.
				if (PeMacros.PE_EQ(m1, 0.0))
				{
					lat = 0.0;
				}
				else
				{
					double theta1 = 3.0 * d / (a1 * m1);
					// Rounding can push the Acos argument just outside [-1, 1], so it is clamped.
					theta1 = ((theta1 > 1.0) ? 1.0 : ((theta1 < -1.0) ? -1.0 : theta1));
					theta1 = Math.Acos(theta1) / 3.0;
					// 1.0471975511965976 is π/3. The root is scaled back by π to radians and takes
					// the sign of y.
					lat = 3.141592653589793 * (-m1 * Math.Cos(theta1 + 1.0471975511965976) - c2 / (3.0 * c3));
					lat = ((y < 0.0) ? (-lat) : lat);
				}
				// At xn = 0 the point lies on the central meridian and the formula would divide by
				// zero, so the offset is 0. Otherwise the division by xn gives the result the sign
				// of x.
				double lon = PeMacros.PE_EQ(xn, 0.0) ? 0.0 : (1.5707963267948966 * (xx + yy - 1.0 + Math.Sqrt(1.0 + 2.0 * (xx - yy) + (xx + yy) * (xx + yy))) / xn);
				coord[i, 1] = lat;
				coord[i, 0] = PeMath.delta(lon + centralMeridian);
				count++;
			}
			return count;
		}
	}
}
