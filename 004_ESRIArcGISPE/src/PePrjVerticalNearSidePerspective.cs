/*
 * Projects longitude and latitude to and from a vertical near-side perspective view, seen from a
 * point at a given height above a sphere or ellipsoid. forward and inverse transform the n_in rows
 * of coord in place and return how many rows produced a result; rows without one are set to NaN.
 * Both read the semi-major axis and e2 from sph, and the height and central meridian from parm.
 * They use precomputed constants from dconst or, when it is null, call constants and index its
 * dvals layout: slots 0–4 for the sphere, 0–3 and 5–10 for the ellipsoid. The three functions are
 * registered together in vector.
 */
using System;

namespace ESRI.ArcGIS.PE
{

class PePrjVerticalNearSidePerspective
{
    /// <summary>
    /// Column 0 of coord holds longitude and column 1 latitude, in radians, and each row is
    /// overwritten with x and y. The return value counts the points on the visible side of the
    /// horizon.
    /// </summary>
    internal static Int32 forward(Double[] sph, Double[] parm, Int32 n_in, Double[,] coord, Int32[] iconst, Double[] dconst)
    {
        // ------------  locals   ---------------
        PeConstants contap = null;
        Double a, e2, lam0, height, C1, C2, C3, C4;
        Double C5 = 0, C6 = 0;
        Int32 count, j;
        Double x, y, k, cosz, phi, sphi, cphi, clmb, clmbda, rn, rnc, rns;
        // ----------------------------------------
        a      = sph[0];
        e2     = sph[1];
        lam0   = parm[10];
        height = parm[15];

        // A height of zero or less leaves no viewpoint, so every row becomes NaN and 0 is
        // returned. constants rejects the same heights by returning null.
        if (height < 0.0 || PeMacros.PE_ZERO(height))
        { // Invalid perspective height
            for (j = 0; j < n_in; j++)
            {
                coord[j, 0] = Double.NaN;
                coord[j, 1] = Double.NaN;
            }
            return 0;
        }

        // If we don't have values for constants passed in, calculate them.
        if (dconst == null)
        {
            // Because bad heights were already rejected, constants only returns null here for the
            // same reason, and the null check simply mirrors that.
            contap = constants(sph, parm);
            if (contap == null)
                return 0;
            dconst = contap.getDvals();
            iconst = contap.getIvals();
        }
        // Set parameters based on passed in or calculated values
        C1  = dconst[0];
        C2  = dconst[1];
        C3  = dconst[2];
        C4  = dconst[3];
        // C5 and C6 exist only in the 11-element ellipsoid array; reading them for a sphere would
        // index past its 5 slots.
        if (!PeMacros.PE_SPHERE(e2))
        {
            C5  = dconst[5];
            C6  = dconst[6];
        }

        count = 0;
        if (PeMacros.PE_SPHERE(e2))
        {
            for (j = 0; j < n_in;++j) {    /* repeat n times */
                clmb = PeMath.delta(coord[j, 0] - lam0);
                phi = coord[j, 1];
                cphi = Math.Cos(phi);
                sphi = Math.Sin(phi);
                clmbda = Math.Cos(clmb);

                // cosz is the cosine of the angular distance from the projection centre. The point
                // is visible when cosz is at least C4 = 1/P. With height = a, P = 2 and C4 = 0.5,
                // so points within 60° of the centre are kept.
                cosz = C2*sphi + C1*cphi*clmbda;
                if (cosz >= C4) {    /* Make sure point is over the horizon */
                    // k scales the orthographic offsets: at the centre cosz = 1 gives k = 1, and k
                    // grows toward the horizon where cosz = 1/P.
                    k = (C3-1.0)/(C3-cosz);
                    x = a*k*cphi*Math.Sin(clmb);
                    y = a*k*(C1*sphi-C2*cphi*clmbda);
                    count++;
                }else {           /* Point is below the horizon */
                    x = y = Double.NaN;
                }
                coord[j, 0] = x;
                coord[j, 1] = y;
            }
        } else {     /* Ellipsoid */
            for (j = 0; j < n_in;++j) {    /* repeat n times */
                clmb = PeMath.delta(coord[j, 0] - lam0);
                phi = coord[j, 1];
                cphi = Math.Cos(phi);
                sphi = Math.Sin(phi);
                clmbda = Math.Cos(clmb);

                // The horizon test below still uses the spherical cosz. rnc and rns are the
                // cos(phi) and (1-e2)·sin(phi) components scaled by rn.
                rn  = 1.0 / PeMath.w(e2, phi);
                rnc = rn * cphi;
                rns = rn * (1.0 - e2) * sphi;

                cosz = C2*sphi + C1*cphi*clmbda;
                if (cosz >= C4) {    /* Make sure point is over the horizon */
                    // Once the point passes the test, cosz is recomputed from the scaled
                    // components. k divides the height by C5 minus this value, and y adds the
                    // constant offset C6 from constants.
                    cosz = rns*C2 + rnc*C1*clmbda;
                    k = height/(C5-cosz);
                    x = k*rnc*Math.Sin(clmb);
                    y = k*(C6 + rns*C1 - rnc*C2*clmbda);
                    count++;
                }else {           /* Point is below the horizon */
                    x = y = Double.NaN;
                }
                coord[j, 0] = x;
                coord[j, 1] = y;
            }
        }

        return (count);
    }

    /// <summary>
    /// Reverses forward: each x,y row becomes longitude and latitude, and the return value counts
    /// the rows converted.
    /// </summary>
    internal static Int32 inverse(Double[] sph, Double[] parm, Int32 n_in, Double[,] coord, Int32[] iconst, Double[] dconst)
    {
        PeConstants contap = null;
        Double a, e2, lam0, phi0, height;
        Double lam, phi, x, y;
        Double C1, C2, C3;
        Double Cmax = 0.0;
        Double C5 = 0.0, C6 = 0.0, C7 = 0.0, C8 = 0.0, C9 = 0.0, C10 = 0.0;
        Double B, C, t, u, v, w;
        Double rho, sinc, cosc;
        Int32 total, j;

        a      = sph[0];
        e2     = sph[1];
        lam0   = parm[10];
        phi0   = parm[11];
        height = parm[15];

        if (height < 0.0 || PeMacros.PE_ZERO(height))
        {
            for (j = 0 ; j < n_in ; j++)
            {
                coord[j, 0] = Double.NaN;
                coord[j, 1] = Double.NaN;
            }
            return 0;
        }

        if (dconst == null)
        {
            contap = constants(sph, parm);
            if (contap == null)
                return 0;
            dconst = contap.getDvals();
            iconst = contap.getIvals();
        }
        C1 = dconst[0];
        C2 = dconst[1];
        C3 = dconst[2];
        _ = dconst[3];
        if (PeMacros.PE_SPHERE(e2))
            Cmax = dconst[4];
        else
        {
            C5  = dconst[5];
            C6  = dconst[6];
            C7  = dconst[7];
            C8  = dconst[8];
            C9  = dconst[9];
            C10 = dconst[10];
        }

        total = 0;
        if (PeMacros.PE_SPHERE(e2))
        {
            for (j = 0 ; j < n_in ; j++)
            {
                x = coord[j, 0];
                y = coord[j, 1];

                rho = Math.Sqrt(x*x+y*y);
                // The origin maps straight to (lam0, phi0), which avoids dividing by rho = 0
                // below.
                if (PeMacros.PE_ZERO(rho))
                {
                    lam = 0.0;
                    phi = phi0;
                    total++;
                }
                else if (rho <= Cmax)
                {
                    // sinc is the sine of the angular distance c from the centre, solved from the
                    // perspective relation between rho and c.
                    sinc = (C3 - Math.Sqrt(1.0 - rho*rho*(C3 + 1.0) / (a*a*(C3 - 1.0)))) /
                        (a*(C3-1.0) / rho + rho / (a*(C3-1.0)));
                    cosc = Math.Cos(Math.Asin(sinc));
                    lam = Math.Atan2(x*sinc, rho*C1*cosc-y*C2*sinc);
                    phi = Math.Asin(cosc*C2+y*sinc*C1/rho);
                    total++;
                }
                else
                {
                    lam = Double.NaN;
                    phi = Double.NaN;
                }
                // The longitude is shifted back by the central meridian and wrapped by delta, just
                // as forward subtracts lam0 before projecting.
                coord[j, 0] = PeMath.delta(lam + lam0);
                coord[j, 1] = phi;
            }
        }
        else
        {
            // Unlike the sphere, the ellipsoid loop has no radius check, and every point is added
            // to total.
            for (j = 0 ; j < n_in ; j++)
            {
                x = coord[j, 0];
                y = coord[j, 1];

                B = -2.0*C5*C7*height - 2.0*C6*C8*y + C5*C9*y + C6*C9*height;
                C = C7*height*height + C8*y*y - height*C9*y + (1.0-e2)*x*x;
                t = (-B + Math.Sqrt(B*B - 4.0*C10*C)) / (2.0*C10);
                u = a*(C1*(C5 - height/t) - C2*(y/t - C6));
                v = a*x/t;
                w = C1*(y/t - C6) + C2*(C5 - height/t);
                lam = Math.Atan2(v, u);
                // Turns w into a geodetic latitude through the (1-e2) terms, which undoes the
                // (1-e2)·sin(phi) scaling used in forward.
                phi = Math.Atan(w/Math.Sqrt((1.0-e2)*(1.0-e2-w*w)));

                total++;
                coord[j, 0] = PeMath.delta(lam + lam0);
                coord[j, 1] = phi;
            }
        }

        return (total);
    }

    /// <summary>
    /// ivals holds {2, length of dvals}. It returns null when the height is zero or less.
    /// </summary>
    internal static PeConstants constants(Double[] sph, Double[] parm)
    {
        PeConstants cont = new PeConstants();
        Double a, e2, phi0, height;
        a      = sph[0];
        e2     = sph[1];
        _      = parm[10];
        phi0   = parm[11];
        height = parm[15];

        if (height < 0.0 || PeMacros.PE_ZERO(height))
        {
            cont.ivals = null;
            cont.dvals = null;
            return null;
        }
        Double Ctp, Cb, Cp, Cad, Cbad, Crr, Cu, tad, tadt, Cdd, Cay, Cs, Ct, Ctksp, Ctk0, Cfac, Ctad, Ctta;
        Int32 iarray = 2, darray;
        // The ellipsoid case never fills dvals[4]; its inverse reads slots 5–10 instead.
        if (PeMacros.PE_SPHERE(e2))
            darray = 5;     /* Constants for the spherical projection  */
        else               /* Constants for the ellipsoidal projection */
            darray = 11;
        cont.ivals = new Int32[iarray];
        cont.dvals = new Double[darray];
        cont.ivals[0] = iarray;
        cont.ivals[1] = darray;
        if (PeMacros.PE_SPHERE(e2))
        {
            Ctp  = Math.Cos(phi0);
            Cb   = Math.Sin(phi0);

            // P is the distance from the centre to the viewpoint in units of a. 1/P is the cosine
            // of the horizon angle, and Cbad is the visible-disk radius used as Cmax.
            Cp    = height / a + 1.0;
            Cad   = 1.0 / Cp;
            Cbad  = a * Math.Sqrt((Cp - 1.0) / (Cp + 1.0));

            // Constants for spherical projection
            cont.dvals[0] = Ctp;
            cont.dvals[1] = Cb;
            cont.dvals[2] = Cp;
            cont.dvals[3] = Cad;
            cont.dvals[4] = Cbad;
        }
        else
        {
            Ctp  = Math.Cos(phi0);
            Cb   = Math.Sin(phi0);
            Crr  = a / PeMath.w(e2, phi0);
            Cu   = 9999.0;
            tad  = phi0;
            // Fixed-point iteration for tad, starting from phi0, until two successive values
            // differ by at most 1e-15. There is no iteration limit.
            while (Cu > 1.0E-15)
            {
                tadt = tad;
                Cdd  = Ctp / Math.Cos(tadt)
                    * (Crr + height) / a;
                tad  = phi0 - Math.Asin(Crr*e2*Cb*Ctp/(Cdd*a));
                Cu   = PeMacros.PE_ABS(tad - tadt);
            }

            Cay   = phi0 - tad;

            // Cp is recomputed from the converged tad, so it matches the last Cdd value from the
            // loop.
            Cp    = Ctp / Math.Cos(tad) * (Crr + height) / a;
            Cad   = 1.0 / Cp;
            Cs    = Cp * Math.Cos(Cay);
            Ct    = Cp * Math.Sin(Cay);
            Ctksp = 1.0 - e2 * Ctp * Ctp;
            Ctk0  = 1.0 - e2 * Cb * Cb;
            Cfac  = 2.0 * e2 * Cb * Ctp;
            Ctad  = Math.Cos(tad);
            Ctta  = Cp*Cp*(1.0-e2*Ctad*Ctad)-(1.0-e2);

            cont.dvals[0] = Ctp;
            cont.dvals[1] = Cb;
            cont.dvals[2] = Cp;
            cont.dvals[3] = Cad;
            cont.dvals[5] = Cs;
            cont.dvals[6] = Ct;
            cont.dvals[7] = Ctksp;
            cont.dvals[8] = Ctk0;
            cont.dvals[9] = Cfac;
            cont.dvals[10] = Ctta;
        }
        return cont;
    }

    internal static PeProjListEntry vector = new PeProjListEntry ( 
                 43049, 
                 "ESRI", "10.3.1", "Vertical_Near_Side_Perspective", 
                 new PeProjectionFunction( forward), 
                 new PeProjectionFunction(inverse), 
                 new PePCSConstFunction(constants) 
                );

}
}
