/*
 * Builds the horizons and pole/extent information for the Goode homolosine projection. The LIMIT
 * parameter (parm[15]) picks the layout: 0 or any out-of-range value uses the generic world
 * horizon, while 1 and 2 select two sets of interruption longitudes. The geographic horizon is
 * then a set of thin non-inclusive slit polygons that point_to_horizon_relation reports as
 * outside. The projected horizon is one inclusive polygon traced around all lobes in geographic
 * coordinates and then projected with PePrjGoodeHomolosine.forward. pcsminmax gives the projected
 * extent, and vector registers the functions.
 */
using System;
using ESRI.ArcGIS.PE;
using ESRI.ArcGIS.Res;
using ESRI.ArcGIS.RES;

namespace ESRI.ArcGIS.PE
{

	/// <summary>PeHznGoodeHomolosine class.
	/// </summary>
	internal class PeHznGoodeHomolosine
	{
		internal static PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			double a = sph[0];
			PeHorizon[] horizon;
			double lon_center = parm[2];
			double deg2rad = Math.PI / 180.0;
			double spacing  = 0.25; /* degrees */
			int replicate_limit,i,j,kk,ii;
			double[] ang = new double[5];
			double x_start,step;
			int[] kind = new int[5];
			int[] rep = new int[5];

			// Adding 0.001 before truncation makes a stored 1.9999999 read as 2; values outside
			// 0–2 fall back to 0.
			replicate_limit = (int)(parm[15] + .001);

			if (replicate_limit < 0 || replicate_limit > 2)
				replicate_limit = 0;

			if (replicate_limit == 0)
			{
				horizon = PeHorizonGCSrtns.normalCylindrical(sph,parm);
				return horizon;
			}

			lon_center = PeMath.delta(lon_center);
            
	
            // ang holds the five slit longitudes in radians, relative to the central meridian and
            // wrapped by delta. Kind 0 is a pole-to-pole slit, 1 a northern half slit and −1 a
            // southern half slit. Layout 1 has one northern slit at −40°, and layout 2 has
            // northern slits at −100° and +60°.
            if (replicate_limit == 1)
			{
				ang[0] = PeMath.delta(lon_center + Math.PI);
				ang[1] = PeMath.delta(lon_center + -40 * deg2rad);
				ang[2] = PeMath.delta(lon_center + -100 * deg2rad);
				ang[3] = PeMath.delta(lon_center + -20 * deg2rad);
				ang[4] = PeMath.delta(lon_center + 80 * deg2rad);
				kind[0] = 0;
				kind[1] = 1;
				kind[2] = kind[3] = kind[4] = -1;
			}
            else
				if (replicate_limit == 2)
				{
					ang[0] = PeMath.delta(lon_center + Math.PI);
					ang[1] = PeMath.delta(lon_center + -100 * deg2rad);
					ang[2] = PeMath.delta(lon_center + 60 * deg2rad);
					ang[3] = PeMath.delta(lon_center + -60 * deg2rad);
					ang[4] = PeMath.delta(lon_center + 100 * deg2rad);
					kind[0] = 0;
					kind[1] = kind[2] = 1;
					kind[3] = kind[4] = -1;
				}

			// A slit within 2e-7 of longitude 0 gets replicate 3, a positive one 2 and a negative
			// one 1. point_to_horizon_relation compares these values with PeReplicateValue to
			// decide which shifted copies to test.
			for (i = 0; i < 5; ++i)
				{
				if (PeMacros.PE_ABS(ang[i]) <= 2e-07)
					rep[i] = 3;
				else
					rep[i] = (ang[i] > 0)?(2):(1);
				}
       
			horizon = new PeHorizon [5];
			if (horizon != null)
			{
				step = spacing * deg2rad;
				for (i = 0; i < 5; ++i)
				{
					horizon[i] = new PeHorizon();
					// Setting nump to 5 on each element lets point_to_horizon_relation visit all
					// five slits.
					horizon[i].nump     = 5;  /* points in horizon */
					horizon[i].kind     = 1;  /* type of horizon   */
					horizon[i].inclusive     = 0;  /* inclusive			*/
					horizon[i].replicate     = rep[i];
					// With 0.25° spacing, a full slit has 720·2 + 3 = 1443 vertices and a half
					// slit 360·2 + 2 = 722, matching the points written below.
					horizon[i].size     = kind[i] == 0 ? (int)((180.0 / spacing) + .5) * 2 + 3: (int)((90.0 / spacing) + .5) * 2 + 2;

					horizon[i].coord    = new double [horizon[i].size,2];
					if (horizon[i].coord != null)
					{
						switch(kind[i])
						{
							case 0:
								// Full slit: walk up the west side (ang − 2e-7) from −90° in 0.25°
								// steps and add the north pole. Then walk down the east side (ang
								// + 2e-7), add the south pole and close on the west side, giving a
								// polygon 4e-7 radians wide.
								j = (int)(180.0 / spacing + 0.5);

								x_start = ang[i] - 2e-07;

								for (kk = 0, ii = 0; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii,1] = -Math.PI /2 + (kk * step);
								}
								horizon[i].coord[ii, 0] = x_start;
								horizon[i].coord[ii,1]  = Math.PI / 2;

								ii ++;

								x_start = ang[i] + 2e-07;

								for (kk = 0; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii,1] = Math.PI / 2 - kk * step;
								}
								horizon[i].coord[ii, 0] = x_start;
								horizon[i].coord[ii,1] = -Math.PI / 2;

								ii++;

								x_start = ang[i] - 2e-07;
								horizon[i].coord[ii, 0] = x_start;
								horizon[i].coord[ii, 1] = -Math.PI / 2;
								break;

							case 1:
								// Northern half slit: start on the equator at ang, go up the west
								// side to 90°, come down the east side, and close at the start
								// point.
								j = (int)(90.0 / spacing + 0.5);

								horizon[i].coord[0, 0] = ang[i];
								horizon[i].coord[0, 1] = 0.0;

								x_start = ang[i] - 2e-07;

								for (kk = 1, ii = 1; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii, 1] = kk * step;
								}
								horizon[i].coord[ii, 0] = x_start;
								horizon[i].coord[ii, 1] = Math.PI / 2;

								ii++;

								x_start = ang[i] + 2e-07;

								for (kk = 0; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii, 1] = Math.PI / 2 - kk * step;
								}

								horizon[i].coord[ii, 0] = ang[i];
								horizon[i].coord[ii, 1] = 0.0;
								break;

							case -1:
								// The southern half slit mirrors the northern one, going down the
								// east side first and back up the west side.
								j = (int)(90.0 / spacing + 0.5);

								horizon[i].coord[0, 0] = ang[i];
								horizon[i].coord[0, 1] = 0.0;

								x_start = ang[i] + 2e-07;

								for (kk = 1, ii = 1; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii, 1] = -kk * step;
								}
								horizon[i].coord[ii, 0] = x_start;
								horizon[i].coord[ii, 1] = -Math.PI / 2;

								ii++;

								x_start = ang[i] - 2e-07;

								for (kk = 0; kk < j; ++kk, ++ii)
								{
									horizon[i].coord[ii, 0] = x_start;
									horizon[i].coord[ii, 1] = -Math.PI / 2 + kk * step;
								}
 
								horizon[i].coord[ii, 0] = ang[i];
								horizon[i].coord[ii, 1] = 0.0;
								break;
						}
					}
					else
					{
						horizon = null;
						break;
					}
				}
			}
			return horizon;

		}

		/// <summary>
		/// Builds one inclusive polygon around the interrupted map and projects it. parm[2] in the
		/// caller's array is set to 0, so the outline is centred on longitude 0.
		/// </summary>
		internal static PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			double a = sph[0];
			PeHorizon[] horizon;
			double deg2rad = Math.PI / 180.0;
			double spacing    = 0.25,
				converge = 2e-07; /* degrees */
			double step;
			double limit,x2,y2,x,y;
			double[] centers = new double [6];
			double[] disconts = new double[6];
			int[] kind = new int[6];

			int num;
			int replicate_limit;
			int i, j, kk;
			int size;

			replicate_limit = (int)(parm[15] + .001);

			if (replicate_limit < 0 || replicate_limit > 2)
				replicate_limit = 0;

			if (replicate_limit == 0)
			{
				// Layout 0 uses the generic world outline with the same 0.25° spacing and 2e-7
				// offset, projected in place.
				horizon = PeHorizonPCSrtns.worldPointPolesSetup(0.25,2e-07);

				parm[2] = 0.0;

				if (horizon != null)
				{
					num = PePrjGoodeHomolosine.forward(sph,parm,horizon[0].size,horizon[0].coord,null,null);
				}

				return horizon;
			}

			// Six segments are traced in order. Each starts at a pole point at longitude
			// disconts[j] (north when kind > 0, south otherwise) and then follows the interruption
			// at centers[j], offset by ±converge. Kind 1 runs down from the north pole and −1 up
			// from the south pole. Kind 2 runs down to the equator and back up, and −2 up to the
			// equator and back down.
			if (replicate_limit == 1)
			{
				centers[0] = - Math.PI;
				disconts[0] = -160 * deg2rad;
				kind[0] = -1;

				centers[1] = -40 * deg2rad;
				disconts[1] = -100 * deg2rad;
				kind[1] = 2;

				centers[2] = Math.PI;
				disconts[2] = 30 * deg2rad;
				kind[2] = 1;

				centers[3] = 80 * deg2rad;
				disconts[3] = 140 * deg2rad;
				kind[3] = -2;

				centers[4] = -20 * deg2rad;
				disconts[4] = 20 * deg2rad;
				kind[4] = -2;

				centers[5] = -100 * deg2rad;
				disconts[5] = -60 * deg2rad;
				kind[5] = -2;
			}
            else
				if (replicate_limit == 2)
				{
					centers[0] = - Math.PI;
					disconts[0] = -110 * deg2rad;
					kind[0] = -1;

					centers[1] = -100 * deg2rad;
					disconts[1] = -140 * deg2rad;
					kind[1] = 2;

					centers[2] = 60 * deg2rad;
					disconts[2] = -10 * deg2rad;
					kind[2] = 2;

					centers[3] = Math.PI;
					disconts[3] = 130 * deg2rad;
					kind[3] = 1;

					centers[4] = 100 * deg2rad;
					disconts[4] = 140 * deg2rad;
					kind[4] = -2;

					centers[5] = -60 * deg2rad;
					disconts[5] = 20 * deg2rad;
					kind[5] = -2;
				}

		//		now estimate horizon point size

			size = (11 + 2 * (int)((180.0 / spacing) + 0.5 - 1) + 8 * (int)((90.0 / spacing) + 0.5 - 1));
			step = spacing * deg2rad;
			horizon = new PeHorizon[1];
			if (horizon != null)
			{
				horizon[0] = new PeHorizon();
				horizon[0].nump     = 1;  /* points in horizon */
				horizon[0].kind     = 1;  /* type of horizon   */
				horizon[0].inclusive     = 1;  /* inclusive			*/
				horizon[0].replicate     = 0;  /* no replication    */
				horizon[0].size     = size;

				horizon[0].coord    = new double [horizon[0].size,2];
				if (horizon[0].coord != null)
				{
					i = 0;

					for (j = 0; j < 6; ++j)
					{
						y2 = (kind[j] > 0) ? (Math.PI / 2) : (-Math.PI / 2);

						horizon[0].coord[i, 0] = disconts[j];
						horizon[0].coord[i, 1] = y2;
						i++;

						switch(kind[j])
						{
							case 1:
								num = ((int)((180.0 / spacing) + 0.5) - 1);
								x2 = centers[j] - converge;

								for (kk = 1; kk <= num;  ++kk)
								{
									y  = y2 - kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								break;

							case -1:
								num = ((int)((180.0 / spacing) + 0.5) - 1);
								x2 = centers[j] + converge;
								for (kk = 1; kk <= num;  ++kk)
								{
									y  = y2 + kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								break;

							case 2:
								limit = (int)((90.0 / spacing) + .5) - 1;

								x2 = centers[j] - converge;
								for (kk = 1; kk <= limit; ++kk)
								{
									y  = y2 - kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								horizon[0].coord[i, 0] = centers[j];
								horizon[0].coord[i, 1] = 0.0;
								i++;

								x2 = centers[j] + converge;
								for (kk = 1; kk <= limit; ++kk)
								{
									y  = kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								break;

							case -2:
								limit = (int)((90.0 / spacing) + .5) - 1;

								x2 = centers[j] + converge;
								for (kk = 1; kk <= limit; ++kk)
								{
									y  = y2 + kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								horizon[0].coord[i, 0] = centers[j];
								horizon[0].coord[i, 1] = 0.0;
								i++;

								x2 = centers[j] - converge;
								for (kk = 1; kk <= limit; ++kk)
								{
									y  = - kk * step;
									horizon[0].coord[i, 0] = x2;
									horizon[0].coord[i, 1] = y;
									i ++;
								}
								break;
						}
					}
					// The last vertex repeats the first to close the polygon.
					y2 = (kind[0] > 0) ? (Math.PI / 2) : (-Math.PI / 2);

					horizon[0].coord[i, 0] = disconts[0];
					horizon[0].coord[i, 1] = y2;
				}
			}

			parm[2] = 0.0;
			if (horizon != null)
			{
				// Projects the geographic outline in place into projected coordinates.
				num = PePrjGoodeHomolosine.forward(sph,parm,horizon[0].size,horizon[0].coord,null,null);
			}

			return horizon;
		}

		/// <summary>
		/// Fills slots 0, 1, 2 and 15; slot 15 holds LIMIT, which the functions here read as the
		/// replicate limit. Returns 4.
		/// </summary>
		internal static int defaults(PeParameter[] parms)
		{
			parms[0] =  (PeParmList.getParameter((int)@params.SEMI_MAJOR));
			parms[1] =  (PeParmList.getParameter((int)@params.FLATTENING));
			parms[15] = (PeParmList.getParameter((int)@params.LIMIT));
			parms[2] =  (PeParmList.getParameter((int)@params.CENTRAL_MERIDIAN));
			return 4;
		}

		/// <summary>
		/// Both poles are points, and the horizon edge is flagged as duplicated whenever layout 1
		/// or 2 is in use.
		/// </summary>
		internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
		{
			pcsinfo.north_pole_location = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;
			pcsinfo.north_pole_geometry = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;
			pcsinfo.south_pole_location = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;
			pcsinfo.south_pole_geometry = (int)PePCSInfo.ESRI_PCS_EXTENT_TYPE_POINT;

			int replicate_limit;

			replicate_limit = (int)(parm[15] + .001);
			if (replicate_limit < 0 || replicate_limit > 2)
				replicate_limit = 0;

			pcsinfo.is_horizon_edge_duplicated = (replicate_limit != 0);
			pcsinfo.is_entire_world = true;
			pcsinfo.is_central_meridian_vertical = false;
			pcsinfo.central_meridian = parm[2] / ang;

			return 0;
		}

        /// <summary>
        /// Zero exactly when 2x + sin 2x equals args[0].
        /// </summary>
        static double fun(double x, double[] args)
        {
            return 2 * x + Math.Sin(2 * x) - args[0];

        }
        /// <summary>
        /// Computes the projected bounding box of four geographic points on a clone whose central
        /// meridian parameter is set to 0. The points are the two ends of the equator and the two
        /// poles. Returns false only when cloning yields null; the clone is deleted afterwards.
        /// </summary>
        internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
            int data_num = 4;
            int number = data_num;
            double angfactor,HM;
            bool bReturn = false;
            PeAngunit angunit;
            double[,] data = new double[data_num, 2];
            PeProjcs tmp_prjcs = (PeProjcs)projcs.clone();

            if (tmp_prjcs != null)
            {
                angunit = tmp_prjcs.getGeogcs().getUnit();
                angfactor = angunit.getUnitFactor();
                
                // HM is 90° expressed in the geogcs unit, e.g. 90 for degrees, so ±2·HM are the
                // ±180 longitudes.
                HM = PeMath.HALF_PI / angfactor;

                PeParameter[] parms = tmp_prjcs.getParameters();
                if (parms[2] != null)
                    parms[2].setValue(0.0);
                else
                    parms[2] = PeParameter.fromArgs("", 0.0);



                data[0, 0] = -HM * 2;
                data[0, 1] = 0.0;


                data[1, 0] = 0.0;
                data[1, 1] = HM;

                data[2, 0] = HM * 2;
                data[2, 1] = 0.0;

                data[3, 0] = 0.0;
                data[3, 1] =-HM;

                PeCSTransformations.geogToProj(tmp_prjcs, number, data);

                PeMath2.pe_xyminmax_from_coordarray(data, number, xymin, xymax);

                bReturn = true;
                tmp_prjcs.Delete();
            }
            return bReturn;
        }

 

        /// <summary>
        /// Registers this projection's horizon, defaults, pole-info and extent functions under the
        /// Goode homolosine code.
        /// </summary>
        internal static PeHorzListEntry vector = new PeHorzListEntry(PeHorzListCodes.PE_HZN_CODE_GOODE_HOMOLOSINE,
											new PeHorizonFunction(horizonGCS),
											new PeHorizonFunction(horizonPCS),
											null,
											null,
											new PePCSDefaultsFunction(defaults),		/* pcs defaults */
											new PePCSInfoFunction(pcsinfo),			/* pcs info     */
											new PePCSMinMaxFunction(pcsminmax));
	}

}
