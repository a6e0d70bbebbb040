/*
 * Projects coordinates with Lambert Azimuthal Equal Area onto an auxiliary sphere chosen from the
 * ellipsoid by parm[12], by handing the work to PePrjLambertAzimuthalEqualArea with a sphere of
 * that radius. constants builds the shared dconst: dconst[0] is twice the radius, dconst[1] and
 * dconst[2] are the cosine and sine of the origin latitude, and for option 3 dconst[3..20] hold
 * the authalic series constants. forward and inverse use the caller's dconst, or build one with
 * constants when it is null, and pass it unchanged to the base projection. A true sphere skips all
 * of this and goes straight to the base projection with the original inputs.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjLambertAzimuthalEqualAreaAuxiliarySphere
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43133, "ESRI", "10.3.1", "Lambert_Azimuthal_Equal_Area_Auxiliary_Sphere", new PeProjectionFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.forward), new PeProjectionFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.inverse), new PePCSConstFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.constants));

		/// <summary>
		/// Converts n_in longitude/latitude pairs in coord to x/y in place and returns the base
		/// projection's result.
		/// </summary>
		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double semimajor = sph[0];
			double eSquared = sph[1];
			int radiusOption;
			int result;
			if (PeMacros.PE_SPHERE(eSquared))
			{
				result = PePrjLambertAzimuthalEqualArea.forward(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				// Adding 0.001 before truncating keeps a stored option just below a whole number
				// from dropping a step: 2.9995 + 0.001 = 3.0005, which truncates to 3.
				radiusOption = (int)(parm[12] + 0.001);
				if (dconst == null)
				{
					peConstants = PePrjLambertAzimuthalEqualAreaAuxiliarySphere.constants(sph, parm);
					if (peConstants == null)
					{
						result = 0;
						return result;
					}
					dconst = peConstants.getDvals();
					iconst = peConstants.getIvals();
				}
				// Skips the three leading values. For options other than 3, dconst has length 3,
				// so this array is empty; only option 3 reads it.
				double[] authalicConstants = new double[dconst.Length - 3];
				Array.Copy(dconst, 3, authalicConstants, 0, authalicConstants.Length);
				bool authalic = false;
				double radius;
				// Options 0 and unknown values use the semimajor axis. Option 1 uses a·sqrt(1−e²).
				// Options 2 and 3 use the authalic radius, and only option 3 also moves latitudes
				// to authalic latitudes.
				switch (radiusOption)
				{
				case 0:
					radius = semimajor;
					break;
				case 1:
					radius = semimajor * Math.Sqrt(1.0 - eSquared);
					break;
				case 2:
					radius = PeMath.auth_r(semimajor, eSquared);
					break;
				case 3:
					radius = PeMath.auth_r(semimajor, eSquared);
					// This writes into a copy of the caller's parm array.
					parm = (double[])parm.Clone();
					// The origin latitude is converted the same way as the coordinate latitudes
					// below, so both sit on the same sphere.
					parm[6] = PeMath3.phi_to_beta_wconst(eSquared, parm[6], authalicConstants);
					authalic = true;
					break;
				default:
					radius = semimajor;
					break;
				}
				if (authalic)
				{
					// The input latitudes are overwritten in place with authalic latitudes before
					// projecting.
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.phi_to_beta_wconst(eSquared, coord[i, 1], authalicConstants);
					}
				}
				// A sphere of this radius with zero eccentricity squared, so the base projection
				// runs its spherical formulas.
				double[] dparm = new double[]
				{
					radius,
					0.0
				};
				result = PePrjLambertAzimuthalEqualArea.forward(dparm, parm, n_in, coord, iconst, dconst);
				if (result == 0 && authalic)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.beta_to_phi_wconst(eSquared, coord[i, 1], authalicConstants);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Converts x/y pairs in coord back to longitude/latitude in place. With option 3, the base
		/// projection yields authalic latitudes, which are turned back into geodetic latitudes when
		/// it returns nonzero.
		/// </summary>
		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double semimajor = sph[0];
			double eSquared = sph[1];
			int radiusOption;
			int result;
			if (PeMacros.PE_SPHERE(eSquared))
			{
				result = PePrjLambertAzimuthalEqualArea.inverse(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				radiusOption = (int)(parm[12] + 0.001);
				if (dconst == null)
				{
					peConstants = PePrjLambertAzimuthalEqualAreaAuxiliarySphere.constants(sph, parm);
					if (peConstants == null)
					{
						result = 0;
						return result;
					}
					dconst = peConstants.getDvals();
					iconst = peConstants.getIvals();
				}
				double[] authalicConstants = new double[dconst.Length - 3];
				Array.Copy(dconst, 3, authalicConstants, 0, authalicConstants.Length);
				bool authalic = false;
				double radius;
				switch (radiusOption)
				{
				case 0:
					radius = semimajor;
					break;
				case 1:
					radius = semimajor * Math.Sqrt(1.0 - eSquared);
					break;
				case 2:
					radius = PeMath.auth_r(semimajor, eSquared);
					break;
				case 3:
					radius = PeMath.auth_r(semimajor, eSquared);
					parm = (double[])parm.Clone();
					parm[6] = PeMath3.phi_to_beta_wconst(eSquared, parm[6], authalicConstants);
					authalic = true;
					break;
				default:
					radius = semimajor;
					break;
				}
				double[] dparm = new double[]
				{
					radius,
					0.0
				};
				result = PePrjLambertAzimuthalEqualArea.inverse(dparm, parm, n_in, coord, iconst, dconst);
				if (result != 0 && authalic)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.beta_to_phi_wconst(eSquared, coord[i, 1], authalicConstants);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Builds dconst for both directions. ivals records the two array lengths: 2, and either 3
		/// or 21.
		/// </summary>
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			double semimajor = sph[0];
			double eSquared = sph[1];
			double originLatitude = parm[6];
			int radiusOption = (int)(parm[12] + 0.001);
			int[] ivals = null;
			double[] dvals = null;
			int dvalCount;
			if (PeMacros.PE_SPHERE(eSquared))
			{
				dvalCount = 3;
			}
			else if (radiusOption == 3)
			{
				// 21 is the 3 shared values plus 18 authalic constants, which are copied in at
				// offset 3.
				dvalCount = 21;
			}
			else
			{
				dvalCount = 3;
			}
			int ivalCount = 2;
			ivals = new int[ivalCount];
			dvals = new double[dvalCount];
			ivals[0] = ivalCount;
			ivals[1] = dvalCount;
			if (PeMacros.PE_SPHERE(eSquared))
			{
				dvals[0] = 2.0 * semimajor;
				dvals[1] = Math.Cos(originLatitude);
				dvals[2] = Math.Sin(originLatitude);
			}
			else
			{
				switch (radiusOption)
				{
				case 0:
					dvals[0] = 2.0 * semimajor;
					dvals[1] = Math.Cos(originLatitude);
					dvals[2] = Math.Sin(originLatitude);
					break;
				case 1:
					dvals[0] = 2.0 * semimajor * Math.Sqrt(1.0 - eSquared);
					dvals[1] = Math.Cos(originLatitude);
					dvals[2] = Math.Sin(originLatitude);
					break;
				case 2:
					dvals[0] = 2.0 * PeMath.auth_r(semimajor, eSquared);
					dvals[1] = Math.Cos(originLatitude);
					dvals[2] = Math.Sin(originLatitude);
					break;
				case 3:
				{
					dvals[0] = 2.0 * PeMath.auth_r(semimajor, eSquared);
					double[] authalicConstants = new double[dvals.Length - 3];
					PeMath3.beta_authalic_constants(eSquared, authalicConstants, 0);
					// For option 3, the cosine and sine are taken of the authalic origin latitude,
					// not the geodetic one.
					double x = PeMath3.phi_to_beta_wconst(eSquared, originLatitude, authalicConstants);
					Array.Copy(authalicConstants, 0, dvals, 3, authalicConstants.Length);
					dvals[1] = Math.Cos(x);
					dvals[2] = Math.Sin(x);
					break;
				}
				default:
					dvals[0] = 2.0 * semimajor;
					dvals[1] = Math.Cos(originLatitude);
					dvals[2] = Math.Sin(originLatitude);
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
