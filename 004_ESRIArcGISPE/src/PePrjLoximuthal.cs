/*
 * Projects points with the loximuthal projection on a sphere of radius sph[0], in place, over n_in
 * rows of longitude and latitude in radians. parm[2] is read as the central meridian and parm[6]
 * as the latitude of origin. No constants are precomputed, so the list entry passes null.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjLoximuthal
	{
		// Based on Rhumb lines.

		// The function names follows the practice of the Proj library, except for 
		//   the addition of 'forward' and 'inverse'.

		// The REAL_PARMS array 2,6 - central meridian, latitude of origin.

		//--------------- function definitions -----------------------
		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst) 	
		{ 
			double a = sph[0];
			double false_easting = parm[2];

			double beta = parm[6];

			double lambda, phi, xlam, ylam;
			int lcv, out_vals = 0;

			for (lcv = 0; lcv < n_in; ++lcv)
			{ 
				phi = coord[lcv, 1]; 
				lambda = PeMath.delta(coord[lcv, 0] - false_easting); 
     
				// On the origin latitude the log ratio below is ln(1) = 0, so the limit x =
				// a·λ·cos β is used instead.
				if (PeMacros.PE_EQ(phi, beta))
				{ 
					xlam = (a * lambda * Math.Cos(beta));
					ylam = (0.0);
				}
				else
				{ 
					// At a pole, tan(π/4 + φ/2) is zero or unbounded. The latitude is swapped for
					// the fixed constant with φ's sign, so the tangent is evaluated just off the
					// pole.
					if (PeMacros.PE_EQ(Math.Abs(phi), PeDefines.PE_HALF_PI))			/* 90N,90S */
						phi = PeMacros.PE_SGN(1.5707963267948855, phi);

					// The x scale is (φ − β) divided by the log of the tangent ratio. For example,
					// with β = 0 and φ = 0.5, the ratio is ln(tan(π/4 + 0.25)) ≈ 0.5222, so x ≈
					// a·λ·0.957.
					xlam = (a * lambda * (phi - beta)/Math.Log(Math.Tan((PeDefines.PE_QUARTER_PI) + phi/2.0)/Math.Tan((PeDefines.PE_QUARTER_PI) + beta/2.0)));
					ylam = (a * (phi - beta));
				}

				coord[lcv, 0] = xlam;
				coord[lcv, 1] = ylam;
				++out_vals;
			} 

			return out_vals;
		} 

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst) 
		{ 
			double a = sph[0];
			double false_easting = parm[2];
 
			double beta = parm[6];

			double lambda, phi, xlam, ylam;
			int lcv, out_vals = 0;

			for (lcv = 0; lcv < n_in; ++lcv)
			{ 
				xlam = coord[lcv, 0];
				ylam = coord[lcv, 1];

				// y = 0 is what forward produces on the origin latitude, so the cos β limit is
				// inverted directly.
				if (PeMacros.PE_EQ(ylam, 0.0))
				{ 
					phi = beta;
					lambda = xlam/(Math.Cos(beta) * a);
				} 
				else
				{ 
					phi = ylam/a + beta;
					lambda = xlam/((phi - beta) * a) * Math.Log(Math.Tan((PeDefines.PE_QUARTER_PI) + phi/2.0)/Math.Tan((PeDefines.PE_QUARTER_PI) + beta/2.0));
					// A longitude that overshoots ±π only within tolerance is snapped back to ±π
					// before delta normalizes it.
					if (Math.Abs(lambda) > PeDefines.PE_PI && PeMacros.PE_EQ(Math.Abs(lambda), PeDefines.PE_PI))
						lambda = PeMacros.PE_SGN(PeDefines.PE_PI, lambda);

				} 
			
				coord[lcv, 1] = phi; 
				coord[lcv, 0] = PeMath.delta(lambda + false_easting);
				++out_vals;
			} 

			return out_vals;
		} // eo loximuthal inverse

		//----------- vetor in list ------------
		internal static PeProjListEntry vector = new PeProjListEntry(
			(int)PeProjectionType.PE_PROJCS_LOXIMUTHAL, "ESRI", "10.3.1",
			"Loximuthal",
			(PeProjectionFunction)forward,
			(PeProjectionFunction)inverse,
			null );


	} //eo PePrjLoximuthal class
} //eo namespace
