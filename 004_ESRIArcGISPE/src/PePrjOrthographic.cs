/*
 * Orthographic projection on a sphere of radius sph[0], centred on the central meridian and the
 * latitude of origin. constants stores the cosine and then the sine of the latitude of origin, and
 * forward and inverse read these from dconst or build them when dconst is null. Both work in place
 * on coord, turn points they can't convert into NaN, and return the count of points converted.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	/// <summary>
	/// Summary description for PePrjOrthographic.
	/// </summary>
	class PePrjOrthographic
	{
        internal static PeProjListEntry vector =
            new PeProjListEntry(PeProjectionType.ORTHOGRAPHIC, "ESRI", "10.3.1", "Orthographic",
            new PeProjectionFunction(forward),
            new PeProjectionFunction(inverse),
            new PePCSConstFunction(constants));

        internal PePrjOrthographic() { }

		internal static int forward(double[] sph, double[] parm, int n_in, 
			double[,] coord, int[] iconst, double[] dconst)
		{
			        	
	        PeConstants pv = null;

			/* Radius of Earth	*/		
	        double  r = sph[0];

			/* Central meridian	*/		
	        double center_meridian = parm[PePrjPcs.PP_CENTRAL_MERIDIAN];

			/* Latitude of origin	*/ 
	        double phi_center = parm[PePrjPcs.PP_LAT_1];

	        double s_phi, c_phi;
	        double s_diff_l, c_diff_l;
	        double n_diff_l;
	        double a, b;
	        int n_out = 0;
	        int i;
	
	        // When no precomputed constants are passed in they are built here for this call only;
	        // a null result returns 0 points converted.
	        if (dconst == null)
	        {
		        pv = constants(sph, parm);
		        if (pv == null)
			        return 0;

		        dconst = pv.getDvals();
		        iconst = pv.getIvals();
	        }

	        s_phi = dconst[0];
	        c_phi = dconst[1];

	        for (i = 0; i < n_in; i++) 
	        {
            /* longitude difference	*/
		        n_diff_l = PeMath.delta(coord[i, 0] - center_meridian);
            /* latitude of input pt	*/
		        b = coord[i, 1];
		        // a and b are reused: a becomes the cosine and b the sine of the point's latitude.
		        a = Math.Cos(b);
		        b = Math.Sin(b);

		        s_diff_l = Math.Sin(n_diff_l);
		        c_diff_l = Math.Cos(n_diff_l);

		        /* Vertical separation from center	*/
		        n_diff_l = c_phi * b + s_phi * a * c_diff_l;

		        // A negative value marks a point on the far hemisphere, which the view can't show,
		        // so it becomes NaN and isn't counted.
		        if (n_diff_l >= 0.0) 
		        {

			        /* Calculate projection	*/
			        coord[i, 0] = r * a * s_diff_l;
			        coord[i, 1] = r * (s_phi * b - c_phi * a * c_diff_l);
			        n_out++;

		        }
		        else 
		        {
			        coord[i, 0] = Double.NaN;
			        coord[i, 1] = Double.NaN;
		        }

	        }
	        return n_out;
		}

		internal static int inverse(double[] sph, double[] parm, int n_in, 
			double[,] coord, int[] iconst, double[] dconst)
		{
			        		
	        PeConstants pv = null;

	        /* Radius of Earth	*/  
	        double  r = sph[0];

	        /* Central meridian	*/  
            double center_meridian = parm[PePrjPcs.PP_CENTRAL_MERIDIAN];

            /* Latitude of origin	*/
            double center_latitude = parm[PePrjPcs.PP_LAT_1];

	        double c_phi, s_phi;
	        double lat, lon;
	        double x, y, d, c;
	        int i;
	        int n_out;

	        if (dconst == null)
	        {
		        pv = constants(sph, parm);
		        if (pv == null)
			        return 0;

		        dconst = pv.getDvals();
		        iconst = pv.getIvals();
	        }

	        c_phi = dconst[0];
	        s_phi = dconst[1];

	        n_out = 0;
	        for (i = 0; i < n_in; i++) 
	        {

		        x = coord[i, 0];
		        y = coord[i, 1];

		        // d is the distance from the projection centre; a point farther than r lies
		        // outside the projected disc and becomes NaN.
		        d = Math.Sqrt(x*x + y*y);

		        // The centre itself maps to the latitude of origin with no longitude offset.
		        if (PeMacros.PE_ZERO(d))
		        {
			        lon = 0;
			        lat = center_latitude;
			        n_out++;
		        }
		        else if (d <= r) 
		        {
			        // c is the angular distance from the centre; d = r/2 gives c = asin(0.5) ≈
			        // 0.5236 radians, or 30 degrees.
			        c = Math.Asin(d/r);

			        double tmp, tmp1;

			        tmp =  Math.Cos(c);
			        tmp1 =  Math.Sin(c);

			        // At either pole of origin the longitude is taken from x and y alone by atan2
			        // instead of the general formula.
			        if(PeMacros.PE_EQ(PeMacros.PE_ABS(center_latitude), PeMacros.PE_HALF_PI))
			        {
				        lon = Math.Atan2(x, y * PeMacros.PE_SGN(1.0, -center_latitude));
			        }
			        else
			        {
				        lon = Math.Atan2(x * tmp1, c_phi * d * (tmp) - (y * s_phi * tmp1));
				
			        }
			        lat = Math.Asin( tmp * s_phi + (y * c_phi * tmp1 / d));
			        n_out++;
		        }
		        else 
		        {
			        /* Error		*/ 
			        lat = Double.NaN;
			        lon = Double.NaN;
		        }

		        // The central meridian is added back, and the sum is wrapped with PeMath.delta.
		        coord[i, 0] = PeMath.delta(lon + center_meridian);
		        coord[i, 1] = lat;


	        }
	        return n_out;
		}

		/// <summary>
		/// Allocates ints {2, 2}, the int count and the double count, and doubles {cos φ1, sin φ1};
		/// φ1 = 0 gives {1, 0}.
		/// </summary>
		internal static PeConstants constants(double[] sph, double[] parm)
		{
			PeConstants pv = new PeConstants();
			 			
	        double  phi_1 = parm[PePrjPcs.PP_LAT_1];
	        double  c_phi, s_phi;
	        int ni, nd;	/* need ni for allocation */
	        double[] d;
	        int[] i;
	
	        ni = 2;
	        nd = 2;

	        i = new int[ni];
	        d = new double[nd];
	
	        pv.ivals = i;
	        pv.dvals = d;
	
	        i[0] = ni;
	        i[1] = nd;
	
	        c_phi = Math.Cos(phi_1);
	        s_phi = Math.Sin(phi_1);
			
	        d[0] = c_phi;
	        d[1] = s_phi;
	
	        return pv;
		}

	}
}
