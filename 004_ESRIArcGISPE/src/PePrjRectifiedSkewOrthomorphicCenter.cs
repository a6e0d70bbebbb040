/*
 * Implements a projection method as a thin layer over the Hotine azimuth projection. forward runs
 * the Hotine forward projection and then shifts and rotates the planar results. inverse undoes the
 * rotation and shift first, then runs the Hotine inverse. The constants are Hotine's own, so
 * dconst slots 3, 4 and 7 follow Hotine's constant layout. The static vector entry registers all
 * three functions under the method's code and name.
 */
namespace ESRI.ArcGIS.PE 
{

using System;

internal class PePrjRectifiedSkewOrthomorphicCenter
{
    internal static int forward(    
            double[]                sph,
            double[]                parm,
            int                     n_in,
            double[,]               coord,
            int[]                   iconst,
            double[]                dconst)
    {
    PeConstants                 loc_pc = null;

    // Callers may pass null constants, which are then computed from sph and parm. If that
    // computation fails, the function returns 0 without touching coord.
    if (dconst == null){
        loc_pc = constants(sph, parm);
        if (loc_pc == null) return (0);
        dconst = loc_pc.getDvals();
        iconst = loc_pc.getIvals();
    }

    double u, v, xt, yt;
    double tf  = dconst [3];
    double tcf = dconst [4];
    double theta,st,ct ;
    double htan1 = dconst[7];
    int  iii;
    int  status;
    
    status = PePrjHotineAzimuth.forward (sph, parm, n_in, coord, iconst, dconst);

    /* rotation */
    theta = parm[PeConstants.PE_PARM_AZIMUTH];
    // When |azimuth| is within PE_EQ tolerance of 4π, cosine and sine come from dconst[4] and
    // dconst[3]. An exact ±π/2 forces the cosine to 0, because Math.Cos(π/2) returns about 6.1e-17
    // rather than 0.
    if( PeMacros.PE_EQ(PeMacros.PE_ABS(theta),4.0 * Math.PI)){
        ct = tcf;
        st = tf;
    }else{
        ct = (PeMacros.PE_ABS(theta)==(Math.PI/2.0)) ? 0.0 : Math.Cos(theta);
        st = Math.Sin(theta);
    }
        
    // Each point is shifted by dconst[7] in v and then rotated. With azimuth π/2 (ct = 0, st = 1),
    // a shifted point u = 2, v = 3 becomes x = 3, y = -2.
    for(iii = 0; iii < n_in; iii++){
        u = coord[iii,0];
        v = coord[iii,1];
        v-= htan1;
        xt = u * ct + v * st;
        yt = v * ct - u * st;
        coord[iii,0] = xt;
        coord[iii,1] = yt;
    }

    // Returns the Hotine forward status; the rotation is applied to every point either way.
    return (status);
    }//end of forward
    
    internal static int inverse(
            double[]                sph,
            double[]                parm,
            int                     n_in,
            double[,]               coord,
            int[]                   iconst,
            double[]                dconst)
    {
    PeConstants  loc_pc = null;
    if (dconst == null) {
        loc_pc = constants (sph, parm);
        if (loc_pc == null) return (0);
        dconst = loc_pc.getDvals();
        iconst = loc_pc.getIvals();
    }

    double u, v, xt, yt;
    double tf  = dconst [3];
    double tcf = dconst [4];
    double theta,st,ct ;
    double htan1 = dconst[7];
    
    int  iii;
    int  status;
    
    /* rotation */
    theta = parm[PeConstants.PE_PARM_AZIMUTH];

    if( PeMacros.PE_EQ(PeMacros.PE_ABS(theta),4.0 * Math.PI)){
        ct = tcf;
        st = tf;
    }else{
        ct = (PeMacros.PE_ABS(theta)==(Math.PI/2.0)) ? 0.0 : Math.Cos(theta);
        st = Math.Sin(theta);
    }
        
    // Applies the transpose of the forward rotation and then adds dconst[7] back. At azimuth π/2,
    // x = 3, y = -2 returns u = 2 and a pre-shift v = 3 before the Hotine inverse runs.
    for(iii = 0; iii < n_in; iii++){
        xt = coord[iii,0];
        yt = coord[iii,1];
        u = xt * ct - yt * st;
        v = yt * ct + xt * st;
        v+= htan1;
        coord[iii,0] = u;
        coord[iii,1] = v;
    }

    status = PePrjHotineAzimuth.inverse(sph, parm, n_in, coord, iconst, dconst);

    return (status);
    }//end of inverse
    
    internal static PeConstants constants(double[] sph,double[] parm)
    {
        return PePrjHotineAzimuth.constants(sph, parm);
    }
/// <summary>
/// Registration entry that binds the method code, authority string and name to the forward, inverse
/// and constants functions.
/// </summary>
internal static PeProjListEntry vector = new PeProjListEntry(
                PeMethodMajor.PE_MTH_RECTIFIED_SKEW_ORTHOMORPHIC_CENTER, 
                "ESRI", 
                "10.3.1",
                "Rectified_Skew_Orthomorphic_Center", 
                (PeProjectionFunction)forward,
                (PeProjectionFunction)inverse, 
                (PePCSConstFunction)constants);
   
}
}
