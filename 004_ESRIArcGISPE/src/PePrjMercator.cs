using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjMercator
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43004, "ESRI", "10.3.1", "Mercator", new PeProjectionFunction(PePrjMercator.forward), new PeProjectionFunction(PePrjMercator.inverse), new PePCSConstFunction(PePrjMercator.constants));

		/// <summary>
		/// Converts coord in place: column 0 is longitude and column 1 is latitude, in radians.
		/// Every point is counted, so the result is n_in unless the constants cannot be built.
		/// </summary>
		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double _= sph[0];
			double num = sph[1];
			double _2 = parm[3];
			double num2 = parm[2];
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
			double num3 = dconst[1];
			double[] array = null;
			double num5;
			double num6;
			// For an ellipsoid, dconst from index 2 onward holds the conformal latitude constants.
			if (!PeMacros.PE_SPHERE(num))
			{
				array = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, array, 0, dconst.Length - 2);
			}
			int num4 = 0;
			for (int i = 0; i < n_in; i++)
			{
				double num7 = coord[i, 1];
				// Longitude is taken relative to the central meridian parm[2] and wrapped by
				// delta.
				double num8 = PeMath.delta(coord[i, 0] - num2);
				if (PeMacros.PE_SPHERE(num))
				{
					// tan(pi/4 + phi/2) is infinite at the poles, so the latitude is pulled to
					// just below pi/2 with its sign kept.
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(num7), 1.5707963267948966))
					{
						num7 = PeMacros.PE_SGN(1.5707963267948855, num7);
					}
					num5 = num3 * num8;
					num6 = num3 * Math.Log(Math.Tan(0.7853981633974483 + num7 / 2.0));
				}
				else
				{
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(num7), 1.5707963267948966))
					{
						num7 = PeMacros.PE_SGN(1.5707963267948855, num7);
					}
					double num9 = PeMath3.phi_to_chi_wconst(num, num7, array);
					num5 = num3 * num8;
					num6 = num3 * Math.Log(Math.Tan(0.7853981633974483 + num9 / 2.0));
				}
				coord[i, 0] = num5;
				coord[i, 1] = num6;
				num4++;
			}
			return num4;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double _ = sph[0];
			double num = sph[1];
			double _2 = parm[3];
			double num2 = parm[2];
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
			double num3 = dconst[1];
			double[] array = null;
			if (!PeMacros.PE_SPHERE(num))
			{
				array = new double[dconst.Length - 2];
				Array.Copy(dconst, 2, array, 0, dconst.Length - 2);
			}
			int num4 = 0;
			for (int i = 0; i < n_in; i++)
			{
				double num5 = coord[i, 0];
				double num6 = coord[i, 1];
				double num7;
				double num8;
				if (PeMacros.PE_SPHERE(num))
				{
					// Inverse of y = k ln tan(pi/4 + phi/2). On an ellipsoid this gives the
					// conformal latitude, which is then converted to geodetic.
					num7 = 1.5707963267948966 - 2.0 * Math.Atan(Math.Exp(-num6 / num3));
					num8 = num5 / num3;
				}
				else
				{
					double num9 = 1.5707963267948966 - 2.0 * Math.Atan(Math.Exp(-num6 / num3));
					num7 = PeMath3.chi_to_phi_wconst(num, num9, array);
					num8 = num5 / num3;
				}
				coord[i, 1] = num7;
				coord[i, 0] = PeMath.delta(num8 + num2);
				num4++;
			}
			return num4;
		}

		/// <summary>
		/// dvals[0] is the scale at the standard parallel parm[3]: cos on a sphere, cos/w on an
		/// ellipsoid. dvals[1] is the axis times that scale. For example, axis 1 and 60° give 0.5
		/// and 0.5. dvals holds 2 values for a sphere and 20 otherwise, and ivals records both
		/// lengths.
		/// </summary>
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			PeConstants peConstants = new PeConstants();
			double num = sph[0];
			double num2 = sph[1];
			double num3 = parm[3];
			int num4 = 2;
			int num5 = PeMacros.PE_SPHERE(num2) ? 2 : 20;
			peConstants.ivals = new int[num4];
			peConstants.dvals = new double[num5];
			peConstants.ivals[0] = num4;
			peConstants.ivals[1] = num5;
			double num8;
			if (PeMacros.PE_SPHERE(num2))
			{
				num8 = Math.Cos(num3);
			}
			else
			{
				double num6 = Math.Cos(num3);
				double num7 = PeMath.w(num2, num3);
				num8 = num6 / num7;
				double[] array = new double[peConstants.dvals.Length - 2];
				PeMath3.chi_conformal_constants(num2, array, 0);
				Array.Copy(array, 0, peConstants.dvals, 2, array.Length);
			}
			double num9 = num * num8;
			peConstants.dvals[0] = num8;
			peConstants.dvals[1] = num9;
			return peConstants;
		}
	}
}
