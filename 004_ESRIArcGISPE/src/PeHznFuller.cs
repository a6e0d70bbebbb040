/*
 * Builds PeHorizon outlines, which are closed rings of coordinate pairs, for a projection whose
 * forward transform is PePrjFuller.forward. The ring chosen depends on a region number read from
 * parm[15]. horizonGCS and horizonGCSraster trace region edges between fixed geographic vertices
 * with geodesic densification. horizonPCS and pcsminmax scale a fixed planar vertex table by the
 * semi-major axis. horizonPCSraster gets its rings from horizonGCSraster and projects them one
 * region at a time. Every function clamps the region number the same way: below 0, or above 20
 * other than 106, 206, 117 and 217, becomes 0, the whole outline.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Every member is static, and the vector field at the end binds the functions together as
    /// delegates in one PeHorzListEntry.
    /// </summary>
    class PeHznFuller
    {
        /// <summary>
        /// Planar corner table in units of the semi-major axis; horizonPCS and pcsminmax multiply
        /// each pair by a, so with a = 1000 row 11's x of about 3.0447 becomes about 3044.7. Rows
        /// 1–5 lie at y ≈ 1.4382, rows 6–11 at about 0.4794 (a third of that), rows 12–18 at
        /// −0.4794 and rows 22–26 at −1.4382, with row neighbours about 1.1071 apart in x. Rows
        /// 19–21 sit between. Callers index rows by number, so the order must not change.
        /// </summary>
        static double[,] pvertex = new double[,] { 
            {0.0, 0.0},
            {-1.9375102561396584, 1.438228373065576},
            {-0.8303615383455679, 1.438228373065576},
            {0.2767871794485226, 1.438228373065576},
            {1.3839358972426132, 1.438228373065576},
            {2.4910846150367036, 1.438228373065576},
            {-2.4910846150367036, 0.4794094576885254},
            {-1.3839358972426132, 0.4794094576885254},
            {-0.2767871794485226, 0.4794094576885254},
            {0.8303615383455679, 0.4794094576885254},
            {1.9375102561396584, 0.4794094576885254},
            {3.044658973933749, 0.4794094576885254},
            {-3.044658973933749, -0.4794094576885254},
            {-1.9375102561396584, -0.4794094576885254},
            {-0.8303615383455679, -0.4794094576885254},
            {0.2767871794485226, -0.4794094576885254},
            {1.3839358972426132, -0.4794094576885254},
            {2.4910846150367036, -0.4794094576885254},
            {3.044658973933749, -0.4794094576885254},
            {-2.214297435588181, -0.9588189153770508},
            {-1.3839358972426132, -0.7990157628142089},
            {-0.8303615383455679, -1.1186220679398926},
            {-2.4910846150367036, -1.438228373065576},
            {-1.3839358972426132, -1.438228373065576},
            {-0.2767871794485226, -1.438228373065576},
            {0.8303615383455679, -1.438228373065576},
            {1.9375102561396584, -1.438228373065576},
        };
        /// <summary>
        /// Returns geographic rings in radians for the region in parm[15], taking sph[0] as a;
        /// every geodesic call passes 0.0 as its second spheroid argument. Region 0 gives 13 thin
        /// closed bands, one around each edge in tr, built by offsetting points perpendicular to
        /// the densified geodesic. Any other region gives one closed ring along its triangle edges,
        /// or four edges for 117. Where a region straddles ±π, longitudes are shifted by 2π so the
        /// ring stays contiguous.
        /// </summary>
        static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizon = null;
            double a = sph[0];
            double pi = Math.PI;
            double twopi = Math.PI + Math.PI;
            // Cap step of π/12: 13 azimuths 15° apart span exactly π, a half circle from the edge
            // azimuth +90° round to +270°.
            double az_space = pi / 12.0;
            double azimuth, start_az, offset, option;
            // PeDouble holders carry in/out values for the geodesic calls; geodesic_coordinate
            // writes its result into lon and lat, which are then copied back to temp.
            PeDouble az = new PeDouble();
            PeDouble lon = new PeDouble();
            PeDouble lat = new PeDouble();

            // Receives one densified edge of num_samples = 260 points; index 0 is the edge's start
            // vertex and index 259 its end, which the end cap below is centred on.
            double[,] ti = new double[270, 2];

            // Scratch ring for one region-0 band; a capped band uses indices 0..542 (543 points),
            // within the 560 rows.
            double[,] temp = new double[560, 2];
            int i, j, k, m, n;
            int back, last;
            int kind, inclusive;
            int size;
            int replicate;
            int region;
            int num_samples = 260;
            // A cap has num_micros + 1 = 13 points.
            int num_micros = 12;
            // 14 geographic vertices as (longitude, latitude) in radians; all longitudes lie
            // within ±π and all latitudes within about ±1.1292. The edge table tr and the region
            // switch below address them by row. horizonGCSraster repeats these rows and adds more,
            // so both copies must stay in step.
            double[,] vertex = {
                {2.408163135023824, 0.07906611869194431},
                {-0.09154933611831, 0.04015796681551356},
                {0.6374205915920295, -0.8744658343327059},
                {1.015043447221943, 0.1823405689792388},
                {0.1838913627782051, 1.129228026040331},
                {-1.17168013348672, 0.413955888742599},
                {-1.007054978400728, -0.6824237375297829},
                {-2.957701290811588, -1.129228026040331},
                {1.969912520103073, -0.4139558887425988},
                {2.134537675189065, 0.6824237375297829},
                {-2.504172061997763, 0.8744658343327061},
                {-2.126549206367851, -0.1823405689792385},
                {3.050043317471483, -0.04015796681551367},
                {2.363005911721598, -0.8754529085432856},
            };
            // Vertex pairs (start, end) of the 13 edges drawn for region 0. Edges 0–5 (j < 6) get
            // a round cap at both ends; edges 6–12 get a start cap and end in a point at their
            // second vertex.
            int[,] tr = {
                {1,2},
                {1,5},
                {2,13},
                {12,0},
                {7,12},
                {7,13},
                {1,6},
                {2,3},
                {2,8},
                {5,4},
                {7,11},
                {0,9},
                {12,10},
            };

            // The region number is parm[15] + 0.001 truncated to int, so a stored 6.9999 still
            // reads as 7 while 7.5 also reads as 7.
            option = parm[15];
            region = (int)(option + 0.001);

            // Clamp: negatives, and values above 20 other than the four three-digit regions, fall
            // back to region 0.
            if (region < 0)
                region = 0;
            else if (region > 20 && region != 106 && region != 206 && region != 117 && region != 217)
                region = 0;

            if (region == 0)
            {
                kind = 1;
                inclusive = 0;
                replicate = 0;
                // One band per edge of tr; nump is set to 13 on each so every element records the
                // array length.
                horizon = new PeHorizon[13];

                if (horizon != null)
                {
                    // Band half-width scaled with the radius: a = 6378137 gives exactly 50, a = 1
                    // gives about 7.84e-6, in the length unit of a.
                    offset = a / 6378137.0 * 50.0;

                    for (j = 0; j < 13; j++)
                    {
                        m = tr[j, 0];
                        n = tr[j, 1];

                        // Densifies edge m→n into ti; ti[0] is vertex m and ti[259] vertex n.
                        PeLineType.geodesic_densify_segment(a, 0.0,
                            vertex[m, 0], vertex[m, 1],
                            vertex[n, 0], vertex[n, 1],
                            ti, 0.0, num_samples);
                        az.val = 0.0;
                        // Azimuth from m toward n, used to orient the start cap.
                        PeLineType.geodesic_distance(a, 0.0,
                            vertex[m, 0], vertex[m, 1],
                            vertex[n, 0], vertex[n, 1],
                            null, az, null);
                        azimuth = az.val;

                        /* ******** cap around the start vertex ******* */
                        start_az = PeMath.delta(azimuth + pi * .5);
                        // Start cap: 13 points at distance offset from ti[0], beginning at
                        // azimuth+π/2 and turning π/12 each step. Index 0 therefore sits on the
                        // +90° side and index 12 on the −90° side, where the first band side
                        // continues. Only the starting azimuth goes through PeMath.delta; later
                        // increments are added to that result.
                        for (k = 0; k <= num_micros; k++)
                        {
                            lon.val = temp[k, 0];
                            lat.val = temp[k, 1];
                            PeLineType.geodesic_coordinate(a, 0.0, ti[0, 0], ti[0, 1],
                                offset, start_az, lon, lat);
                            temp[k, 0] = lon.val;
                            temp[k, 1] = lat.val;

                            start_az += az_space;
                        }

                        // The band sides use interior samples 1..258; the two endpoints are
                        // covered by the caps or the pointed end.
                        last = num_samples - 2;
                        // back is the write index of the opposite side, counted down so that side
                        // is stored in reverse: j < 6 gives 259·2 + 24 − 1 = 541, otherwise 518 +
                        // 12 − 1 = 529. After the 258 steps below, k has risen from 13 to 271 and
                        // back has fallen to 283 or 271.
                        if (j < 6)
                            back = (num_samples - 1) * 2 + num_micros * 2 - 1;
                        else
                            back = (num_samples - 1) * 2 + num_micros - 1;

                        /* ******** both sides of the segment ******* */
                        for (i = 1; i <= last; i++, k++, back--)
                        {
                            // The azimuth to the end vertex is recomputed at every sample so each
                            // offset stays perpendicular to the geodesic at that point, not to the
                            // initial direction.
                            PeLineType.geodesic_distance(a, 0.0,
                                ti[i, 0], ti[i, 1],
                                vertex[n, 0], vertex[n, 1],
                                null, az, null);
                            azimuth = az.val;

                            // The −π/2 side is written forward at k, continuing from the start
                            // cap's last point.
                            lon.val = temp[k, 0];
                            lat.val = temp[k, 1];
                            PeLineType.geodesic_coordinate(a, 0.0, ti[i, 0], ti[i, 1],
                                offset, PeMath.delta(azimuth - pi * .5),
                                lon, lat);
                            temp[k, 0] = lon.val;
                            temp[k, 1] = lat.val;

                            // The +π/2 side is written at back, descending, so reading temp in
                            // index order walks around the band without crossing itself.
                            lon.val = temp[back, 0];
                            lat.val = temp[back, 1];
                            PeLineType.geodesic_coordinate(a, 0.0, ti[i, 0], ti[i, 1],
                                offset, PeMath.delta(azimuth + pi * .5),
                                lon, lat);
                            temp[back, 0] = lon.val;
                            temp[back, 1] = lat.val;
                        }

                        // Round end cap about ti[259], oriented on the reverse azimuth n→m.
                        // Starting 90° off that reverse direction puts its first point on the side
                        // the forward side ended on. It fills k = 271..283, exactly the gap left
                        // before back's last value of 283.
                        if (j < 6)
                        {
                            /* ******** cap around the end vertex ******* */
                            PeLineType.geodesic_distance(a, 0.0,
                                vertex[n, 0], vertex[n, 1],
                                vertex[m, 0], vertex[m, 1],
                                null, az, null);
                            azimuth = az.val;
                            start_az = PeMath.delta(azimuth + pi * .5);
                            // last becomes 259, the end vertex sample.
                            last++;

                            for (; k <= back; k++)
                            {
                                lon.val = temp[k, 0];
                                lat.val = temp[k, 1];
                                PeLineType.geodesic_coordinate(a, 0.0, ti[last, 0], ti[last, 1],
                                    offset, start_az, lon, lat);
                                temp[k, 0] = lon.val;
                                temp[k, 1] = lat.val;

                                start_az += az_space;
                            }
                        }
                        else
                        {
                            // For edges 6–12 the end vertex itself is placed at index 271, between
                            // the forward side (13..270) and the reversed side (272..529), giving
                            // a pointed end.
                            temp[k, 0] = vertex[n, 0];
                            temp[k, 1] = vertex[n, 1];
                        }

                        // Closing index: 542 for capped bands, 530 otherwise. Copying point 0
                        // there closes the ring at 543 or 531 points.
                        if (j < 6)
                            k = (num_samples - 1) * 2 + num_micros * 2;
                        else
                            k = (num_samples - 1) * 2 + num_micros;

                        temp[k, 0] = temp[0, 0];
                        temp[k, 1] = temp[0, 1];

                        // size counts the closing point.
                        size = k + 1;
                        horizon[j] = (PeHorizon)new PeHorizon();

                        horizon[j].nump = 13;
                        horizon[j].kind = kind;
                        horizon[j].inclusive = inclusive;
                        horizon[j].replicate = replicate;
                        horizon[j].size = size;
                        horizon[j].coord = new double[horizon[j].size, 2];

                        if (horizon[j].coord != null)
                        {
                            for (i = 0; i < size; i++)
                            {
                                // Bands 4, 5, 10 and 12 get negative longitudes raised by 2π so
                                // they do not split at ±π; for example −3.0 becomes about 3.283.
                                if (j == 4 || j == 5 || j == 10 || j == 12)
                                {
                                    if (temp[i, 0] < 0.0)
                                        temp[i, 0] += twopi;
                                }

                                horizon[j].coord[i, 0] = temp[i, 0];
                                horizon[j].coord[i, 1] = temp[i, 1];
                            }
                        }
                        else
                        {
                            // If no coordinate array was obtained, the bands built so far lose
                            // their coordinates and null is returned.
                            for (i = j - 1; i >= 0; i--)
                                horizon[i].coord = null;
                            horizon = null;
                            return horizon;
                        }
                    }
                }

                // Replicate flags are set per band after every band exists, replacing the 0
                // written in the loop. They are the values from {1, 2, 3} that the sign scans
                // elsewhere in this class assign.
                horizon[0].replicate = 3;
                horizon[1].replicate = 1;
                horizon[2].replicate = 2;
                horizon[3].replicate = 2;
                horizon[4].replicate = 2;
                horizon[5].replicate = 2;
                horizon[6].replicate = 1;
                horizon[7].replicate = 2;
                horizon[8].replicate = 2;
                horizon[9].replicate = 3;
                horizon[10].replicate = 2;
                horizon[11].replicate = 2;
                horizon[12].replicate = 2;
            }
            else
            {
                // Three vertex rows of the region's triangle, traced
                // verts[0]→verts[1]→verts[2]→verts[0].
                int[] verts = new int[3];
                // Longitude handling chosen per region. 0 decides replicate from a sign scan, 1
                // lifts the ring to non-negative longitudes, −1 lowers it to non-positive, and 2
                // and −2 build rings that run along latitude +π/2 or −π/2. 4 builds a four-edge
                // ring.
                int code;
                // In the code 2 and −2 branches m0 is a sample index into ti; for region 117 it is
                // a fourth vertex row. m1 marks the end of the original ring before the shifted
                // copy is appended.
                int m0 = 0, m1 = 0;
                double m0_avg_lon = 0;

                code = 0;

                // Regions 6, 16, 18 and 106 get code 1; 19 and 20 get −1; 10 gets 2; 15 gets −2;
                // 117 gets 4; the others keep code 0. Every region the clamp lets through has a
                // case here.
                switch (region)
                {
                    case 1:
                        verts[0] = 1;
                        verts[1] = 3;
                        verts[2] = 2;
                        break;
                    case 2:
                        verts[0] = 1;
                        verts[1] = 4;
                        verts[2] = 3;
                        break;
                    case 3:
                        verts[0] = 1;
                        verts[1] = 5;
                        verts[2] = 4;
                        break;
                    case 4:
                        verts[0] = 1;
                        verts[1] = 6;
                        verts[2] = 5;
                        break;
                    case 5:
                        verts[0] = 1;
                        verts[1] = 2;
                        verts[2] = 6;
                        break;
                    case 7:
                        verts[0] = 2;
                        verts[1] = 3;
                        verts[2] = 8;
                        break;
                    case 8:
                        verts[0] = 3;
                        verts[1] = 9;
                        verts[2] = 8;
                        break;
                    case 9:
                        verts[0] = 3;
                        verts[1] = 4;
                        verts[2] = 9;
                        break;
                    case 11:
                        verts[0] = 4;
                        verts[1] = 5;
                        verts[2] = 10;
                        break;
                    case 12:
                        verts[0] = 5;
                        verts[1] = 11;
                        verts[2] = 10;
                        break;
                    case 13:
                        verts[0] = 5;
                        verts[1] = 6;
                        verts[2] = 11;
                        break;
                    case 14:
                        verts[0] = 6;
                        verts[1] = 7;
                        verts[2] = 11;
                        break;
                    case 17:
                        verts[0] = 8;
                        verts[1] = 9;
                        verts[2] = 12;
                        break;
                    case 206:
                        verts[0] = 2;
                        verts[1] = 8;
                        verts[2] = 13;
                        break;
                    case 217:
                        verts[0] = 0;
                        verts[1] = 9;
                        verts[2] = 12;
                        break;
                    case 6:
                        verts[0] = 2;
                        verts[1] = 8;
                        verts[2] = 7;
                        code = 1;
                        break;
                    case 16:
                        verts[0] = 7;
                        verts[1] = 8;
                        verts[2] = 12;
                        code = 1;
                        break;
                    case 18:
                        verts[0] = 9;
                        verts[1] = 10;
                        verts[2] = 12;
                        code = 1;
                        break;
                    case 106:
                        verts[0] = 2;
                        verts[1] = 13;
                        verts[2] = 7;
                        code = 1;
                        break;
                    case 19:
                        verts[0] = 10;
                        verts[1] = 11;
                        verts[2] = 12;
                        code = -1;
                        break;
                    case 20:
                        verts[0] = 7;
                        verts[1] = 12;
                        verts[2] = 11;
                        code = -1;
                        break;
                    case 10:
                        verts[0] = 4;
                        verts[1] = 10;
                        verts[2] = 9;
                        code = 2;
                        break;
                    case 15:
                        verts[0] = 6;
                        verts[1] = 2;
                        verts[2] = 7;
                        code = -2;
                        break;
                    case 117:
                        verts[0] = 12;
                        verts[1] = 8;
                        verts[2] = 9;
                        // For 117, m0 names vertex row 0, the fourth corner, used as the endpoint
                        // of the third edge and the start of the fourth.
                        m0 = 0;
                        code = 4;
                        break;
                }

                // Covers codes −1, 0 and 1, which all build the plain triangle ring.
                if (PeMacros.PE_ABS(code) < 2)
                {
                    // 260·3 − 2 = 778 points: 260 from the first edge, then 259 from each of the
                    // next two, since each skips a start sample equal to the previous end.
                    size = num_samples * 3 - 2;
                    horizon = new PeHorizon[1];

                    if (horizon != null)
                    {
                        horizon[0] = (PeHorizon)(new PeHorizon());

                        horizon[0].nump = 1;
                        horizon[0].kind = 1;
                        horizon[0].inclusive = 1;
                        horizon[0].replicate = 0;
                        horizon[0].size = size;
                        horizon[0].coord = new double[horizon[0].size, 2];

                        if (horizon[0].coord != null)
                        {
                            m = verts[0];
                            n = verts[1];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            i = 0;
                            for (j = 0; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[1];
                            n = verts[2];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            // Starting at j = 1 skips the sample that repeats the previous edge's
                            // last point.
                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[2];
                            n = verts[0];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }
                            // i has reached 778; stepping back to 777 and copying point 0 there
                            // makes the closing point equal the first exactly rather than relying
                            // on the densified endpoint.
                            i--;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = horizon[0].coord[0, 1];

                            // Code 1 lifts negative longitudes by 2π (−3.1 becomes about 3.183),
                            // so the whole ring lies on the positive side and gets replicate 2.
                            if (code == 1)
                            {
                                for (j = 0; j < size; j++)
                                {
                                    if (horizon[0].coord[j, 0] < 0.0)
                                        horizon[0].coord[j, 0] += twopi;
                                }

                                horizon[0].replicate = 2;
                            }
                            else if (code == -1)
                            {
                                for (j = 0; j < size; j++)
                                {
                                    if (horizon[0].coord[j, 0] > 0.0)
                                        horizon[0].coord[j, 0] -= twopi;
                                }

                                horizon[0].replicate = 1;
                            }
                            else
                            {
                                // The sign scan stops once both signs have appeared; a longitude
                                // of exactly 0 counts as neither. Both signs give 3, only
                                // positives 2, otherwise 1, including a ring whose longitudes are
                                // all 0.
                                bool above, below;

                                above = below = false;

                                for (j = 0; j < size; j++)
                                {
                                    if (above && below)
                                        break;

                                    if (horizon[0].coord[j, 0] > 0.0)
                                        above = true;
                                    else if (horizon[0].coord[j, 0] < 0.0)
                                        below = true;
                                }

                                if ((above && below) != false)
                                    horizon[0].replicate = 3;
                                else if (above)
                                {
                                    horizon[0].replicate = 2;
                                }
                                else
                                {
                                    horizon[0].replicate = 1;
                                }
                            }
                        }
                    }
                }
                else if (code == 2)
                {
                    // (778)·2 + 10 = 1566 rows are allocated. size is reset at the end to the
                    // number actually written, so coord may be longer than size.
                    size = (num_samples * 3 - 2) * 2 + 10;
                    horizon = new PeHorizon[1];

                    if (horizon != null)
                    {
                        horizon[0] = (PeHorizon)new PeHorizon();

                        horizon[0].nump = 1;
                        horizon[0].kind = 1;
                        horizon[0].inclusive = 1;
                        horizon[0].replicate = 0;
                        horizon[0].size = size;
                        horizon[0].coord = new double[horizon[0].size, 2];

                        if (horizon[0].coord != null)
                        {
                            m = verts[0];
                            n = verts[1];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            // m0 becomes the index just before the first negative longitude on
                            // edge verts[0]→verts[1], the last sample before the edge passes from
                            // positive to negative longitude. If no sample is negative, m0 keeps
                            // its initial 0.
                            for (j = 0; j < num_samples; j++)
                            {
                                if (ti[j, 0] < 0.0)
                                {
                                    m0 = j - 1;
                                    break;
                                }
                            }

                            i = 0;
                            // Threshold for the first two edges: longitudes below it get +2π so
                            // points past the crossing continue above π. With a threshold of 3.0,
                            // a sample at −3.1 becomes about 3.183.
                            m0_avg_lon = ti[m0, 0];
                            horizon[0].coord[i, 0] = ti[m0, 0] + twopi;
                            horizon[0].coord[i, 1] = ti[m0, 1];
                            for (j = m0 + 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                if (horizon[0].coord[i, 0] < m0_avg_lon)
                                    horizon[0].coord[i, 0] += twopi;
                                i++;
                            }

                            m = verts[1];
                            n = verts[2];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            // The second edge goes through the same +2π adjustment against the
                            // same threshold.
                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                if (horizon[0].coord[i, 0] < m0_avg_lon)
                                    horizon[0].coord[i, 0] += twopi;
                                i++;
                            }

                            m = verts[2];
                            n = verts[0];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            // The third edge is copied as densified, without adjustment.
                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[0];
                            n = verts[1];

                            // The first edge is densified again so its samples 1..m0−1, which the
                            // first pass skipped, can be appended.
                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < m0; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            // m1 is the last index of the ring built so far.
                            m1 = i - 1;

                            // Appends points 0..m1 again, shifted west by 2π, so the outline
                            // repeats on the other side of the ±π line.
                            for (j = 0; j <= m1; j++)
                            {
                                horizon[0].coord[i, 0] = horizon[0].coord[j, 0] - twopi;
                                horizon[0].coord[i, 1] = horizon[0].coord[j, 1];
                                i++;
                            }

                            horizon[0].coord[i, 0] = horizon[0].coord[m1 + 1, 0] - twopi;
                            horizon[0].coord[i, 1] = horizon[0].coord[m1 + 1, 1];

                            i++;

                            // Climbs to latitude π/2 at the last longitude, runs along π/2 back to
                            // point 0's longitude, then returns to point 0. The ring therefore
                            // closes along the pole's latitude instead of crossing itself.
                            horizon[0].coord[i, 0] = horizon[0].coord[i - 1, 0];
                            horizon[0].coord[i, 1] = pi * .5;

                            i++;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = pi * .5;
                            i++;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
                            i++;

                            // The true point count is stored in horizon[0].size; rows past it are
                            // left unset.
                            size = i;

                            horizon[0].size = size;
                        }
                    }
                }
                else if (code == -2)
                {
                    // Mirror of the code 2 case for region 15. The search is for the first
                    // positive longitude, longitudes above the threshold drop by 2π, the copy
                    // shifts east by 2π and the ring closes along latitude −π/2.
                    size = (num_samples * 3 - 2) * 2 + 10;
                    horizon = new PeHorizon[1];

                    if (horizon != null)
                    {
                        horizon[0] = (PeHorizon)new PeHorizon();

                        horizon[0].nump = 1;
                        horizon[0].kind = 1;
                        horizon[0].inclusive = 1;
                        horizon[0].replicate = 0;
                        horizon[0].size = size;
                        horizon[0].coord = new double[horizon[0].size, 2];

                        if (horizon[0].coord != null)
                        {
                            m = verts[0];
                            n = verts[1];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 0; j < num_samples; j++)
                            {
                                if (ti[j, 0] > 0.0)
                                {
                                    m0 = j - 1;
                                    break;
                                }
                            }

                            i = 0;
                            m0_avg_lon = ti[m0, 0];
                            horizon[0].coord[i, 0] = ti[m0, 0] - twopi;
                            horizon[0].coord[i, 1] = ti[m0, 1];
                            for (j = m0 + 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                if (horizon[0].coord[i, 0] > m0_avg_lon)
                                    horizon[0].coord[i, 0] -= twopi;
                                i++;
                            }

                            m = verts[1];
                            n = verts[2];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                if (horizon[0].coord[i, 0] > m0_avg_lon)
                                    horizon[0].coord[i, 0] -= twopi;
                                i++;
                            }

                            m = verts[2];
                            n = verts[0];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[0];
                            n = verts[1];

                            PeLineType.geodesic_densify_segment(
                                a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < m0; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m1 = i - 1;

                            for (j = 0; j <= m1; j++)
                            {
                                horizon[0].coord[i, 0] = horizon[0].coord[j, 0] + twopi;
                                horizon[0].coord[i, 1] = horizon[0].coord[j, 1];
                                i++;
                            }

                            horizon[0].coord[i, 0] = horizon[0].coord[m1 + 1, 0] + twopi;
                            horizon[0].coord[i, 1] = horizon[0].coord[m1 + 1, 1];

                            i++;

                            horizon[0].coord[i, 0] = horizon[0].coord[i - 1, 0];
                            horizon[0].coord[i, 1] = -pi * .5;

                            i++;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = -pi * .5;
                            i++;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
                            i++;

                            size = i;
                            horizon[0].size = size;
                        }
                    }
                }
                else if (code == 4)
                {
                    // Four edges: 260 + 259·3 = 1037 points.
                    size = num_samples * 4 - 3;
                    horizon = new PeHorizon[1];

                    if (horizon != null)
                    {
                        horizon[0] = (PeHorizon)(new PeHorizon());

                        horizon[0].nump = 1;
                        horizon[0].kind = 1;
                        horizon[0].inclusive = 1;
                        // Replicate 2 is fixed here rather than taken from a sign scan.
                        horizon[0].replicate = 2;
                        horizon[0].size = size;
                        horizon[0].coord = new double[horizon[0].size, 2];

                        if (horizon[0].coord != null)
                        {
                            m = verts[0];
                            n = verts[1];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            i = 0;
                            for (j = 0; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[1];
                            n = verts[2];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = verts[2];
                            // The third edge ends at vertex row m0 = 0, which the fourth edge then
                            // leaves toward verts[0].
                            n = m0;

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }

                            m = m0;
                            n = verts[0];

                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[m, 0], vertex[m, 1],
                                vertex[n, 0], vertex[n, 1],
                                ti, 0.0, num_samples);

                            for (j = 1; j < num_samples; j++)
                            {
                                horizon[0].coord[i, 0] = ti[j, 0];
                                horizon[0].coord[i, 1] = ti[j, 1];
                                i++;
                            }
                            // Steps back to index 1036 and overwrites it with point 0 so the ring
                            // closes exactly.
                            i--;

                            horizon[0].coord[i, 0] = horizon[0].coord[0, 0];
                            horizon[0].coord[i, 1] = horizon[0].coord[0, 1];
                        }
                    }
                }
            }

            return horizon;
        }

        /// <summary>
        /// Returns one planar ring whose coordinates are pvertex rows times sph[0], with no false
        /// easting or northing added. Region 0 gives the 27-point outline, 117 a 5-point
        /// quadrilateral, and every other region a 4-point closed triangle.
        /// </summary>
        static internal PeHorizon[] horizonPCS(double[] sph, double[] parm)
        {
            PeHorizon[] horizon = null;
            double a = sph[0];

            // pvertex rows in outline order. It starts and ends at row 1, so its 27 entries close
            // a ring of 26 distinct corners.
            int[] region_pcs1 = {
                1,  2,  3,  8,  9,  4, 10,  5, 11, 18,
                17, 16, 26, 25, 15, 24, 21, 14, 20, 23,
                22, 19, 12, 13,  6,  7,  1
            };

            int i, j, l;
            // Five slots hold the 117 ring; the triangles use the first four, repeating their
            // first row last.
            int[] ordered_vertlist = new int[5];

            // Same truncation and clamp of parm[15] as in horizonGCS.
            l = (int)(parm[15] + 0.001);

            if (l < 0)
                l = 0;
            else if (l > 20 && l != 106 && l != 206 && l != 117 && l != 217)
                l = 0;

            horizon = new PeHorizon[1];

            if (horizon != null)
            {
                horizon[0] = (PeHorizon)new PeHorizon();

                horizon[0].nump = 1;
                horizon[0].kind = 1;
                horizon[0].inclusive = 1;
                horizon[0].replicate = 0;

                // Region 0 and 117 get their own ring lengths; all other regions share the 4-point
                // triangle path.
                switch (l)
                {
                    case 0: /* global outline of entire world */
                        {
                            horizon[0].size = 27;
                            horizon[0].coord = new double[horizon[0].size, 2];

                            if (horizon[0].coord != null)
                            {
                                for (i = 0; i < 27; i++)
                                {
                                    j = region_pcs1[i];
                                    // Each row is multiplied by a; with a = 1 the ring is in
                                    // pvertex units.
                                    horizon[0].coord[i, 0] = pvertex[j, 0] * a;
                                    horizon[0].coord[i, 1] = pvertex[j, 1] * a;
                                }
                            }
                            else
                            {
                                horizon = null;
                            }
                            break;
                        }

                    case 117:
                        {
                            horizon[0].size = 5;
                            horizon[0].coord = new double[horizon[0].size, 2];

                            if (horizon[0].coord != null)
                            {

                                ordered_vertlist[0] = 13;
                                ordered_vertlist[1] = 14;
                                ordered_vertlist[2] = 20;
                                ordered_vertlist[3] = 23;
                                ordered_vertlist[4] = 13;

                                for (i = 0; i < 5; i++)
                                {
                                    j = ordered_vertlist[i];
                                    horizon[0].coord[i, 0] = pvertex[j, 0] * a;
                                    horizon[0].coord[i, 1] = pvertex[j, 1] * a;
                                }
                            }
                            else
                            {
                                horizon = null;
                            }
                            break;
                        }

                    default:
                        {
                            horizon[0].size = 4;
                            horizon[0].coord = new double[horizon[0].size, 2];

                            if (horizon[0].coord != null)
                            {
                                switch (l)
                                {
                                    case 1:
                                        ordered_vertlist[0] = 1;
                                        ordered_vertlist[1] = 2;
                                        ordered_vertlist[2] = 7;
                                        ordered_vertlist[3] = 1;
                                        break;
                                    case 2:
                                        ordered_vertlist[0] = 2;
                                        ordered_vertlist[1] = 8;
                                        ordered_vertlist[2] = 7;
                                        ordered_vertlist[3] = 2;
                                        break;
                                    case 3:
                                        ordered_vertlist[0] = 2;
                                        ordered_vertlist[1] = 3;
                                        ordered_vertlist[2] = 8;
                                        ordered_vertlist[3] = 2;
                                        break;
                                    case 4:
                                        ordered_vertlist[0] = 4;
                                        ordered_vertlist[1] = 10;
                                        ordered_vertlist[2] = 9;
                                        ordered_vertlist[3] = 4;
                                        break;
                                    case 5:
                                        ordered_vertlist[0] = 5;
                                        ordered_vertlist[1] = 11;
                                        ordered_vertlist[2] = 10;
                                        ordered_vertlist[3] = 5;
                                        break;
                                    case 6:
                                        ordered_vertlist[0] = 6;
                                        ordered_vertlist[1] = 13;
                                        ordered_vertlist[2] = 12;
                                        ordered_vertlist[3] = 6;
                                        break;
                                    case 7:
                                        ordered_vertlist[0] = 6;
                                        ordered_vertlist[1] = 7;
                                        ordered_vertlist[2] = 13;
                                        ordered_vertlist[3] = 6;
                                        break;
                                    case 8:
                                        ordered_vertlist[0] = 7;
                                        ordered_vertlist[1] = 14;
                                        ordered_vertlist[2] = 13;
                                        ordered_vertlist[3] = 7;
                                        break;
                                    case 9:
                                        ordered_vertlist[0] = 7;
                                        ordered_vertlist[1] = 8;
                                        ordered_vertlist[2] = 14;
                                        ordered_vertlist[3] = 7;
                                        break;
                                    case 10:
                                        ordered_vertlist[0] = 8;
                                        ordered_vertlist[1] = 15;
                                        ordered_vertlist[2] = 14;
                                        ordered_vertlist[3] = 8;
                                        break;
                                    case 11:
                                        ordered_vertlist[0] = 8;
                                        ordered_vertlist[1] = 9;
                                        ordered_vertlist[2] = 15;
                                        ordered_vertlist[3] = 8;
                                        break;
                                    case 12:
                                        ordered_vertlist[0] = 9;
                                        ordered_vertlist[1] = 16;
                                        ordered_vertlist[2] = 15;
                                        ordered_vertlist[3] = 9;
                                        break;
                                    case 13:
                                        ordered_vertlist[0] = 9;
                                        ordered_vertlist[1] = 10;
                                        ordered_vertlist[2] = 16;
                                        ordered_vertlist[3] = 9;
                                        break;
                                    case 14:
                                        ordered_vertlist[0] = 10;
                                        ordered_vertlist[1] = 17;
                                        ordered_vertlist[2] = 16;
                                        ordered_vertlist[3] = 10;
                                        break;
                                    case 15:
                                        ordered_vertlist[0] = 10;
                                        ordered_vertlist[1] = 11;
                                        ordered_vertlist[2] = 17;
                                        ordered_vertlist[3] = 10;
                                        break;
                                    case 16:
                                        ordered_vertlist[0] = 13;
                                        ordered_vertlist[1] = 23;
                                        ordered_vertlist[2] = 22;
                                        ordered_vertlist[3] = 13;
                                        break;
                                    case 17:
                                        ordered_vertlist[0] = 13;
                                        ordered_vertlist[1] = 14;
                                        ordered_vertlist[2] = 23;
                                        ordered_vertlist[3] = 13;
                                        break;
                                    case 18:
                                        ordered_vertlist[0] = 14;
                                        ordered_vertlist[1] = 15;
                                        ordered_vertlist[2] = 24;
                                        ordered_vertlist[3] = 14;
                                        break;
                                    case 19:
                                        ordered_vertlist[0] = 15;
                                        ordered_vertlist[1] = 16;
                                        ordered_vertlist[2] = 25;
                                        ordered_vertlist[3] = 15;
                                        break;
                                    case 20:
                                        ordered_vertlist[0] = 16;
                                        ordered_vertlist[1] = 26;
                                        ordered_vertlist[2] = 25;
                                        ordered_vertlist[3] = 16;
                                        break;
                                    case 106:
                                        ordered_vertlist[0] = 11;
                                        ordered_vertlist[1] = 18;
                                        ordered_vertlist[2] = 17;
                                        ordered_vertlist[3] = 11;
                                        break;
                                    case 206:
                                        ordered_vertlist[0] = 12;
                                        ordered_vertlist[1] = 13;
                                        ordered_vertlist[2] = 19;
                                        ordered_vertlist[3] = 12;
                                        break;
                                    case 217:
                                        ordered_vertlist[0] = 14;
                                        ordered_vertlist[1] = 24;
                                        ordered_vertlist[2] = 21;
                                        ordered_vertlist[3] = 14;
                                        break;
                                }

                                // Each case lists a triangle and repeats its first row, so 4
                                // points close it. Region 1, for example, uses rows 1, 2, 7, 1,
                                // which with a = 1 gives (−1.9375, 1.4382), (−0.8304, 1.4382),
                                // (−1.3839, 0.4794) and back.
                                for (i = 0; i < 4; i++)
                                {
                                    j = ordered_vertlist[i];
                                    horizon[0].coord[i, 0] = pvertex[j, 0] * a;
                                    horizon[0].coord[i, 1] = pvertex[j, 1] * a;
                                }
                            }
                            else
                            {
                                horizon = null;
                            }
                            break;
                        }
                }
            }

            return horizon;
        }

        /// <summary>
        /// Builds geographic rings for raster use. Unlike horizonGCS it densifies each edge
        /// according to its own length, about four points per degree. Regions crossing ±π are split
        /// into two rings, one on each side, using extra vertices on the π meridian and at the
        /// poles. Region 0 returns all 29 rings of the 22 listed regions; a single region returns
        /// one or two. Afterwards each ring's replicate flag is set from the signs of its
        /// longitudes.
        /// </summary>
        static internal PeHorizon[] horizonGCSraster(double[] sph, double[] parm)
        {
            PeHorizon[] horizon = null;
            double a = sph[0];
            // Factor from radians to degrees for the point count: dist / a is the arc in radians.
            double degrees = 180.0 / Math.PI;
            double cm_value;
            // Holds one densified segment, so seg may not exceed 300; by the four-per-degree rule
            // that is an arc just under 74.9 degrees.
            double[,] temp = new double[300, 2];
            // Holds one ring before it is copied into its PeHorizon, at most 900 points.
            double[,] densecoords = new double[900, 2];
            // dist carries from one segment to the next as the value placed in seg_dist before
            // each geodesic_distance call.
            double dist = 0.0;
            int i = 0, j = 0, l = 0, m = 0, n = 0;
            int hzn = 0, p = 0, q = 0;
            int seg_form = 0, vert = 0, numseg = 0;
            int loop_start = 0, loop_end = 0, c = 0;
            int option, regnum;
            // Class codes that choose the table: 0 reads simple_code, 1 transverse_code and 2
            // other_code.
            int region_cp_class = 0;
            int simple_class = 0;
            int transverse_class = 1;
            int other_class = 2;
            int seg, hz_loops, hznx, size;
            bool nopass, above, below;
            int start = 0;
            // For region 0 this buffer is replaced by a reference to region_pcs1; otherwise only
            // slot 0 is used.
            int[] vertlist = new int[100];
            PeDouble seg_dist;
            // Rows 0–13 repeat horizonGCS's vertices. Rows 14–19 lie on longitude π at various
            // latitudes, and rows 20 and 21 are at latitudes +π/2 and −π/2. The pinning tests
            // below treat an index above 13 as a meridian row and above 19 as a pole row.
            double[,] vertex = {
                {2.408163135023824, 0.07906611869194431},
                {-0.09154933611831, 0.04015796681551356},
                {0.6374205915920295, -0.8744658343327059},
                {1.015043447221943, 0.1823405689792388},
                {0.1838913627782051, 1.129228026040331},
                {-1.17168013348672, 0.413955888742599},
                {-1.007054978400728, -0.6824237375297829},
                {-2.957701290811588, -1.129228026040331},
                {1.969912520103073, -0.4139558887425988},
                {2.134537675189065, 0.6824237375297829},
                {-2.504172061997763, 0.8744658343327061},
                {-2.126549206367851, -0.1823405689792385},
                {3.050043317471483, -0.04015796681551367},
                {2.363005911721598, -0.8754529085432856},
                {Math.PI, -1.122184401755338},
                {Math.PI, -0.6358628385013074},
                {Math.PI, 0.9824080928728772},
                {Math.PI, 0.127571313122641},
                {Math.PI, -0.056962465614681844},
                {Math.PI, -1.282554680535921},
                {0.0, 1.5707963267948966},
                {0.0, -1.5707963267948966},
            };

            // Build order for region 0. The 15 simple regions give one ring each, the five
            // transverse regions (106, 16, 18, 19, 20) two each, and the two other-class regions
            // (10, 15) two each: 15 + 10 + 4 = 29 = hznx.
            int[] region_pcs1 = {
                1, 2, 3, 4, 5, 106, 7, 8, 9, 11, 12, 13, 14, 117, 217, 206, 16, 18, 19, 20, 10, 15
            };

            // Row layout: column 0 is the number of vertex entries that follow, including the
            // repeated first vertex, and then those entries. 99 fills unused columns and is never
            // read, since the loop reads only up to column numseg. A count of 4 means three edges;
            // row 0, for example, runs 2→1→3→2.
            int[,] simple_code = {
                {4, 2, 1, 3, 2, 99},		/* 1 */
                {4, 1, 4, 3, 1, 99},		/* 2 */
                {4, 1, 5, 4, 1, 99},		/* 3 */
                {4, 1, 6, 5, 1, 99},		/* 4 */
                {4, 1, 2, 6, 1, 99},		/* 5 */
                {4, 2, 3, 8, 2, 99},		/* 6 */
                {4, 3, 9, 8, 3, 99},		/* 7 */
                {4, 3, 4, 9, 3, 99},		/* 8 */
                {4, 4, 5, 10, 4, 99},		/* 9 */
                {4, 5, 11, 10, 5, 99},		/* 10 */
                {4, 5, 6, 11, 5, 99},		/* 11 */
                {4, 6, 7, 11, 6, 99},		/* 12 */
                {4, 2, 8, 13, 2, 99},		/* 13 */
                {5, 8, 9, 0, 12, 8},		/* 14 */
                {4, 9, 12, 0, 9, 99},		/* 15 */
                {4, 8, 9, 12, 8, 99},		/* 16 */
            };
            // Two consecutive rows per region, one ring each. An entry's absolute value is the
            // vertex row. Its sign is passed to PE_SGN with π when a longitude is pinned, so the
            // two rings of a region can take different values on the same meridian vertex.
            int[,] transverse_code = {
                {5, 14, 19, 2, 13, 14},		/* 17-18 */
                {4, -19, -14, 7, -19, 99},

                {5, 15, 14, 8, 12, 15},		/* 19-20 */
                {4, -14, -15, 7, -14, 99},

                {5, 16, 17, 12, 9, 16},		/* 21-22 */
                {4, -17, -16, 10, -17, 99},

                {4, 17, 18, 12, 17, 99},		/* 23 */
                {5, -18, -17, 10, 11, -18},
                {4, 18, 15, 12, 18, 99},
                {5, -15, -18, 11, 7, -15},

                {5, 14, 19, 2, 8, 14},		/* 24-25 */
                {4, -19, -14, 7, -19, 99}

            };

            // Same scheme with seven columns, two rows per region, with pole rows 20 and 21 in
            // use. The last row has count 6, so it traces five edges.
            int[,] other_code = {
                {5, 20, 16, 9, 4, 20, 99},			/* 26 */
                {5, 20, 4, 10, -16, -20, 99},
                {4, 21, 2, 19, 21, 99, 99},
                {6, -21, -19, 7, 6, 2, 21}
            };

            nopass = false;

            cm_value = parm[15];

            // Same truncation and clamp as the other functions.
            option = (int)(cm_value + 0.001);

            if (option < 0)
                option = 0;
            else if (option > 20 && option != 106 && option != 206 && option != 117 && option != 217)
                option = 0;

            // hznx is the number of rings returned, and hz_loops the number of regions visited to
            // produce them.
            switch (option)
            {
                case 0: /* global outline of entire world */
                    {
                        hznx = 29;
                        hz_loops = 22;
                        vertlist = region_pcs1;
                        break;
                    }

                case 6:
                case 10:
                case 15:
                case 16:
                case 18:
                case 19:
                case 20:
                case 106:
                    {
                        hznx = 2;
                        hz_loops = 1;
                        // i is still 0 here, so the region goes in vertlist[0].
                        vertlist[i] = option;
                        break;
                    }

                default:
                    {
                        hznx = 1;
                        hz_loops = 1;
                        vertlist[i] = option;
                        break;
                    }
            }

            // All hznx horizons are allocated before any is filled; hzn then advances once per
            // finished ring.
            horizon = new PeHorizon[hznx];

            if (horizon == null)
                return horizon;

            for (i = 0; i < hznx; i++)
                horizon[i] = (PeHorizon)(new PeHorizon());

            hzn = 0;
            for (m = 0; m < hz_loops; m++)
            {
                regnum = vertlist[m];
                // Maps the region to its class and first table row c; transverse and other regions
                // use rows c and c+1.
                switch (regnum)
                {
                    case 1:
                        region_cp_class = simple_class;
                        c = 0;
                        break;
                    case 2:
                        region_cp_class = simple_class;
                        c = 1;
                        break;
                    case 3:
                        region_cp_class = simple_class;
                        c = 2;
                        break;
                    case 4:
                        region_cp_class = simple_class;
                        c = 3;
                        break;
                    case 5:
                        region_cp_class = simple_class;
                        c = 4;
                        break;
                    case 7:
                        region_cp_class = simple_class;
                        c = 5;
                        break;
                    case 8:
                        region_cp_class = simple_class;
                        c = 6;
                        break;
                    case 9:
                        region_cp_class = simple_class;
                        c = 7;
                        break;
                    case 11:
                        region_cp_class = simple_class;
                        c = 8;
                        break;
                    case 12:
                        region_cp_class = simple_class;
                        c = 9;
                        break;
                    case 13:
                        region_cp_class = simple_class;
                        c = 10;
                        break;
                    case 14:
                        region_cp_class = simple_class;
                        c = 11;
                        break;
                    case 206:
                        region_cp_class = simple_class;
                        c = 12;
                        break;
                    case 117:
                        region_cp_class = simple_class;
                        c = 13;
                        break;
                    case 217:
                        region_cp_class = simple_class;
                        c = 14;
                        break;
                    case 17:
                        region_cp_class = simple_class;
                        c = 15;
                        break;
                    case 106:
                        region_cp_class = transverse_class;
                        c = 0;
                        break;
                    case 16:
                        region_cp_class = transverse_class;
                        c = 2;
                        break;
                    case 18:
                        region_cp_class = transverse_class;
                        c = 4;
                        break;
                    case 19:
                        region_cp_class = transverse_class;
                        c = 6;
                        break;
                    case 20:
                        region_cp_class = transverse_class;
                        c = 8;
                        break;
                    case 6:
                        region_cp_class = transverse_class;
                        c = 10;
                        break;
                    case 10:
                        region_cp_class = other_class;
                        c = 0;
                        break;
                    case 15:
                        region_cp_class = other_class;
                        c = 2;
                        break;
                }

                if (region_cp_class == simple_class)
                {
                    numseg = simple_code[c, 0];
                    n = 0;
                    for (j = 1; j < numseg; j++)
                    {
                        p = simple_code[c, j];
                        q = simple_code[c, j + 1];
                        seg_dist = new PeDouble();
                        // The previous segment's distance goes in and this segment's comes back
                        // through seg_dist.
                        seg_dist.val = dist;
                        PeLineType.geodesic_distance(a, 0.0,
                            vertex[p, 0], vertex[p, 1],
                            vertex[q, 0], vertex[q, 1],
                            seg_dist, null, null);
                        dist = seg_dist.val;
                        // seg = round(arc in degrees × 4) + 1 points. An arc of dist / a = 0.1 rad
                        // (about 5.73°) gives int(22.92 + 0.5) + 1 = 24 points.
                        seg = (int)(dist / a * degrees * 4.0 + 0.5) + 1;
                        PeLineType.geodesic_densify_segment(a, 0.0,
                            vertex[p, 0], vertex[p, 1],
                            vertex[q, 0], vertex[q, 1],
                            temp, 0.0, seg);

                        // Copies all points but the last; the next edge starts at that point, and
                        // after the final edge the ring is closed explicitly.
                        for (l = 0; l < seg - 1; l++)
                        {
                            densecoords[n, 0] = temp[l, 0];
                            densecoords[n, 1] = temp[l, 1];
                            n++;
                        }
                    }

                    // The first point is copied after the last edge, so size = n + 1.
                    densecoords[n, 0] = densecoords[0, 0];
                    densecoords[n, 1] = densecoords[0, 1];
                    size = n + 1;

                    // nump records the total ring count, not this region's, on every ring.
                    horizon[hzn].nump = hznx;
                    horizon[hzn].kind = 1;
                    horizon[hzn].inclusive = 1;
                    horizon[hzn].replicate = 0;
                    horizon[hzn].size = size;
                    horizon[hzn].coord = new double[horizon[hzn].size, 2];

                    if (horizon[hzn].coord != null)
                    {
                        for (j = 0; j < size; j++)
                        {
                            horizon[hzn].coord[j, 0] = densecoords[j, 0];
                            horizon[hzn].coord[j, 1] = densecoords[j, 1];
                        }
                    }
                    else
                    {
                        // Failure stops the region loop; the nopass check after the loop clears
                        // what was built.
                        nopass = true;
                        break;
                    }

                    hzn++;
                }
                else if (region_cp_class == transverse_class)
                {
                    // Each transverse region yields two rings, from rows c and c+1.
                    for (i = 0; i < 2; i++)
                    {
                        numseg = transverse_code[c + i, 0];
                        n = 0;
                        for (j = 1; j < numseg; j++)
                        {
                            seg_form = transverse_code[c + i, j];
                            vert = transverse_code[c + i, j + 1];
                            p = PeMacros.PE_ABS(seg_form);
                            q = PeMacros.PE_ABS(vert);
                            seg_dist = new PeDouble();
                            seg_dist.val = dist;
                            PeLineType.geodesic_distance(a, 0.0,
                                vertex[p, 0], vertex[p, 1],
                                vertex[q, 0], vertex[q, 1],
                                seg_dist, null, null);
                            dist = seg_dist.val;
                            seg = (int)(dist / a * degrees * 4.0 + 0.5) + 1;
                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[p, 0], vertex[p, 1],
                                vertex[q, 0], vertex[q, 1],
                                temp, 0.0, seg);
                            // When both ends are meridian rows, the segment runs along the π
                            // meridian, so every sample's longitude is replaced by PE_SGN(π, start
                            // entry). When only the start is a meridian row, only the first sample
                            // is replaced. Either way the ring holds the value its signed entry
                            // selects, whatever longitude the densifier produced there.
                            if (PeMacros.PE_ABS(seg_form) > 13 && PeMacros.PE_ABS(vert) > 13)
                            {
                                for (l = 0; l < seg; l++)
                                    temp[l, 0] = PeMacros.PE_SGN(Math.PI, seg_form);
                            }
                            else if (PeMacros.PE_ABS(seg_form) > 13)
                            {
                                temp[0, 0] = PeMacros.PE_SGN(Math.PI, seg_form);
                            }

                            for (l = 0; l < seg - 1; l++)
                            {
                                densecoords[n, 0] = temp[l, 0];
                                densecoords[n, 1] = temp[l, 1];
                                n++;
                            }
                        }
                        
                        densecoords[n, 0] = densecoords[0, 0];
                        densecoords[n, 1] = densecoords[0, 1];
                        size = n + 1;

                        horizon[hzn].nump = hznx;
                        horizon[hzn].kind = 1;
                        horizon[hzn].inclusive = 1;
                        horizon[hzn].replicate = 0;
                        horizon[hzn].size = size;
                        horizon[hzn].coord = new double[horizon[hzn].size, 2];

                        if (horizon[hzn].coord != null)
                        {
                            for (j = 0; j < size; j++)
                            {
                                horizon[hzn].coord[j, 0] = densecoords[j, 0];
                                horizon[hzn].coord[j, 1] = densecoords[j, 1];
                            }
                        }
                        else
                        {
                            nopass = true;
                            break;
                        }

                        hzn++;
                    }
                }
                else if (region_cp_class == other_class)
                {
                    // Each other-class region also yields two rings, from rows c and c+1, but with
                    // pole handling.
                    for (i = 0; i < 2; i++)
                    {
                        numseg = other_code[c + i, 0];
                        n = 0;

                        for (j = 1; j < numseg; j++)
                        {
                            seg_form = other_code[c + i, j];
                            vert = other_code[c + i, j + 1];
                            p = PeMacros.PE_ABS(seg_form);
                            q = PeMacros.PE_ABS(vert);
                            seg_dist = new PeDouble();
                            seg_dist.val = dist;
                            PeLineType.geodesic_distance(a, 0.0,
                                vertex[p, 0], vertex[p, 1],
                                vertex[q, 0], vertex[q, 1],
                                seg_dist, null, null);
                            dist = seg_dist.val;
                            seg = (int)(dist / a * degrees * 4.0 + 0.5) + 1;
                            PeLineType.geodesic_densify_segment(a, 0.0,
                                vertex[p, 0], vertex[p, 1],
                                vertex[q, 0], vertex[q, 1],
                                temp, 0.0, seg);
                            // Segments touching a pole row get one constant longitude. Pole to
                            // meridian row uses PE_SGN(π, vert), and pole to ordinary vertex uses
                            // that vertex's longitude. Meridian row to pole uses PE_SGN(π, vert),
                            // and ordinary vertex to pole uses the start vertex's longitude.
                            // Otherwise a meridian start pins only the first sample.
                            if (PeMacros.PE_ABS(seg_form) > 19 && PeMacros.PE_ABS(vert) > 13)
                            {
                                for (l = 0; l < seg; l++)
                                {
                                    temp[l, 0] = PeMacros.PE_SGN(Math.PI, vert);
                                }
                            }
                            else if (PeMacros.PE_ABS(seg_form) > 19 && PeMacros.PE_ABS(vert) < 14)
                            {
                                for (l = 0; l < seg; l++)
                                {
                                    temp[l, 0] = vertex[q, 0];
                                }
                            }
                            else if (PeMacros.PE_ABS(seg_form) > 13 && PeMacros.PE_ABS(vert) > 19)
                            {
                                for (l = 0; l < seg; l++)
                                {
                                    temp[l, 0] = PeMacros.PE_SGN(Math.PI, vert);
                                }
                            }
                            else if (PeMacros.PE_ABS(seg_form) < 14 && PeMacros.PE_ABS(vert) > 19)
                            {
                                for (l = 0; l < seg; l++)
                                {
                                    temp[l, 0] = vertex[p, 0];
                                }
                            }
                            else if (PeMacros.PE_ABS(seg_form) > 13)
                            {
                                temp[0, 0] = PeMacros.PE_SGN(Math.PI, seg_form);
                            }

                            // The first edge skips its first sample and the last edge keeps its
                            // final one. With four edges of 10 samples the ring gets 8 + 9 + 9 +
                            // 10 = 36 points before the closing corners.
                            loop_start = (j == 1) ? 1 : 0;
                            loop_end = (j == numseg - 1) ? seg : seg - 1;

                            for (l = loop_start; l < loop_end; l++)
                            {
                                densecoords[n, 0] = temp[l, 0];
                                densecoords[n, 1] = temp[l, 1];
                                n++;
                            }
                        }
                        
                        // Adds a corner at the first point's longitude and the last point's
                        // latitude, then the first point. The ring therefore closes along a
                        // parallel and then a meridian rather than a geodesic.
                        densecoords[n, 0] = densecoords[0, 0];
                        densecoords[n, 1] = densecoords[n - 1, 1];
                        n++;
                        densecoords[n, 0] = densecoords[0, 0];
                        densecoords[n, 1] = densecoords[0, 1];
                        size = n + 1;

                        horizon[hzn].nump = hznx;
                        horizon[hzn].kind = 1;
                        horizon[hzn].inclusive = 1;
                        horizon[hzn].replicate = 0;
                        horizon[hzn].size = size;
                        horizon[hzn].coord = new double[horizon[hzn].size, 2];

                        if (horizon[hzn].coord != null)
                        {
                            for (j = 0; j < size; j++)
                            {
                                horizon[hzn].coord[j, 0] = densecoords[j, 0];
                                horizon[hzn].coord[j, 1] = densecoords[j, 1];
                            }
                        }
                        else
                        {
                            nopass = true;
                            break;
                        }

                        hzn++;
                    }
                }

                // A failed ring ends the region loop as well as the inner one.
                if (nopass)
                    break;
            }

            // On failure, every ring finished so far loses its coordinates and null is returned.
            if (nopass)
            {
                for (i = hzn - 1; i >= 0; i--)
                    horizon[i].coord = null;
                horizon = null;
            }

            if (horizon != null)
            {
                // Every ring gets a replicate flag from the same sign scan: both signs give 3,
                // only positives 2, otherwise 1.
                for (n = 0; n < hznx; n++)
                {
                    above = below = false;

                    size = horizon[n].size;
                    for (p = 0; p < size; p++)
                    {
                        if (above && below)
                            break;

                        if (horizon[n].coord[p, 0] > 0.0)
                            above = true;
                        else if (horizon[n].coord[p, 0] < 0.0)
                            below = true;
                    }

                    if ((above && below) != false)
                        horizon[n].replicate = 3;
                    else
                    {
                        // A ring with no positive longitude, including one that is all zeros, gets
                        // 1.
                        horizon[n].replicate = above ? 2 : 1;
                    }
                }
            }

            return horizon;
        }
        /// <summary>
        /// Produces projected raster rings from horizonGCSraster's geographic rings for the same
        /// parm[15]. Each ring is projected with PePrjFuller.forward, with temp_parm[15] set to
        /// that ring's own region, so region 0's 29 rings are each projected as their region. It
        /// walks the same region list in the same order, so output index l matches the geographic
        /// ring index one for one.
        /// </summary>
        static internal PeHorizon[] horizonPCSraster(double[] sph, double[] parm)
        {
            PeHorizon[] projhorizons = null;
            PeHorizon[] gcshorizons = null;
            double a = sph[0];
            // Sixteen entries start at 0.0; only entry 15 is written, first with parm[15] and then
            // with each ring's region.
            double[] temp_parm = new double[16];
            double q;
            int i = 0, j = 0, l = 0, e = 0, last = 0;
            int k, region, hloop, hznx;
            int format0 = 0, format1 = 1, format2 = 2;
            int seg_kind, num_ex_bdry_pts, num_ver, size, nopass = 0;
            int[] vertlist = new int[100];

            q = parm[15];
            temp_parm[15] = parm[15];

            k = (int)(q + 0.001);

            if (k < 0)
                k = 0;
            else if (k > 20 && k != 106 && k != 206 && k != 117 && k != 217)
                k = 0;

            // Must list regions in the same order as region_pcs1 in horizonGCSraster; index l
            // pairs the two ring arrays only while they match.
            int[] ary_ind = { 1, 2, 3, 4, 5, 106, 7, 8, 9, 11, 12, 13, 14, 117, 217, 206, 16, 18, 19, 20, 10, 15 };
            switch (k)
            {
                case 0: /* global outline of entire world */
                    {
                        hznx = 29;
                        hloop = 22;
                        vertlist = ary_ind;
                        break;
                    }

                case 6:
                case 10:
                case 15:
                case 16:
                case 18:
                case 19:
                case 20:
                case 106:
                    {
                        hznx = 2;
                        hloop = 1;
                        // i is still 0, so the region goes in vertlist[0].
                        vertlist[i] = k;
                        break;
                    }

                default:
                    {
                        hznx = 1;
                        hloop = 1;
                        vertlist[i] = k;
                        break;
                    }
            }

            /* Get boundaries for all the regions in geographic */
            gcshorizons = horizonGCSraster(sph, parm);

            // Without geographic rings there is nothing to project, and null is returned.
            if (gcshorizons == null)
                return projhorizons;

            projhorizons = new PeHorizon[hznx];

            if (projhorizons == null)
            {
                for (i = 0; i < hznx; i++)
                    gcshorizons[i].coord = null;
                gcshorizons = null;
                return projhorizons;
            }

            // l indexes both gcshorizons and projhorizons and advances once per ring.
            l = 0;
            i = 0;

            // k is reused as the loop index after its clamped value has gone into vertlist.
            for (k = 0; k < hloop; k++)
            {
                region = vertlist[k];
                // Regions with num_ver = 2 are the ones horizonGCSraster builds two rings for.
                // Format1 copies those rings whole, while format2 (6, 10, 15) drops a point.
                switch (region)
                {
                    case 16:
                    case 18:
                    case 19:
                    case 20:
                    case 106:
                        {
                            seg_kind = format1;
                            num_ver = 2;
                            break;
                        }
                    case 6:
                    case 10:
                    case 15:
                        {
                            seg_kind = format2;
                            num_ver = 2;
                            break;
                        }

                    default:
                        {
                            seg_kind = format0;
                            num_ver = 1;
                            break;
                        }
                }

                for (e = 0; e < num_ver; e++)
                {
                    num_ex_bdry_pts = gcshorizons[l].size;

                    // A format2 ring gets one point fewer. Points 0..size−2 are copied and the
                    // original last point goes to size−1, so the second-to-last point is dropped.
                    // With 100 points, indices 0..97 are copied and index 99 lands at 98.
                    if (seg_kind == format2)
                        size = num_ex_bdry_pts - 1;
                    else
                        size = num_ex_bdry_pts;

                    projhorizons[l] = (PeHorizon)new PeHorizon();
                    projhorizons[l].nump = hznx;
                    projhorizons[l].kind = 1;
                    projhorizons[l].inclusive = 1;
                    projhorizons[l].replicate = 0;
                    projhorizons[l].size = size;

                    projhorizons[l].coord = new double[projhorizons[l].size, 2];

                    if (projhorizons[l].coord != null)
                    {
                        for (j = 0; j < size; j++)
                        {
                            projhorizons[l].coord[j, 0] = gcshorizons[l].coord[j, 0];
                            projhorizons[l].coord[j, 1] = gcshorizons[l].coord[j, 1];
                        }

                        if (seg_kind == format2)
                        {
                            j = size - 1;
                            last = num_ex_bdry_pts - 1;
                            projhorizons[l].coord[j, 0] = gcshorizons[l].coord[last, 0];
                            projhorizons[l].coord[j, 1] = gcshorizons[l].coord[last, 1];
                        }

                        // Each ring is projected with its own region number, not the caller's,
                        // which matters for region 0.
                        temp_parm[15] = (double)region;
                        // projhorizons[l].coord is passed directly with its point count, so the
                        // ring holds whatever forward leaves there.
                        PePrjFuller.forward(sph, temp_parm, projhorizons[l].size, projhorizons[l].coord,
                            null, null);
                    }
                    else
                    {
                        nopass = 1;
                        break;
                    }

                    l++;
                }

                if (nopass != 0) break;
            }

            // hznx matches the ring count horizonGCSraster produced for the same clamped region,
            // so every geographic ring is released here.
            for (i = 0; i < hznx; i++)
                gcshorizons[i].coord = null;
            gcshorizons = null;

            // On failure the rings already projected are released and null is returned.
            if (nopass != 0)
            {
                for (i = l - 1; i >= 0; i--)
                    projhorizons[i].coord = null;
                projhorizons = null;
            }

            return projhorizons;

        }

        /// <summary>
        /// Fills parameter slots 0, 1 and 15 from PeParmList by numeric code and returns 3.
        /// pcsminmax reads indices 0 and 1 as false easting and northing, and every horizon
        /// function reads index 15 as the region number.
        /// </summary>
        static internal int defaults(PeParameter[] parms)
        {
            parms[0] = (PeParameter)PeParmList.getParameter(100001);
            parms[1] = (PeParameter)PeParmList.getParameter(100002);
            parms[15] = (PeParameter)PeParmList.getParameter(100036);

            return 3;
        }

        static internal int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm)
        {
            // Both pole flags are the same for every region.
            pcsinfo.north_pole_location = 2;
            pcsinfo.north_pole_geometry = 1;
            pcsinfo.south_pole_location = 2;
            pcsinfo.south_pole_geometry = 1;

            // Same truncation and clamp of parm[15] as the horizon functions.
            int q = (int)(parm[15] + 0.001);

            if (q < 0)
                q = 0;
            else if (q > 20 && q != 106 && q != 206 && q != 117 && q != 217)
                q = 0;

            // Region 0 alone reports the entire world and no duplicated horizon edge. Regions 0
            // and 117, whose horizons are the outline and the quadrilateral rather than a
            // triangle, report no convex hull.
            pcsinfo.is_horizon_edge_duplicated = q == 0 ? false : true;
            pcsinfo.is_horizon_convex_hull = (q == 0 || q == 117) ? false : true;
            pcsinfo.is_entire_world = q == 0 ? true : false;
            pcsinfo.is_densification_needed = true;
            pcsinfo.is_central_meridian_vertical = false;
            pcsinfo.is_gcs_horizon_multi_overlap = true;

            // Expressed in the unit ang measures: if PE_DEG_TO_RAD(85.0) yields 85·π/180 and ang
            // is π/180, the result is 85.
            pcsinfo.central_meridian = PeMacros.PE_DEG_TO_RAD(85.0) / ang;
            return 0;
        }

        /// <summary>
        /// Computes the projected extent from pvertex corners rather than from densified rings. It
        /// clones projcs and reads the unit factor, parameters and semi-major axis from the clone.
        /// The chosen corners are scaled by a, offset by false easting and northing, and divided by
        /// the unit factor. Returns true only when a clone is obtained; otherwise xymin and xymax
        /// are left unchanged.
        /// </summary>
        static internal bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
            int max_vertices = 4, j, k, var, nopass = 0;
            // Four slots cover the largest case; triangles fill three and no closing vertex is
            // needed for an extent.
            int[] pv = new int[max_vertices];
            double a, fe, fn, a_to_u;
            double[] parm = new double[16];
            PeLinunit u;
            double[,] pts = new double[max_vertices, 2];

            // Working on a clone leaves projcs untouched; the clone is released with Delete once
            // the extent is computed.
            PeProjcs temp = (PeProjcs)((PeProjcs)projcs).clone();

            if (temp != null)
            {
                u = temp.getUnit();
                a_to_u = u.getUnitFactor();

                temp.getParmArray(parm);
                k = (int)(parm[15] + 0.001);

                fe = parm[0];
                fn = parm[1];

                PeSpheroid spheroid = (PeSpheroid)temp.getGeogcs().getDatum().getSpheroid();
                a = spheroid.getAxis();

                if (k < 0)
                    k = 0;
                else if (k > 20 && k != 106 && k != 206 && k != 117 && k != 217)
                    k = 0;

                // Region 0 and 117 use four corners, every triangle three.
                switch (k)
                {
                    case 0:
                    case 117:
                        max_vertices = 4;
                        break;
                    default:
                        max_vertices = 3;
                        break;
                }

                switch (k)
                {
                    case 0: /* global outline of entire world */
                        {
                            // For the outline only four extreme corners matter: row 12 gives the
                            // least x, row 18 the greatest, row 4 the top y and row 22 the bottom.
                            // With a = 1, fe = fn = 0 and a_to_u = 1, x spans −3.0447 to 3.0447
                            // and y −1.4382 to 1.4382.
                            pv[0] = 4;
                            pv[1] = 12;
                            pv[2] = 18;
                            pv[3] = 22;
                            break;
                        }

                    case 1:
                        pv[0] = 1;
                        pv[1] = 2;
                        pv[2] = 7;
                        break;
                    case 2:
                        pv[0] = 2;
                        pv[1] = 8;
                        pv[2] = 7;
                        break;
                    case 3:
                        pv[0] = 2;
                        pv[1] = 3;
                        pv[2] = 8;
                        break;
                    case 4:
                        pv[0] = 4;
                        pv[1] = 10;
                        pv[2] = 9;
                        break;
                    case 5:
                        pv[0] = 5;
                        pv[1] = 11;
                        pv[2] = 10;
                        break;
                    case 6:
                        pv[0] = 6;
                        pv[1] = 13;
                        pv[2] = 12;
                        break;
                    case 7:
                        pv[0] = 6;
                        pv[1] = 7;
                        pv[2] = 13;
                        break;
                    case 8:
                        pv[0] = 7;
                        pv[1] = 14;
                        pv[2] = 13;
                        break;
                    case 9:
                        pv[0] = 7;
                        pv[1] = 8;
                        pv[2] = 14;
                        break;
                    case 10:
                        pv[0] = 8;
                        pv[1] = 15;
                        pv[2] = 14;
                        break;
                    case 11:
                        pv[0] = 8;
                        pv[1] = 9;
                        pv[2] = 15;
                        break;
                    case 12:
                        pv[0] = 9;
                        pv[1] = 16;
                        pv[2] = 15;
                        break;
                    case 13:
                        pv[0] = 9;
                        pv[1] = 10;
                        pv[2] = 16;
                        break;
                    case 14:
                        pv[0] = 10;
                        pv[1] = 17;
                        pv[2] = 16;
                        break;
                    case 15:
                        pv[0] = 10;
                        pv[1] = 11;
                        pv[2] = 17;
                        break;
                    case 16:
                        pv[0] = 13;
                        pv[1] = 23;
                        pv[2] = 22;
                        break;
                    case 17:
                        pv[0] = 13;
                        pv[1] = 14;
                        pv[2] = 23;
                        break;
                    case 18:
                        pv[0] = 14;
                        pv[1] = 15;
                        pv[2] = 24;
                        break;
                    case 19:
                        pv[0] = 15;
                        pv[1] = 16;
                        pv[2] = 25;
                        break;
                    case 20:
                        pv[0] = 16;
                        pv[1] = 26;
                        pv[2] = 25;
                        break;
                    case 106:
                        pv[0] = 11;
                        pv[1] = 18;
                        pv[2] = 17;
                        break;
                    case 117:
                        pv[0] = 13;
                        pv[1] = 14;
                        pv[2] = 20;
                        pv[3] = 23;
                        break;
                    case 206:
                        pv[0] = 12;
                        pv[1] = 13;
                        pv[2] = 19;
                        break;
                    case 217:
                        pv[0] = 14;
                        pv[1] = 24;
                        pv[2] = 21;
                        break;
                }

                {
                    for (var = 0; var < max_vertices; var++)
                    {
                        j = pv[var];
                        // Corner in the unit of a plus the false origin, then divided by the unit
                        // factor; with a_to_u = 0.3048 a value of 1000 becomes about 3280.84.
                        pts[var, 0] = pvertex[j, 0] * a + fe;
                        pts[var, 1] = pvertex[j, 1] * a + fn;
                        pts[var, 0] /= a_to_u;
                        pts[var, 1] /= a_to_u;
                    }
                    ;}

                // Extent over the first max_vertices rows of pts; rows past that are never filled
                // and are not read.
                PeMath2.pe_xyminmax_from_coordarray(pts, max_vertices, xymin, xymax);
                nopass = 1;
                temp.Delete();
            }

            return nopass != 0;
        }

        /// <summary>
        /// Binds the four horizon builders, defaults, pcsinfo and pcsminmax as delegates under the
        /// numeric key 43052, in the argument order PeHorzListEntry's constructor takes.
        /// </summary>
        internal static PeHorzListEntry vector = new PeHorzListEntry(43052,
            new PeHorizonFunction(horizonGCS), new PeHorizonFunction(horizonPCS),
            new PeHorizonFunction(horizonGCSraster), new PeHorizonFunction(horizonPCSraster),
            new PePCSDefaultsFunction(defaults), new PePCSInfoFunction(pcsinfo), new PePCSMinMaxFunction(pcsminmax));
    }
};
