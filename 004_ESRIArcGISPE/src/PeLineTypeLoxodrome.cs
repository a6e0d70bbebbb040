/*
 * Computes rhumb lines (paths of constant azimuth) on a sphere or an ellipsoid given by semi-major
 * axis a and squared eccentricity e2, with all angles in radians. distance solves the inverse
 * problem between two points, coordinate solves the direct problem from a start point, a distance
 * and an azimuth, and densify_segment hands point insertion to PeLineType. Both solvers pick a
 * spherical branch or an ellipsoidal one that maps latitudes through PeMath.phi_to_chi. Points on
 * a pole and due east or west paths are handled apart, because the general formula there divides
 * by zero or takes the log of an infinite ratio. Results go into PeDouble holders, and any holder
 * may be null to skip that output.
 */
using System;

#nullable disable
namespace ESRI.ArcGIS.PE
{
  internal class PeLineTypeLoxodrome
  {
    internal static void distance(
      double a,
      double e2,
      double lam1,
      double phi1,
      double lam2,
      double phi2,
      PeDouble distance,
      PeDouble az12,
      PeDouble az21)
    {
      double dlam = PeMath.delta(lam2 - lam1);
      bool pole1 = PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), 1.5707963267948966);
      bool pole2 = PeMacros.PE_EQ(PeMacros.PE_ABS(phi2), 1.5707963267948966);
      // Coincident points give zero distance and zero azimuths, and so do two points on the same
      // pole whatever their longitudes.
      if (PeMacros.PE_EQ(phi1, phi2) && (PeMacros.PE_ZERO(dlam) || pole1))
      {
        if (distance != null)
          distance.val = 0.0;
        if (az12 != null)
          az12.val = 0.0;
        if (az21 != null)
          az21.val = 0.0;
      }
      else
      {
        double forwardAz;
        if (PeMacros.PE_SPHERE(e2))
        {
          double sinPhi1 = Math.Sin(phi1);
          double sinPhi2 = Math.Sin(phi2);
          // These are isometric latitudes, ln sqrt((1+sin φ)/(1-sin φ)); the azimuth is atan2 of
          // the longitude change over their difference, so equal changes give π/4.
          double t1 = Math.Sqrt((1.0 + sinPhi1) / (1.0 - sinPhi1));
          double t2 = Math.Sqrt((1.0 + sinPhi2) / (1.0 - sinPhi2));
          double dq = Math.Log(t2) - Math.Log(t1);
          forwardAz = Math.Atan2(dlam, dq);
          if (distance != null)
          {
            // Along a parallel cos(az) is zero, so the length is the parallel arc a·cosφ·Δλ
            // instead of a division by it.
            if (PeMacros.PE_EQ(phi1, phi2))
            {
              distance.val = PeMacros.PE_ABS(a * Math.Cos(phi1) * dlam);
            }
            else
            {
              // Otherwise the meridian distance, a·φ on the sphere, is divided by cos of the
              // azimuth to get the slanted length.
              double m1 = a * phi1;
              double m2 = a * phi2;
              distance.val = PeMacros.PE_ABS((m2 - m1) / Math.Cos(forwardAz));
            }
          }
        }
        else
        {
          // Uses the same scheme as the sphere, but the parallel case divides by PeMath.w and the
          // meridian part comes from PeMath.q.
          double chi1 = PeMath.phi_to_chi(e2, phi1);
          double chi2 = PeMath.phi_to_chi(e2, phi2);
          double sinChi1 = Math.Sin(chi1);
          double sinChi2 = Math.Sin(chi2);
          double s1 = Math.Sqrt((1.0 + sinChi1) / (1.0 - sinChi1));
          double s2 = Math.Sqrt((1.0 + sinChi2) / (1.0 - sinChi2));
          double dpsi = Math.Log(s2) - Math.Log(s1);
          forwardAz = Math.Atan2(dlam, dpsi);
          if (distance != null)
          {
            if (PeMacros.PE_EQ(phi1, phi2))
            {
              distance.val = PeMacros.PE_ABS(a * dlam * Math.Cos(phi1) / PeMath.w(e2, phi1));
            }
            else
            {
              double q1 = PeMath.q(a, e2, phi1);
              double q2 = PeMath.q(a, e2, phi2);
              distance.val = PeMacros.PE_ABS((q2 - q1) / Math.Cos(forwardAz));
            }
          }
        }
        // When no azimuth output is wanted, the work ends after the distance.
        if (az12 == null && az21 == null)
          return;
        double backAz = PeMath.delta(forwardAz + Math.PI);
        // If exactly one endpoint is on a pole, the formula's azimuth there is meaningless, so it
        // is replaced from the other point's longitude: lam2 from a south pole, π minus lam2 from
        // a north pole. Two different poles keep the computed values.
        if (!pole1 || !pole2)
        {
          if (pole1)
          {
            forwardAz = (phi1 < 0.0 ? lam2 : PeMath.delta(Math.PI - lam2));
          }
          else if (pole2)
          {
            backAz = (phi2 < 0.0 ? lam1 : PeMath.delta(Math.PI - lam1));
          }
        }
        if (az12 != null)
          az12.val = forwardAz;
        if (az21 == null)
          return;
        az21.val = backAz;
      }
    }

    internal static void coordinate(
      double a,
      double e2,
      double lam1,
      double phi1,
      double distance,
      double az12,
      PeDouble lam2,
      PeDouble phi2)
    {
      az12 = PeMath.delta(az12);
      // A negative distance becomes the same length in the reverse direction, e.g. -100 at azimuth
      // 0 becomes 100 at azimuth π.
      if (distance < 0.0)
      {
        distance = PeMacros.PE_ABS(distance);
        az12 = PeMath.delta(az12 + Math.PI);
      }
      double lon;
      double lat;
      if (PeMacros.PE_SPHERE(e2))
      {
        // From a pole, the azimuth picks the meridian and the angle travelled, taken modulo 2π,
        // runs down it. With phi1 = π/2 and arc = π/2 the result is lat 0; past π the path crosses
        // the opposite pole onto the meridian π away, so arc = 3π/2 also ends at lat 0 there.
        if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), 1.5707963267948966))
        {
          lon = phi1 < 0.0 ? az12 : PeMath.delta(Math.PI - az12);
          double angle = distance / a;
          double arc = PeMath.fmod(angle, 6.2831853071795862);
          if (arc <= Math.PI)
          {
            lat = phi1 - PeMacros.PE_SGN(arc, phi1);
          }
          else
          {
            lon = PeMath.delta(lon + Math.PI);
            lat = -phi1 + PeMacros.PE_SGN(arc - Math.PI, phi1);
          }
        }
        else if (PeMacros.PE_EQ(PeMacros.PE_ABS(az12), 1.5707963267948966))
        {
          // Due east or west stays on the parallel; the signed distance over the parallel radius
          // gives the longitude change, positive for azimuth +π/2.
          lon = PeMath.delta(lam1 + PeMacros.PE_SGN(distance, az12) / (a * Math.Cos(phi1)));
          lat = phi1;
        }
        else
        {
          // Latitude moves by the northward share of the distance and is capped at ±π/2.
          lat = phi1 + distance * Math.Cos(az12) / a;
          if (PeMacros.PE_ABS(lat) > 1.5707963267948966)
            lat = PeMacros.PE_SGN(1.5707963267948966, lat);
          // Reaching a pole while heading due north or south keeps the start longitude, since
          // tan(az)·Δψ has no finite value there.
          if (PeMacros.PE_EQ(PeMacros.PE_ABS(lat), 1.5707963267948966) && (PeMacros.PE_ZERO(az12) || PeMacros.PE_EQ(PeMacros.PE_ABS(az12), Math.PI)))
          {
            lon = lam1;
          }
          else
          {
            // Otherwise the latitude and its sine are held just short of the pole so the log stays
            // finite; longitude then changes by tan(az) times the change in isometric latitude.
            if (PeMacros.PE_ABS(lat) > 1.5707963162581844)
              lat = PeMacros.PE_SGN(1.5707963162581844, lat);
            double sinPhi1 = Math.Sin(phi1);
            double sinLat = Math.Sin(lat);
            if (PeMacros.PE_EQ(1.0, PeMacros.PE_ABS(sinLat)))
              sinLat = PeMacros.PE_SGN(0.9999999999999999, sinLat);
            double t1 = Math.Sqrt((1.0 + sinPhi1) / (1.0 - sinPhi1));
            double t2 = Math.Sqrt((1.0 + sinLat) / (1.0 - sinLat));
            double dq = Math.Log(t2) - Math.Log(t1);
            lon = PeMath.delta(lam1 + Math.Tan(az12) * dq);
          }
        }
      }
      else if (PeMacros.PE_EQ(PeMacros.PE_ABS(phi1), 1.5707963267948966))
      {
        lon = phi1 < 0.0 ? az12 : PeMath.delta(Math.PI - az12);
        // Mirrors the spherical pole case, but the arc is scaled with PeMath.rect_r and the result
        // is turned into latitude by PeMath.mu_to_phi.
        double arc = PeMath.fmod(distance / PeMath.rect_r(a, e2), 6.2831853071795862);
        if (arc <= Math.PI)
        {
          double mu = phi1 - PeMacros.PE_SGN(arc, phi1);
          lat = PeMath.mu_to_phi(e2, mu);
        }
        else
        {
          lon = PeMath.delta(lon + Math.PI);
          double mu = -phi1 + PeMacros.PE_SGN(arc - Math.PI, phi1);
          lat = PeMath.mu_to_phi(e2, mu);
        }
      }
      else if (PeMacros.PE_EQ(PeMacros.PE_ABS(az12), 1.5707963267948966))
      {
        lon = PeMath.delta(lam1 + PeMacros.PE_SGN(distance, az12) * PeMath.w(e2, phi1) / (a * Math.Cos(phi1)));
        lat = phi1;
      }
      else
      {
        // The northward share of the distance is added to PeMath.q of the start and scaled so that
        // a value equal to PeMath.q90 maps to π/2; the result is clamped and then converted to
        // latitude.
        double meridian = distance * Math.Cos(az12) + PeMath.q(a, e2, phi1);
        double mu = 1.5707963267948966 * meridian / PeMath.q90(a, e2);
        if (PeMacros.PE_ABS(mu) > 1.5707963267948966)
          mu = PeMacros.PE_SGN(1.5707963267948966, mu);
        lat = PeMath.mu_to_phi(e2, mu);
        if (PeMacros.PE_EQ(PeMacros.PE_ABS(lat), 1.5707963267948966) && (PeMacros.PE_ZERO(az12) || PeMacros.PE_EQ(PeMacros.PE_ABS(az12), Math.PI)))
        {
          lon = lam1;
        }
        else
        {
          double chi1 = PeMath.phi_to_chi(e2, phi1);
          double chi2 = PeMath.phi_to_chi(e2, lat);
          // chi2 is clamped just short of the pole and lat is recomputed from it, so the two agree
          // before the logs are taken.
          if (PeMacros.PE_ABS(chi2) > 1.5707963162581844)
          {
            chi2 = PeMacros.PE_SGN(1.5707963162581844, lat);
            lat = PeMath.chi_to_phi(e2, chi2);
          }
          double sinChi1 = Math.Sin(chi1);
          double sinChi2 = Math.Sin(chi2);
          if (PeMacros.PE_EQ(1.0, PeMacros.PE_ABS(sinChi2)))
            sinChi2 = PeMacros.PE_SGN(0.9999999999999999, sinChi2);
          double s1 = Math.Sqrt((1.0 + sinChi1) / (1.0 - sinChi1));
          double s2 = Math.Sqrt((1.0 + sinChi2) / (1.0 - sinChi2));
          double dpsi = Math.Log(s2) - Math.Log(s1);
          lon = PeMath.delta(lam1 + Math.Tan(az12) * dpsi);
        }
      }
      if (lam2 != null)
        lam2.val = lon;
      if (phi2 == null)
        return;
      phi2.val = lat;
    }

    /// <summary>
    /// Returns whatever PeLineType.geodetic_densify_segment returns for this segment, passing 1 as
    /// its final argument.
    /// </summary>
    internal static int densify_segment(
      double a,
      double e2,
      double lam1,
      double phi1,
      double lam2,
      double phi2,
      double[,] coord,
      double interval,
      int numpts)
    {
      return PeLineType.geodetic_densify_segment(a, e2, lam1, phi1, lam2, phi2, coord, interval, numpts, 1);
    }
  }
}
