/*
 * Seven-parameter datum shift between two ellipsoids. forward turns each point into geocentric x,
 * y, z on sph1, rotates and scales it by a 3x3 matrix, translates it, and turns it back into
 * latitude, longitude and height on sph2. inverse builds the same matrix, inverts it and applies
 * the steps in reverse. Both work in place on coord, with column 0 longitude and column 1
 * latitude, and update h only when given.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	internal class PeMthBursaWolf
	{
		internal static PeMethListEntry vector = new PeMethListEntry (
									109607, "ESRI", "10.3.1",
									"Bursa_Wolf",
									new PeMethodFunction(forward),
									new PeMethodFunction(inverse),
									null,
									new PeGTDefaultsFunction(defaults)
									);

		internal static int forward(PeGeogtran geogtran, double[] sph1, double[] sph2, double[] parm, int n,
			double[,] coord, double[] h)
		{
			double alon1, alat1, alon2, alat2;
			double dx, dy, dz, rx, ry, rz, s;
			double srx, sry, srz, crx, cry, crz;
			double[,] m = new double[3, 3];
			double x, y, z;
			PeDouble px = new PeDouble();
			PeDouble py = new PeDouble();
			PeDouble pz = new PeDouble();
			double x2, y2, z2;
			double lat2, lon2, hgt;
			int i;

			alon1 = sph1[0];
			alat1 = sph1[1];	
			alon2 = sph2[0];
			alat2 = sph2[1];		
			// Slots 0-2 are translations added to geocentric coordinates, 3-5 rotations fed to Sin
			// and Cos as radians, and 6 a scale difference.
			dx = parm[0];
			dy = parm[1];
			dz = parm[2];
			rx = parm[3];
			ry = parm[4];
			rz = parm[5];
			s = parm[6];
			
			srx = Math.Sin (rx);
			sry = Math.Sin (ry);
			srz = Math.Sin (rz);
			crx = Math.Cos (rx);
			cry = Math.Cos (ry);
			crz = Math.Cos (rz);

			// With all three rotations zero the matrix is the identity, leaving only translation
			// and scale.
			m[0, 0] = cry * crz;
			m[0, 1] = crx * srz + srx * sry * crz;
			m[0, 2] = srx * srz - crx * sry * crz;
			m[1, 0] = -cry * srz;
			m[1, 1] = crx * crz - srx * sry * srz;
			m[1, 2] = srx * crz + crx * sry * srz;
			m[2, 0] = sry;
			m[2, 1] = -srx * cry;
			m[2, 2] = crx * cry;

			// The scale difference is added to 1: s = 0.000001 multiplies every matrix entry by
			// 1.000001.
			s += 1;
		    for (i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					m[i,j] *= s;
				}
			}

			for (i = 0; i < n; i++)
			{
				lat2 = coord[i,1];
				lon2 = coord[i,0];
				// Without h, heights start at zero and computed heights are discarded.
				hgt = (h != null) ? h[i] : 0;

				PeMath.curv_to_cart (alon1, alat1, lat2, lon2, hgt, px, py, pz);
				x = px.val; y = py.val;		z = pz.val;

				x2 = m[0,0]*x + m[0,1]*y + m[0,2]*z;
				y2 = m[1,0]*x + m[1,1]*y + m[1,2]*z;
				z2 = m[2,0]*x + m[2,1]*y + m[2,2]*z;

				x2 = x2 + dx;
				y2 = y2 + dy;
				z2 = z2 + dz;

				// Results come back as latitude in px, longitude in py, height in pz.
				PeMath.cart_to_curv (alon2, alat2, x2, y2, z2, px, py, pz);
				lat2 = px.val;		lon2 = py.val;		hgt = pz.val;

				// Latitude is clamped to plus or minus PE_PI/2 and longitude normalized by
				// PeMath.delta.
				coord[i,1] = (lat2 > PeConfig.PE_PI / 2.0) ? PeConfig.PE_PI / 2.0 :
							 (lat2 < -PeConfig.PE_PI / 2.0) ? -PeConfig.PE_PI / 2.0 :
							 lat2;
				coord[i,0] = PeMath.delta (lon2);
                
                if (h != null)
                    h[i] = hgt;
			}

			// Every point is processed, so the return is always n.
			return n;
		}

		internal static int inverse(PeGeogtran geogtran, double[] sph1, double[] sph2, double[] parm, int n,
			double[,] coord, double[] h)
		{
			double alon1, alat1, alon2, alat2;
			double dx, dy, dz, rx, ry, rz, _scale;
			double crx, cry, crz, srx, sry, srz;
			double[,] m = new double[3, 3];
			double[,] mi = new double[3, 3];
			double det;
			double x, y, z;
			PeDouble px = new PeDouble();
			PeDouble py = new PeDouble();
			PeDouble pz = new PeDouble();
			double x2, y2, z2;
			double lat2, lon2, hgt;
			int i;

			alon1 = sph1[0];
			alat1 = sph1[1];	
			alon2 = sph2[0];
			alat2 = sph2[1];		
			dx = parm[0];
			dy = parm[1];
			dz = parm[2];
			rx = parm[3];
			ry = parm[4];
			rz = parm[5];
			_scale = parm[6];

			srx = Math.Sin (rx);
			sry = Math.Sin (ry);
			srz = Math.Sin (rz);
			crx = Math.Cos (rx);
			cry = Math.Cos (ry);
			crz = Math.Cos (rz);

			m[0, 0] = cry * crz;
			m[0, 1] = crx * srz + srx * sry * crz;
			m[0, 2] = srx * srz - crx * sry * crz;
			m[1, 0] = -cry * srz;
			m[1, 1] = crx * crz - srx * sry * srz;
			m[1, 2] = srx * crz + crx * sry * srz;
			m[2, 0] = sry;
			m[2, 1] = -srx * cry;
			m[2, 2] = crx * cry;

			// m is inverted by cofactors over its determinant, then scaled by 1/(1 + s): s = 0.5
			// gives about 0.667, undoing forward's factor of 1.5.
			det = m[0, 0] * m[1, 1] * m[2, 2] - m[0, 0] * m[1, 2] * m[2, 1] - m[0, 1] * m[1, 0] * m[2, 2]
				+ m[0, 1] * m[1, 2] * m[2, 0] + m[0, 2] * m[1, 0] * m[2, 1] - m[0, 2] * m[1, 1] * m[2, 0];
			mi[0, 0] = (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) / det;
			mi[0, 1] = (-m[0, 1] * m[2, 2] + m[0, 2] * m[2, 1]) / det;
			mi[0, 2] = (m[0, 1] * m[1, 2] - m[0, 2] * m[1, 1]) / det;
			mi[1, 0] = (-m[1, 0] * m[2, 2] + m[1, 2] * m[2, 0]) / det;
			mi[1, 1] = (m[0, 0] * m[2, 2] - m[0, 2] * m[2, 0]) / det;
			mi[1, 2] = (-m[0, 0] * m[1, 2] + m[0, 2] * m[1, 0]) / det;
			mi[2, 0] = (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]) / det;
			mi[2, 1] = (-m[0, 0] * m[2, 1] + m[0, 1] * m[2, 0]) / det;
			mi[2, 2] = (m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]) / det;

			_scale = 1.0 / (1.0 + _scale);
			for (i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					mi[i,j] *= _scale;
				}
			}

			for (i = 0; i < n; i++)
			{
				lat2 = coord[i,1];
				lon2 = coord[i,0];
				hgt = (h != null) ? h[i] : 0;

				// Points start on sph2; translation is removed before the inverse matrix is
				// applied, the reverse of forward's order, and results land on sph1.
				PeMath.curv_to_cart (alon2, alat2, lat2, lon2, hgt, px, py, pz);
				x2 = px.val; y2 = py.val;		z2 = pz.val;

				x2 = x2 - dx;
				y2 = y2 - dy;
				z2 = z2 - dz;

				x = mi[0,0]*x2 + mi[0,1]*y2 + mi[0,2]*z2;
				y = mi[1,0]*x2 + mi[1,1]*y2 + mi[1,2]*z2;
				z = mi[2,0]*x2 + mi[2,1]*y2 + mi[2,2]*z2;

				PeMath.cart_to_curv (alon1, alat1, x, y, z, px, py, pz);
				lat2 = px.val;		lon2 = py.val;		hgt = pz.val;

				coord[i,1] = (lat2 > PeConfig.PE_PI / 2.0) ? PeConfig.PE_PI / 2.0 :
							 (lat2 < -PeConfig.PE_PI / 2.0) ? -PeConfig.PE_PI / 2.0 :
							 lat2;
				coord[i,0] = PeMath.delta (lon2);

                if (h != null)
                    h[i] = hgt;
			}

			return n;
		}

		/// <summary>
		/// Seven slots in the order forward and inverse read them: three translations, three
		/// rotations, scale.
		/// </summary>
		internal static int defaults (PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter (100040);
			parms[1] = PeParmList.getParameter (100041);
			parms[2] = PeParmList.getParameter (100042);	
			parms[3] = PeParmList.getParameter (100043);
			parms[4] = PeParmList.getParameter (100044);
			parms[5] = PeParmList.getParameter (100045);
			parms[6] = PeParmList.getParameter (100046);
		    return 7;
		}
	}
}
