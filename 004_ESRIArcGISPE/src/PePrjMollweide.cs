/*
 * Mollweide projection, registered through a static list entry that exposes forward, inverse and
 * constants. Both transforms convert n_in points in place in coord, with column 0 holding
 * longitude or x and column 1 holding latitude or y, in radians. They use only a = sph[0] and the
 * central meridian parm[2], and they return the number of points converted. When no dconst is
 * passed in, each call builds it from constants first.
 */
using System;
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{
class PePrjMollweide
{
	internal static PeProjListEntry vector = new PeProjListEntry(43009, "ESRI", "10.3.1", "Mollweide",
		forward, inverse, constants);

	// Forward Projection
	/* (lat, lon) to (x,y) */
	internal static int forward (double[]  sph, double[]  parm, int n_in, double[,]  coord, int[]  iconst, double[]  dconst)
	{
		PeConstants C = null;
		double a;
		double lam0;

		double x, y, t;
		double[] vparm = new double[1];

		a = sph[0];
		lam0 = parm[2];

		if (dconst == null) {
			C = constants(sph, parm);
			if (C == null) {
				return(0);
			} else {
				dconst = C.getDvals();
				iconst = C.getIvals();
			}
		}

		// dconst[0] is a·√2 and dconst[1] is a·√2/(π/2). So y reaches ±a√2 at the poles, and on
		// the equator x is 2√2·a/π times the longitude offset.
		double scalefactor = dconst[0];
		double conesize = dconst[1];

		int ret = 0;

		for (int i = 0; i < n_in; i++) {
			double phi, lam;

			phi = coord[i,1];
			lam = PeMath.delta(coord[i,0] - lam0);
			vparm[0] = PeDefs.PE_PI * Math.Sin(PeMacros.PE_ABS(phi));
			// zeroin solves 2t + sin 2t = π·sin|φ| for the auxiliary angle t. For example, φ = 0
			// gives t = 0, and φ = π/2 gives t = π/2 because π + sin π = π. The sign of φ is
			// restored on the next line.
			t = PeMath.zeroin(vparm, fun);
			t = PeMacros.PE_SGN(t, phi);
			x = conesize * Math.Cos(t) * lam;
			y = scalefactor * Math.Sin(t);
			coord[i,0] = x;
			coord[i,1] = y;
			ret++;
		}
		return (ret);
	}

	internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
	{
		PeConstants C = null;
		double a;
		double lam0;

		double x, y, t, t2;
		a = sph[0];
		lam0 = parm[2];

		if (dconst == null) {
			C = constants(sph, parm);
			if (C == null) {
				return 0;
			} else {
				dconst = C.getDvals();
				iconst = C.getIvals();
			}
		}
		
		double scalefactor = dconst[0];
		int ret = 0;

		for (int i = 0; i < n_in; i++) {
			double phi, lam;
			double t_th;
			x = coord[i,0];
			y = coord[i,1];
			double tl = (y/scalefactor);
			
			// Rounding can push y/(a√2) slightly past ±1, where Asin would return NaN, so the
			// ratio is clamped.
			if (!(PeMacros.PE_ABS(tl) <= 1)){
				tl = (tl > 0)?1:-1;
			}		
			t = Math.Asin(tl);
			t2 = 2 * t;

			double tl1 = (t2 + Math.Sin(t2)) / PeDefs.PE_PI;
			if (!(PeMacros.PE_ABS(tl1) <= 1)){
				tl1 = (tl1 > 0)?1:-1;
			}
			t_th = Math.Asin(tl1);
			phi = t_th;

			// At the poles cos t is zero and the longitude formula would divide by zero, so the
			// central meridian is used instead.
			if (PeMacros.PE_EQ(PeMacros.PE_ABS(t), PeDefs.PE_HALFPI)) {
				lam = lam0;
			} else {
				// π/2 divided by scalefactor equals 1/conesize, so this line inverts x =
				// conesize·cos t·λ.
				lam = PeDefs.PE_HALFPI * x / (scalefactor * Math.Cos(t));

			}	
			coord[i,1] = phi;
			coord[i,0] = PeMath.delta(lam + lam0);		
			ret++;
		}
		return (ret);
	}

	// Constants
	internal static PeConstants constants(double[] sph, double[] parm)
	{
		PeConstants C = new PeConstants();
		double a = sph[0];

		double cone_semimajoraxis;
		double cone_semiminoraxis;

		int ni = 2, nd = 2;
			
		C.ivals = new int[ni];
		C.dvals = new double[nd];

		C.ivals[0] = ni;
		C.ivals[1] = nd;

		cone_semimajoraxis = a * Math.Sqrt(2.0);
		cone_semiminoraxis = a * Math.Sqrt(2.0) / PeDefs.PE_HALFPI;
		C.dvals[0] = cone_semimajoraxis;
		C.dvals[1] = cone_semiminoraxis;
		return C;
	}

	internal static double fun(double x, double[] args)
	{
		// Root function for zeroin: it is zero when 2x + sin 2x equals the target held in args[0].
		return (2.0 * x + Math.Sin(2.0 * x) - args[0]);	
	}

};
}
