using System;

namespace ESRI.ArcGIS.PE 
{
/// <summary>
/// The PePCSInfo class contains the projected coordinate system (PCS) horizon information.
/// Information includes the domain, central meridian, approximate pole geometries and positions,
/// whether densification is needed and whether central meridian is vertical.
/// </summary>
	public class PePCSInfo
	{
		//definitions for boolean like success code
		public const bool NO = false;
		/// <summary>
		/// Pole location and geometry values below are what the info functions store in the pole
		/// fields.
		/// </summary>
		public const bool YES = true;

		//definitions for Pole Location
		public const int PE_POLE_OUTSIDE_BOUNDARY = 0;
		public const int PE_POLE_ON_BOUNDARY = 1;
		public const int PE_POLE_INSIDE_BOUNDARY = 2;

		//definitions for Pole Geometry
		public const int PE_POLE_NONE = 0;
		public const int PE_POLE_POINT = 1;
		public const int PE_POLE_LINE_STRAIGHT = 2;
		public const int PE_POLE_LINE_CURVED = 3;

		//definitions for functions options
		public const int PE_PCSINFO_OPTION_NONE = 0;
		public const int PE_PCSINFO_OPTION_DOMAIN	 =  1;		//contains domains
		/// <summary>
		/// Value 3 shares bit 1 with DOMAIN; generate treats 3 as returning the raw extent without
		/// rounding.
		/// </summary>
		public const int PE_PCSINFO_OPTION_DOMAIN_RAW = 3;	//more domain information

		//attributes about geometry
		internal double	central_meridian;
		internal double	domain_minx;
		internal double	domain_miny;
		internal double	domain_maxx;
		internal double	domain_maxy;
		internal int		north_pole_location, north_pole_geometry;	// see above enumeration definitions
		internal int		south_pole_location, south_pole_geometry;
		internal bool		is_horizon_edge_duplicated;
		internal bool		is_horizon_convex_hull;
		internal bool		is_entire_world;
		internal bool		is_densification_needed;
		internal bool		is_central_meridian_vertical;
		internal bool		is_domain_present;
		internal bool		is_pcs_line_horizon_present;
		internal bool		is_gcs_horizon_multi_overlap;
		internal bool		is_pannable_rectangle;					// true if pannable in rectangle shape

		/// <summary>
		/// generate object
		/// </summary>
		internal PePCSInfo()
		{
			central_meridian = 0.0;			
			domain_minx = 0.0;
			domain_miny = 0.0;
			domain_maxx = 0.0;
			domain_maxy = 0.0;
			north_pole_location = 0;
			north_pole_geometry = 0;
			south_pole_location = 0;
			south_pole_geometry = 0;

			is_horizon_edge_duplicated = false;
			is_horizon_convex_hull = false;
			is_entire_world = false;
			is_densification_needed = false;
			is_central_meridian_vertical = false;
			is_domain_present = false;
			is_pcs_line_horizon_present = false;
			is_gcs_horizon_multi_overlap = false;
			is_pannable_rectangle = false;
		}


		/// <summary>
		/// destroy object
		/// </summary>
		public void Delete()
		{
		}

//------------------- generate API ------------------

		/// <summary>
		/// Generate PCSInfo from PeProjcs
		/// </summary>
		/// <param name="projcs">projcs to generate pcs info from</param>
		/// <returns>pcs info</returns>
		public static PePCSInfo generate(PeProjcs projcs)
		{
			// The default option 1 asks for a rounded domain.
			return generate(projcs, 1);
		}
		/// <summary>
		/// Generate PCSInfo from PeProjcs with options
		/// </summary>
		/// <param name="projcs">projcs to generate pcs info from</param>
		/// <param name="options">options</param>
		/// <returns>pcs info</returns>
		public static PePCSInfo generate(PeProjcs projcs, int options)
		{
			PePCSInfo info = null;
			PeGeogcs geogcs;
			PeSpheroid sph;
			PeProjection proj;
			PeParameter[] parms = new PeParameter[16];
			PeAngunit angunit;
			PeLinunit linunit;
			double angraw, linraw;
			double[] gcs_parms = new double[2];
			double[] pcs_parms = new double[16];
			// Only the two low bits of options matter here.
			int extra_option = (options & 3);	// zero means no domain or minmax needed

			if (projcs == null)
				return null;

			// seperate out extra parameters and convert raw input between coordinate types
			geogcs = projcs.getGeogcs();
			sph = geogcs.getDatum().getSpheroid();
			proj = projcs.getProjection();
			angunit = geogcs.getUnit();
			linunit = projcs.getUnit();
			parms = projcs.getParameters();
			angraw = angunit.getUnitFactor();
			linraw = linunit.getUnitFactor();
			gcs_parms[0] = sph.getAxis();
			gcs_parms[1] = sph.getFlattening();
			// Flattening f becomes eccentricity squared as f(2-f); for f = 1/298.257223563 this
			// gives about 0.00669438.
			gcs_parms[1] = gcs_parms[1] * (2.0 - gcs_parms[1]);	// sph takes flattening, but we want eccentricity squared
			//to push PeParameter into pcs_parms array, according to PE_MAX_PARAM == 16
			for (int j = 0; j < 16; j++)
				pcs_parms[j] = parms[j] != null ? parms[j].getValue() : 0.0;	
			// These slots hold angular parameters and are converted to radians-per-unit scale by
			// the angular unit factor.
			pcs_parms[2]  *= angraw;
			pcs_parms[8]  *= angraw;
			pcs_parms[9]  *= angraw;
			pcs_parms[10] *= angraw;
			pcs_parms[6]  *= angraw;
			pcs_parms[3]  *= angraw;
			pcs_parms[4]  *= angraw;
			pcs_parms[11] *= angraw;
			pcs_parms[7]  *= angraw;
			pcs_parms[14] *= angraw;
			// Slots 0 and 1 are linear values scaled by the linear unit factor.
			pcs_parms[0]  *= linraw;
			pcs_parms[1]  *= linraw;
			// Slot 15 is linear only when it carries a radius parameter; otherwise it stays as
			// given.
			if (parms[15] != null && parms[15].getCode() == (int)PeProjCSParam.PE_PARAM_RADIUS)
				pcs_parms[15]  *= linraw;
			// A missing scale factor defaults to 1 and a missing slot 4 copies slot 3.
			if (parms[5] == null)
				pcs_parms[5] = 1.0;
			if (parms[4] == null)
				pcs_parms[4] = pcs_parms[3];

			//get information specific to the projection
			info = new PePCSInfo();
			if (info != null)
			{
				PePCSInfoFunction ifunc = PeProjList.getInfoFunc(proj);
				if (ifunc == null)
					 info = null;
				else if (ifunc(info, projcs, gcs_parms, angraw, pcs_parms) != 0)
					info = null;
			}

			//get pcs considered minmax
			if (info != null && extra_option != 0)
			{
				PePCSMinMaxFunction func;
				double[] min = new double[2], max = new double[2];
				bool success = false;

				// call the projection-type specific function first
				func = PeHorzList.getMinMaxFunc(proj);
				if (func != null)
					success = func(projcs, min, max);

				//if none found, then call default_pcsminmax()
				if (!success)
					success = PeHorizonPCSrtns.default_pcsminmax(projcs, min, max);

				if (success)
				{
					if (extra_option != 3)
					{
						double min_x = min[0];			//min_x and min_y are rounded down 
						double min_y = min[1];
						double max_x = max[0];			//max_x and max_y are rounded up
						double max_y = max[1];

						double proj_unit_factor = projcs.getUnit().getUnitFactor();
						double new_min_x = min_x * proj_unit_factor;
						double new_min_y = min_y * proj_unit_factor;
						double new_min_x1, new_min_y1;
						double new_max_x, new_max_y;
						double new_max_x1, new_max_y1;
						// The extent is widened by 100 linear units per side before rounding.
						new_min_x -= 100.0;
						new_min_y -= 100.0;
						new_min_x1 = new_min_x/proj_unit_factor;
						new_min_y1 = new_min_y/proj_unit_factor;
						double power1 = Math.Log10(proj_unit_factor);
						double power = (power1 < 0.0) ? 0.0:Math.Floor(power1 + 0.5);
						// Rounding step mpower is 10^(2 - round(log10 factor)), floored at 10^2;
						// for meters (factor 1) it is 100.
						double mpower = (Math.Pow(10.0, 2.0 - power));

						// Example in meters: min x -12345.6 becomes -12445.6 and then rounds down
						// to -12500.
						new_min_x = Math.Floor(new_min_x1/mpower)*mpower;  
						new_min_y = Math.Floor(new_min_y1/mpower)*mpower; 
						// Round-tripping through text keeps the stored value identical to what
						// would be written out.
						min[0] = PeConvert.atod(PeConvert.dtoa(new_min_x));
						min[1] = PeConvert.atod(PeConvert.dtoa(new_min_y));

						new_max_x = max_x * proj_unit_factor;
						new_max_y = max_y * proj_unit_factor;
						new_max_x1 = new_max_x + 100.0;
						new_max_y1 = new_max_y + 100.0;
						//convert back to original units
						new_min_x = new_max_x1/proj_unit_factor;
						new_min_y = new_max_y1/proj_unit_factor;

						// Example in meters: max x 12345.6 becomes 12445.6 and then rounds up to
						// 12500.
						new_max_x = Math.Ceiling(new_min_x/mpower)*mpower;

						new_max_y = Math.Ceiling(new_min_y/mpower)*mpower;

						max[0] = PeConvert.atod(PeConvert.dtoa(new_max_x));
						max[1] = PeConvert.atod(PeConvert.dtoa(new_max_y));
					}
					info.domain_minx 	= min[0];
					info.domain_miny 	= min[1];
					info.domain_maxx 	= max[0];
					info.domain_maxy 	= max[1];
					info.is_domain_present = true;
				}
			}
			else if (info != null)
			{
				// With no domain requested, the extent is zeroed and flagged absent.
				info.domain_minx = info.domain_maxx = info.domain_miny = info.domain_maxy = 0.0;
				info.is_domain_present = false;
			}

			return info;
		}

//-------------- public methods of PePCSInfo-------------------
		/// <summary>
		/// Returns central meridian in PCS unit
		/// </summary>
		public double getCentralMeridian()	{ return central_meridian;	}

		/// <summary>
		/// Returns the minimum x value of the domain
		/// </summary>
		public double getDomainMinx()		{ return domain_minx;	}

		/// <summary>
		/// Returns the minimum y value of the domain
		/// </summary>
		public double getDomainMiny()		{ return domain_miny;	}

		/// <summary>
		/// Returns the maximum x value of the domain
		/// </summary>
		public double getDomainMaxx()		{ return domain_maxx;	}

		/// <summary>
		/// Returns the maximum y value of the domain
		/// </summary>
		public double getDomainMaxy()		{ return domain_maxy;	}

		/// <summary>
		/// Returns the north pole location
		/// </summary>
		public int getNorthPoleLocation()	{ return north_pole_location;	}

		/// <summary>
		/// Returns the north pole geometry
		/// </summary>
		public int getNorthPoleGeometry()	{ return north_pole_geometry;	}

		/// <summary>
		/// Returns the south pole location
		/// </summary>
		public int getSouthPoleLocation()	{ return south_pole_location;	}

		/// <summary>
		/// Returns the south pole geometry
		/// </summary>
		public int getSouthPoleGeometry()	{ return south_pole_geometry;	}


		/// <summary>
		/// Returns is_horizon_edge_duplicated
		/// </summary>
		public bool isHorizonEdgeDuplicated() { return is_horizon_edge_duplicated; }

		/// <summary>
		/// Returns is_horizon_convex_hull
		/// </summary>
		public bool isHorizonConvexHull()			{ return is_horizon_convex_hull;	}

		/// <summary>
		/// Returns is_entire_world
		/// </summary>
		public bool isEntireWorld()					{ return is_entire_world;	}

		/// <summary>
		/// Returns is_densification_needed
		/// </summary>
		public bool isDensificationNeeded()			{ return is_densification_needed;	}

		/// <summary>
		/// Returns is_central_meridian_vertical
		/// </summary>
		public bool isCentralMeridianVertical()		{ return is_central_meridian_vertical;	}

		/// <summary>
		/// Returns is_domain_present
		/// </summary>
		public bool isDomainPresent()				{ return is_domain_present;	}

		/// <summary>
		/// Returns is_pcs_line_horizon_present
		/// </summary>
		public bool isPcsLineHorizonPresent()		{ return is_pcs_line_horizon_present;	}

		/// <summary>
		/// Returns is_gcs_horizon_multi_overlap
		/// </summary>
		public bool isGcsHorizonMultiOverlap()		{ return is_gcs_horizon_multi_overlap;	}

		/// <summary>
		/// Returns is_pannable_rectangle
		/// </summary>
		public bool isPannableRectangle()		{ return is_pannable_rectangle;	}
	}
}
