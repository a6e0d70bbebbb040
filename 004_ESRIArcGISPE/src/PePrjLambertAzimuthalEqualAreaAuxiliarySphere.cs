using System;

namespace ESRI.ArcGIS.PE
{
	internal class PePrjLambertAzimuthalEqualAreaAuxiliarySphere
	{
		internal static PeProjListEntry vector = new PeProjListEntry(43133, "ESRI", "10.3.1", "Lambert_Azimuthal_Equal_Area_Auxiliary_Sphere", new PeProjectionFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.forward), new PeProjectionFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.inverse), new PePCSConstFunction(PePrjLambertAzimuthalEqualAreaAuxiliarySphere.constants));

		internal static int forward(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double num = sph[0];
			double num2 = sph[1];
			int num3;
			int result;
			if (PeMacros.PE_SPHERE(num2))
			{
				result = PePrjLambertAzimuthalEqualArea.forward(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				// parm[12] picks the auxiliary sphere radius. The + 0.001 keeps a stored 2.9999999
				// from truncating to 2.
				num3 = (int)(parm[12] + 0.001);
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
				double[] array = new double[dconst.Length - 3];
				Array.Copy(dconst, 3, array, 0, array.Length);
				bool flag = false;
				double num5;
				int num4 = num3;
				// Option 0 or unknown uses the axis, 1 uses axis × sqrt(1 - sph[1]), and 2 and 3
				// use the authalic radius. Option 3 also projects authalic rather than geodetic
				// latitudes.
				switch (num4)
				{
				case 0:
					num5 = num;
					break;
				case 1:
					num5 = num * Math.Sqrt(1.0 - num2);
					break;
				case 2:
					num5 = PeMath.auth_r(num, num2);
					break;
				case 3:
					num5 = PeMath.auth_r(num, num2);
					// This writes into a copy of the caller's parm array.
					parm = (double[])parm.Clone();
					parm[6] = PeMath3.phi_to_beta_wconst(num2, parm[6], array);
					flag = true;
					break;
				default:
					num5 = num;
					break;
				}
				if (flag)
				{
					// Latitudes are converted in coord before projecting.
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.phi_to_beta_wconst(num2, coord[i, 1], array);
					}
				}
				// Passing sph[1] = 0 makes the base projection treat the radius as a sphere.
				double[] dparm = new double[]
				{
					num5,
					0.0
				};
				result = PePrjLambertAzimuthalEqualArea.forward(dparm, parm, n_in, coord, iconst, dconst);
				// The converted latitudes are put back only when the base call reports zero
				// points.
				if (result == 0 && flag)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.beta_to_phi_wconst(num2, coord[i, 1], array);
					}
				}
			}
			return result;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
		{
			PeConstants peConstants = null;
			double num = sph[0];
			double num2 = sph[1];
			int num3;
			int result;
			if (PeMacros.PE_SPHERE(num2))
			{
				result = PePrjLambertAzimuthalEqualArea.inverse(sph, parm, n_in, coord, iconst, dconst);
			}
			else
			{
				num3 = (int)(parm[12] + 0.001);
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
				double[] array = new double[dconst.Length - 3];
				Array.Copy(dconst, 3, array, 0, array.Length);
				bool flag = false;
				double num5;
				int num4 = num3;
				switch (num4)
				{
				case 0:
					num5 = num;
					break;
				case 1:
					num5 = num * Math.Sqrt(1.0 - num2);
					break;
				case 2:
					num5 = PeMath.auth_r(num, num2);
					break;
				case 3:
					num5 = PeMath.auth_r(num, num2);
					parm = (double[])parm.Clone();
					parm[6] = PeMath3.phi_to_beta_wconst(num2, parm[6], array);
					flag = true;
					break;
				default:
					num5 = num;
					break;
				}
				double[] dparm = new double[]
				{
					num5,
					0.0
				};
				result = PePrjLambertAzimuthalEqualArea.inverse(dparm, parm, n_in, coord, iconst, dconst);
				// The base projection returns authalic latitudes, which are converted to geodetic
				// only when points were converted.
				if (result != 0 && flag)
				{
					for (int i = 0; i < n_in; i++)
					{
						coord[i, 1] = PeMath3.beta_to_phi_wconst(num2, coord[i, 1], array);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// dvals layout: [0] is twice the radius, [1] and [2] are the cos and sin of the origin
		/// latitude parm[6] (authalic under option 3), and [3..20] are the authalic constants,
		/// present only for option 3 on an ellipsoid. Otherwise dvals has 3 entries.
		/// </summary>
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			double num = sph[0];
			double num2 = sph[1];
			double num3 = parm[6];
			int num4 = (int)(parm[12] + 0.001);
			int[] array = null;
			double[] array2 = null;
			int num5;
			if (PeMacros.PE_SPHERE(num2))
			{
				num5 = 3;
			}
			else if (num4 == 3)
			{
				num5 = 21;
			}
			else
			{
				num5 = 3;
			}
			int num7 = 2;
			array = new int[num7];
			array2 = new double[num5];
			array[0] = num7;
			array[1] = num5;
			if (PeMacros.PE_SPHERE(num2))
			{
				array2[0] = 2.0 * num;
				array2[1] = Math.Cos(num3);
				array2[2] = Math.Sin(num3);
			}
			else
			{
				int num6 = num4;
				switch (num6)
				{
				case 0:
					array2[0] = 2.0 * num;
					array2[1] = Math.Cos(num3);
					array2[2] = Math.Sin(num3);
					break;
				case 1:
					array2[0] = 2.0 * num * Math.Sqrt(1.0 - num2);
					array2[1] = Math.Cos(num3);
					array2[2] = Math.Sin(num3);
					break;
				case 2:
					array2[0] = 2.0 * PeMath.auth_r(num, num2);
					array2[1] = Math.Cos(num3);
					array2[2] = Math.Sin(num3);
					break;
				case 3:
				{
					array2[0] = 2.0 * PeMath.auth_r(num, num2);
					double[] array3 = new double[array2.Length - 3];
					PeMath3.beta_authalic_constants(num2, array3, 0);
					double x = PeMath3.phi_to_beta_wconst(num2, num3, array3);
					Array.Copy(array3, 0, array2, 3, array3.Length);
					array2[1] = Math.Cos(x);
					array2[2] = Math.Sin(x);
					break;
				}
				default:
					array2[0] = 2.0 * num;
					array2[1] = Math.Cos(num3);
					array2[2] = Math.Sin(num3);
					break;
				}
			}
			return new PeConstants
			{
				ivals = array,
				dvals = array2
			};
		}
	}
}
