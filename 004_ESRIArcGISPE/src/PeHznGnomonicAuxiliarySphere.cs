/*
 * Builds horizons for a gnomonic projection on an auxiliary sphere, each as a circle of 75 degrees
 * around the center at parm[10] and parm[11]. When the spheroid is not a sphere and parm[12]
 * selects type 3, the center latitude is first converted to an authalic latitude. The geographic
 * horizon then converts the circle's latitudes back, and the projected horizon projects it with
 * the authalic radius. The extent routine projects four points on a clone of the coordinate system
 * and takes their bounding box.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// PE Horizon Gnomonic Auxiliary Sphere functions.
    /// </summary>
    internal class PeHznGnomonicAuxiliarySphere
    {
        static internal PeHorzListEntry vector = new PeHorzListEntry(43147, new PeHorizonFunction(horizonGCS),
																	 new PeHorizonFunction(horizonPCS),
																	 null,
																	 null,
																	 new PePCSDefaultsFunction(defaults),
																	 new PePCSInfoFunction(pcsinfo),
																	 new PePCSMinMaxFunction(pcsminmax));
		static internal PeHorizon[] horizonGCS(double[] sph, double[] parm)
		{
			PeHorizon[] hptr;
             double a  = sph[0];
             double e2 = sph[1];
             double lon_center      = parm[10];
             double lat_center      = parm[11];
             double M75            = PeGlobals.Deg2Rad * 75;

			bool not_sphere = false;

			// Adding 0.001 before truncating keeps a stored value such as 2.9999999 reading as 3.
			not_sphere = ((!PeMacros.PE_SPHERE(e2)) && ((int)(parm[12] + 0.001) == 3));

        	if (!not_sphere)
			{
				hptr = PeHorizonGCSrtns.circleSetup(a, 0.0, lon_center,
											lat_center,
											M75, 0.25);
			}
			else
			{
				int aux_sphere_type;
				double Pe;
				double[] alpha_to_beta_constants = new double[18];

				aux_sphere_type = (int)(parm[12] + 0.001);
				switch (aux_sphere_type)
				{
				case 3:								  /*authalic latitude*/
					PeMath3.beta_authalic_constants(e2, alpha_to_beta_constants, 3);
					break;
				default:
					break;
				}

				// The circle is built around the authalic center latitude, so its 75-degree radius
				// is measured on the auxiliary sphere.
				Pe = PeMath3.phi_to_beta_wconst(e2, lat_center, alpha_to_beta_constants);
				hptr = PeHorizonGCSrtns.circleSetup(a, 0.0, lon_center,
				Pe,
				M75, 0.25);
				if (hptr != null)
				{
					int i, j;
					double phi=0;

					// Every coordinate latitude is turned back from authalic to geodetic latitude,
					// so callers receive ordinary geographic points.
					for (i = 0; i < hptr[0].nump; i++)
						if (hptr[i].coord != null)
							for (j = 0; j < hptr[i].size; j++)
							{
								phi = PeMath3.beta_to_phi_wconst(e2, hptr[i].coord[j, 1],
															 alpha_to_beta_constants);
								hptr[i].coord[j, 1] = phi;
							}
				}
			}
			return hptr;
        }
		static internal PeHorizon[] horizonPCS(double[] sph, double[] parm)
		{
			PeHorizon[] hptr;
			double a  = sph[0];
			double e2 = sph[1];
			double lon_center      = parm[10];
			double lat_center      = parm[11];
			double M75                  = PeGlobals.Deg2Rad * 75;

			bool not_sphere = false;

				not_sphere = ((!PeMacros.PE_SPHERE(e2)) && ((int)(parm[12] + 0.001) == 3));

				if (!not_sphere)
				{
					hptr = PeHorizonPCSrtns.circleSetup(a, 0.0, lon_center,
						lat_center,
						M75, 0.25);
					if (hptr != null)
					{
						PePrjGnomonicAuxiliarySphere.forward(sph, parm, hptr[0].size,
						hptr[0].coord,
						null, null);
					}
				}
			else
						{
							int aux_sphere_type;
							double Pe;

							double[] newparms = new double[2];

							aux_sphere_type = (int)(parm[12] + 0.001);
							switch (aux_sphere_type)
							{
								case 3:								  /*authalic latitude*/
									Pe = PeMath.phi_to_beta(e2, lat_center);
									// This overwrites the caller's parm[11] and parm[12]. The
									// projection then sees an authalic center and type 0, and
									// newparms makes it treat the body as a sphere with the
									// authalic radius and e2 of 0.
									parm[11] = Pe;
									parm[12] = 0.0;
									newparms[0] = PeMath.auth_r(a, e2);
									newparms[1] = 0.0;
									break;
								default:
									Pe = a;
									newparms[0] = a;
									newparms[1] = e2;

									break;
							}

							hptr = PeHorizonPCSrtns.circleSetup(a, 0.0, lon_center,
								Pe,
								M75, 0.25);
							if (hptr != null)
							{
								PePrjGnomonicAuxiliarySphere.forward(newparms, parm, hptr[0].size,
									hptr[0].coord,
									null, null);
							}
				}


			return hptr;
        }
        internal static int defaults(PeParameter[] parms)
        {
            parms[0] = (PeParameter)PeParmList.getParameter(100001);
            parms[1] = (PeParameter)PeParmList.getParameter(100002);
            parms[10] = (PeParameter)PeParmList.getParameter(100012);
            parms[11] = (PeParameter)PeParmList.getParameter(100022);
            parms[12] = (PeParameter)PeParmList.getParameter(100035);

            // Returns 5, the count of slots filled at 0, 1, 10, 11 and 12.
            return 5;
        }
        internal static int pcsinfo(PePCSInfo pcsinfo, PeProjcs projcs,
            double[]sph, double ang, double[] parm)
        {
            return PeHznGnomonic.pcsinfo(pcsinfo, projcs, sph, ang, parm);
        }
		internal static bool pcsminmax(PeProjcs projcs, double[] xymin, double[] xymax)
        {
			int Max=4;
			int auxSphereType = 0;
			double Rad = PeGlobals.Deg2Rad;
			double halfZ=1.0;
            bool retval = false;
			PeAngunit u;
			double[,] tmp = new double[Max, 2];
			// The parameters are changed on a clone, so the caller's coordinate system is left
			// alone. The clone is deleted at the end.
			PeProjcs projcsClone = (PeProjcs)projcs.clone();

			if (projcsClone != null)
			{
				PeParameter [] parms = projcsClone.getParameters();

				u = projcsClone.getGeogcs().getUnit();
				// Angles are divided by the unit factor to express them in the geographic unit.
				// With degrees, 75*Rad/halfZ gives 75.
				halfZ = u.getUnitFactor();

				double lambda_c = 75 *Rad/halfZ;
				double phi_c = 75 * Rad;

				// Moving the center to 0,0 lets the four sample points lie symmetrically about the
				// origin.
				if (parms[10] != null)
					parms[10].setValue(0.0);
				else
					parms[10] = PeParameter.fromArgs("", 0.0);

				if (parms[11] != null)
					parms[11].setValue(0.0);
				else
					parms[11] = PeParameter.fromArgs("", 0.0);

				double f = projcsClone.getGeogcs().getDatum().getSpheroid().getFlattening();
				double e2 = f*(2.0-f);
				if(!PeMacros.PE_SPHERE(e2))
				{
					if (parms[12] != null)
						auxSphereType = (int)(parms[12].getValue() + 0.001);

						switch (auxSphereType)
						{
						case 3:								  /*authalic latitude*/
							// On an ellipsoid with type 3, the 75-degree limit is an authalic
							// latitude, so it is converted to the matching geodetic latitude.
							phi_c = PeMath.beta_to_phi(e2, phi_c);
							break;
						default:
							break;
						}
				}
				phi_c /= halfZ;

				// The four points are west, north, east and south, each 75 degrees from the
				// origin.
				tmp[0, 0] = -lambda_c;
				tmp[0, 1] = 0.0;
				tmp[1, 0] = 0.0;
				tmp[1, 1] = phi_c;
				tmp[2, 0] = lambda_c;
				tmp[2, 1] = 0.0;
				tmp[3, 0] = 0.0;
				tmp[3, 1] = -phi_c;

				// The points are projected in place, and then their minimum and maximum give the
				// extent.
				PeCSTransformations.geogToProj(projcsClone, Max, tmp);

				PeMath2.pe_xyminmax_from_coordarray(tmp, Max, xymin, xymax);

				retval = true;

				projcsClone.Delete();
			}

			// This is false only when cloning returned null.
			return retval;
        }
    }
}
