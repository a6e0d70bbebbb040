/*
 * Supplies horizon and extent callbacks for a projection registered under 43033, with a centre
 * within 2e-7 radians of a pole handled as a special case. For other centres, both horizons are a
 * 179.75° circle about longitude parm[2] and latitude parm[6]. For polar centres, the geographic
 * horizon is a box stopping just short of the opposite pole, and the projected one is a ring at
 * that latitude. horizonPCS projects its outline forward, pcsinfo classifies the poles, and
 * pcsminmax projects four far-edge points on a clone to get the x/y extent.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	#region Imports

	#endregion

	internal class PeHznLambertAzimuthalEqualArea
	{
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			PeHorizon[] horz = null;
			double re = sph[0]; double rf = sph[1];
			double tpi = 2.0*Math.PI;

			double DEG_TO_RAD = Math.PI/180.0;

			double clon = parm[2];
			double clat = parm[6];

			// The centre counts as polar when its latitude is within 2e-7 radians of ±π/2.
			if(PeTrig.HALF_PI - PeMacros.PE_ABS(clat) < 2e-07)
			{
				/* ellipsoid and sphere are both the same */

				double range = -tpi - 2e-07;
				// Longitude spans slightly more than a full turn each way, from −(2π + 2e-7) to 2π
				// + 2e-7.
				double from_range = tpi + 2e-07;
				double first_range, second_range;
				/* fool proof */
				if  (clat > 0.0)
				{
					// For a north-polar centre, latitude runs from −π/2 + 2e-7 up to π/2; a
					// south-polar centre mirrors this. Either way the far pole itself is left out.
					first_range  = -(PeTrig.HALF_PI - 2e-07);
					second_range =  PeTrig.HALF_PI;
				}
				else
				{
					first_range  = -PeTrig.HALF_PI;
					second_range =  (PeTrig.HALF_PI - 2e-07);
				}

				horz = new PeHorizon[1];
				if(horz != null)
				{
					horz[0] = new PeHorizon();
					horz[0].nump    = 1;
					horz[0].kind    = 0; 
					horz[0].inclusive = 1;
					horz[0].replicate = 0;
					horz[0].size    = 2;
					horz[0].coord   = new double[horz[0].size, 2];
					if(horz[0].coord != null)
					{
						// Row 0 is the lower-left corner (west, southern latitude) and row 1 the
						// upper-right.
						horz[0].coord[0, 0] = range;
						horz[0].coord[0, 1] = first_range;
						horz[0].coord[1, 0] = from_range;
						horz[0].coord[1, 1] = second_range;
					}
					else
					{
						horz = null;
					}
				}
			}
			else
			{
				/* make a circle centered at the projection center */

				double angle = 179.75 * DEG_TO_RAD;
				// For a non-polar centre, builds a 179.75° circle around (parm[2], parm[6]) in
				// 0.25° steps, stopping a quarter degree short of the antipode.
				horz = PeHorizonGCSrtns.circleSetup(re, 0.0, clon, clat, angle, 0.25);
			}
			return horz;
		}

		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] horz = null;
			int i;
			int n;
			double re = sph[0]; double rf = sph[1];

			double clon        = parm[2];
			double clat        = parm[6];
			double delta       = 0.25f;

			double DEG_TO_RAD = Math.PI/180.0;

			if(PeTrig.HALF_PI - PeMacros.PE_ABS(clat) < 2e-07)
			{
				/* polar case */

				double lat, delta_lng;

				// The ring latitude sits just short of the pole opposite the centre, e.g. −(π/2 −
				// 2e-7) when clat is positive.
				lat = -(PeTrig.HALF_PI - 2e-07) * PeMacros.PE_SGN(1.0, clat);
				// Point count for one full turn: (int)(360/0.25 + 0.5) = 1440. size is one more,
				// so the ring can be closed.
				n = (int)((360.0 / delta) + 0.5);
				
				horz = new PeHorizon[1];
				if(horz != null)
				{
					horz[0] = new PeHorizon();
					horz[0].nump    = 1; 
					horz[0].kind    = 1; 
					horz[0].inclusive = 1;
					horz[0].replicate = 0;
					horz[0].size    = n+1;
					horz[0].coord   = new double[horz[0].size, 2];
					if(horz[0].coord != null)
					{
						double lng = Math.PI*PeMacros.PE_SGN(1.0, clat);

						// The step is 0.25° in radians, with its sign set by PE_SGN against clat,
						// the same call that sets the start longitude to ±π.
						delta_lng = -PeMacros.PE_SGN(delta, clat) * DEG_TO_RAD;

						/* make a circle centered at pole */
						for(i=0; i<n; i++)
						{
							horz[0].coord[i, 0] = lng;		horz[0].coord[i, 1] = lat;
							lng += delta_lng;
						}
						// After the loop i equals n (1440), so the first point is copied there to
						// close the ring.
						horz[0].coord[i, 0] = horz[0].coord[0, 0];
						horz[0].coord[i, 1] = horz[0].coord[0, 1];
					}
					else
					{
						horz = null;
					}
				}
			}
			else
			{
				/* arbitrary case */

				double angle   = 179.75 * DEG_TO_RAD;

				horz = PeHorizonPCSrtns.circleSetup(re, 0.0, clon, clat, angle, delta);
			}

			if(horz != null)
			{
				// Feeds whichever outline was built, polar ring or circle, through the forward
				// projection with null x/y arguments.
				n = PePrjLambertAzimuthalEqualArea.forward(sph, parm, horz[0].size, horz[0].coord, null/*x*/, null/*y*/);
			}
			return horz;
		}

		internal static int defaults(PeParameter[] parms)
		{
			parms[0] = PeParmList.getParameter(100001);
			parms[1] = PeParmList.getParameter(100002);
			parms[2] = PeParmList.getParameter(100010);
			parms[6] = PeParmList.getParameter(100021);
			// Returns 4, the number of slots filled (0, 1, 2 and 6).
			return 4;
		}
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			double latitude = parm[6];
			pcsinfo.is_horizon_edge_duplicated = false;
			pcsinfo.is_horizon_convex_hull = true;

			double angle;
			/* poles and boundary */

			if(PeTrig.HALF_PI - PeMacros.PE_ABS(latitude) < 2e-07)
			{				
				// For a polar centre, the radius is π − 2e-7 minus how far the latitude falls
				// short of the pole. At exactly ±π/2 it is π − 2e-7.
				angle = (PeTrig.PI - 2e-07) - (PeMacros.PE_ABS(PeTrig.HALF_PI - PeMacros.PE_ABS(latitude)));
				pcsinfo.is_entire_world = true;
			}
			else
			{
				angle = PeMacros.PE_DEG_TO_RAD(179.75);
				double possible_entire_world = PeMacros.PE_DEG_TO_RAD(179.0);
				// With the fixed 179.75° radius, this comparison against 179° sets is_entire_world
				// to true.
				pcsinfo.is_entire_world = angle > possible_entire_world;
			}

			if(angle > PeTrig.HALF_PI)
			{
				// A radius beyond 90° keeps only its excess; the 179.75° circle leaves 89.75°. A
				// centre at 45° then holds both poles (location 2), while one at 89.9°N holds the
				// north pole and leaves the south at 0.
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
			else if(PeMacros.PE_EQ(angle, PeTrig.HALF_PI))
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
			else
			{
				// Compares |latitude| with 90° minus the radius. Equality puts the centre's own
				// pole at location 1 and a larger latitude at 2, while the other pole stays 0.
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
			pcsinfo.is_central_meridian_vertical = true;
			// The reported central meridian is parm[2] divided by the caller's ang.
			pcsinfo.central_meridian = parm[2]/ang;
			return 0;
		}

		/// <summary>
		/// Computes the projected x/y extent. It places four points on the horizon's far edge,
		/// projects them and takes their bounding box. It returns true only when the clone of
		/// projcs is non-null, and that clone is deleted afterwards.
		/// </summary>
		static internal bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			int n = 4;
			int nn = n;
			PeGeogcs geogcs;
			PeAngunit unit;
			PeProjcs newprojcs;
			PeParameter[] parms;
			double factor, unitless_half_pi;
			double[] parmarray = new double[16];
			double latitude;

			double DEG_TO_RAD = Math.PI/180.0;

			bool status = false;

			double[,] coord = new double[n, 2] ;	/* hard edge is known for this projection */

			newprojcs = (PeProjcs)projcs.clone();
			if(newprojcs != null)
			{
				PeDouble z_a = new PeDouble();
				PeDouble z_b = new PeDouble();
				PeDouble z_c = new PeDouble();

				geogcs		= newprojcs.getGeogcs();
				unit		= geogcs.getUnit();
				factor		= unit.getUnitFactor();
				// factor converts radians to the geographic unit by division; a factor of π/180
				// makes unitless_half_pi equal 90.
				unitless_half_pi  = PeTrig.HALF_PI/factor;

				/* fix longitude to 0 for pole finder */
				parms = newprojcs.getParameters();
				// Creates a parameter if slot 2 is empty, so the forced longitude of 0 is present
				// before getParmArray reads the values back.
				if(parms[2] != null)
				{
					parms[2].setValue(0.0);
				}
				else
				{
					parms[2] = PeParameter.fromArgs("", 0.0);
				}
				newprojcs.getParmArray(parmarray);
				// latitude is treated as radians here, since it is tested against π/2 and later
				// divided by factor.
				latitude = parmarray[6];

				/* check for poles */

				if(PeTrig.HALF_PI - PeMacros.PE_ABS(latitude) < 2e-07)
				{
					// For a polar centre, places four points on the latitude just short of the
					// opposite pole, at longitudes 0, 90°, 180° and −90°, all converted to the
					// geographic unit.
					double lat = -(PeTrig.HALF_PI - 2e-07) * PeMacros.PE_SGN(1.0, latitude);

					coord[0,0] = 0.0;
					coord[0,1] = lat/factor;
					coord[1,0] = unitless_half_pi;
					coord[1,1] = lat/factor;
					coord[2,0] = unitless_half_pi*2.0;
					coord[2,1] = lat/factor;
					coord[3,0] = unitless_half_pi*-1.0;
					coord[3,1] = lat/factor;
				}
				else
				{
					double fake_latitude_adjustment = 179.75 * DEG_TO_RAD;

					PeSpheroid spheroid = newprojcs.getGeogcs().getDatum().getSpheroid();

					double flattening = spheroid.getFlattening();
					// Squared eccentricity comes from flattening as e² = f(2 − f); f = 1/298.257
					// gives about 0.00669.
					double eccentricity2 = flattening * (2.0 - flattening);

					/* check for spherical case */

					if(PeMacros.PE_SPHERE(eccentricity2))
					{
						// Each call gets the centre latitude, the 179.75° angle and one of 0, π/2,
						// π and −π/2. Its z_a fills the longitude column and z_b the latitude
						// column.
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0, latitude, fake_latitude_adjustment, 0.0,                z_a, z_b);
						coord[0,0] = z_a.val/factor;
						coord[0, 1] = z_b.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0, latitude, fake_latitude_adjustment, PeTrig.HALF_PI,       z_a, z_b);
						coord[1,0] = z_a.val/factor;
						coord[1, 1] = z_b.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0, latitude, fake_latitude_adjustment, PeTrig.PI,            z_a, z_b);
						coord[2, 0] = z_a.val/factor;
						coord[2, 1] = z_b.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0, latitude, fake_latitude_adjustment, -PeTrig.HALF_PI,      z_a, z_b);
						coord[3, 0] = z_a.val/factor;
						coord[3, 1] = z_b.val/factor;
					}
					else
					{
						double beta;
						double[] c = new double [18];
						// The centre latitude is first converted to beta with precomputed
						// constants, and the same four points are found from beta. Each z_b is
						// converted back with beta_to_phi_wconst before it is stored.
						PeMath3.beta_authalic_constants(eccentricity2, c, 3);
						beta = PeMath3.phi_to_beta_wconst(eccentricity2, latitude, c);
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0,       beta, fake_latitude_adjustment, 0.0,       z_a, z_b);
						z_c.val = PeMath3.beta_to_phi_wconst(eccentricity2, z_b.val, c);
						coord[0,0] = z_a.val/factor;
						coord[0, 1] = z_c.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0,       beta, fake_latitude_adjustment, PeTrig.HALF_PI,  z_a, z_b);
						z_c.val = PeMath3.beta_to_phi_wconst(eccentricity2, z_b.val, c);
						coord[1,0] = z_a.val/factor;
						coord[1, 1] = z_c.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0,       beta, fake_latitude_adjustment, PeTrig.PI,       z_a, z_b);
						z_c.val = PeMath3.beta_to_phi_wconst(eccentricity2, z_b.val, c);
						coord[2,0] = z_a.val/factor;
						coord[2, 1] = z_c.val/factor;
						PeLineTypeGeodesic.coordinate(1.0, 0.0, 0.0,       beta, fake_latitude_adjustment, -PeTrig.HALF_PI, z_a, z_b);
						z_c.val = PeMath3.beta_to_phi_wconst(eccentricity2, z_b.val, c);
						coord[3,0] = z_a.val/factor;
						coord[3, 1] = z_c.val/factor;
					}
				}

				// Projects the four points with the clone, then writes their minimum and maximum
				// into xymin and xymax before status is set to true.
				PeCSTransformations.geogToProj(newprojcs, nn, coord);
				PeMath2.pe_xyminmax_from_coordarray(coord, nn, xymin, xymax);
				status = true;

				newprojcs.Delete();
			}
			return status;
		}

		/// <summary>
		/// This entry carries all six callbacks, including pcsminmax, with the same two empty slots
		/// as the other entries.
		/// </summary>
		internal static PeHorzListEntry vector = new PeHorzListEntry(43033,
			new PeHorizonFunction(horizonGCS),
			new PeHorizonFunction(horizonPCS),
			null,
			null,
			new PePCSDefaultsFunction(defaults),
			new PePCSInfoFunction(pcsinfo),
			new PePCSMinMaxFunction(pcsminmax));
	}
}
