/*
 * Builds single-part horizons, which are arrays of longitude/latitude pairs in radians, and
 * derives projected x/y extents from them. circleSetup traces a circle around a center point in
 * one of three ways: as a cap around a pole, as a hemisphere centred on the equator, or as a
 * general circle that reuses PeHorizonGCSrtns.circleSetup on a sphere. The three world*Setup
 * methods outline the whole globe with differently shaped poles, and conic1 picks a shape from the
 * two standard parallels. Every horizon built here is marked as one part with inclusive set, and
 * most close by repeating their first pair. The *_pcsminmax methods set their outputs to NaN
 * first, then either scan a generated horizon or project a few world points on a clone of the
 * projection.
 */
using System;
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{
	internal class PeHorizonPCSrtns
	{
		/// <summary>
		/// Returns a one-element horizon array tracing the circle of angular radius sigma_include
		/// around (lamc, phic), sampled every delta_degrees. It returns null when a coordinate
		/// array or the base circle is missing. In the general case the base circle is built with
		/// 0.0 passed where e2 would go, so that circle is traced on a sphere of radius a.
		/// </summary>
		internal static PeHorizon[] circleSetup(double a, double e2/*note: currently not used*/, double lamc, double phic, double sigma_include, double delta_degrees)
		{
			PeHorizon[] geo_horizon = null, base_horizon = null;
			double DTOR = 1.7453292519943296e-2;
			double lam, plat, temp, type;
			int i, size, j;

			// Center on a pole: the circle is the parallel lying sigma_include away from that
			// pole, so it is traced as a ring of constant latitude plat.
			if(PeMacros.PE_EQ(PeMacros.PE_ABS(phic), PeHorizon.FORTPI * 2))					
			{  // circle is a constant latitude horizon:
				plat = (PeHorizon.FORTPI * 2 - sigma_include) * PeMacros.PE_SGN(1.0, phic);
				// The sample count is rounded to the nearest integer: delta_degrees 1 gives 360
				// and 0.7 gives 514. One more slot is allocated for the closing pair.
				size = (int)(360.0/delta_degrees + 0.5);
				geo_horizon = new PeHorizon[1];
				if (geo_horizon != null)
				{
					geo_horizon[0] = new PeHorizon();

					geo_horizon[0].nump = 1;
					geo_horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					geo_horizon[0].inclusive = 1;
					geo_horizon[0].replicate = 0;

					geo_horizon[0].size = size+1;
					geo_horizon[0].coord = new double[geo_horizon[0].size, 2];
					if (geo_horizon[0].coord!=null)
					{
						// Longitude starts at Math.PI for a northern center and -Math.PI for a
						// southern one, and steps by delta_degrees against the sign of phic. The
						// ring therefore runs in opposite directions for the two poles.
						lam = Math.PI * PeMacros.PE_SGN(1.0, phic);
						temp = DTOR * -PeMacros.PE_SGN(delta_degrees, phic);
						for(i=0; i<size; i++)
						{
							geo_horizon[0].coord[i, 0] = lam;
							geo_horizon[0].coord[i, 1] = plat;
							lam += temp;
						}
						/* extra coordinate pair to complete "ring shape" for MapInfo */
						geo_horizon[0].coord[i, 0] = geo_horizon[0].coord[0, 0];
						geo_horizon[0].coord[i, 1] = geo_horizon[0].coord[0, 1];
					}
					else geo_horizon = null;
				}
			}
			else if(PeMacros.PE_EQ(sigma_include, PeHorizon.FORTPI * 2) && PeMacros.PE_ZERO(phic))
			{  // circle is a "cross" along the true north/south axis of a Lambert Azimuthal Equal Area projection:
				// Worked example with delta_degrees 1: size is 360 and northsize 180. Index 0 is
				// the north pole. Indices 1..179 descend in 1° steps at longitude lamc+FORTPI*2.
				// Index 180 is the south pole, indices 181..359 climb back at lamc-FORTPI*2, and
				// index 360 repeats index 0.
				size = (int)(360.0/delta_degrees + 0.5);
				geo_horizon = new PeHorizon[1];
				if (geo_horizon != null)
				{
					geo_horizon[0] = new PeHorizon();

					geo_horizon[0].nump = 1;
					geo_horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					geo_horizon[0].inclusive = 1;
					geo_horizon[0].replicate = 0;

					geo_horizon[0].size = size+1;
					geo_horizon[0].coord = new double[geo_horizon[0].size, 2];
					if (geo_horizon[0].coord!=null)
					{
						geo_horizon[0].coord[0, 0] = lamc;
						geo_horizon[0].coord[0, 1] = PeHorizon.FORTPI*2;
						int northsize = size/2;
						for(i=1; i<northsize; i++)
						{
							geo_horizon[0].coord[i, 0] = lamc + PeHorizon.FORTPI*2;
							geo_horizon[0].coord[i, 1] = PeHorizon.FORTPI*2 - (i*DTOR*delta_degrees);
						}
						geo_horizon[0].coord[northsize, 0] = lamc;
						geo_horizon[0].coord[northsize, 1] = -PeHorizon.FORTPI*2;
						for(i=northsize+1; i<size; i++)
						{
							geo_horizon[0].coord[i, 0] = lamc - PeHorizon.FORTPI*2;
							geo_horizon[0].coord[i, 1] = -PeHorizon.FORTPI*2 + ((i-northsize)*DTOR*delta_degrees);
						}
						geo_horizon[0].coord[size, 0] = lamc;
						geo_horizon[0].coord[size, 1] = PeHorizon.FORTPI*2;
					}
					else geo_horizon = null;
				}
			}
			else
			{	/* need to build geo_horizon from a call to
				PeHorizonGCSrtns.circleSetup with a0 and for true_flag;
				 evaluate inclusion and if needed een turn the points around
				 to make the horizon outside...
				*/
				base_horizon = PeHorizonGCSrtns.circleSetup(a, 0.0, lamc, phic, sigma_include, delta_degrees);

				// If the base circle could not be built, this freshly allocated array is discarded
				// and null is returned. Otherwise the base's inclusive flag sets the copy order
				// below: an inclusive base is copied forward, any other base in reverse, because
				// the result is always marked inclusive.
				geo_horizon = new PeHorizon[1];
				if(geo_horizon != null && base_horizon != null)
				{
					geo_horizon[0] = new PeHorizon();

					geo_horizon[0].nump = 1;
					geo_horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					geo_horizon[0].inclusive = 1;
					geo_horizon[0].replicate = 0;

					// The three branches depend on how |phic| compares with |FORTPI*2 -
					// sigma_include|. For sigma_include below FORTPI*2, equality means the circle
					// reaches a pole, smaller means it stays off the pole and larger means it
					// passes over it.
					temp = PeMacros.PE_ABS(PeHorizon.FORTPI*2 - sigma_include);
					if(PeMacros.PE_EQ(PeMacros.PE_ABS(phic), temp))
					{
						// With a base of B pairs the result has B-1 slots. The forward branch
						// copies base pairs 0..B-3, and the reverse branch copies base pairs B-2
						// down to 1. Each branch then writes its first copied pair again into slot
						// B-2 to close the ring; for example, B = 362 gives 361 slots.
						size = base_horizon[0].size - 1; /* remove extra coordinate pair (MapInfo horizon extra pair) */
						geo_horizon[0].size = size;
						geo_horizon[0].coord = new double[geo_horizon[0].size, 2];
						if (geo_horizon[0].coord!=null)
						{
							if (base_horizon[0].inclusive != 0)
							{
								for (i = 0; i<size-1; i++)
								{
									geo_horizon[0].coord[i, 0] = base_horizon[0].coord[i, 0];
									geo_horizon[0].coord[i, 1] = base_horizon[0].coord[i, 1];
								}
								size -= 1;
								geo_horizon[0].coord[size, 0] = geo_horizon[0].coord[0, 0];
								geo_horizon[0].coord[size, 1] = geo_horizon[0].coord[0, 1];
							}
							else
							{
								for (i = size-1, j = 0; i>0; i--, j++)
								{
									geo_horizon[0].coord[j, 0] = base_horizon[0].coord[i, 0];
									geo_horizon[0].coord[j, 1] = base_horizon[0].coord[i, 1];
								}
								size -= 1;
								geo_horizon[0].coord[size, 0] = geo_horizon[0].coord[0, 0];
								geo_horizon[0].coord[size, 1] = geo_horizon[0].coord[0, 1];
							}
						}
						else geo_horizon = null;
					}
					else if (PeMacros.PE_ABS(phic) < temp)
					{
						// Both branches copy every base pair, including the base's own closing
						// pair, so the ring stays closed whichever order is used.
						size = base_horizon[0].size; /* no need to remove last coordinate pair */
						geo_horizon[0].size = size;
						geo_horizon[0].coord = new double[geo_horizon[0].size, 2];
						if (geo_horizon[0].coord!=null)
						{
							if (base_horizon[0].inclusive != 0)
							{
								for (i = 0; i<size; i++)
								{
									geo_horizon[0].coord[i, 0] = base_horizon[0].coord[i, 0];
									geo_horizon[0].coord[i, 1] = base_horizon[0].coord[i, 1];
								}
							}
							else
							{
								for (i = 0, j = size-1; i < size; i++, j--)
								{
									geo_horizon[0].coord[i, 0] = base_horizon[0].coord[j, 0];
									geo_horizon[0].coord[i, 1] = base_horizon[0].coord[j, 1];
								}
							}
						}
						else geo_horizon = null;
					}
					else if (PeMacros.PE_ABS(phic) > temp)
					{
						/* we need to outline the entire world minus the circle shape.. */
						size = (int)(360.0/delta_degrees + 0.5);
						// Here the slot count comes from delta_degrees, not from the base size.
						// With delta_degrees 1 it is 358: base pairs 1..357 are copied forward or
						// reversed into slots 0..356, and slot 357 receives the closing copy of
						// slot 0.
						size -= 2; /* remove extra "MapInfo style" coordinate pair */
						geo_horizon[0].size = size;
						geo_horizon[0].coord = new double[geo_horizon[0].size, 2];
						if (geo_horizon[0].coord!=null)
						{
							if (base_horizon[0].inclusive != 0)
							{
								for (i = 0, j = 1; j < size; j++)
								{
									geo_horizon[0].coord[i, 0] = base_horizon[0].coord[j, 0];
									geo_horizon[0].coord[i, 1] = base_horizon[0].coord[j, 1];
									i++;
								}
							}
							else
							{
								for (i = 0, j = size-1; j > 0; j--)
								{
									geo_horizon[0].coord[i, 0] = base_horizon[0].coord[j, 0];
									geo_horizon[0].coord[i, 1] = base_horizon[0].coord[j, 1];
									i++;
								}
							}

							/* extra coordinate pair to complete "ring shape" for MapInfo */				
							geo_horizon[0].coord[i, 0] = geo_horizon[0].coord[0, 0];
							geo_horizon[0].coord[i, 1] = geo_horizon[0].coord[0, 1];
						}
						else geo_horizon = null;
					}
				}
				else if (geo_horizon!=null)
					geo_horizon = null;
			}

			// Only the base circle's coordinate array is dropped here. geo_horizon holds its own
			// array, because every branch copies values out of the base rather than sharing it.
			if (base_horizon!=null)
			{
				base_horizon[0].coord=null;
				base_horizon = null;
			}

			return geo_horizon;
		}
		/// <summary>
		/// Outlines the whole globe as one ring with each pole as a single point at longitude 0.
		/// The ring climbs the west edge at -Math.PI + radian_delta from the south pole, crosses
		/// the north pole point, and descends the east edge at Math.PI - radian_delta. radian_delta
		/// moves both edges in from ±Math.PI.
		/// </summary>
		internal static PeHorizon[] worldPointPolesSetup(double delta_degrees, double radian_delta)		     
		{
			PeHorizon[] horizon = null;
			double DTOR = 1.7453292519943296e-2;
			double poledelta, plat=0, geoplat;
			int i, numsections, pcscoord;

			// With N = round(178/delta_degrees), each edge has N coarse pairs plus 10 fine pairs
			// at one end and 9 at the other, and three pole points are added. That gives 2N + 41
			// pairs; for example, delta_degrees 2 gives 89*2 + 40 + 1 = 219.
			int size = (int)(178.0/delta_degrees + 0.5) * 2 + (10*2*2) + 1;
			horizon = new PeHorizon[1];
			if (horizon != null)
			{
				horizon[0] = new PeHorizon();

				horizon[0].nump = 1;
				horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
				horizon[0].inclusive = 1;
				horizon[0].replicate = 0;

				horizon[0].size = size;
				horizon[0].coord = new double[horizon[0].size, 2];
				if (horizon[0].coord!=null)
				{
					// do south pole -- reverse that works in PCS
					horizon[0].coord[0, 0] = 0;
					horizon[0].coord[0, 1] = -PeHorizon.FORTPI*2;
					// Near each pole the edge is sampled every 0.1° for 1° before switching to
					// delta_degrees steps. The climb totals 1° + N*delta_degrees + 0.9°, which is
					// 179.9° when delta_degrees divides 178 evenly, and the pole point follows.
					poledelta = DTOR * 0.1;
					numsections = 10;
					for (i=1, pcscoord=1; i<=numsections; i++)
					{
						plat = -PeHorizon.FORTPI*2 + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees;
					numsections = (int)(178.0/delta_degrees + 0.5);
					geoplat = plat;
					for (i=1; i<=numsections; i++)
					{
						plat = geoplat + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * 0.1;
					numsections = 10;
					geoplat = plat;
					for (i=1; i<numsections; i++)
					{
						plat = geoplat + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					// The north pole is a single pair at longitude 0, so the ring passes from the
					// west edge to the east edge through that one point.
					horizon[0].coord[pcscoord, 0] = 0;
					horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
					// do north pole
					for (i=1, pcscoord=pcscoord+1; i<=numsections; i++)
					{
						plat = PeHorizon.FORTPI*2 - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees;
					numsections = (int)(178.0/delta_degrees + 0.5);
					geoplat = plat;
					for (i=1; i<=numsections; i++)
					{
						plat = geoplat - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * 0.1;
					numsections = 10;
					geoplat = plat;
					for (i=1; i<numsections; i++)
					{
						plat = geoplat - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					// Ends on the same south-pole pair as index 0, which closes the ring.
					horizon[0].coord[pcscoord, 0] = 0;
					horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
				}
			}

			return horizon;
		}

		/// <summary>
		/// Outlines the whole globe with each pole drawn as a straight segment joining the west and
		/// east edges. Latitudes within the cutoff on either side of the equator are sampled every
		/// delta_degrees, and the polar bands beyond the cutoff every delta_degrees_polar.
		/// </summary>
		internal static PeHorizon[] worldStraightLinePolesSetup(double delta_degrees, double delta_degrees_polar , double cutoff_latitude_degrees , double radian_delta)		     
		{
			PeHorizon[] horizon = null;
			double DTOR = 1.7453292519943296e-2;
			double poledelta, plat=0, geoplat;
			int i, numsections, pcscoord;

			// Only the magnitude of the cutoff is used, so the coarse band is symmetric about the
			// equator.
			cutoff_latitude_degrees = PeMacros.PE_ABS (cutoff_latitude_degrees);
			// Example with cutoff 80, delta_degrees 1 and delta_degrees_polar 0.5: numsections1 is
			// 80 and numsections2 is 20, so size is (80+20)*4 + 3 = 403. numsections1 is then
			// doubled to 160 so that one run covers both sides of the equator.
			int numsections1 = (int)(cutoff_latitude_degrees/delta_degrees + 0.5);
			int numsections2 = (int)((90.0 - cutoff_latitude_degrees)/delta_degrees_polar + 0.5);
			int size = (numsections1 + numsections2)*2*2 + 1 + 2;
			numsections1 *= 2;
			horizon = new PeHorizon[1];
			if (horizon != null)
			{
				horizon[0] = new PeHorizon();

				horizon[0].nump = 1;
				horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
				horizon[0].inclusive = 1;
				horizon[0].replicate = 0;

				horizon[0].size = size;
				horizon[0].coord = new double[horizon[0].size, 2];
				if (horizon[0].coord!=null)
				{
					// do south pole -- reverse that works in PCS
					horizon[0].coord[0, 0] = -Math.PI + radian_delta;
					horizon[0].coord[0, 1] = -PeHorizon.FORTPI*2;
					poledelta = DTOR * delta_degrees_polar;
					for (i=1, pcscoord=1; i<=numsections2; i++)
					{
						plat = -PeHorizon.FORTPI*2 + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees;
					geoplat = plat;
					// pcscoord is reset to numsections2+1, which is the value it already holds
					// after the first polar band.
					for (i=1, pcscoord=numsections2+1; i<=numsections1; i++)
					{
						plat = geoplat + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees_polar;
					numsections = numsections2;
					geoplat = plat;
					// The closing polar band takes numsections2-1 steps, and the corner pair
					// written after it supplies the last step onto the pole latitude.
					for (i=1; i<numsections; i++)
					{
						plat = geoplat + i*poledelta;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					// Two corner pairs at the north pole latitude, west then east, make that pole
					// a straight edge. The south side repeats this at the end, and the final pair
					// equals index 0.
					horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
					horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
					pcscoord += 1;
					horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
					horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
					// do north pole
					for (i=1, pcscoord=pcscoord+1; i<=numsections2; i++)
					{
						plat = PeHorizon.FORTPI*2 - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees;
					geoplat = plat;
					for (i=1; i<=numsections1; i++)
					{
						plat = geoplat - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					poledelta = DTOR * delta_degrees_polar;
					numsections = numsections2;
					geoplat = plat;
					for (i=1; i<numsections; i++)
					{
						plat = geoplat - i*poledelta;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = plat;
						pcscoord += 1;
					}
					horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
					horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
					pcscoord += 1;
					horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
					horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
				}
			}

			return horizon;
		}

		/// <summary>
		/// Outlines the globe as a rectangle whose pole edges lie along the pole latitudes and are
		/// densified every delta_degrees, so those edges carry intermediate points and not only
		/// their two corners. The path goes up the west edge, east along the north edge, down the
		/// east edge and west along the south edge.
		/// </summary>
		internal static PeHorizon[] worldCurvedLinepolesSetup(double delta_degrees, double radian_delta)		     
		{
			PeHorizon[] horizon = null;
			double DTOR = 1.7453292519943296e-2;
			double converge, temp;
			int i, n, pcscoord;

			// The four edges contribute 2*round(180/delta_degrees) + 2*round(360/delta_degrees)
			// pairs plus a closing pair. This matches the allocated size when delta_degrees
			// divides 180 evenly; delta_degrees 1 gives 1081.
			int size = (int)(1080.0/delta_degrees + 0.5) + 1;
			horizon = new PeHorizon[1];
			if (horizon != null)
			{
				horizon[0] = new PeHorizon();

				horizon[0].nump = 1;
				horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
				horizon[0].inclusive = 1;
				horizon[0].replicate = 0;

				horizon[0].size = size;
				horizon[0].coord = new double[horizon[0].size, 2];
				if (horizon[0].coord!=null)
				{
					temp = DTOR * delta_degrees;
					n = (int)(180.0/delta_degrees + 0.5);
					for (i=0, pcscoord=0; i<n; i++)
					{
						converge = -PeHorizon.FORTPI*2 + i*temp;
						horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
						horizon[0].coord[pcscoord, 1] = converge;
						pcscoord += 1;
					}
					horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
					horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
					n = (int)(360.0/delta_degrees + 0.5);
					for (i=1, pcscoord=pcscoord+1; i<n; i++)
					{
						// Interior pole-edge longitudes run from -Math.PI + delta up to Math.PI -
						// delta, and the corner pairs at ±(Math.PI - radian_delta) bracket them.
						converge = -Math.PI + i*temp;
						horizon[0].coord[pcscoord, 0] = converge;
						horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
						pcscoord += 1;
					}
					horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
					horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2;
					n = (int)(180.0/delta_degrees + 0.5);
					for (i=1, pcscoord=pcscoord+1; i<n; i++)
					{
						converge = PeHorizon.FORTPI*2 - i*temp;
						horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
						horizon[0].coord[pcscoord, 1] = converge;
						pcscoord += 1;
					}
					horizon[0].coord[pcscoord, 0] = Math.PI - radian_delta;
					horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
					n = (int)(360.0/delta_degrees + 0.5);
					for (i=1, pcscoord=pcscoord+1; i<n; i++)
					{
						converge = Math.PI - i*temp;
						horizon[0].coord[pcscoord, 0] = converge;
						horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
						pcscoord += 1;
					}
					horizon[0].coord[pcscoord, 0] = -Math.PI + radian_delta;
					horizon[0].coord[pcscoord, 1] = -PeHorizon.FORTPI*2;
				}
			}

			return horizon;
		}
		/// <summary>
		/// Chooses a horizon shape for a conic projection from its standard parallels parm[3] and
		/// parm[4], comparing them against ±FORTPI*2 to detect poles. Pole lines are sampled every
		/// CONIC_SMALL_STEP of 0.25°, and null is returned when a coordinate array is missing.
		/// </summary>
		internal static PeHorizon[] conic1(double[] sph, double[] parm)
		{
			PeHorizon[] horizon = null;

			double DTOR = 1.7453292519943296e-2;
			// LON_EDGE lies just inside Math.PI and is used for the corner pairs at either end of
			// the pole lines.
			const double LON_EDGE = 3.1415926535895933;
			double semimajor = sph[0], e2 = sph[1], lam0 = parm[2], phi0 = parm[6];
			double lat1 = parm[3], lat2 = parm[4];
			double CONIC_SMALL_STEP = 0.25;
			double converge, delta, temp, s1, s2;
			int i, n, sign, pcscoord;

			// Both parallels at the same pole: the horizon is a ring along the opposite pole
			// latitude, temp, with 1440 + 1 = 1441 pairs. It runs from Math.PI*sign in 0.25° steps
			// toward -Math.PI*sign and is closed by repeating index 0.
			if (PeMacros.PE_EQ(lat1, lat2) && PeMacros.PE_EQ(PeMacros.PE_ABS(lat1), PeHorizon.FORTPI*2))
			{
				horizon = new PeHorizon[1];
				if (horizon != null)
				{
					n = (int)(360.0/CONIC_SMALL_STEP + 0.5) + 1;
					sign = ((lat1 > 0.0) ? 1 : -1);
					temp = -PeHorizon.FORTPI*2 * sign;
					horizon[0] = new PeHorizon();

					horizon[0].nump = 1;
					horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					horizon[0].inclusive = 1;

					horizon[0].size = n;
					horizon[0].coord = new double[horizon[0].size, 2];
					if (horizon[0].coord!=null)
					{
						delta = DTOR * CONIC_SMALL_STEP;
						pcscoord = n - 1;
						for (i=0; i<pcscoord; i++)
						{
							converge = (Math.PI - i*delta) * sign;
							horizon[0].coord[i, 0] = converge;
							horizon[0].coord[i, 1] = temp;
						}
						horizon[0].coord[pcscoord, 0] = horizon[0].coord[0, 0];
						horizon[0].coord[pcscoord, 1] = temp;
					}
					else horizon = null;
				}
			}
			else if(PeMacros.PE_EQ(lat1, -lat2))
			{
				// Parallels symmetric about the equator: the horizon is an interior-kind pair of
				// opposite corners, (-LON_EDGE, -FORTPI*2) and (LON_EDGE, FORTPI*2), spanning the
				// whole globe.
				if(!PeMacros.PE_EQ(PeMacros.PE_ABS(lat1), PeHorizon.FORTPI*2))
				{
					horizon = new PeHorizon[1];
					if (horizon != null)
					{
						horizon[0] = new PeHorizon();

						horizon[0].nump = 1;
						horizon[0].kind = (int)peHorizonKind.peHorizonKindInterior;
						horizon[0].inclusive = 1;

						horizon[0].size = 2;
						horizon[0].coord = new double[horizon[0].size, 2];
						if (horizon[0].coord!=null)
						{
							horizon[0].coord[0, 0] = -LON_EDGE;
							horizon[0].coord[0, 1] = -PeHorizon.FORTPI*2;
							horizon[0].coord[1, 0] = LON_EDGE;
							horizon[0].coord[1, 1] = PeHorizon.FORTPI*2;
						}
						else horizon = null;
					}
				}
			}
			else if( PeMacros.PE_EQ(PeMacros.PE_ABS(lat1), PeHorizon.FORTPI*2) || PeMacros.PE_EQ(PeMacros.PE_ABS(lat2), PeHorizon.FORTPI*2))
			{
				horizon = new PeHorizon[1];
				if (horizon != null)
				{
	               // One parallel at a pole gives n = 1443. Indices 0 and 1440 are the ±LON_EDGE
	               // corners on the opposite pole latitude, with 1439 pairs between them. Index
	               // 1441 is a single point at longitude 0 on the polar parallel's pole, and index
	               // 1442 repeats index 0.
	               n = (int)(360.0/CONIC_SMALL_STEP + 0.5) + 3;
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(lat1), PeHorizon.FORTPI*2))
						sign = ((lat1 > 0.0) ? 1 : -1);
					else
						sign = ((lat2 > 0.0) ? 1 : -1);
					temp = -PeHorizon.FORTPI*2 * sign;
					horizon[0] = new PeHorizon ();

					horizon[0].nump = 1;
					horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					horizon[0].inclusive = 1;

					horizon[0].size = n;
					horizon[0].coord = new double[horizon[0].size, 2];
					if (horizon[0].coord!=null)
					{
						horizon[0].coord[0, 0] = LON_EDGE * sign;
						horizon[0].coord[0, 1] = temp;
						delta = DTOR * CONIC_SMALL_STEP;
						pcscoord  = n - 3;
						for (i=1; i<pcscoord; i++)
						{
							converge = (Math.PI - i*delta) * sign;
							horizon[0].coord[i, 0] = converge;
							horizon[0].coord[i, 1] = temp;
						}
						horizon[0].coord[pcscoord, 0] = -LON_EDGE * sign;
						horizon[0].coord[pcscoord, 1] = temp;
						pcscoord += 1;
						horizon[0].coord[pcscoord, 0] = 0.0;
						horizon[0].coord[pcscoord, 1] = PeHorizon.FORTPI*2 * sign;
						pcscoord += 1;
						horizon[0].coord[pcscoord, 0] = horizon[0].coord[0, 0];
						horizon[0].coord[pcscoord, 1] = temp;
					}
					else horizon = null;
				}
			}
			else
			{
				horizon = new PeHorizon[1];
				int size;
				if (horizon != null)
				{
					// General case, which also covers equal non-polar parallels: n = 2883. The
					// ring runs along s1, the pole latitude opposite the parallel of larger
					// magnitude, over indices 0..1440. It then steps to s2 and runs back along it
					// over indices 1441..2881, and index 2882 closes the ring, so both poles are
					// drawn as lines.
					n = (int)(720.0/CONIC_SMALL_STEP + 0.5) + 3;
					sign = ((lat1 > 0.0) ? 1 : -1);
					s1 = -PeHorizon.FORTPI*2 * sign;
					if (PeMacros.PE_ABS(lat1) > PeMacros.PE_ABS(lat2))
						sign = ((lat1 > 0.0) ? 1 : -1);
					else
						sign = ((lat2 > 0.0) ? 1 : -1);
					s1 = -PeHorizon.FORTPI*2 * sign;
					// s2 is the near pole latitude -s1 moved 2e-06 back toward the equator, so the
					// near-pole line lies just off the pole itself.
					s2 = -s1 - PeMacros.PE_SGN(2e-06, -s1);
					horizon[0] = new PeHorizon();

					horizon[0].nump = 1;
					horizon[0].kind = (int)peHorizonKind.peHorizonKindExterior;
					horizon[0].inclusive = 1;

					horizon[0].size = n;
					horizon[0].coord = new double[horizon[0].size, 2];

					if (horizon[0].coord!=null)
					{
						horizon[0].coord[0, 0] = LON_EDGE * sign;
						horizon[0].coord[0, 1] = s1;
						delta = DTOR * CONIC_SMALL_STEP;
						size = (int)(360.0/CONIC_SMALL_STEP + 0.5);
						for (i=1, pcscoord=1; i<size; i++)
						{
							converge = (Math.PI - i*delta) * sign;
							horizon[0].coord[pcscoord, 0] = converge;
							horizon[0].coord[pcscoord, 1] = s1;
							pcscoord += 1;
						}
						horizon[0].coord[pcscoord, 0] = -LON_EDGE * sign;
						horizon[0].coord[pcscoord, 1] = s1;
						pcscoord += 1;
						horizon[0].coord[pcscoord, 0] = -LON_EDGE * sign;
						horizon[0].coord[pcscoord, 1] = s2;
						pcscoord += 1;
						for (i=1; i<size; i++)
						{
							converge = (-Math.PI + i*delta) * sign;
							horizon[0].coord[pcscoord, 0] = converge;
							horizon[0].coord[pcscoord, 1] = s2;
							pcscoord += 1;
						}
						horizon[0].coord[pcscoord, 0] = LON_EDGE * sign;
						horizon[0].coord[pcscoord, 1] = s2;
						pcscoord += 1;
						horizon[0].coord[pcscoord, 0] = horizon[0].coord[0, 0];
						horizon[0].coord[pcscoord, 1] = s1;
					}
					else horizon = null;
				}
			}

			return horizon;
		}

		/// <summary>
		/// Bounding box of the projection's own PCS horizon. The outputs start as NaN, and they
		/// stay NaN with false returned when horizonPcsGenerate gives null; otherwise every pair of
		/// every part is scanned.
		/// </summary>
		internal static bool default_pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			PeHorizon[] horizon;
			bool status = false;
			xymin[0] = PeDouble.NaN();
			xymin[1] = PeDouble.NaN();
			xymax[0] = PeDouble.NaN();
			xymax[1] = PeDouble.NaN();
			horizon = projcs.horizonPcsGenerate();
			if(horizon != null)
			{
				double x, y;
				// The part count is read from horizon[0].nump. The ±1e+100 sentinels are replaced
				// by the first scanned pair, so a horizon with no pairs would leave them in the
				// outputs.
				double minx = 1e+100, miny = 1e+100, maxx = -1e+100, maxy = -1e+100;

				{for(int k=0, nump=horizon[0].nump; k<nump; k++)
				{for(int b=0, size=horizon[k].size; b<size; b++)
				{
					x = horizon[k].coord[b, 0];
					y = horizon[k].coord[b, 1];
					if(x < minx) minx = x;
					if(y < miny) miny = y;
					if(x > maxx) maxx = x;
					if(y > maxy) maxy = y;
				}}}

				// The horizon is deleted before the outputs are written, since only the scalar
				// minimum and maximum values are kept.
				PeHorizon.Delete(horizon);
				xymin[0] = minx;
				xymin[1] = miny;
				xymax[0] = maxx;
				xymax[1] = maxy;
				status = true;
			}

			return status;
		}

		/// <summary>
		/// Projects two opposite corners of a world rectangle on a clone of projcs and returns
		/// their x/y extents. The outputs are NaN and the result is false if the clone is null.
		/// </summary>
		internal static bool world_box_pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			int num_wld_coords = 2;
			double radInDegrees , halfradInDegrees;
			bool status = false;
			PeAngunit au;
			double[,] wlduv = new double[num_wld_coords, 2];
			PeProjcs worldprojcs = null;

			xymin[0] = PeDouble.NaN();
			xymin[1] = PeDouble.NaN();
			xymax[0] = PeDouble.NaN();
			xymax[1] = PeDouble.NaN();

			worldprojcs = (PeProjcs)projcs.clone();
			if (worldprojcs != null)
			{
				au = worldprojcs.getGeogcs().getUnit();

				double auFactor = au.getUnitFactor();
				// r is FORTPI*2 divided by the angular unit's factor, and halfradInDegrees is 2r
				// despite its name. The corners are therefore (-2r, -r) and (2r, r).
				radInDegrees = (PeHorizon.FORTPI*2)/auFactor;
				halfradInDegrees = radInDegrees*2;

				PeParameter[] parms = worldprojcs.getParameters();
				// Parameter slot 2 of the clone is set to 0 before projecting; if the slot is
				// empty, an unnamed parameter holding 0 is created.
				if(parms[2] != null)
				{
					parms[2].setValue(0);
				}
				else parms[2] = PeParameter.fromArgs ("", 0);

				wlduv[0, 0] =-halfradInDegrees;
				wlduv[0, 1] =-radInDegrees;
				wlduv[1, 0] =halfradInDegrees;
				wlduv[1, 1] =radInDegrees;

				// The min/max scan reads wlduv after geogToProj has run on it, so the projected
				// values land in the same array.
				PeCSTransformations.geogToProj(worldprojcs, num_wld_coords, wlduv);
				PeMath2.pe_xyminmax_from_coordarray (wlduv, num_wld_coords, xymin, xymax);
				status = true;
				// The clone is deleted once the extents have been copied out.
				worldprojcs.Delete ();
			}
			return status;
		}

		/// <summary>
		/// Works like world_box_pcsminmax but projects eight points around the world outline
		/// instead of two corners, so the edge midpoints (±2r, 0) and (0, ±r) take part in the
		/// bounding box along with the four corners.
		/// </summary>
		internal static bool world_oval_pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
		{
			int num_wld_coords = 8;

			int halfcoords = (num_wld_coords)/2;
			int i, j;
			double radInDegrees , halfradInDegrees;
			bool status = false;
			PeAngunit au;
			double[,] wlduv = new double[num_wld_coords, 2];
			PeProjcs worldprojcs = null;

			xymin[0] = PeDouble.NaN();
			xymin[1] = PeDouble.NaN();
			xymax[0] = PeDouble.NaN();
			xymax[1] = PeDouble.NaN();

			worldprojcs = (PeProjcs)projcs.clone();
			if (worldprojcs != null)
			{
				au = worldprojcs.getGeogcs().getUnit();

				double auFactor = au.getUnitFactor();
				radInDegrees = (PeHorizon.FORTPI*2)/auFactor;
				halfradInDegrees = radInDegrees*2;

				PeParameter[] parms = worldprojcs.getParameters();
				if(parms[2] != null)
				{
					parms[2].setValue(0);
				}
				else parms[2] = PeParameter.fromArgs ("", 0);

				wlduv[0, 0] =-halfradInDegrees; wlduv[0, 1] = 0;        
				wlduv[1, 0] =-halfradInDegrees; wlduv[1, 1] = radInDegrees;
				wlduv[2, 0] = 0;        wlduv[2, 1] = radInDegrees;
				wlduv[3, 0] = halfradInDegrees; wlduv[3, 1] = radInDegrees;        

				// Each point i in 0..3 is mirrored through the origin into slot i+4: (-2r,0)
				// becomes (2r,0), (-2r,r) becomes (2r,-r), (0,r) becomes (0,-r), and (2r,r)
				// becomes (-2r,-r).
				for(i = 0, j=halfcoords; i<halfcoords; i++, j++)
				{
					wlduv[j, 0] = wlduv[i, 0] * -1; 
					wlduv[j, 1] = wlduv[i, 1] * -1;
				}

				PeCSTransformations.geogToProj(worldprojcs, num_wld_coords, wlduv);
				PeMath2.pe_xyminmax_from_coordarray (wlduv, num_wld_coords, xymin, xymax);
				status = true;
				worldprojcs.Delete ();
			}

			return status;
		}
	}
}
