using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjEquidistantCylindricalEllipsoidal
	{
		// The function names follows the practice of the Proj library, except for 
		//   the addition of 'forward' and 'inverse'.
		
		//---------------- function definitions  ---------------
		internal static int forward(double[] sph, //sph[0]=a sph[1]=e, radius & eccentricity of ellipsoid of reference
			double[] parm,							//parameter array
			int n_in,								//size of input
			double[,] coord,						//input coordinates
			int[] iconst, double[] dconst)			//no used
		{
			PeConstants ecp_consts = null;
			double[] ecp6_set = new double[18];
			int lcv;

			double a;
			double e;	//sph parameters
			double lamtp;
			double central_meridian = parm[2];

			double x, y;			//resultant x & y
			double lambda, phi;		//inputs

			double radphi;

			double kernel;			//temp memory holders

			double cstp = 0.0;			//constant std parallel
			double rprmstp = 0.0;		//constant rectifying radius of std parallel
			
			int out_vals = 0;

			a = sph[0];
			e = sph[1];

			lamtp = central_meridian;

			if (dconst == null)
			{
				ecp_consts = constants(sph, parm);
				if (ecp_consts == null)
					return 0;
				dconst = ecp_consts.dvals;
			}

			// Layout of dconst: [0] a·cos(standard parallel); on an ellipsoid [1] the latitude
			// factor, [2] the rectifying radius, [3..20] rectifying-latitude coefficients.
			kernel = dconst[0];
			if (!PeMacros.PE_SPHERE(e))
			{
				cstp = dconst[1];
				rprmstp = dconst[2];
				Array.Copy(dconst, 3, ecp6_set, 0, 18);
			}

			for (lcv=0; lcv<n_in; ++lcv)
			{ 
				phi		= coord[lcv, 1];
				//difference between calculated longitude, then normalized
				lambda	= PeMath.delta(coord[lcv, 0] - lamtp); 

				x = kernel * lambda;

				if(PeMacros.PE_SPHERE(e))
				{
					y = a * phi;
				}
				else
				{
					// On an ellipsoid x is divided by the standard-parallel factor from slot 1.
					x /= cstp;
					// y is distance along the meridian: the rectifying radius times the rectifying
					// latitude.
					radphi = PeMath3.phi_to_mu_wconst(e, phi, ecp6_set);
					y = rprmstp * radphi;
				}

				coord[lcv, 0] = x;
				coord[lcv, 1] = y;

				++out_vals;
			} 

			return out_vals;
		} // eo equiCyEllip forward

		//---------------- inverse ------------
		// Inverse Equidistant Cylindrical Ellipsoidal projection
		internal static int inverse(double[] sph, //sph[0]=a sph[1]=e, radius & eccentricity of ellipsoid of reference
			double[] parm,							//parameter array
			int n_in, 
			double[,] coord,						//input map projection x,y coordinates
			int[] iconst, double[] dconst)			//no used
		{
			PeConstants ecp_consts = null;
			double[] ecp6_set = new double[18];
			int lcv;

			double y;
			
			double a, e;	//sph parms
			
			double lamtp;
			double central_meridian = parm[2];

			double x;

			double lambda, phi;

			double temp;						//temp value for storing x
			
			double kernel;						//sph vals

			double cstp = 0.0;
			double rprmstp = 0.0;
			
			int out_vals = 0;

			a = sph[0];
			e = sph[1];
			lamtp = central_meridian;

			if (dconst == null)
			{
				ecp_consts = constants(sph, parm);
				if (ecp_consts == null)
					return 0;
				
				dconst = ecp_consts.dvals;
			}

			kernel = dconst[0];
			if (!PeMacros.PE_SPHERE(e))
			{
				cstp = dconst[1];
				rprmstp = dconst[2];
				Array.Copy(dconst, 3, ecp6_set, 0, 18);
			}

			for (lcv = 0; lcv<n_in; ++lcv)
			{
				x = coord[lcv, 0]; 
				y = coord[lcv, 1];

				temp = x/kernel;

				if(PeMacros.PE_SPHERE(e))
				{
					phi = y/a;
				}
				else
				{
					// Undoes the forward division by the standard-parallel factor.
					temp *= cstp;
					phi = PeMath3.mu_to_phi_wconst(e, y/rprmstp, ecp6_set);
				}

				coord[lcv, 1] = phi;
				coord[lcv, 0] = PeMath.delta(temp + lamtp);

				++out_vals;
			} 

			return out_vals;
		} // eo equiCyEllip inverse

		//---------------- constants ------------------
		// constants in projection equations
		//
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			PeConstants retval = new PeConstants();
			
			double a;
			double e;
			double stp;

			double kernel;
			double e_kernel;
			double rp;

			double[] ecp6 = new double[18];

			a = sph[0];
			e = sph[1];
			stp = parm[3];

			{
				int icode = 2;
				// One value on a sphere, 21 on an ellipsoid: kernel, factor, radius and 18
				// coefficients.
				int size = PeMacros.PE_SPHERE(e) ? 1 : 21;

				retval.ivals = new int[icode];   
				retval.dvals = new double[size];
				retval.ivals[0] = icode;
				retval.ivals[1] = size;
			}

			// A zero standard parallel skips the cosine and factor calls, giving exactly a and 1.
			kernel = PeMacros.PE_ZERO(stp) ? a : a * Math.Cos(stp);
			retval.dvals[0] = kernel;

			if (!PeMacros.PE_SPHERE(e))
			{
				e_kernel = PeMacros.PE_ZERO(stp) ? 1.0 : PeMath.w(e, stp);
				rp = PeMath.rect_r(a, e);

				retval.dvals[1] = (e_kernel);
				retval.dvals[2] = (rp);

				PeMath3.mu_rectifying_constants(e, ecp6, 0);
				Array.Copy(ecp6, 0, retval.dvals, 3, 18);
			}

			return retval;
		}//eo calc constants

		//------------ vector in list ---------------
		internal static PeProjListEntry vector = new PeProjListEntry(
			(int)PeProjectionType.PE_PROJCS_EQUIRECTANGULAR_ELLIPSOIDAL, "ESRI", "10.3.1",
			"Equidistant_Cylindrical_Ellipsoidal",
			(PeProjectionFunction)forward, (PeProjectionFunction)inverse,
			(PePCSConstFunction)constants);
	}
}
