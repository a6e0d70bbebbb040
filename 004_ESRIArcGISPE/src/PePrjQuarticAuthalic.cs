using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjQuarticAuthalic
	{
		// The function names follows the practice of the Proj library, except for 
		//   the addition of 'forward' and 'inverse'.

		//---------- function definitions -------------------------
		// Forward Quartic_Authalic projection.
		// The REAL_PARMS array 2 - central meridian
		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst) 	
		{
			double a			= sph[0];
			double true_phi_1	= parm[2];
			
			double xlam;		// x coord
			double ylam;		// y coord temp value

			double lambda, phi;
			int lcv, out_vals = 0;

			for (lcv = 0; lcv < n_in; ++lcv)
			{ 
				phi = coord[lcv, 1]; 				
				lambda = PeMath.delta(coord[lcv, 0] - true_phi_1);
				// Slot 2 is subtracted as the central meridian; x shrinks as cos φ / cos(φ/2)
				// toward the poles.
				xlam = (a*lambda*Math.Cos(phi)/Math.Cos(phi/2.0));				//x coord
				ylam = (2.0*a*Math.Sin(phi/2.0));								//y coord
			
				coord[lcv, 0] = xlam;
				coord[lcv, 1] = ylam;
				++out_vals;
			} 

			return out_vals;
		} 

		// Inverse Quartic_Authalic projection.
		// The REAL_PARMS array 2 - central meridian
		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst) 	
		{ 
			double a			= sph[0];
			double true_phi_1	= parm[2];
			
			double xlam;		// x coord
			double ylam;		// y coord temp value
			double lambda, phi, xtemp;
			int lcv, out_vals = 0;

			for (lcv = 0; lcv < n_in; ++lcv)
			{
				xlam = coord[lcv, 0]; 
				ylam = coord[lcv, 1]; 

				xtemp = ylam/(2.0*a);
				// The ratio is clamped to [-1, 1] so Asin stays defined for points just off the
				// map edge.
				xtemp = (Math.Abs(xtemp) <= 1.0) ? xtemp : (xtemp > 0) ? 1 : -1;
				phi  = 2.0 * Math.Asin(xtemp);
				// At a pole cos φ is zero, so longitude is set to 0 instead of dividing.
				lambda = (PeMacros.PE_EQ(Math.Abs(phi), PeDefines.PE_HALF_PI))? 0.0 : (xlam /(a)*(Math.Cos(phi/2.0)/Math.Cos(phi)));										//lambda

				coord[lcv, 1] = phi;
				coord[lcv, 0] = PeMath.delta(lambda + true_phi_1);
				++out_vals;
			} 

			return out_vals;
		} // eo quartic_Authalic inverse


		//------------------ vector in list ------------
		internal static PeProjListEntry vector = new PeProjListEntry(
			(int)PeProjectionType.PE_PROJCS_QUARTIC_AUTHALIC, "ESRI", "10.3.1",
			"Quartic_Authalic", 
			(PeProjectionFunction)forward, (PeProjectionFunction)inverse,
			null);

	}
}
