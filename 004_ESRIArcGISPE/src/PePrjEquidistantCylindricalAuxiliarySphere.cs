/*
 * Projects coordinates with an equidistant cylindrical projection on an auxiliary sphere whose
 * radius is chosen by the code in parm[12]. For a spheroid, forward and inverse pick a radius rt,
 * build the two-value sphere {rt, 0.0}, and hand the work to PePrjEquidistantCylindrical. For code
 * 3 they also swap the standard parallel in parm[3] for its beta value, and convert latitudes
 * between phi and beta with the block built by constants. parm is changed in place and restored
 * once the spherical call returns.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    internal class PePrjEquidistantCylindricalAuxiliarySphere
    {
        public PePrjEquidistantCylindricalAuxiliarySphere()
        {
        }

        /// <summary>
        /// On a sphere the input goes straight to the plain routine. Otherwise latitudes are
        /// rewritten in coord before projecting, so coord holds beta values during the spherical
        /// call.
        /// </summary>
        internal static int forward(
            double[] sph,
            double[] parm,
            int n_in,
            double[,] coord,
            int[] iconst,
            double[] dconst
            )
        {
            PeConstants c = null;
            double a;
            double f, rt;
            double[] dc = null;
            int jc;
            bool doConvert = false;
            int i, nn;
            double[] cd = new double[2];

            a = sph[0];
            f = sph[1];

            if (PeMacros.PE_SPHERE(f))
            {   /* spherical case--just call the regular function */
                nn = PePrjEquidistantCylindrical.forward(sph, parm, n_in, coord, iconst, dconst);
                return nn;
            }

            // Adding 0.001 before truncating lets a stored 2.9999999 still read as code 3.
            jc = (int)(parm[12] + 0.001); /* ARC Auth-Auxiliary-sphere */

            /*
            ** Set up constants
            */
            if (dconst == null)
            {   /* set up constant block */
                // A block is built only when the caller passes none. A caller-supplied dconst is
                // read as beta constants starting at index 0, so it must come from this class's
                // constants.
                c = constants(sph, parm);
                if (c == null) return 0; /* out of memory */
                dconst = c.getDvals();
                iconst = c.getIvals();
            }
            dc = dconst;
            // Saves the phi standard parallel so parm[3] can be put back after case 3 overwrites
            // it.
            double sp = parm[3];
            switch (jc)
            {
                case 1:
                    // Example: with sph[1] = 0.00669438, sqrt(0.99330562) is about 0.996647. For a
                    // = 6378137 that gives rt of about 6356752.
                    rt = a * Math.Sqrt(1 - f);
                    break;
                case 2:      /* ARC authalic */
                    rt = PeMath.auth_r(a, f);
                    break;
                case 3:      /* Lambert authalic beta */
                    rt = PeMath.auth_r(a, f);
                    /* Convert standard latitude to beta; */
                    parm[3] = PeMath3.phi_to_beta_wconst(f, parm[3], dc);
                    // From here parm[3] holds the standard parallel as beta until the spherical
                    // call returns.
                    doConvert = true;
                    break;
                // Code 0 and any unrecognised code keep the spheroid's own radius a.
                default:    /* 0 = radius preserving, or error */
                    rt = a;
                    break;
            }

            /*
            ** Convert the latitudes to beta, if needed.
            */
            if (doConvert)
            {
                for (i = 0; i < n_in; i++)
                {
                    // The spherical routine treats the latitude as lying on the authalic sphere,
                    // so phi must become beta first.
                    coord[i, 1] = PeMath3.phi_to_beta_wconst(f, coord[i, 1], dc);
                }
            }
            /*
            ** Now do the transformation, as if it were a sphere.
            */
            cd[0] = rt;
            // A zero second value makes the spherical routine take the sphere path with radius rt.
            cd[1] = 0.0;
            nn = PePrjEquidistantCylindrical.forward(cd, parm, n_in, coord, iconst, dconst);
            // Restored before any early return below, so parm is left as it came in.
            parm[3] = sp;
            /*
            ** Reset latitudes to phi if nothing was transformed.
            */
            if (nn == 0)
            {
                // When nothing was projected, the beta latitudes are turned back to phi so coord
                // again holds geographic values.
                if (doConvert)
                {
                    for (i = 0; i < n_in; i++)
                    {
                        coord[i, 1] = PeMath3.beta_to_phi_wconst(f, coord[i, 1], dc);
                    }
                }
            }
            return nn;
        }
        /*************************************************/
        /*** Equidistant Cylindrical Auxiliary Sphere,   */
        /*** inverse transformation function             */
        /*************************************************/

        internal static int inverse(
            double[] sph,
            double[] parm,
            int n_in,
            double[,] coord,
            int[] iconst,
            double[] dconst
            )
        {
            PeConstants c = null;
            double a;
            double f, rt;
            double[] dc = null;
            int jc;
            bool doConvert = false;
            int i, nn;
            double[] cd = new double[2];

            a = sph[0];
            f = sph[1];

            if (PeMacros.PE_SPHERE(f))
            {   /* spherical case--just call the regular function */
                nn = PePrjEquidistantCylindrical.inverse(sph, parm, n_in, coord, iconst, dconst);
                return nn;
            }

            // Same rounding as in forward, giving the same radius choice.
            jc = (int)(parm[12] + 0.001); /* ARC Auth-Auxiliary-sphere */

            /*
            ** Set up constants
            */
            if (dconst == null)
            {   /* set up constant block */
                c = constants(sph, parm);
                if (c == null) return 0; /* out of memory */
                dconst = c.getDvals();
                iconst = c.getIvals();
            }
            dc = dconst;
            double sp = parm[3];
            switch (jc)
            {
                case 1:
                    rt = a * Math.Sqrt(1 - f);
                    break;
                case 2:      /* ARC authalic */
                    rt = PeMath.auth_r(a, f);
                    break;
                case 3:      /* Lambert authalic beta */
                    rt = PeMath.auth_r(a, f);
                    /* Convert standard latitude to beta; */
                    parm[3] = PeMath3.phi_to_beta_wconst(f, parm[3], dc);
                    doConvert = true;
                    break;
                default:    /* 0 = radius preserving, or error */
                    rt = a;
                    break;
            }

            /*
            ** Now do the transformation, as if it were a sphere.
            */
            cd[0] = rt;
            cd[1] = 0.0;
            // For code 3 the latitudes coming back from the spherical inverse are beta. They are
            // converted to phi below only when at least one pair was transformed.
            nn = PePrjEquidistantCylindrical.inverse(cd, parm, n_in, coord, iconst, dconst);
            parm[3] = sp;
            /*
            ** Reset latitudes to phi.
            */
            if (nn != 0)
            {
                if (doConvert)
                {
                    for (i = 0; i < n_in; i++)
                    {
                        coord[i, 1] = PeMath3.beta_to_phi_wconst(f, coord[i, 1], dc);
                    }
                }
            }
            return nn;
        }

        /// <summary>
        /// Only a spheroid with code 3 gets a block: 18 doubles of authalic constants filled from
        /// index 0. Every other case returns a PeConstants whose ivals and dvals are null.
        /// </summary>
        internal static PeConstants constants(
            double[] sph,
            double[] parm
            )
        {
            PeConstants pec = null;
            int[] iconst = null;
            double[] dconst = null;
            double f;
            double[] dp = null;
            int jc = (int)(parm[12] + 0.001); /* ARC Auth-Auxiliary-sphere */
            int k, ip;

            f = sph[1];
            if (PeMacros.PE_SPHERE(f))
            {
                ip = 0;
            }
            else if (jc == 3)
            {
                ip = 18;
            }
            else
            {
                ip = 0;
            }
            if (ip > 0)
            {
                k = 2;
                iconst = new int[k];
                dconst = new double[ip];
                if (iconst == null || dconst == null)
                {
                    return null;
                }
                // The integer block records its own length k (2) and the double count ip.
                iconst[0] = k;
                iconst[1] = ip;
                if (jc == 3) /* ARC Lambert Authalic Beta */
                {
                    dp = dconst;
                    PeMath3.beta_authalic_constants(f, dp, 0);
                }
            }

            pec = new PeConstants();
            pec.ivals = iconst;
            pec.dvals = dconst;
            return pec;
        }

        /// <summary>
        /// Registers projection code 43102 with forward, inverse and constants, so the constant
        /// block reaching forward and inverse comes from constants above.
        /// </summary>
        internal static PeProjListEntry vector = new PeProjListEntry(
            43102,
            "ESRI", "10.3.1",  /* Code, author, version */
            "Equidistant_Cylindrical_Auxiliary_Sphere",
            new PeProjectionFunction(forward),
            new PeProjectionFunction(inverse),
            new PePCSConstFunction(constants)
            );
    }
}
