/*
 * Projects between longitude/latitude and Mercator x/y: plain formulas on a sphere, or through the
 * conformal latitude on an ellipsoid. constants computes the scale at the standard parallel
 * parm[3] and the scaled axis, followed for an ellipsoid by 18 conformal series constants. forward
 * and inverse build this dconst when the caller passes null, then read dconst[1] and the constants
 * from index 2. Both rewrite coord in place and return a count of the points processed.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjMercator
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43004, "ESRI", "10.3.1", "Mercator", new PeProjectionFunction(PePrjMercator.forward), new PeProjectionFunction(PePrjMercator.inverse), new PePCSConstFunction(PePrjMercator.constants));

		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double _= sph[0];
			double eSquared = sph[1];
			double _2 = parm[3];
			double centralMeridian = parm[2];
			if (dconst == null)
			{
				peConstants = PePrjMercator.constants(sph, parm);
				if (peConstants == null)
				{
					return 0;
				}
				dconst = peConstants.getDvals();
				iconst = peConstants.getIvals();
			}
			double _3 = dconst[0];
			double scaledAxis = dconst[1];
			double[] conformalConstants = null;
			double x;
			double y;
			if (!PeMacros.PE_SPHERE(eSquared))
			{
				// dconst holds conformal constants from index 2 only in the ellipsoidal case; on a
				// sphere it has length 2.
				conformalConstants = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, conformalConstants, 0, dconst.Length - 2);
			}
			int count = 0;
			for (int i = 0; i < n_in; i++)
			{
				double latitude = coord[i, 1];
				double deltaLongitude = PeMath.delta(coord[i, 0] - centralMeridian);
				if (PeMacros.PE_SPHERE(eSquared))
				{
					// tan(π/4 + φ/2) is infinite at φ = ±π/2, so a pole is moved just inside it,
					// keeping its sign, to keep y finite.
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(latitude), 1.5707963267948966))
					{
						latitude = PeMacros.PE_SGN(1.5707963267948855, latitude);
					}
					x = scaledAxis * deltaLongitude;
					// Example: latitude 0 gives ln(tan(π/4)) = ln 1 = 0, so the equator maps to y
					// = 0.
					y = scaledAxis * Math.Log(Math.Tan(0.7853981633974483 + latitude / 2.0));
				}
				else
				{
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(latitude), 1.5707963267948966))
					{
						latitude = PeMacros.PE_SGN(1.5707963267948855, latitude);
					}
					double conformalLatitude = PeMath3.phi_to_chi_wconst(eSquared, latitude, conformalConstants);
					x = scaledAxis * deltaLongitude;
					y = scaledAxis * Math.Log(Math.Tan(0.7853981633974483 + conformalLatitude / 2.0));
				}
				coord[i, 0] = x;
				coord[i, 1] = y;
				count++;
			}
			return count;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double _ = sph[0];
			double eSquared = sph[1];
			double _2 = parm[3];
			double centralMeridian = parm[2];
			if (dconst == null)
			{
				peConstants = PePrjMercator.constants(sph, parm);
				if (peConstants == null)
				{
					return 0;
				}
				dconst = peConstants.getDvals();
				iconst = peConstants.getIvals();
			}
			double _3 = dconst[0];
			double scaledAxis = dconst[1];
			double[] conformalConstants = null;
			if (!PeMacros.PE_SPHERE(eSquared))
			{
				conformalConstants = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, conformalConstants, 0, dconst.Length - 2);
			}
			int count = 0;
			for (int i = 0; i < n_in; i++)
			{
				double x = coord[i, 0];
				double y = coord[i, 1];
				double latitude;
				double deltaLongitude;
				if (PeMacros.PE_SPHERE(eSquared))
				{
					// Inverts y = k·ln tan(π/4 + φ/2). For example, y = 0 gives π/2 − 2·atan(1) =
					// 0.
					latitude = 1.5707963267948966 - 2.0 * Math.Atan(Math.Exp(-y / scaledAxis));
					deltaLongitude = x / scaledAxis;
				}
				else
				{
					double conformalLatitude = 1.5707963267948966 - 2.0 * Math.Atan(Math.Exp(-y / scaledAxis));
					// The same formula yields the conformal latitude, which the series constants
					// turn back into geodetic latitude.
					latitude = PeMath3.chi_to_phi_wconst(eSquared, conformalLatitude, conformalConstants);
					deltaLongitude = x / scaledAxis;
				}
				coord[i, 1] = latitude;
				// Longitude is recovered by adding the central meridian back and passing the sum
				// through PeMath.delta, mirroring the forward step.
				coord[i, 0] = PeMath.delta(deltaLongitude + centralMeridian);
				count++;
			}
			return count;
		}

		/// <summary>
		/// On a sphere the scale is cos(standard parallel); on an ellipsoid it is that cosine
		/// divided by PeMath.w of the parallel. Example: a sphere with parallel 0 gives scale 1, so
		/// dconst[1] equals the semimajor axis.
		/// </summary>
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			PeConstants peConstants = new PeConstants();
			double semimajor = sph[0];
			double eSquared = sph[1];
			double standardParallel = parm[3];
			int ivalCount = 2;
			int dvalCount = PeMacros.PE_SPHERE(eSquared) ? 2 : 20;
			peConstants.ivals = new int[ivalCount];
			peConstants.dvals = new double[dvalCount];
			peConstants.ivals[0] = ivalCount;
			peConstants.ivals[1] = dvalCount;
			double scale;
			if (PeMacros.PE_SPHERE(eSquared))
			{
				scale = Math.Cos(standardParallel);
			}
			else
			{
				double cosParallel = Math.Cos(standardParallel);
				double w = PeMath.w(eSquared, standardParallel);
				scale = cosParallel / w;
				double[] conformalConstants = new double[peConstants.dvals.Length - 2];
				PeMath3.chi_conformal_constants(eSquared, conformalConstants, 0);
				Array.Copy(conformalConstants, 0, peConstants.dvals, 2, conformalConstants.Length);
			}
			double scaledAxis = semimajor * scale;
			peConstants.dvals[0] = scale;
			peConstants.dvals[1] = scaledAxis;
			return peConstants;
		}
	}
}
