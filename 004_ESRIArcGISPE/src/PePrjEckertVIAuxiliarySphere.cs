/*
 * Projects points with Eckert VI onto a sphere that stands in for the ellipsoid. When sph[1]
 * already marks a sphere, both directions pass straight to PePrjEckertVI. Otherwise the sphere
 * type in parm[12] picks the radius. For type 3, latitudes are also converted between geodetic and
 * authalic latitude using series constants from constants(), which are either passed in as dconst
 * or built on demand.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjEckertVIAuxiliarySphere
	{
//---------------- function definitions  ---------------
		// Forward Eckert VI auxiliary sphere projection 
		internal static int forward(double[] sph,
					double[] parm, int n_in,
					double[,] coord,
					int[] iconst,
					double[] dconst) 
		{
			PeConstants eck_consts = null;

			int			code;
			double[]	eck4 = null;
			int			sphere_type;
			double		Rn;
			bool		do_phi_to_beta = false;
            int result;
			double[] coord_auxi = new double[2] { 0.0, 0.0 };

			double a = sph[0];

			double e = sph[1];

			// With zero eccentricity no auxiliary sphere is needed, so the call is delegated
			// unchanged, including any dconst passed in.
			if (PeMacros.PE_SPHERE(e))
			{
				result = PePrjEckertVI.forward(sph, parm, n_in, coord,  iconst, dconst);
				return result;
			}

			// The 0.001 keeps a stored type such as 2.9999999 from being truncated to 2.
			sphere_type = (int)(parm[12] + 0.001);
			
			// When no precomputed constants are supplied, they are built here. A null result makes
			// the call report 0 converted points.
			if (dconst == null)
			{
				eck_consts = constants(sph, parm);
				if (eck_consts == null)
					return 0;

				dconst = eck_consts.dvals;
				iconst = eck_consts.ivals;
			}

			eck4 = dconst;

			// Chooses the auxiliary radius Rn. Types 2 and 3 both use the authalic radius, and
			// unknown types fall back to the semi-major axis a.
			switch(sphere_type)
			{
			case 0:
			{
				/* Equal radius sphere */
				Rn = a;
				break;
			}
			case 1:
			{
				/* Reducing radius sphere */
				Rn = a * Math.Sqrt(1.0 - e);
				break;
			}
			case 2:
			{
				/* Authalic sphere */
				Rn = PeMath.auth_r(a, e);
				break;
			}
			case 3:
			{
				/* Authalic sphere with phi to beta conversion */
				Rn = PeMath.auth_r(a, e);
				do_phi_to_beta = true;
				break;
			}
			default:
			{
				Rn = a;
				break;
			}
			}

			// Type 3 replaces each input latitude with its authalic latitude before projecting. It
			// uses the 18 series values that constants() stores only for this type.
			if (do_phi_to_beta)
			{
				int lcv;
				for (lcv = 0; lcv < n_in; ++lcv)
					coord[lcv, 1] = PeMath3.phi_to_beta_wconst(e, coord[lcv, 1], eck4);
			}

			// Passes a sphere of radius Rn with zero eccentricity, so PePrjEckertVI runs its
			// spherical formulas on the auxiliary sphere.
			coord_auxi[0] = Rn;
			coord_auxi[1] = (0.0);
			code = PePrjEckertVI.forward(coord_auxi, parm, n_in, coord, iconst, dconst);
			if (code == 0)
			{
				if (do_phi_to_beta)
				{
					int lcv;
					for (lcv = 0; lcv < n_in; ++lcv)
						coord[lcv, 1] = PeMath3.beta_to_phi_wconst(e, coord[lcv, 1], eck4);
				}
			}

			return code;
		}


		// Inverse Eckert VI auxiliary sphere projection 
		internal static int inverse(double[] sph,
					double[] parm, int n_in, 
					double[,] coord,
					int[] iconst,
					double[] dconst) 
		{
			PeConstants eck_consts = null;

			int			code;
			double[]	eck4 = null;
			int			sphere_type;
			double		Rn;
			bool		do_phi_to_beta = false;

			double[] coord_auxi = new double[2] { 0.0, 0.0 };
			double a = sph[0];
			double e = sph[1];

			if (PeMacros.PE_SPHERE(e))
			{
				code = PePrjEckertVI.inverse(sph, parm, n_in, coord, iconst, dconst);
				return code;
			}

			// The type is decoded the same way as in forward, so both directions pick the same
			// radius for a given parm.
			sphere_type = (int)(parm[12] + 0.001);

			if (dconst == null)
			{
				eck_consts = constants(sph, parm);
				if (eck_consts == null)
					return 0;

				dconst = eck_consts.dvals;
				iconst = eck_consts.ivals;
			}

			eck4 = dconst;

			switch(sphere_type)
			{
			case 0:
			{
				/* Equal radius sphere */
				Rn = a;
				break;
			}
			case 1:
			{
				/* Reducing radius sphere */
				Rn = a * Math.Sqrt(1.0 - e);
				break;
			}
			case 2:
			{
				/* Authalic sphere */
				Rn = PeMath.auth_r(a, e);
				break;
			}
			case 3:
			{
				/* Authalic sphere with phi to beta conversion */
				Rn = PeMath.auth_r(a, e);
				do_phi_to_beta = true;
				break;
			}
			default:
			{
				Rn = a;
				break;
			}
			}

			coord_auxi[0] = Rn;
			coord_auxi[1] = 0.0;
			code = PePrjEckertVI.inverse(coord_auxi, parm, n_in, coord, iconst, dconst);
			// After a nonzero result from the spherical inverse, type 3 turns the authalic
			// latitudes it returned back into geodetic latitude.
			if (code != 0)
			{
				if (do_phi_to_beta)
				{
					int lcv;
					for (lcv = 0; lcv < n_in; ++lcv)
						coord[lcv, 1] = PeMath3.beta_to_phi_wconst(e, coord[lcv, 1], eck4);
				}
			}

			return code;
		}

		//---calc constants
		internal static PeConstants constants(double[] sph, double[] parm)
		{	
			int[] ivals = null;
			double[] dvals = null;

			double e;
			int code, size;
			double[] eck4 = null;
     
			e = sph[1];
			{
				int sphere_type = (int)(parm[12] + 0.001);
				
				// Series constants are needed only for an ellipsoid with type 3. Every other case
				// leaves size 0, and null arrays are returned.
				if (PeMacros.PE_SPHERE(e))
					size = 0;
				else
				{
					switch(sphere_type)
					{
					/* Authalic sphere with phi to beta conversion */
					case 3:
					{
						size = 18;
						break;
					}
					default:
					{
						size = 0;
						break;
					}
					}
				}
			}

			if (size > 0)
			{
				code=2;

				ivals = new int[code];
				dvals = new double[size];

				if (ivals == null || dvals == null)
					return null;

				// ivals records its own length (2) and the dvals length (18).
				ivals[0] = code;
				ivals[1] = size;

				{
					int sphere_type = (int)(parm[12] + 0.001);
					switch(sphere_type)
					{
					/* Authalic sphere with phi to beta conversion */
					case 3:
					{
						eck4 = dvals;
						PeMath3.beta_authalic_constants(e, eck4, 0);
						break;
					}
					}
				}
			}

			return new PeConstants() { ivals = ivals, dvals = dvals };
		}//eo calc constants

//--------------- vector in list --------------
		internal static PeProjListEntry vector = new PeProjListEntry(
			(int)PeProjectionType.PE_PROJCS_ECKERT_VI_AUXILIARY_SPHERE, "ESRI", "10.3.1",
			"Eckert_VI_Auxiliary_Sphere", 
			(PeProjectionFunction)forward, (PeProjectionFunction)inverse,
			(PePCSConstFunction)constants );

	}
}
