/*
 * Classifies a point against a projection's horizon (its valid region) and computes the meridian
 * convergence angle at a point. point_to_horizon_relation walks an array of horizon pieces. It
 * tests rectangles directly and polygons through point_to_poly_relation, and returns one of the
 * PE_POINT_* codes. convergence_angle can run that test first. It then moves the point slightly
 * north in rectifying latitude, projects both positions and measures the step's direction against
 * grid north. At a pole, the PePCSInfo pole description decides which pair of points is used, so
 * the step stays inside the projection.
 */
using System;
using ESRI.ArcGIS.Res;
using ESRI.ArcGIS.RES;

namespace ESRI.ArcGIS.PE
{
	public class PeGeometry
	{
		/// <summary>
		/// Relation codes returned by both point tests; ON_EDGE_VERTEX means the point sits on a
		/// polygon vertex or a rectangle corner.
		/// </summary>
		public const int PE_POINT_OUTSIDE = 0;
		public const int PE_POINT_ON_EDGE = 1;
		public const int PE_POINT_ON_EDGE_VERTEX = 3;
		public const int PE_POINT_INSIDE = 4;
		/// <summary>
		/// Direction selectors for convergence_angle, which multiplies the atan2 result by minus
		/// this value.
		/// </summary>
		public const int PE_CONVERGENCE_TRUE_TO_GRID_NORTH = 1;
		public const int PE_CONVERGENCE_GRID_TO_TRUE_NORTH = -1;

		/// <summary>
		/// Returns a PE_POINT_* code, or -1 for an unknown coord_type or when no horizon can be
		/// generated. Geographic longitudes are first passed through PeMath.delta in radians and
		/// scaled back into the geogcs unit. The piece count is read from horizon[0].nump, so the
		/// first element carries the count for the whole array. A hit on a piece ends the search.
		/// </summary>
		static public int point_to_horizon_relation(PeProjcs projcs,PeHorizon[] horizon,int coord_type,double lam_or_x,double phi_or_y)
		{
			double x1,y1,x2,y2,xp,factor=1.0;
			double [] disconts = new double [3];
			int i,k,num;
			bool flag = false, is_it_inclusive = false;
			bool is_done = false;
			int res = 0;

			if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_GEOG)
			{
				factor = projcs.getGeogcs().getUnit().getUnitFactor();
				lam_or_x = PeMath.delta(lam_or_x*factor)/factor;

				if (horizon == null)
				{
					horizon = projcs.horizonGcsGenerate();
					if (horizon == null)
						return -1;
					// flag records that the horizon was generated here rather than passed in by
					// the caller.
					flag = true;
				}
			}
			else if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_PROJ)
			{
				if (horizon == null)
				{
					horizon = projcs.horizonPcsGenerate();
					if (horizon == null)
						return -1;
					flag = true;
				}
			}
			else
				return -1;


			if (horizon != null)
			{
				for (i = 0; i < horizon[0].nump; ++i)
				{
					// Kind 0 is an axis-aligned rectangle with low corner coord[0] and high corner
					// coord[1]; kind 1 is a polygon of size vertices; any other kind is skipped.
					switch(horizon[i].kind)
					{
						case 0:
						case 1:
							if ((horizon[i].inclusive != 0) && !is_it_inclusive)
								is_it_inclusive = true;
							num = false ?1:0;
							disconts[0] = disconts[1] = disconts[2] = 0.0;

							// For geographic input a piece may be repeated one full turn to either
							// side. disconts[1] and disconts[2] hold the shifts in the geogcs
							// unit, so with degrees (factor π/180) 2π/factor is 360. k runs over
							// the unshifted piece plus num copies.
							if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_GEOG)
							{
								switch (horizon[i].replicate)
								{
									case (int)PeReplicateValue.PE_REPLICATE_RIGHT:
										  num = 1;
										  disconts[1] = - 2 * Math.PI/factor;
										  break;

									case (int)PeReplicateValue.PE_REPLICATE_LEFT:
										  num = 1;
										  disconts[1] = 2 * Math.PI/factor;
										  break;

									case (int)PeReplicateValue.PE_REPLICATE_BOTH:
										  num = 2;
										  disconts[1] = - 2 * Math.PI /factor;
										  disconts[2] = 2 * Math.PI / factor;
										  break;
								}
							}

							switch (horizon[i].kind)
							{
								case 0:
									for (k = 0; k <= num; ++k)
									{
										// Here the rectangle is shifted; the polygon case below
										// shifts the point by the opposite amount, which yields
										// the same relation.
										x1 = horizon[i].coord[0,0] + disconts[k];
										y1 = horizon[i].coord[0,1];
										x2 = horizon[i].coord[1,0] + disconts[k];
										y2 = horizon[i].coord[1,1];
                
										if ((x1 <= lam_or_x) && (lam_or_x <= x2) && (y1 <= phi_or_y) &&(phi_or_y <= y2))
										{
											// On the boundary the result is ON_EDGE, or
											// ON_EDGE_VERTEX when both an x bound and a y bound
											// are matched. Strictly inside, the result depends on
											// whether the piece is inclusive.
											if ((lam_or_x == x1) || (lam_or_x == x2) || (phi_or_y == y1) || (phi_or_y == y2))
												res = ((lam_or_x == x1) || (lam_or_x == x2)) && ((phi_or_y == y1) || (phi_or_y == y2)) ? PeGeometry.PE_POINT_ON_EDGE_VERTEX: PeGeometry.PE_POINT_ON_EDGE;
											else if (horizon[i].inclusive != 0)
												res = PeGeometry.PE_POINT_INSIDE;
											else
												res = PeGeometry.PE_POINT_OUTSIDE;
											is_done = true;
											break;
										}
										// A miss on a non-inclusive piece, while no inclusive
										// piece has been seen, counts as INSIDE, because being
										// outside an excluded region means being inside the valid
										// area.
										if (((horizon[i].inclusive == 0) && !is_it_inclusive) != false)
											res = PeGeometry.PE_POINT_INSIDE;
									}
									break;

								case 1:
									for (k = 0; k <= num; ++k)
									{
                
										xp = lam_or_x - disconts[k];
										// The polygon is tested against the point moved back by
										// the replicate shift.
										res = PeGeometry.point_to_poly_relation(xp, phi_or_y, horizon[i].coord, horizon[i].size);
										if (res == PeGeometry.PE_POINT_OUTSIDE)
										{
											if (((horizon[i].inclusive == 0) && !is_it_inclusive) != false)
												res = PeGeometry.PE_POINT_INSIDE;
										}
										else
										{
											// A point strictly inside a non-inclusive polygon,
											// such as a thin slit, is reported as OUTSIDE; edge
											// and vertex hits are returned unchanged.
											if (res == PeGeometry.PE_POINT_INSIDE && (horizon[i].inclusive == 0))
												res = PeGeometry.PE_POINT_OUTSIDE;
											is_done = true;
											break;
										}
									}
									break;
								default:
									break;
							}
							break;
						default:
							break;
					}
					if (is_done)
						break;
				}
				if (flag)
					horizon = null;
			}

			return (res);
		}


		/// <summary>
		/// Returns the angle in radians from atan2. It returns NaN when the inclusion check finds
		/// the point outside, when coord_type is unknown, when PePCSInfo cannot be generated, or
		/// when the requested pole has no location. It returns 0 for a pole whose location is a
		/// line and whose geometry is a point.
		/// </summary>
		static public double convergence_angle(PeProjcs projcs,int coord_type,double lam_or_x,double phi_or_y,int convergence_direction,bool do_inclusion_check,PeHorizon[] horizon)
		{
			PeGeogcs geogcs= null;
			PeSpheroid spheroid;
			double es,ang_fact;
			double lam_rad=0.0,phi_rad=0.0,mu;
			double fudge;
			double [,] xy = new double [2,2];
			double xold=0.0, yold=0.0, xnew, ynew, y, y_north_or_south = 0.0;
			double convergence_angle=0.0;
			bool flag = false;
			int relation;
			PePCSInfo tpcsinfo=null;

			if (do_inclusion_check)
			{
				relation = point_to_horizon_relation(projcs,horizon,coord_type,lam_or_x,phi_or_y);
				if (relation == PeGeometry.PE_POINT_OUTSIDE)
				{
					convergence_angle = Double.NaN;//returns something absurd
					return convergence_angle;
				}
			}

			/* convert input point to rectified latitude */
			geogcs = projcs.getGeogcs();
			spheroid = geogcs.getDatum().getSpheroid();
			double a = spheroid.getAxis();
			// f·(2−f) turns the flattening into the squared eccentricity es that phi_to_mu and
			// mu_to_phi take.
			es = spheroid.getFlattening();

			es = es * (2.0 - es );
			ang_fact = geogcs.getUnit().getUnitFactor();
			// fudge is the small step in rectifying latitude, in radians, that moves the point
			// north or moves a pole point just inside the pole.
			fudge = 1.5707963267948966e-7;

			if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_GEOG)
				{
				lam_rad = lam_or_x;
				phi_rad = phi_or_y;
				}
			else if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_PROJ)
				{
				xold = lam_or_x;
				yold = phi_or_y;
				xy[0,0] = xold;
				xy[0,1] = yold;
			
				// Projected input is unprojected in place to get geographic coordinates, while
				// xold/yold keep the original projected position as the start of the step.
				PeCSTransformations.projToGeog(projcs,1,xy);

				lam_rad = xy[0,0];
				phi_rad = xy[0,1];
				}
			else
				{
				return Double.NaN;
				}

		
		// Away from the poles the end point is simply mu + fudge. At a pole that would leave the
		// domain, so the else branch chooses the pair of points from the PePCSInfo description.
		if (!( PeMacros.PE_EQ(PeMacros.PE_ABS(phi_rad) * ang_fact, (double)PeMath.HALF_PI)))
			{
				mu = PeMath.phi_to_mu(es, phi_rad * ang_fact) + fudge;
				y_north_or_south = PeMath.mu_to_phi(es, mu) / ang_fact;
			}
		else
		{

		/* set point just inside the pole in the correct hemisphere, handle
			any pole replicates, handle discontinuous poles */

			
			tpcsinfo = PePCSInfo.generate(projcs,0);
			if (tpcsinfo == null)
				{
				
				convergence_angle = Double.NaN;//returns something absurd
				return convergence_angle;
				}


			// North pole with a point location: the start becomes just south of the pole and the
			// end is the pole itself, so the step still points north. A point-shaped pole also
			// takes the central meridian as its longitude.
			if (phi_rad > 0.0)	/* north pole is required */
			{
				if( tpcsinfo.north_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_LINE && tpcsinfo.north_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
				{
						convergence_angle = 0.0;
						flag=true;
						return convergence_angle;
				}
				else 
				{
					if (tpcsinfo.north_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
					{
						if (tpcsinfo.north_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
						{
							lam_rad = tpcsinfo.central_meridian;
							y_north_or_south = phi_rad;
							
							mu = PeMath.HALF_PI - fudge;

							phi_rad = PeMath.mu_to_phi(es,mu)/ang_fact;
						}
                        else 
							if (tpcsinfo.north_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_LINE || tpcsinfo.north_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POLYGON)
						{
							y_north_or_south = phi_rad;
							mu = PeMath.HALF_PI - fudge;

							phi_rad = PeMath.mu_to_phi(es, mu)/ang_fact;
						}
					}
					else
						if (tpcsinfo.north_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_NONE)
					{
						convergence_angle = Double.NaN;  //returns something absurd
						flag=true;
						return convergence_angle;
					}
				}
			}
			else /* the report is for a south pole */
			{
				// South pole: the pole stays as the start and the end is just north of it, at mu =
				// −π/2 + fudge.
				if( tpcsinfo.south_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_LINE && tpcsinfo.south_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
				{
						convergence_angle = 0.0;
						flag=true;
						return convergence_angle;
				}
				else 
				{	
					if (tpcsinfo.south_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
					{
						if (tpcsinfo.south_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POINT)
						{
							lam_rad = tpcsinfo.central_meridian;
							mu = - PeMath.HALF_PI + fudge;
							y_north_or_south = PeMath.mu_to_phi(es, mu)/ang_fact;
						}
						else 
							if (tpcsinfo.south_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_LINE || tpcsinfo.south_pole_geometry == (int)geompole.ESRI_PCS_EXTENT_TYPE_POLYGON)
						{
							mu = - PeMath.HALF_PI + fudge;
							y_north_or_south = PeMath.mu_to_phi(es,mu)/ang_fact;
						}
					}
					else
						if (tpcsinfo.south_pole_location == (int)geompole.ESRI_PCS_EXTENT_TYPE_NONE)
						{
							convergence_angle = Double.NaN;  //returns something absurd
							flag=true;
							return convergence_angle;
						}
				}
			}

			tpcsinfo = null;

			if (flag) 
			{
				return convergence_angle;
			}
		}

		/* convert the input point and the rectified latitude back to projection space */
		if (coord_type == (int)PeCoordinateType.PE_COORD_TYPE_GEOG)
			{
        
       
			// Geographic input projects the start and end points in one call. Projected input
			// (below) projects only the end point and reuses the original coordinates as the
			// start.
			xy[0,0] = lam_rad;
			xy[0,1] = phi_rad;
			xy[1,0] = lam_rad;
			xy[1,1] = y_north_or_south;
			PeCSTransformations.geogToProj(projcs,2,xy);
	
		
			xold = xy[0,0];
			yold = xy[0,1];
			xnew = xy[1,0];
			ynew = xy[1,1];
       
			}
		else
        {
			xy[0,0] = lam_rad;
			xy[0,1] = y_north_or_south;

			PeCSTransformations.geogToProj(projcs,1,xy);
        
         
			xnew = xy[0,0];
			ynew = xy[0,1];
        }
    
    	/* decide which type of north this should be and return the correct direction */
	
		y = Math.Atan2((xnew - xold) , (ynew - yold));

		convergence_direction = (int)PeMacros.PE_SGN(1,convergence_direction);

		// With TRUE_TO_GRID_NORTH (1), the π/4 above becomes −π/4; with GRID_TO_TRUE_NORTH (−1),
		// it stays π/4.
		convergence_angle = y * - convergence_direction;

		return convergence_angle;
		}

		/// <summary>
		/// Boundary-aware crossing test on n vertices, with the point moved to the origin. For each
		/// edge from the previous vertex j (wrapping to n−1 when i is 0) to vertex i, out1 counts
		/// crossings of the positive x-axis using an "above zero" split. out2 counts crossings of
		/// the negative x-axis using a "below zero" split. Different parities mean the point lies
		/// on an edge; otherwise odd out1 means inside. Example: square (0,0),(2,0),(2,2),(0,2)
		/// with point (1,1) gives crossings at x = −1 (out2 = 1) and x = 1 (out1 = 1), so the
		/// result is INSIDE.
		/// </summary>
		static int point_to_poly_relation(double x, double y, double [,] coord, int n)
		{
			double x1,y1,y0 = 0.0,y3 = 0.0;
			int i, j, out1 = 0, out2 = 0;

			for (i = 0; i < n; ++i)
			{
				x1 = coord[i,0] - x;
				y1 = coord[i,1] - y;
				if (x1 == 0.0 && y1 == 0.0)
					return PeGeometry.PE_POINT_ON_EDGE_VERTEX;
				j = (i + n - 1) % n;
				y0 = coord[j,0] - x;
				y3 = coord[j,1] - y;
				bool crosses_zero_y = ((y1 > 0 == y3 > 0) == false);
				bool crosses_zero_y2 = ((y1 < 0 == y3 < 0) == false);

				if (crosses_zero_y || crosses_zero_y2)
				{
					// The x where the edge meets y = 0, by linear interpolation; y3 − y1 is
					// nonzero because the two ends lie on different sides of the split.
					x1 = (double)((x1 * y3 - y0 * y1)/(y3 - y1));

					if (crosses_zero_y && x1 > 0)
						++out1;

					if (crosses_zero_y2 && x1 < 0)
						++out2;
				}
			}
			if ((out1 % 2) != (out2 % 2))
				return PeGeometry.PE_POINT_ON_EDGE;

			return (out1 % 2 == 1)? PeGeometry.PE_POINT_INSIDE:PeGeometry.PE_POINT_OUTSIDE;
		}
	}
}
