/*
 * Projects points with the Mollweide projection on a sphere chosen from an ellipsoid, and hands
 * the actual projection to the spherical PePrjMollweide routines. forward and inverse read the
 * sphere choice from parm[12]. The choices are the semi-major axis, a·sqrt(1 − es), or the
 * authalic radius; choice 3 also converts latitudes between geodetic and authalic values around
 * the spherical call. constants builds the dconst array that both use: two radius-based values,
 * plus the authalic coefficients from index 2 onward for choice 3. The vector entry registers all
 * three functions under code 43109.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjMollweideAuxiliarySphere
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43109, "ESRI", "10.3.1", "Mollweide_Auxiliary_Sphere", new PeProjectionFunction(PePrjMollweideAuxiliarySphere.forward), new PeProjectionFunction(PePrjMollweideAuxiliarySphere.inverse), new PePCSConstFunction(PePrjMollweideAuxiliarySphere.constants));

		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			double semiMajor = sph[0];
			double es = sph[1];
			int result;
			// A sphere needs no auxiliary radius, so sph, parm and the caller's iconst and dconst
			// go to the spherical routine unchanged.
			if (PeMacros.PE_SPHERE(es))
			{
				result = PePrjMollweide.forward(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				// Adding 0.001 before truncating keeps a stored value slightly below a whole
				// number from dropping one step; for example, 2.9995 becomes 3.0005 and selects
				// choice 3.
				int sphereType = (int)(parm[12] + 0.001);
				PeConstants peConstants;
				// Without precomputed constants they are built here, and a null result ends the
				// call with 0 points projected.
				if (dconst == null)
				{
					peConstants = PePrjMollweideAuxiliarySphere.constants(sph, parm);
					if (peConstants == null)
					{
						return 0;
					}
					dconst = peConstants.getDvals();
					iconst = peConstants.getIvals();
				}
				// A supplied dconst must come from constants for the same sph and parm, because
				// the authalic coefficients are read from index 2 on. For choices 0 to 2, dconst
				// has length 2, so this copy is empty.
				double[] authalicConsts = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, authalicConsts, 0, authalicConsts.Length);
				double radius;
				bool useAuthalicLat = false;
				// Unknown choices fall back to the semi-major axis, matching the default branch in
				// constants.
				switch (sphereType)
				{
				case 0:
					radius = semiMajor;
					break;
				case 1:
					radius = semiMajor * Math.Sqrt(1.0 - es);
					break;
				case 2:
					radius = PeMath.auth_r(semiMajor, es);
					break;
				case 3:
					radius = PeMath.auth_r(semiMajor, es);
					useAuthalicLat = true;
					break;
				default:
					radius = semiMajor;
					break;
				}
				if (useAuthalicLat)
				{
					for (int i = 0; i < n_in; i++)
					{
						// Latitudes are overwritten in place, so after this loop coord holds
						// authalic latitudes until the spherical call replaces them with y.
						coord[i, 1] = PeMath3.phi_to_beta_wconst(es, coord[i, 1], authalicConsts);
					}
				}
				// sphereParams[1] stays 0, so the spherical routine sees a sphere of the chosen
				// radius with no eccentricity.
				double[] sphereParams = new double[2];
				sphereParams[0] = radius;
				result = PePrjMollweide.forward(sphereParams, parm, n_in, coord, iconst, dconst);
				// The latitude column is turned back into geodetic values only when the spherical
				// call reports zero points.
				if (result == 0 && useAuthalicLat)
				{
					for (int j = 0; j < n_in; j++)
					{
						coord[j, 1] = PeMath3.beta_to_phi_wconst(es, coord[j, 1], authalicConsts);
					}
				}
			}
			return result;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			double semiMajor = sph[0];
			double es = sph[1];
			int result;
			if (PeMacros.PE_SPHERE(es))
			{
				result = PePrjMollweide.inverse(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				// Uses the same sphere choice, rounding and fallback as forward; both must stay in
				// step with constants.
				int sphereType = (int)(parm[12] + 0.001);
				PeConstants peConstants;
				if (dconst == null)
				{
					peConstants = PePrjMollweideAuxiliarySphere.constants(sph, parm);
					if (peConstants == null)
					{
						return 0;
					}
					dconst = peConstants.getDvals();
					iconst = peConstants.getIvals();
				}
				double[] authalicConsts = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, authalicConsts, 0, authalicConsts.Length);
				double radius;
				bool useAuthalicLat = false;
				switch (sphereType)
				{
				case 0:
					radius = semiMajor;
					break;
				case 1:
					radius = semiMajor * Math.Sqrt(1.0 - es);
					break;
				case 2:
					radius = PeMath.auth_r(semiMajor, es);
					break;
				case 3:
					radius = PeMath.auth_r(semiMajor, es);
					useAuthalicLat = true;
					break;
				default:
					radius = semiMajor;
					break;
				}
				double[] sphereParams = new double[2];
				sphereParams[0] = radius;
				// With choice 3, the spherical inverse leaves authalic latitudes in coord[i, 1],
				// so they are converted to geodetic latitudes whenever at least one point is
				// reported.
				result = PePrjMollweide.inverse(sphereParams, parm, n_in, coord, iconst, dconst);
				if (result != 0 && useAuthalicLat)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.beta_to_phi_wconst(es, coord[i, 1], authalicConsts);
					}
				}
			}
			return result;
		}

		internal static PeConstants constants(double[] sph, double[] parm)
		{
			int[] ivals = null;
			double[] dvals = null;
			double semiMajor = sph[0];
			double es = sph[1];
			int sphereType = (int)(parm[12] + 0.001);
			int dCount;
			// Choice 3 needs 18 extra slots after the two radius values for the authalic
			// coefficients; every other case uses 2.
			if (PeMacros.PE_SPHERE(es))
			{
				dCount = 2;
			}
			else
			{
				switch (sphereType)
				{
				case 0:
				case 1:
				case 2:
					dCount = 2;
					break;
				case 3:
					dCount = 20;
					break;
				default:
					dCount = 2;
					break;
				}
			}
			int iCount = 2;
			ivals = new int[iCount];
			dvals = new double[dCount];
			if (ivals == null || dvals == null)
			{
				return null;
			}
			// ivals records the lengths of both arrays: its own length first, then that of dvals.
			ivals[0] = iCount;
			ivals[1] = dCount;
			if (PeMacros.PE_SPHERE(es))
			{
				// With R the chosen radius, dvals[0] is R·√2 and dvals[1] is R·√2/(π/2). For R =
				// 6378137 these are about 9020048 and 5742382.
				dvals[0] = semiMajor * Math.Sqrt(2.0);
				dvals[1] = semiMajor * Math.Sqrt(2.0) / 1.5707963267948966;
			}
			else
			{
				switch (sphereType)
				{
				case 0:
					dvals[0] = semiMajor * Math.Sqrt(2.0);
					dvals[1] = semiMajor * Math.Sqrt(2.0) / 1.5707963267948966;
					break;
				case 1:
					dvals[0] = semiMajor * Math.Sqrt(1.0 - es) * Math.Sqrt(2.0);
					dvals[1] = semiMajor * Math.Sqrt(1.0 - es) * Math.Sqrt(2.0) / 1.5707963267948966;
					break;
				case 2:
					dvals[0] = PeMath.auth_r(semiMajor, es) * Math.Sqrt(2.0);
					dvals[1] = PeMath.auth_r(semiMajor, es) * Math.Sqrt(2.0) / 1.5707963267948966;
					break;
				case 3:
				{
					dvals[0] = PeMath.auth_r(semiMajor, es) * Math.Sqrt(2.0);
					dvals[1] = PeMath.auth_r(semiMajor, es) * Math.Sqrt(2.0) / 1.5707963267948966;
					// The coefficients are computed into a scratch array and copied into
					// dvals[2..19], where forward and inverse read them back.
					double[] authalicConsts = new double[dvals.Length - 2];
					PeMath3.beta_authalic_constants(es, authalicConsts, 0);
					Array.Copy(authalicConsts, 0, dvals, 2, authalicConsts.Length);
					break;
				}
				default:
					dvals[0] = semiMajor * Math.Sqrt(2.0);
					dvals[1] = semiMajor * Math.Sqrt(2.0) / 1.5707963267948966;
					break;
				}
			}
			return new PeConstants
			{
				ivals = ivals,
				dvals = dvals
			};
		}
	}
}
