/*
 * Eckert IV projection on an auxiliary sphere. On a sphere it hands straight to PePrjEckertIV. On
 * an ellipsoid it picks a sphere radius from the aux sphere type and projects on a sphere of that
 * radius. For the user type it also converts latitudes to beta before the forward call and back to
 * phi after it. Constants come in through dconst and iconst, or each routine builds them when
 * dconst is null, and only the ellipsoidal user type gets a filled constants block.
 */
using System;

namespace ESRI.ArcGIS.PE
{
	/// <summary>
	/// Summary description for PePrjEckertIVAuxiliarySphere.
	/// </summary>
	class PePrjEckertIVAuxiliarySphere
	{
        internal static PeProjListEntry vector =
            new PeProjListEntry(PeProjectionType.ECKERT_IV_AUXILIARY_SPHERE, "ESRI", "10.3.1", "Eckert_IV_Auxiliary_Sphere",
            new PeProjectionFunction(forward),
            new PeProjectionFunction(inverse),
            new PePCSConstFunction(constants));

        internal PePrjEckertIVAuxiliarySphere() { }

		internal static int forward(double[] sph, double[] parm, int n_in, 
			double[,] coord, int[] iconst, double[] dconst)
		{
				       
	        PeConstants pv = null;
	        /* Ellipsoid parameters */
	        double a, es;
	        /* Aux sphere type */
	        int aux_sphere;
	        /* Aux sphere radius */
	        double Rm;
        	
	        double[] apts = null;	/* Aux sphere pointer */
		
	        bool doing_uam = false;				/* Use UAM */
	        double[] sph0 = new double[2];
	        int i, stat;

	        a = sph[0];
	        es = sph[1];
	
	        if (PeMacros.PE_SPHERE(es)) 
	        {	/* sphere	*/
		        stat = PePrjEckertIV.forward(sph, parm, n_in, coord, iconst, dconst);
	        }
	        else
	        {
		        // The type arrives as a double; adding 0.001 before truncating keeps a value such
		        // as 2.9999999 from becoming 2.
		        aux_sphere = (int)(parm[PePrjPcs.PP_AUX_SPHERE] + 0.001);
		        // Constants built here last for this call only; if constants returns null the
		        // routine returns 0 at once and leaves coord as it was.
		        if (dconst == null)
		        {
			        pv = constants(sph, parm);
			        if (pv == null)
				        return 0;

			        dconst = pv.getDvals();
			        iconst = pv.getIvals();
		        }
		        apts = dconst;
		        // Equal area uses a·sqrt(1−es), the semi-minor axis (about 6356752 for a =
		        // 6378137, es ≈ 0.0066944); equal arc and user use PeMath.auth_r; radius and any
		        // other value use a.
		        switch(aux_sphere)
		        {
		        case PeIvalues.AUX_EQUAL_AREA:
			        Rm = a * Math.Sqrt(1 - es);
			        break;
		        case PeIvalues.AUX_EQUAL_ARC:
			        Rm = PeMath.auth_r(a, es);
			        break;
		        case PeIvalues.AUX_USER:
			        Rm = PeMath.auth_r(a, es);
			        doing_uam = true;
			        break;
		        case PeIvalues.AUX_RADIUS:
		        default:
			        Rm = a;
			        break;
		        }

		        // Only the user type converts latitudes, overwriting coord column 1 in place with
		        // apts as the conversion constants.
		        if (doing_uam) 
		        {
		        /* Convert to beta */
			        for (i = 0; i < n_in; i++)
				        coord[i, 1] = PeMath3.phi_to_beta_wconst(es, coord[i, 1], apts);
		        }
		        // The sphere passed on has eccentricity 0, so PePrjEckertIV works on a sphere of
		        // radius Rm.
		        sph0[0] = Rm;
		        sph0[1] = 0.0;
		        stat = PePrjEckertIV.forward(sph0, parm, n_in, coord, iconst, dconst);
		        // The beta latitudes are turned back into phi only when the projection returned 0.
		        if (stat == 0) 
		        {
			        if (doing_uam) 
			        {
			        /* Convert back to phi */
				        for (i = 0; i < n_in; i++)
					        coord[i, 1] = PeMath3.beta_to_phi_wconst(es, coord[i, 1], apts);
			        }
		        }
	        }
	        return stat;
		}

		static internal int inverse(double[] sph, double[] parm, int n_in, 
			double[,] coord, int[] iconst, double[] dconst)
		{
			 
	        PeConstants pv = null;
	        /* Ellipsoid parameters	*/
	        double a, es;
	        /* Aux sphere type */
	        int aux_sphere;
	        /* Aux sphere radius */
	        double Rm;
        	
	        double[] apts = null;	/* Aux sphere pointer */
	
	        bool doing_uam = false;				/* Use UAM */
		
	        int i, stat;
        	
	        double[] sph0 = new double[2];

	        a = sph[0];
	        es = sph[1];
	
	        if (PeMacros.PE_SPHERE(es))
	        {	/* sphere	*/
		        stat = PePrjEckertIV.inverse(sph, parm, n_in, coord, iconst, dconst);
	        }
	        else 
	        {
		        aux_sphere = (int)(parm[PePrjPcs.PP_AUX_SPHERE] + 0.001);
		        if (dconst == null)
		        {
			        pv = constants(sph, parm);
			        if (pv == null)
				        return 0;

			        dconst = pv.getDvals();
			        iconst = pv.getIvals();
		        }
		        apts = dconst;
		        switch(aux_sphere)
		        {
		        case PeIvalues.AUX_EQUAL_AREA:
			        Rm = a * Math.Sqrt(1 - es);
			        break;
		        case PeIvalues.AUX_EQUAL_ARC:
			        Rm = PeMath.auth_r(a, es);
			        break;
		        case PeIvalues.AUX_USER:
			        Rm = PeMath.auth_r(a, es);
			        doing_uam = true;
			        break;
		        case PeIvalues.AUX_RADIUS:
		        default:
			        Rm = a;
			        break;
		        }
		        sph0[0] = Rm;
		        sph0[1] = 0.0;
		        stat = PePrjEckertIV.inverse(sph0, parm, n_in, coord, iconst, dconst);
		        // For the user type the results come back as beta latitudes and are turned into
		        // phi when stat is nonzero.
		        if (stat != 0) 
		        {
			        if (doing_uam) 
			        {
			        /* Convert to phi */
				        for (i = 0; i < n_in; i++)
					        coord[i, 1] = PeMath3.beta_to_phi_wconst(es, coord[i, 1], apts);
			        }
		        }
	        }
	        return stat;
		}


		/// <summary>
		/// Only a non-spherical ellipsoid with the user type gets a block: 18 doubles filled by
		/// PeMath3.beta_authalic_constants, and two ints holding the int count and the double
		/// count. Otherwise both arrays stay null, but a PeConstants is still returned.
		/// </summary>
		static internal PeConstants constants(double[] sph, double[] parm)
		{
            PeConstants pv = null;
	        int[]          ip = null;
	        double[]           d = null;	/* Address of data array		*/
	        int na;
	        int ni;
	        double es;
	        int aux_sphere;
	
	        /* Eccentricity (squared) from ellipsoid. */
	        es = sph[1];

	        aux_sphere = (int)(parm[PePrjPcs.PP_AUX_SPHERE] + 0.001);
	
	        if (!PeMacros.PE_SPHERE(es))
		        switch(aux_sphere)
		        {
		        case PeIvalues.AUX_USER:
			        na = 18;
			        break;
		        default:
				    na = 0;
				    break;
		        }	
	        else
		        na = 0;

	        if (na > 0)
	        {
		        ni = 2;		/* Length of ints block */

		        ip = new int[ni];
		        d = new double[na];

		        if (ip == null || d == null)
			        return null;

		        ip[0] = ni;
		        ip[1] = na;

                if (aux_sphere == PeIvalues.AUX_USER)
			        PeMath3.beta_authalic_constants(es, d, 0);
	        }

	        pv = new PeConstants();
	        pv.ivals = ip;
	        pv.dvals = d;
	        return pv;
		}
	}
}
