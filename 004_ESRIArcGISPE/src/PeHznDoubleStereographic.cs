/*
 * Supplies horizon callbacks for a projection registered under 43038. Its visible area is a small
 * circle whose angular radius shrinks as the scale factor in parm[5] grows. horizonPCS draws that
 * circle and projects it forward. pcsinfo recomputes the same radius and classifies each pole
 * against a circle centred at latitude parm[6]. The geographic horizon is borrowed from
 * PeHznStereographic, and the entry carries no min/max callback.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	#region Imports

	#endregion

	internal class PeHznDoubleStereographic
	{
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{			
			return PeHznStereographic.horizonGCS(sph, parm);
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		
		{
			PeHorizon[] horz = null;
			double re = sph[0];

			double scale_factor = parm[5];
			double standard_parallel = parm[2];
			double center_parallel = parm[6];
			double delta = 0.25;
			double tol=0.017453292519943295;
			// Angular radius is π − (π/4)·k. With k = 1 this gives 3π/4 (135°); with k = 2 it
			// gives π/2 (90°).
			double angle = (PeTrig.PI - PeTrig.QUARTER_PI * scale_factor);

			double dmax=Math.PI-tol;
			// Clamps the radius to between one degree (π/180 rad) and 180° minus one degree. For
			// example, k = 4 gives 0 and is raised to one degree, while a negative k exceeds π and
			// is lowered.
			angle=(angle>dmax)? dmax: angle;
			angle=(angle<tol)? tol: angle;
			
			// Builds the circle from re, parm[2], parm[6], the clamped radius and a 0.25 step.
			// Each longitude in the result is then passed through PeMath.delta before the forward
			// projection.
			horz = PeHorizonPCSrtns.circleSetup(re, 0, standard_parallel, center_parallel, angle, delta);
			for (int j=0; j<horz[0].size; j++)
			{horz[0].coord[j, 0] = PeMath.delta(horz[0].coord[j, 0]);}
			if(horz != null)
			{
				int n = PePrjDoubleStereographic.forward(sph, parm, horz[0].size, horz[0].coord, null/*x*/, null/*y*/);
			}
			return horz;

		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[5] = PeParmList.getParameter(100003);
			parms[2] = PeParmList.getParameter(100010);
			parms[6] = PeParmList.getParameter(100021);

			// Returns 5, the number of slots filled, even though the highest index written is 6.
			return 5;
		}
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double latitude = parm[6];
			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_horizon_convex_hull = true;
			double angle;
			double k=parm[5];
			// Recomputes and clamps the same radius as horizonPCS. The two must stay in step, or
			// the pole flags will not match the drawn horizon.
			angle = PeTrig.PI - PeTrig.QUARTER_PI * k;
			double dmax=Math.PI-0.017453292519943295;
			angle=(angle>dmax)? dmax: angle;
			angle=(angle<0.017453292519943295)? 0.017453292519943295: angle;
			pcsinfo.is_entire_world = false; 

			/* poles and boundary */

			if(angle > PeTrig.HALF_PI)
			{
				// A radius past 90° keeps only its excess. With k = 1 the 135° radius leaves 45°,
				// so a centre at |latitude| below 45° holds both poles (location 2). A centre at
				// 60°N holds the north pole and leaves the south at 0.
				angle -= PeTrig.HALF_PI;

				if(PeMacros.PE_ABS(latitude) < angle)
				{
					pcsinfo.north_pole_location = 2;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 2;
					pcsinfo.south_pole_geometry = 1;
				}
				else if(PeMacros.PE_EQ(PeMacros.PE_ABS(latitude), angle))
				{
					if(latitude > 0.0)
					{
						pcsinfo.north_pole_location = 2;
						pcsinfo.north_pole_geometry = 1;
						pcsinfo.south_pole_location = 1;
						pcsinfo.south_pole_geometry = 1;
					}
					else
					{
						pcsinfo.north_pole_location = 1;
						pcsinfo.north_pole_geometry = 1;
						pcsinfo.south_pole_location = 2;
						pcsinfo.south_pole_geometry = 1;
					}
				}
				else
				{
					if(latitude > 0.0)
					{
						pcsinfo.north_pole_location = 2;
						pcsinfo.north_pole_geometry = 1;
						pcsinfo.south_pole_location = 0;
						pcsinfo.south_pole_geometry = 0;
					}
					else
					{
						pcsinfo.north_pole_location = 0;
						pcsinfo.north_pole_geometry = 0;
						pcsinfo.south_pole_location = 2;
						pcsinfo.south_pole_geometry = 1;
					}
				}
			}

			/* horizon is aligned with a pole */

			else if (PeMacros.PE_EQ(angle, PeTrig.HALF_PI))
			{
				if(PeMacros.PE_ZERO(latitude))
				{
					pcsinfo.north_pole_location = 1;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 1;
					pcsinfo.south_pole_geometry = 1;
				}
				else if(latitude > 0.0)
				{
					pcsinfo.north_pole_location = 2;
					pcsinfo.north_pole_geometry = 1;
					pcsinfo.south_pole_location = 0;
					pcsinfo.south_pole_geometry = 0;
				}
				else
				{
					pcsinfo.north_pole_location = 0;
					pcsinfo.north_pole_geometry = 0;
					pcsinfo.south_pole_location = 2;
					pcsinfo.south_pole_geometry = 1;
				}
			}

			/* poles and external */

			else
			{
				// A radius under 90° is turned into the margin 90° minus radius. With k = 3
				// (radius 45°), a centre below 45° in magnitude leaves both poles at 0. A centre
				// beyond 45° holds only its own hemisphere's pole.
				angle = PeTrig.HALF_PI - angle;
				if(PeMacros.PE_ABS(latitude) < angle)
				{
					pcsinfo.north_pole_location = 0;
					pcsinfo.north_pole_geometry = 0;
					pcsinfo.south_pole_location = 0;
					pcsinfo.south_pole_geometry = 0;
				}
				else if(PeMacros.PE_EQ(PeMacros.PE_ABS(latitude), angle))
				{
					/* one pole external and other boundary */

					if(latitude > 0.0)
					{
						pcsinfo.north_pole_location = 1;
						pcsinfo.north_pole_geometry = 1;
						pcsinfo.south_pole_location = 0;
						pcsinfo.south_pole_geometry = 0;
					}
					else
					{
						pcsinfo.north_pole_location = 0;
						pcsinfo.north_pole_geometry = 0;
						pcsinfo.south_pole_location = 1;
						pcsinfo.south_pole_geometry = 1;
					}
				}
				else
				{
					/* one pole external and other embedded */

					if(latitude > 0.0)
					{
						pcsinfo.north_pole_location = 2;
						pcsinfo.north_pole_geometry = 1;
						pcsinfo.south_pole_location = 0;
						pcsinfo.south_pole_geometry = 0;
					}
					else
					{
						pcsinfo.north_pole_location = 0;
						pcsinfo.north_pole_geometry = 0;
						pcsinfo.south_pole_location = 2;
						pcsinfo.south_pole_geometry = 1;
					}
				}
			}

			// The reported central meridian is parm[2] divided by the caller's ang.
			pcsinfo.is_central_meridian_vertical = true;
			pcsinfo.central_meridian = parm[2]/ang;
			return 0;
		}	

		/// <summary>
		/// The last slot is null, so this entry offers no min/max routine.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(43038,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			null);
	}
}
