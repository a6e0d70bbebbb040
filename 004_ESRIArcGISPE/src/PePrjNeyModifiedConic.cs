/*
 * Ney modified conic projection, registered through a static list entry as forward, inverse and
 * constants. The parameters are read as parm[2] central meridian, parm[3] and parm[4] standard
 * parallels, parm[5] scale k and parm[6] origin latitude. When both parallels are the same pole,
 * the work is handed to the stereographic projection, shifted so that the origin latitude maps to
 * y = 0. Parallels that are opposite, or where only one is at a pole, are rejected: the transforms
 * return 0 and constants returns null. Otherwise a conformal conic formula is used, with conformal
 * latitude replacing geodetic latitude on an ellipsoid.
 */
using System;
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE
{
class PePrjNeyModifiedConic
{
	internal static PeProjListEntry vector = new PeProjListEntry(43062, "ESRI", "10.3.1", "Ney_Modified_Conic",
		forward, inverse, constants);

	// Forward Projection
	/* (lat, lon) to (x,y) */
	internal static int forward (double[]  sph, double[]  parm, int n_in, double[,]  coord, int[]  iconst, double[]  dconst)
	{
		/* local defs */
		PeConstants C = null;
		double a;		
		double e2;
		double phi1, phi2, phi0;
		double lam0;
		double k;

		double[] pc = new double[16];
		double[] p = new double[18];


		a = sph[0];
		e2 = sph[1];

		lam0 = parm[2];
		phi1 = parm[3];
		phi2 = parm[4];
		phi0 = parm[6];
		k = parm[5];

		// Both parallels at the same pole: the stereographic parameter array is built with the
		// standard parallel in slot 6 and the scale in slot 5.
		if (PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI)) {
			int ret1, ret2;
			pc[0] = parm[0];
			pc[1] = parm[1];
			pc[2] = parm[2];
			pc[6] = parm[3];
			pc[5] = parm[5];

			ret1 = PePrjStereographic.forward(sph, pc, n_in, coord, iconst, dconst);

			// The origin latitude is projected with the same settings, and its y is subtracted
			// from every point so that the origin latitude lands on y = 0.
			if (!PeMacros.PE_EQ(phi1, phi0)) {
				double[,] seudop = new double[1,2]; 
				seudop[0,0] = lam0;
				seudop[0,1] = phi0;
				ret2 = PePrjStereographic.forward(sph, pc, 1, seudop, iconst, dconst);
				for (int I1 = 0; I1 < n_in; I1++) {
					coord[I1,1]	-= seudop[0,1];
				}
			}
			return (ret1);
		} else if (PeMacros.PE_EQ(phi1, -phi2)) {
			return 0;
		} else if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI) || PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefs.PE_HALFPI)) {
			return 0;
		} else {

			if (dconst == null) {
				C = constants(sph, parm);
				if (C == null) {
					return 0;
				} else {
					dconst = C.getDvals();
					iconst = C.getIvals();
				}
			}

			double n, n_ang, rho_f;
			// dconst[1] is the radius constant already multiplied by a, and dconst[2] is the
			// radius of the origin latitude. On an ellipsoid, 18 conformal-latitude constants
			// follow from index 3.
			n = dconst[0];
			n_ang = dconst[1];
			rho_f = dconst[2];
			
			if (!(PeMacros.PE_SPHERE(e2))) {
				Array.Copy(dconst, 3, p, 0, 18);
			}
			
			int ret = 0;
			for (int i = 0; i < n_in; i++) {
				double phi, x2, y2, rho, tu;
				double lam = coord[i,0];
				
				phi = coord[i,1];
				lam = PeMath.delta(lam - lam0);
				if (PeMacros.PE_SPHERE(e2)) {
					// Latitudes at or beyond a pole are pulled just inside π/2, which keeps
					// tan(π/4 − φ/2) finite at the south pole.
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi),PeDefs.PE_HALFPI) ||
						(PeMacros.PE_ABS(phi) > PeDefs.PE_HALFPI)) {
							// Out of range.
							phi = PeMacros.PE_SGN(1.5707963267948855, phi);
					}
					tu = Math.Tan(PeDefs.PE_QUARTERPI - phi * 0.5);
					// ρ = rho_f0·tan(π/4 − φ/2)^n. Turning the angle by the sign of n keeps the
					// map correctly oriented for cones that open toward the south.
					rho = n_ang * Math.Pow(tu, n);
					double del = (PeMacros.PE_SGN(1.0, n) * lam);
					x2 = rho * PeMath2.sin(del);
					y2 = rho_f - rho * PeMath2.cos(del);
				} else {
					if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi),PeDefs.PE_HALFPI) ||
						(PeMacros.PE_ABS(phi) > PeDefs.PE_HALFPI)) {
							// Out of range.
							phi = PeMacros.PE_SGN(1.5707963267948855, phi);
					}
					/* y above with chi for phi */
					tu = Math.Tan(PeDefs.PE_QUARTERPI - PeMath3.phi_to_chi_wconst(e2, phi, p) * 0.5);
					rho = n_ang * Math.Pow(tu, n);
					x2 = rho * PeMath2.sin(PeMacros.PE_SGN(1.0, n) * lam);
					y2 = rho_f - rho * PeMath2.cos(PeMacros.PE_SGN(1.0, n) * lam);
				}
				// The scale factor k is applied last, and inverse divides it out first.
				coord[i,0] = k * x2;
				coord[i,1] = k * y2;
				ret++;
			}
			return(ret);
		}
	}

	internal static int inverse(double[] sph, double[] parm, int n_in, double[,] coord, int[] iconst, double[] dconst)
	{
		/* local defs */
		PeConstants C = null;
		double a;		
		double e2;
		double phi1;
		double phi2;
		double phi0;
		double lam0;

		double[] pc = new double[16];
		double[] p = new double[18];

		a = sph[0];
		e2 = sph[1];

		lam0 = parm[2];
		phi1 = parm[3];
		phi2 = parm[4];
		phi0 = parm[6];
		double k = parm[5];

		// Pole case of the inverse, which undoes the forward steps in reverse order.
		if (PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI)) {
			int ret1, ret2;
			pc[0] = parm[0];
			pc[1] = parm[1];
			pc[2] = parm[2];
			pc[6] = parm[3];
			pc[5] = parm[5];

			// The y of the origin latitude is added back before the stereographic inverse, which
			// reverses the shift made by forward.
			if (!PeMacros.PE_EQ(phi1, phi0)) {
				double[,] seudop = new double[1,2]; 
				seudop[0,0] = lam0;
				seudop[0,1] = phi0;
				ret2 = PePrjStereographic.forward(sph, pc, 1, seudop, iconst, dconst);
				for (int I1 = 0; I1 < n_in; I1++) {
					coord[I1,1]	+= seudop[0,1];
				}
			}
			ret1 = PePrjStereographic.inverse(sph, pc, n_in, coord, iconst, dconst);
			return (ret1);
		} else if (PeMacros.PE_EQ(phi1, -phi2)) {
			return 0;
		} else if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI) || PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefs.PE_HALFPI)) {
			return 0;
		}
		if (dconst == null) {
				C = constants(sph, parm);
				if (C == null) {
					return 0;
				} else {
					dconst = C.getDvals();
					iconst = C.getIvals();
				}
		}

		double n, n_ang, rho_f;
		n = dconst[0];
		n_ang = dconst[1];
		rho_f = dconst[2];

		if (!(PeMacros.PE_SPHERE(e2))) {
			Array.Copy(dconst, 3, p, 0, 18);
		}

		int ret = 0;
		for (int i = 0; i < n_in; i++) {
			double phi, x, y;
			double lam, y2;
			double rho, tu;
			x = coord[i,0] / k;
			y = coord[i,1] / k;
			if (PeMacros.PE_SPHERE(e2)) {
				// ρ takes the sign of n, and for negative n both atan2 arguments are negated,
				// which mirrors the forward use of sign(n).
				y2 = rho_f - y;
				rho = PeMath2.zabs(x, y2);
				rho = PeMacros.PE_SGN(rho, n);
				tu = n > 0.0 ? Math.Atan2(x, y2) : Math.Atan2( -x, -y2);
				// Inverts ρ = rho_f0·tan(π/4 − φ/2)^n, giving φ = π/2 − 2·atan((ρ/rho_f0)^(1/n)).
				double phi_ang = Math.Atan(Math.Pow(rho / n_ang, 1.0 / n));
				phi = PeDefs.PE_HALFPI - 2.0 * phi_ang;
				lam = tu / PeMacros.PE_SGN(1.0, n);
			} else {
				y2 = rho_f - y;
				rho = PeMath2.zabs(x, y2);
				rho = PeMacros.PE_SGN(rho, n);
				tu = n > 0.0 ? Math.Atan2(x, y2) : Math.Atan2( -x, -y2);
				/* y below computes chi for phi */
				double phi_ang = Math.Atan(Math.Pow(rho / n_ang, 1.0 / n));
				// On an ellipsoid the angle recovered here is the conformal latitude, and
				// chi_to_phi_wconst turns it into geodetic latitude with the stored constants.
				double chi = PeDefs.PE_HALFPI - 2.0 * phi_ang;
				/* y below computes phi for chi */
				phi = PeMath3.chi_to_phi_wconst(e2, chi, p);
				lam = tu / PeMacros.PE_SGN(1.0, n);
			}
			// With a zero central meridian, a longitude that overshoots ±π by less than 1e-15 is
			// snapped to exactly ±π.
			if (lam0 == 0.0) {
				double absgam = PeMacros.PE_ABS(lam);
				if (absgam > PeDefs.PE_PI) {
					if ((absgam -= PeDefs.PE_PI) < 1e-15) {
						lam = PeMacros.PE_SGN(PeDefs.PE_PI, lam);
					}
				}
			}
			coord[i,1] = phi;
			coord[i,0] = PeMath.delta(lam + lam0);
			ret++;
		}
		return(ret);
	}

	internal static PeConstants constants(double[] sph, double[] parm)
	{
		PeConstants C = null;
		double a, e2;
		double phi1, phi2;
		double phi0;

		double n, n_ang, rho_f;
		double rho_f0;
		double rho1, rho2;
		double[] p = new double[18];

		a = sph[0];
		e2 = sph[1];

		phi0 = parm[6];
		phi1 = parm[3];
		phi2 = parm[4];

		// Both parallels at the same pole: the stereographic constants are returned in place of
		// conic ones, which matches the delegation in forward and inverse.
		if (PeMacros.PE_EQ(phi1, phi2) && PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI)) {
			double[] pc = new double[16];
			pc[2] = parm[2];
			pc[6] = parm[3];
			pc[5] = parm[5];
			C = PePrjStereographic.constants(sph, pc);
			return(C);
		} else if (PeMacros.PE_EQ(phi1, -phi2)) {
			return null;
		} else if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), PeDefs.PE_HALFPI) || PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), PeDefs.PE_HALFPI)) {
			return null;
		} else 
		{
			C = new PeConstants();
			int ni = 2, nd;
			
			// ivals records the lengths of both arrays. dvals holds 3 values on a sphere, or 21 on
			// an ellipsoid because the 18 conformal constants are appended.
			if (PeMacros.PE_SPHERE(e2)) {
				nd = 3;
			} else {
				nd = (18 + 3);
			}
			C.ivals = new int[ni];
			C.dvals = new double[nd];

			if (C.ivals == null || C.dvals == null) {
				return null;
			}
			C.ivals[0] = ni;
			C.ivals[1] = nd;

			double cphi1, cphi2, tan0, tan1, tan2;

			if (PeMacros.PE_SPHERE(e2)) {
				cphi1 = Math.Cos(phi1);
				cphi2 = Math.Cos(phi2);
				tan0 = Math.Tan(PeDefs.PE_QUARTERPI - phi0 * 0.5);
				tan1 = Math.Tan(PeDefs.PE_QUARTERPI - phi1 * 0.5);
				tan2 = Math.Tan(PeDefs.PE_QUARTERPI - phi2 * 0.5);
				if (tan0 < 0.0) {
					tan0 = PeMacros.PE_ABS(tan0);
				}
				// When the two parallels are equal the log ratio is undefined, so n = sin φ1. For
				// example, φ1 = φ2 = 45° gives n ≈ 0.7071.
				if (PeMacros.PE_EQ(phi1, phi2)) {
					n = Math.Sin(phi1);
				} else {
					n = (Math.Log(cphi1) - Math.Log(cphi2)) / (Math.Log(tan1) - Math.Log(tan2));
				}
				
				// Continuing the 45° example: tan1 = tan 22.5° ≈ 0.4142 and tan1^n ≈ 0.5362, so
				// n_ang ≈ 0.7071/(0.7071·0.5362) ≈ 1.865 and rho_f0 ≈ 1.865·a.
				n_ang = cphi1 / (n * Math.Pow(tan1, n));
				rho_f0 = a * n_ang;
				rho_f = rho_f0 * Math.Pow(tan0, n);

			} else {
				cphi1 = Math.Cos(phi1);
				cphi2 = Math.Cos(phi2);

				/* ----- Chi -----*/
				PeMath3.chi_conformal_constants(e2, p, 0);
				tan0 = Math.Tan(PeDefs.PE_QUARTERPI - PeMath3.phi_to_chi_wconst(e2, phi0, p) * 0.5);
				tan1 = Math.Tan(PeDefs.PE_QUARTERPI - PeMath3.phi_to_chi_wconst(e2, phi1, p) * 0.5);
				tan2 = Math.Tan(PeDefs.PE_QUARTERPI - PeMath3.phi_to_chi_wconst(e2, phi2, p) * 0.5);
				if (tan0 < 0.0) {
					tan0 = PeMacros.PE_ABS(tan0);
				}
				// On an ellipsoid, cos φ is divided by PeMath.w at each parallel, and these ratios
				// take the place of the plain cosines in n and n_ang.
				rho1 = cphi1 / PeMath.w(e2, phi1);
				rho2 = cphi2 / PeMath.w(e2, phi2);

				if (PeMacros.PE_EQ(phi1, phi2)) {
					n = Math.Sin(phi1);
				} else {
					n = (Math.Log(rho1) - Math.Log(rho2)) / (Math.Log(tan1) - Math.Log(tan2));
				}
				n_ang = rho1 / (n * Math.Pow(tan1, n));
				rho_f0 = a * n_ang;
				rho_f = rho_f0 * Math.Pow(tan0, n);
			}
			// The order n, rho_f0, rho_f and then the conformal constants is the layout forward
			// and inverse read back.
			C.dvals[0] = n;	
			C.dvals[1] = rho_f0;
			C.dvals[2] = rho_f;
			if (!(PeMacros.PE_SPHERE(e2))) {
				Array.Copy(p, 0, C.dvals, 3, 18);
			}
			return(C);
		}
	}
}
}
