/*
 * Projects points with the orthographic projection on a sphere chosen from an ellipsoid, and
 * delegates the projection to the spherical PePrjOrthographic routines. The sphere choice in
 * parm[12] works as in the Mollweide auxiliary-sphere code. Choice 3 also converts both the point
 * latitudes and the latitude in parm[11] to authalic latitudes before the spherical call.
 * constants stores the cosine and sine of the parm[11] latitude (its authalic value for choice 3)
 * in dvals[0] and dvals[1], and for choice 3 the authalic coefficients from index 2 on. The
 * ellipsoidal branches of forward and inverse read those coefficients back out of dconst.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjOrthographicAuxiliarySphere
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43141, "ESRI", "10.3.1", "Orthographic_Auxiliary_Sphere", new PeProjectionFunction(PePrjOrthographicAuxiliarySphere.forward), new PeProjectionFunction(PePrjOrthographicAuxiliarySphere.inverse), new PePCSConstFunction(PePrjOrthographicAuxiliarySphere.constants));

		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			double semiMajor = sph[0];
			double es = sph[1];
			int result;
			// On a sphere, sph, parm and the caller's constants pass straight to the spherical
			// routine.
			if (PeMacros.PE_SPHERE(es))
			{
				result = PePrjOrthographic.forward(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				// The 0.001 offset lets a stored value such as 2.9995 still select choice 3 after
				// truncation.
				int sphereType = (int)(parm[12] + 0.001);
				PeConstants peConstants;
				// Without precomputed constants they are built here; a null result returns 0
				// points.
				if (dconst == null)
				{
					peConstants = PePrjOrthographicAuxiliarySphere.constants(sph, parm);
					if (peConstants == null)
					{
						return 0;
					}
					dconst = peConstants.getDvals();
					iconst = peConstants.getIvals();
				}
				// A supplied dconst must come from constants for the same sph and parm. Choice 3
				// reads 18 authalic coefficients from index 2, and for the other choices this copy
				// is empty.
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
					// This replaces parm[11] in a copy of the caller's array with its authalic value
					// before the spherical call.
					parm = (double[])parm.Clone();
					parm[11] = PeMath3.phi_to_beta_wconst(es, parm[11], authalicConsts);
					useAuthalicLat = true;
					break;
				default:
					radius = semiMajor;
					break;
				}
				// The point latitudes are overwritten in place with authalic latitudes, consistent
				// with the authalic parm[11] set above.
				if (useAuthalicLat)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.phi_to_beta_wconst(es, coord[i, 1], authalicConsts);
					}
				}
				// sphereParams[1] stays 0, so the spherical routine works on a sphere of the
				// chosen radius.
				double[] sphereParams = new double[2];
				sphereParams[0] = radius;
				result = PePrjOrthographic.forward(sphereParams, parm, n_in, coord, iconst, dconst);
				// Geodetic latitudes are restored in the latitude column only when the spherical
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
				result = PePrjOrthographic.inverse(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				int sphereType = (int)(parm[12] + 0.001);
				PeConstants peConstants;
				if (dconst == null)
				{
					peConstants = PePrjOrthographicAuxiliarySphere.constants(sph, parm);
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
					// The clone keeps the caller's parm intact while the spherical inverse sees
					// the authalic value of parm[11].
					parm = (double[])parm.Clone();
					parm[11] = PeMath3.phi_to_beta_wconst(es, parm[11], authalicConsts);
					useAuthalicLat = true;
					break;
				default:
					radius = semiMajor;
					break;
				}
				double[] sphereParams = new double[2];
				sphereParams[0] = radius;
				result = PePrjOrthographic.inverse(sphereParams, parm, n_in, coord, iconst, dconst);
				// With choice 3 the spherical inverse yields authalic latitudes, which are turned
				// into geodetic ones whenever at least one point is reported.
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
			double es = sph[1];
			// alpha is read from parm[11]. Only its cosine and sine are stored, so these constants
			// do not depend on the radius.
			double alpha = parm[11];
			int sphereType = (int)(parm[12] + 0.001);
			int dCount;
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
					// Choice 3 reserves 18 slots after the cosine and sine for the authalic
					// coefficients.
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
			ivals[0] = iCount;
			ivals[1] = dCount;
			if (PeMacros.PE_SPHERE(es))
			{
				// For alpha = 0 this stores 1 and 0; for alpha = π/2 it stores about 0 and 1.
				dvals[0] = Math.Cos(alpha);
				dvals[1] = Math.Sin(alpha);
			}
			else
			{
				switch (sphereType)
				{
				case 0:
				case 1:
				case 2:
					dvals[0] = Math.Cos(alpha);
					dvals[1] = Math.Sin(alpha);
					break;
				case 3:
				{
					double[] authalicConsts = new double[dvals.Length - 2];
					PeMath3.beta_authalic_constants(es, authalicConsts, 0);
					// The coefficients are computed first because converting alpha to its authalic
					// latitude needs them. dvals[0..1] then match the authalic parm[11] that
					// forward and inverse hand to the spherical routine.
					double beta = PeMath3.phi_to_beta_wconst(es, alpha, authalicConsts);
					Array.Copy(authalicConsts, 0, dvals, 2, authalicConsts.Length);
					dvals[0] = Math.Cos(beta);
					dvals[1] = Math.Sin(beta);
					break;
				}
				default:
					dvals[0] = Math.Cos(alpha);
					dvals[1] = Math.Sin(alpha);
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
