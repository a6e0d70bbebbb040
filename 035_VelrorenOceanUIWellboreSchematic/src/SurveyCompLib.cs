using System;

namespace Velroren.Ocean.UI.WellboreSchematic

{
    /// <summary>
    /// /////////////////////////////////////////////////////////////////////////////////////
    /// Description:
    ///		This file contains functions that perform directional survey computations.
    ///		These functions operate with vertical depth coordinates with positive
    ///		downward, and angles of azimuth and inclination measured in radians.
    ///		Consistent units (feet, etc.) are assumed throughout.  Note that all
    ///		azimuths are measured clockwise from "north," which is defined to be the
    ///		positive X direction in unrotated coordinate systems.  Inclination is
    ///		measured from the vertical direction.
    /// /////////////////////////////////////////////////////////////////////////////////////
    /// </summary>

    internal class SurveyCompLib
    {
        /// <summary>
        /// Returned instead of a result when none can be formed (zero-width interpolation bounds, a
        /// horizontal tangent in Sbl_deltaMD_tang); Sbl_MD_tang detects it by exact equality, so
        /// callers must compare against this field, never a computed value.
        /// </summary>
        private static double ASL_ABSENT = -999.25;
        /// <summary>
        /// Absolute tolerance shared by IsGT, IsEQ, IsNE and IsZero for depths, rates and angles
        /// alike; it is not scaled to the size of the operands.
        /// </summary>
        private static double TOLERANCE = 1.0e-9;
        /// <summary>
        /// Separate tolerance for AngleIsEQ and AngleIsZero, which the interpolation routines use
        /// to decide whether an interval is straight.
        /// </summary>
        private static double SMALL_ANGLE = 1.74e-5;

        private const double PI = Math.PI;
        private const double TWOPI = 2.0 * Math.PI;

        /// <summary>
        /// Selects the interval method in TrivialStation, GenerateInterpolatedStations and
        /// Sbl_InterpolateSurvey; their switches send MinimumCurvature, and any value not listed,
        /// to the minimum-curvature branch through default.
        /// </summary>
        public enum InterpolateMethod
        {
            Tantential = 0,
            AverageAngle = 1,
            BalancedTangential = 2,
            RadiusOfCurvature = 3,
            MercuryMethod = 4,
            DifferentialEquation = 5,
            MinimumCurvature = 6
        }

        /// <summary>
        /// Linear interpolation at t between (t1, dAzim1) and (t2, dAzim2), used for MD and
        /// inclination as well as azimuth: 10 and 20 at t1 = 100, t2 = 200 give 15 at t = 150. A
        /// zero-width interval returns ASL_ABSENT instead of dividing by zero; t outside [t1, t2]
        /// extrapolates.
        /// </summary>
        private static double INTERPOLATE(double dAzim1, double dAzim2, double t1, double t2, double t)
        {
            double result;

            double dt = t2 - t1;
            if (0 != dt)
                result = dAzim1 + (dAzim2 - dAzim1) * (t - t1) / dt;
            else
                result = ASL_ABSENT;

            return result;
        }

        /// <summary>
        /// True only when a1 exceeds a2 by more than TOLERANCE, so a difference of 1e-9 or less
        /// counts as not greater.
        /// </summary>
        private static bool IsGT(double a1, double a2)
        { return ((a1 - a2 > TOLERANCE) ? true : false); }

        private static bool IsEQ(double a1, double a2)
        { return ((Math.Abs(a1 - a2) <= TOLERANCE) ? true : false); }

        private static bool IsNE(double a1, double a2)
        { return ((Math.Abs(a1 - a2) > TOLERANCE) ? true : false); }

        /// <summary>
        /// Angle comparisons use SMALL_ANGLE rather than TOLERANCE, so two directions can count as
        /// equal here while IsEQ would call them different.
        /// </summary>
        private static bool AngleIsEQ(double a1, double a2)
        { return ((Math.Abs(a1 - a2) <= SMALL_ANGLE) ? true : false); }

        private static bool IsZero(double a)
        { return ((Math.Abs(a) <= TOLERANCE) ? true : false); }

        private static bool AngleIsZero(double a)
        { return ((Math.Abs(a) <= SMALL_ANGLE) ? true : false); }

        private static double sqr(double a)
        { return (a * a); }

        /// <summary>
        /// Minimum-curvature ratio factor 2/DL·tan(DL/2) for a dogleg angle DL in radians; it
        /// stretches the balanced-tangential sum onto an arc. For DL = 0.1 it is 20·tan(0.05) ≈
        /// 1.000834, and a dogleg within TOLERANCE of zero returns the limit 1.0 instead of
        /// dividing by zero.
        /// </summary>
        public static double RatioFactor(double dDL)
        {
            if (IsZero(dDL))
                return 1.0;
            else
                return 2.0 / dDL * Math.Tan(dDL / 2.0);
        }

        /// <summary>
        /// Splits x at an int cast, which truncates toward zero: 2.7 gives whole 2 and returns 0.7,
        /// while -2.7 gives whole -2 and returns -0.7. StepSizeFromRadius uses the fraction to
        /// round a step count up.
        /// </summary>
        private static double modf(double x, out double whole)
        {
            whole = (int)(x);
            return (x - whole);
        }

        /// <summary>
        /// Dogleg severity in radians per unit MD from the half-angle form 2·asin(sqrt(sin²(ΔI/2) +
        /// sin²(ΔA/2)·sinI1·sinI2)), divided by the MD interval; identical depths return 0 before
        /// any division.
        /// </summary>
        public static double Sbl_DLS_Lubinski(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double DL_Lubinski;
            if (dMD1 == dMD2)
                return 0.0;

            double s1 = dIncl2 - dIncl1;
            double s2 = dAzim2 - dAzim1;
            double sMD = dMD2 - dMD1;

            DL_Lubinski = 2 * Math.Asin(Math.Sqrt((Math.Sin(s1 / 2) * Math.Sin(s1 / 2)) + ((Math.Sin(s2 / 2) * Math.Sin(s2 / 2)) * Math.Sin(dIncl1) * Math.Sin(dIncl2)))) / sMD;

            return DL_Lubinski;
        }

        /// <summary>
        /// Dogleg severity from the spherical law of cosines: sinI1·sinI2·(sinA1·sinA2 +
        /// cosA1·cosA2) + cosI1·cosI2 is the cosine of the angle between the two survey directions,
        /// and its arccos is divided by the MD interval. Identical depths return 0.
        /// </summary>
        public static double Sbl_DLS_Wilson(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            if (dMD1 == dMD2) return 0.0;

            return Math.Acos(Math.Sin(dIncl1) * Math.Sin(dIncl2) * (Math.Sin(dAzim1) * Math.Sin(dAzim2) + Math.Cos(dAzim1) * Math.Cos(dAzim2)) + Math.Cos(dIncl1) * Math.Cos(dIncl2)) / (dMD2 - dMD1);

        }


        /// <summary>
        /// Total dogleg angle in radians, not a rate: cos(ΔI) − sinI1·sinI2·(1 − cosΔA) is the same
        /// direction-cosine product as in Sbl_DLS_Wilson, rearranged. The minimum-curvature
        /// functions feed this angle to RatioFactor; for I1 = I2 = 0.5 and ΔA = 0 it is exactly 0.
        /// </summary>
        public static double Sbl_DL_Mason(double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double DL_Mason;

            double dDeltaIncl = dIncl2 - dIncl1;
            double dDeltaAzim = dAzim2 - dAzim1;

            DL_Mason = Math.Acos(Math.Cos(dDeltaIncl) - Math.Sin(dIncl1) * Math.Sin(dIncl2) * (1 - Math.Cos(dDeltaAzim)));

            return DL_Mason;
        }

        /// <summary>
        /// Sbl_DL_Mason divided by the MD interval, giving radians per unit MD; identical depths
        /// return 0. Sbl_InterpolateSurvey calls it with dMD1 = 0 to size minimum-curvature steps.
        /// </summary>
        public static double Sbl_DLS_Mason(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double DLS_Mason;
            double dDL_Mason;
            double dDeltaMD;

            if (dMD1 == dMD2)
                return 0.0;

            dDeltaMD = dMD2 - dMD1;
            dDL_Mason = Sbl_DL_Mason(dIncl1, dAzim1, dIncl2, dAzim2);
            DLS_Mason = dDL_Mason / dDeltaMD;

            return DLS_Mason;
        }

        /// <summary>
        /// Azimuth-only part of the Mason dogleg: the cos(ΔI) term is replaced by 1, so the result
        /// is the rate the azimuth change alone would give at these two inclinations. Identical
        /// depths return 0.
        /// </summary>
        public static double Sbl_DLSH_Mason(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double DLSH_Mason;
            double dDeltaAzim;
            double dDeltaMD;

            if (dMD1 == dMD2)
                return 0.0;

            dDeltaAzim = dAzim2 - dAzim1;
            dDeltaMD = dMD2 - dMD1;

            DLSH_Mason = Math.Acos(1 - Math.Sin(dIncl1) * Math.Sin(dIncl2) * (1 - Math.Cos(dDeltaAzim))) / dDeltaMD;

            return DLSH_Mason;
        }

        /// <summary>
        /// Tangential method: the whole interval is taken along the lower station's direction, so
        /// the northing change is ΔMD·sinI2·cosA2 and the upper station's angles are never read.
        /// </summary>
        public static double Sbl_deltaNS_tang(double dMD1, double dMD2,
              double dIncl2, double dAzim2)
        {
            double deltaNS;

            deltaNS = (dMD2 - dMD1) * Math.Sin(dIncl2) * Math.Cos(dAzim2);

            return deltaNS;
        }

        /// <summary>
        /// Adds the tangential northing change to the starting northing; every non-delta NS, EW and
        /// TVD function below follows this same pattern for its method.
        /// </summary>
        public static double Sbl_NS_tang(double dNS1, double dMD1, double dMD2,
              double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_tang(dMD1, dMD2, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        public static double Sbl_deltaNS_avg(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double deltaNS;
            double dAzim;
            double dDeltaAzim;

            // With both stations vertical there is no horizontal movement, whatever the azimuth
            // values hold.
            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            // A vertical station has no meaningful azimuth, so the other station's azimuth is used
            // alone instead of being averaged with it.
            if (IsZero(dIncl1))
                dAzim = dAzim2;
            else if (IsZero(dIncl2))
                dAzim = dAzim1;
            else
            {
                // Averages along the shorter turn: from 350° to 30° Sbl_delta_azimuth gives +40°,
                // so the mean is 370°, folded by Sbl_Modulo to 10°, rather than the arithmetic
                // mean of 190°.
                dDeltaAzim = Sbl_delta_azimuth(dAzim1, dAzim2);
                dAzim = dAzim1 + dDeltaAzim / 2.0;
            }

            dAzim = Sbl_Modulo(dAzim, TWOPI);

            // Average-angle step: one straight line at the mean inclination and mean azimuth.
            deltaNS = (dMD2 - dMD1) * Math.Sin((dIncl1 + dIncl2) / 2.0) * Math.Cos(dAzim);
            return deltaNS;
        }

        public static double Sbl_NS_avg(double dNS1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_avg(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        public static double Sbl_deltaNS_btang(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaNS;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            // Balanced tangential: half the interval along each station's direction,
            // ΔMD/2·(sinI1·cosA1 + sinI2·cosA2).
            deltaNS = (dMD2 - dMD1) / 2.0 * (Math.Sin(dIncl1) * Math.Cos(dAzim1) + Math.Sin(dIncl2) * Math.Cos(dAzim2));
            return deltaNS;
        }

        public static double Sbl_NS_btang(double dNS1,
               double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_btang(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }

        public static double Sbl_deltaNS_mc(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaNS;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            // A zero-length interval returns here, after the vertical-station checks and before
            // the ratio factor is built.
            if (dMD1 == dMD2) return 0.0;

            // Minimum curvature is the balanced-tangential sum scaled by RatioFactor of the total
            // dogleg; a 0.1 rad dogleg stretches it by about 0.083%.
            double ratio_factor = RatioFactor(Sbl_DL_Mason(dIncl1, dAzim1, dIncl2, dAzim2));
            deltaNS = (dMD2 - dMD1) / 2.0 * (Math.Sin(dIncl1) * Math.Cos(dAzim1) + Math.Sin(dIncl2) * Math.Cos(dAzim2)) * ratio_factor;
            return deltaNS;
        }

        public static double Sbl_NS_mc(double dNS1,
               double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        public static double Sbl_deltaNS_rc(double dMD1, double dMD2,
              double dIncl1, double dAzim1, double dIncl2, double dAzim2)
        {
            double deltaNS;

            // Exact zero tests are used here rather than IsZero, so only an inclination of exactly
            // 0 borrows the other station's azimuth.
            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            // Unwraps the pair so the turn goes the short way: 6.1 and 0.2 rad differ by more than
            // π, so 0.2 becomes about 6.483 and the turn is +0.383 rad.
            if (IsGT(Math.Abs(dAzim2 - dAzim1), PI))
            {
                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            // Both incl and az changes
            if ((dIncl1 != dIncl2) && (dAzim1 != dAzim2))
            {
                // Radius-of-curvature closed form, treating inclination and azimuth as linear in
                // MD: ΔMD·(cosI1 − cosI2)·(sinA2 − sinA1)/(ΔI·ΔA). The branches below are its
                // limits when ΔI, ΔA or both are zero, so no branch divides by zero.
                deltaNS = (dMD2 - dMD1) * (Math.Cos(dIncl1) - Math.Cos(dIncl2)) * (Math.Sin(dAzim2) - Math.Sin(dAzim1)) / ((dIncl2 - dIncl1) * (dAzim2 - dAzim1));
            }

            else if (dAzim1 != dAzim2)
            {
                // Incl is const
                deltaNS = (dMD2 - dMD1) * Math.Sin(dIncl2) * (Math.Sin(dAzim2) - Math.Sin(dAzim1)) / (dAzim2 - dAzim1);
            }
            else if (dIncl1 != dIncl2)
            {
                // Azim is const
                deltaNS = (dMD2 - dMD1) * Math.Cos(dAzim2) * (Math.Cos(dIncl1) - Math.Cos(dIncl2)) / (dIncl2 - dIncl1);
            }
            else
                //Incl & Az are same. 
                deltaNS = (dMD2 - dMD1) * Math.Sin(dIncl2) * Math.Cos(dAzim2);

            return deltaNS;
        }

        public static double Sbl_NS_rc(double dNS1,
               double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_rc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        public static double Sbl_deltaNS_mer(double dSrvToolLength, double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaNS;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            // Mercury method: balanced tangential over the interval minus the tool length, plus
            // the tool length taken straight along the lower station's direction. A tool length of
            // 0 reduces it to Sbl_deltaNS_btang; a tool length equal to ΔMD reduces it to the
            // tangential step.
            deltaNS = (dMD2 - dMD1 - dSrvToolLength) / 2.0 * (Math.Sin(dIncl1) * Math.Cos(dAzim1) + Math.Sin(dIncl2) * Math.Cos(dAzim2))
                          + dSrvToolLength * Math.Sin(dIncl2) * Math.Cos(dAzim2);
            return deltaNS;
        }

        public static double Sbl_NS_mer(double dSrvToolLength, double dNS1, double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        public static double Sbl_deltaNS_deq(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double a = 0.0;
            double b = 0.0;
            double c = 0.0;
            double g = 0.0;
            double deltaMD;
            double deltaAzim;
            double deltaNS;
            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            // The unwrap test depends on which ends are inclined: with both inclined it checks |A2
            // − A1|, with only the upper one vertical it checks |A1|, and with only the lower one
            // vertical it checks |A2|; past π the smaller azimuth is raised by 2π.
            if (IsGT(Math.Abs(!IsZero(dIncl1) ? !IsZero(dIncl2) ? dAzim2 - dAzim1 : dAzim1 : dAzim2), PI))
            {
                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            // prestore the trig functions
            a = Math.Sin(dIncl1) * Math.Sin(dAzim1);
            b = Math.Sin(dIncl1) * Math.Cos(dAzim1);
            c = Math.Cos(dIncl1) * Math.Sin(dAzim1);
            g = Math.Cos(dIncl1) * Math.Cos(dAzim1);

            // a, b, c and g are sinI1·sinA1, sinI1·cosA1, cosI1·sinA1 and cosI1·cosA1 at the start
            // station, reused by every branch below.
            deltaMD = dMD2 - dMD1;

            // A zero-length interval returns before the per-MD rates below divide by deltaMD.
            if (deltaMD == 0)
                return 0;

            // deltaAzim and sSlope are the azimuth and inclination rates per unit MD; the method
            // integrates sinI·cosA over MD with both angles linear in MD, and the branches pick
            // the form whose denominator is not zero.
            deltaAzim = (dAzim2 - dAzim1) / (dMD2 - dMD1);
            double sSlope = (dIncl2 - dIncl1) / (dMD2 - dMD1);
            // make tests on the values of deltaAzim and deltaTheta and
            // pick the right calculation.

            if (IsEQ(sSlope, 0) && IsEQ(deltaAzim, 0))
            { // block for regression points
                // Neither angle changes: a straight line, ΔMD·sinI1·cosA1.
                deltaNS = deltaMD * b;
            }
            else if (IsEQ(sSlope, 0))
            { // block for 1st condition
                // Constant inclination: sinI1 times the integral of cosA, (sinA2 − sinA1)/azimuth
                // rate.
                deltaNS = (Math.Sin(dIncl1) * Math.Sin(dAzim2) - a) / deltaAzim;
            }
            else if (IsEQ(deltaAzim, 0))
            { // block for 2nd condition
                // Constant azimuth: cosA1 times the integral of sinI, (cosI1 − cosI2)/inclination
                // rate.
                deltaNS = (g - Math.Cos(dIncl2) * Math.Cos(dAzim1)) / sSlope;
            }
            else if (IsEQ(sSlope, deltaAzim)) // startConitn == endConitn
            { // block for 3rd condition
                // Equal rates make the general denominator deltaAzim² − sSlope² zero, so this
                // branch holds the integral written for that case; the next covers equal rates of
                // opposite sign.
                deltaNS = ((a - g) * Math.Cos(2.0 * (dIncl2 - dIncl1)) + (b + c) * Math.Sin(2.0 * (dIncl2 - dIncl1)) - (a - g)) / 4.0 / sSlope + (b - c) * deltaMD / 2.0;
            }

            else if (IsEQ(sSlope + deltaAzim, 0))
            { // block for 4th condition
                deltaNS = -((g + a) * Math.Cos(2.0 * (dIncl2 - dIncl1)) - (b - c) * Math.Sin(2.0 * (dIncl2 - dIncl1)) - (g + a)) / 4.0 / sSlope + (c + b) * deltaMD / 2.0;
            }
            else
            { // if none of the conditions are true, use this formula
                // General closed form, reached only when neither rate is zero and the rates are
                // neither equal nor opposite within TOLERANCE.
                deltaNS = ((deltaAzim * Math.Sin(dIncl2) * Math.Sin(dAzim2) + sSlope * Math.Cos(dIncl2) * Math.Cos(dAzim2) - deltaAzim * a - sSlope * g)
                                   /
                                   (deltaAzim * deltaAzim - sSlope * sSlope));
            }

            return deltaNS;
        }


        public static double Sbl_NS_deq(double dNS1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double NS;
            double deltaNS;

            deltaNS = Sbl_deltaNS_deq(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            NS = dNS1 + deltaNS;

            return NS;
        }


        // CEW calcs
        public static double Sbl_deltaEW_tang(double dMD1, double dMD2,
              double dIncl2, double dAzim2)
        {
            // East component of the tangential step, ΔMD·sinI2·sinA2, using only the lower
            // station.
            double deltaEW;

            deltaEW = (dMD2 - dMD1) * Math.Sin(dIncl2) * Math.Sin(dAzim2);

            return deltaEW;
        }

        public static double Sbl_EW_tang(double dEW1, double dMD1, double dMD2,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_tang(dMD1, dMD2, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        /// <summary>
        /// Same vertical-station and shortest-turn handling as Sbl_deltaNS_avg, taking the sine of
        /// the mean azimuth for the east component.
        /// </summary>
        public static double Sbl_deltaEW_avg(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double deltaEW;
            double dAzim;
            double dDeltaAzim;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim = dAzim2;
            else if (IsZero(dIncl2))
                dAzim = dAzim1;
            else
            {
                dDeltaAzim = Sbl_delta_azimuth(dAzim1, dAzim2);
                dAzim = dAzim1 + dDeltaAzim / 2.0;
            }

            dAzim = Sbl_Modulo(dAzim, TWOPI);

            // Average-angle east change at the mean inclination and the folded mean azimuth.
            deltaEW = (dMD2 - dMD1) * Math.Sin((dIncl1 + dIncl2) / 2.0) * Math.Sin(dAzim);

            return deltaEW;
        }

        public static double Sbl_EW_avg(double dEW1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_avg(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        public static double Sbl_deltaEW_btang(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaEW;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            // Balanced-tangential east change, mirroring Sbl_deltaNS_btang with sin in place of
            // cos of each azimuth.
            deltaEW = (dMD2 - dMD1) / 2.0 * (Math.Sin(dIncl1) * Math.Sin(dAzim1) + Math.Sin(dIncl2) * Math.Sin(dAzim2));

            return deltaEW;
        }

        public static double Sbl_EW_btang(double dEW1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_btang(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        public static double Sbl_deltaEW_mc(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaEW;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            if (dMD1 == dMD2)
                return 0.0;

            double ratio_factor = RatioFactor(Sbl_DL_Mason(dIncl1, dAzim1, dIncl2, dAzim2));
            // Minimum-curvature east change: the balanced-tangential sum times the ratio factor of
            // the same Mason dogleg used for northing and TVD.
            deltaEW = (dMD2 - dMD1) / 2.0 * (Math.Sin(dIncl1) * Math.Sin(dAzim1) + Math.Sin(dIncl2) * Math.Sin(dAzim2)) * ratio_factor;

            return deltaEW;
        }


        public static double Sbl_EW_mc(double dEW1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        public static double Sbl_deltaEW_rc(double dMD1, double dMD2,
              double dIncl1, double dAzim1, double dIncl2, double dAzim2)
        {
            double deltaEW;

            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsGT(Math.Abs(dAzim2 - dAzim1), PI))
            {
                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            // Both incl and az changes
            if ((dIncl1 != dIncl2) && (dAzim1 != dAzim2))
            {
                // East counterpart of the radius-of-curvature form: (cosA1 − cosA2)/ΔA is the mean
                // of sinA over the turn, just as (sinA2 − sinA1)/ΔA is the mean of cosA for
                // northing.
                deltaEW = (dMD2 - dMD1) * (Math.Cos(dIncl1) - Math.Cos(dIncl2)) * (Math.Cos(dAzim1) - Math.Cos(dAzim2)) / ((dIncl2 - dIncl1) * (dAzim2 - dAzim1));
            }
            else if (dAzim1 != dAzim2)
            {
                // Incl is const
                deltaEW = (dMD2 - dMD1) * Math.Sin(dIncl2) * (Math.Cos(dAzim1) - Math.Cos(dAzim2)) / (dAzim2 - dAzim1);
            }
            else if (dIncl1 != dIncl2)
            {
                // Azim is const
                deltaEW = (dMD2 - dMD1) * Math.Sin(dAzim2) * (Math.Cos(dIncl1) - Math.Cos(dIncl2)) / (dIncl2 - dIncl1);
            }

            else
                //Incl & Az are same. 
                deltaEW = (dMD2 - dMD1) * Math.Sin(dIncl2) * Math.Sin(dAzim2);

            return deltaEW;
        }

        public static double Sbl_EW_rc(double dEW1,
               double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_rc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        public static double Sbl_deltaEW_mer(double dSrvToolLength, double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double deltaEW;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsZero(dIncl1))
                dAzim1 = dAzim2;
            else if (IsZero(dIncl2))
                dAzim2 = dAzim1;

            // Mercury east change: balanced tangential over ΔMD minus the tool length, plus the
            // tool length along the lower station.
            deltaEW = (dMD2 - dMD1 - dSrvToolLength) / 2.0 * (Math.Sin(dIncl1) * Math.Sin(dAzim1) + Math.Sin(dIncl2) * Math.Sin(dAzim2))
                          + dSrvToolLength * Math.Sin(dIncl2) * Math.Sin(dAzim2);
            return deltaEW;
        }

        public static double Sbl_EW_mer(double dSrvToolLength, double dEW1, double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        public static double Sbl_deltaEW_deq(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double a = 0.0;
            double b = 0.0;
            double c = 0.0;
            double g = 0.0;
            double deltaEW;
            double deltaMD;
            double deltaAzim;

            if (IsZero(dIncl1) && IsZero(dIncl2))
                return 0.0;

            if (IsGT(Math.Abs(!IsZero(dIncl1) ? !IsZero(dIncl2) ? dAzim2 - dAzim1 : dAzim1 : dAzim2), PI))
            {
                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            // prestore the trig functions
            a = Math.Sin(dIncl1) * Math.Sin(dAzim1);
            b = Math.Sin(dIncl1) * Math.Cos(dAzim1);
            c = Math.Cos(dIncl1) * Math.Sin(dAzim1);
            g = Math.Cos(dIncl1) * Math.Cos(dAzim1);

            deltaMD = dMD2 - dMD1;

            if (deltaMD == 0)
                return 0;

            deltaAzim = (dAzim2 - dAzim1) / (dMD2 - dMD1);
            double sSlope = (dIncl2 - dIncl1) / (dMD2 - dMD1);
            // make tests on the values of deltaAzim and deltaTheta and
            // pick the right calculation.

            if (IsEQ(sSlope, 0) && IsEQ(deltaAzim, 0))
            { // block for regression points
                deltaEW = deltaMD * a;
            }
            else if (IsEQ(sSlope, 0))
            { // block for 1st condition
                // Constant inclination: sinI1·(cosA1 − cosA2)/azimuth rate, with b standing for
                // sinI1·cosA1.
                deltaEW = (-Math.Sin(dIncl1) * Math.Cos(dAzim2) + b) / deltaAzim;
            }
            else if (IsEQ(deltaAzim, 0))
            { // block for 2nd condition
                // Constant azimuth: sinA1·(cosI1 − cosI2)/inclination rate, with c standing for
                // cosI1·sinA1.
                deltaEW = (c - Math.Cos(dIncl2) * Math.Sin(dAzim1)) / sSlope;
            }
            else if (IsEQ(sSlope, deltaAzim)) // startConitn == endConitn
            { // block for 3rd condition
                // Equal-rate case for the east component, where the general denominator vanishes.
                deltaEW = ((a - g) * Math.Sin(2.0 * (dIncl2 - dIncl1)) - (b + c) * Math.Cos(2.0 * (dIncl2 - dIncl1)) + (c + b)) / 4.0 / sSlope + (g + a) * deltaMD / 2.0;
            }

            else if (IsEQ(sSlope + deltaAzim, 0))
            { // block for 4th condition
                deltaEW = ((g + a) * Math.Sin(2.0 * (dIncl2 - dIncl1)) + (b - c) * Math.Cos(2.0 * (dIncl2 - dIncl1)) - (b - c)) / 4.0 / sSlope + (a - g) * deltaMD / 2.0;
            }
            else
            { // if none of the conditions are true, use this formula
                // General closed form of the east integral, used when no special case above
                // applies.
                deltaEW = ((-deltaAzim * Math.Sin(dIncl2) * Math.Cos(dAzim2) + sSlope * Math.Cos(dIncl2) * Math.Sin(dAzim2) + deltaAzim * b - sSlope * c)
                                   /
                                   (deltaAzim * deltaAzim - sSlope * sSlope));
            }

            return deltaEW;
        }


        public static double Sbl_EW_deq(double dEW1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double EW;
            double deltaEW;

            deltaEW = Sbl_deltaEW_deq(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            EW = dEW1 + deltaEW;

            return EW;
        }


        // Displacement after N, E & TVD deltas until known
        public static double Sbl_TotalDisp(double ns, double ew)
        {
            // Horizontal distance from the NS/EW origin; NS 30 and EW 40 give 50.
            double TotalDisp = Math.Sqrt(ns * ns + ew * ew);
            return TotalDisp;
        }

        // Delta TVD calcs
        public static double Sbl_deltaTVD_tang(double dMD1, double dMD2, double dIncl2)
        {
            // Vertical change along the lower station's direction only; TVD grows downward, so a
            // vertical hole (cos 0 = 1) gains the full ΔMD.
            double deltaTVD;

            deltaTVD = (dMD2 - dMD1) * Math.Cos(dIncl2);

            return deltaTVD;
        }

        public static double Sbl_TVD_tang(double dTVD1, double dMD1, double dMD2,
              double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_tang(dMD1, dMD2, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_avg(double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            // Cosine of the mean inclination; azimuth plays no part in TVD.
            double deltaTVD = (dMD2 - dMD1) * Math.Cos((dIncl1 + dIncl2) / 2); ;
            return deltaTVD;
        }

        public static double Sbl_TVD_avg(double dTVD1, double dMD1, double dMD2,
               double dIncl1, double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_avg(dMD1, dMD2, dIncl1, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_btang(double dMD1, double dMD2, double dIncl1, double dIncl2)
        {
            double deltaTVD;

            // Half the interval at each station's inclination.
            deltaTVD = (dMD2 - dMD1) / 2.0 * (Math.Cos(dIncl1) + Math.Cos(dIncl2));
            return deltaTVD;
        }

        public static double Sbl_TVD_btang(double dTVD1, double dMD1, double dMD2, double dIncl1, double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_btang(dMD1, dMD2, dIncl1, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_mc(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2)
        {
            double deltaTVD;

            // Identical depths return 0 before the ratio factor is built; this TVD function takes
            // azimuths because the dogleg, and so the ratio factor, depends on them.
            if (dMD1 == dMD2)
                return 0.0;

            double ratio_factor = RatioFactor(Sbl_DL_Mason(dIncl1, dAzim1, dIncl2, dAzim2));
            deltaTVD = (dMD2 - dMD1) / 2.0 * (Math.Cos(dIncl1) + Math.Cos(dIncl2)) * ratio_factor;

            return deltaTVD;
        }

        public static double Sbl_TVD_mc(double dTVD1,
              double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_rc(double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            double deltaTVD;

            // With inclination linear in MD, the integral of cosI is ΔMD·(sinI2 − sinI1)/ΔI:
            // inclination 0 to 0.2 rad over 100 units gives 100·0.19867/0.2 ≈ 99.33. Equal
            // inclinations use the straight-line limit instead of dividing by zero.
            if (dIncl1 != dIncl2)
                deltaTVD = (dMD2 - dMD1) * (Math.Sin(dIncl2) - Math.Sin(dIncl1)) / (dIncl2 - dIncl1);
            else
                deltaTVD = (dMD2 - dMD1) * Math.Cos(dIncl2);

            return deltaTVD;
        }

        public static double Sbl_TVD_rc(double dTVD1,
              double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_rc(dMD1, dMD2, dIncl1, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_mer(double dSrvToolLength, double dMD1, double dMD2,
               double dIncl1, double dIncl2)
        {
            double deltaTVD;

            // Mercury TVD: balanced tangential over ΔMD minus the tool length, plus the tool
            // length at the lower station's inclination.
            deltaTVD = (dMD2 - dMD1 - dSrvToolLength) / 2.0 * (Math.Cos(dIncl1) + Math.Cos(dIncl2))
                                  + dSrvToolLength * Math.Cos(dIncl2);

            return deltaTVD;
        }

        public static double Sbl_TVD_mer(double dSrvToolLength, double dTVD1, double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        public static double Sbl_deltaTVD_deq(double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            double deltaTVD;
            // A zero-length interval returns before sSlope divides by ΔMD.
            if (dMD2 == dMD1)
                return 0.0;
            double sSlope = (dIncl2 - dIncl1) / (dMD2 - dMD1);
            // A constant inclination within TOLERANCE is a straight line; otherwise (sinI2 −
            // sinI1)/rate is the same integral as the radius-of-curvature TVD.
            if (IsEQ(sSlope, 0))
                deltaTVD = (dMD2 - dMD1) * Math.Cos(dIncl1);
            else
                deltaTVD = (Math.Sin(dIncl2) - Math.Sin(dIncl1)) / sSlope;

            return deltaTVD;
        }

        public static double Sbl_TVD_deq(double dTVD1,
              double dMD1, double dMD2,
              double dIncl1, double dIncl2)
        {
            double TVD;
            double deltaTVD;

            deltaTVD = Sbl_deltaTVD_deq(dMD1, dMD2, dIncl1, dIncl2);
            TVD = dTVD1 + deltaTVD;

            return TVD;
        }


        /// <summary>
        /// Bundles the three tangential components. These Sbl_delta_* helpers output NS, EW, TVD,
        /// while the Sbl_deltaPosition_* helpers output TVD, NS, EW, so argument order matters when
        /// moving between them.
        /// </summary>
        private static void Sbl_delta_tang(double dMD1, double dMD2,
              double dIncl2, double dAzim2,
              out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_tang(dMD1, dMD2, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_tang(dMD1, dMD2, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_tang(dMD1, dMD2, dIncl2);

        }


        private static void Sbl_delta_avg(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_avg(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_avg(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_avg(dMD1, dMD2, dIncl1, dIncl2);

        }

        private static void Sbl_delta_btang(double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2,
               out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_btang(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_btang(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_btang(dMD1, dMD2, dIncl1, dIncl2);

        }

        private static void Sbl_delta_mc(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_mc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);

        }

        private static void Sbl_delta_rc(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_rc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_rc(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_rc(dMD1, dMD2, dIncl1, dIncl2);

        }

        private static void Sbl_delta_mer(double dSrvToolLength,
               double dMD1, double dMD2,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2,
               out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_mer(dSrvToolLength, dMD1, dMD2, dIncl1, dIncl2);

        }

        private static void Sbl_delta_deq(double dMD1, double dMD2,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdDeltaNS, out double pdDeltaEW, out double pdDeltaTVD)
        {

            pdDeltaNS = Sbl_deltaNS_deq(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaEW = Sbl_deltaEW_deq(dMD1, dMD2, dIncl1, dAzim1, dIncl2, dAzim2);
            pdDeltaTVD = Sbl_deltaTVD_deq(dMD1, dMD2, dIncl1, dIncl2);

        }

        // Delta MD calcs
        public static double Sbl_deltaMD_tang(double dTVD1, double dTVD2, double dIncl2)
        {
            // Inverts the tangential TVD step, ΔMD = ΔTVD/cosI2: 50 vertical units at 60°
            // inclination (cos 0.5) need 100 of MD. A horizontal tangent, cos within TOLERANCE of
            // 0, has no finite answer and returns ASL_ABSENT.
            double deltaMD;

            if (IsZero(Math.Cos(dIncl2)))
                return ASL_ABSENT;

            deltaMD = (dTVD2 - dTVD1) / Math.Cos(dIncl2);
            return deltaMD;
        }

        public static double Sbl_MD_tang(double dMD1, double dTVD1, double dTVD2, double dIncl2)
        {
            double MD;
            double deltaMD;

            deltaMD = Sbl_deltaMD_tang(dTVD1, dTVD2, dIncl2);
            // Passes the sentinel through instead of adding it to dMD1.
            if (deltaMD == ASL_ABSENT)
                return ASL_ABSENT;

            MD = dMD1 + deltaMD;
            return MD;
        }

        /// <summary>
        /// Bearing of the horizontal offset from the NS axis toward EW, moved from atan2's range
        /// into [0, 2π); NS −1 with EW 0 gives π.
        /// </summary>
        public static double Sbl_ClosureAngle(double ns, double ew)
        {
            double closure_ang = Sbl_Atan2_x(ew, ns);
            if (closure_ang < 0) closure_ang += TWOPI;

            return closure_ang;
        }

        /// <summary>
        /// Projects the horizontal displacement onto the direction rotary_az: a point 100 units
        /// away at 30° off that direction has a vertical section of 100·cos30° ≈ 86.6, and beyond
        /// 90° off it turns negative.
        /// </summary>
        public static double Sbl_VerticalSection(double total_disp, double rotary_az, double closure_ang)
        {
            double vs = total_disp * Math.Cos((rotary_az - closure_ang));
            return vs;
        }

        public static double Sbl_DotProduct(double gx, double gy, double gz,
              double hx, double hy, double hz)
        { return (gx * hx + gy * hy + gz * hz); }

        /// <summary>
        /// Writes the unit vector of (ax, ay, az) to the outputs and returns the original length; a
        /// zero vector yields (0, 0, 0) and returns 0 instead of dividing by zero.
        /// </summary>
        public static double Sbl_NormalizeVector(double ax, double ay, double az,
              out double bx, out double by, out double bz)
        {
            double total = Math.Sqrt(ax * ax + ay * ay + az * az);

            bx = by = bz = 0.0;
            if (0 != total)
            {
                bx = ax / total;
                by = ay / total;
                bz = az / total;
            }

            return total;
        }

        public static double Sbl_TotalValue(double ax, double ay, double az)
        { return (Math.Sqrt(ax * ax + ay * ay + az * az)); }

        /// <summary>
        /// Remainder after truncating a/b toward zero, so the sign follows a: 7 mod 2π ≈ 0.717, but
        /// −1 mod 2π stays −1. Callers needing [0, 2π) add whole turns first, as Sbl_Azimuth does.
        /// b = 0 returns 0.
        /// </summary>
        public static double Sbl_Modulo(double a, double b)
        {

            int n;
            double result;

            if (0 == b)
                return b;

            n = (int)(a / b);
            result = a - b * n;

            return result;
        }

        /// <summary>
        /// Dip between vectors g and h taken as unit vectors: π/2 minus the angle between them, so
        /// perpendicular vectors give 0.
        /// </summary>
        public static double Sbl_Dip(double gx, double gy, double gz,
              double hx, double hy, double hz)
        {
            double theta;
            double dotProd;

            dotProd = gx * hx + gy * hy + gz * hz;

            // Clamping keeps rounding from pushing the dot product outside Acos's domain of [−1,
            // 1].
            if (dotProd > 1)
                dotProd = 1;
            else if (dotProd < -1)
                dotProd = -1;

            theta = PI / 2 - System.Math.Acos(dotProd);

            return theta;
        }

        /// <summary>
        /// Angle of g away from its x axis: atan2 of the cross-axis magnitude over gx, so (1, 0, 0)
        /// gives 0 and (0, 1, 0) gives π/2.
        /// </summary>
        public static double Sbl_Inclination(double gx, double gy, double gz)
        {
            double theta;

            theta = Sbl_Atan2_x(System.Math.Sqrt(gy * gy + gz * gz), gx);

            return theta;
        }

        /// <summary>
        /// Azimuth is atan2 of the x component of g × h over the x component of h with its
        /// projection on g removed, then mag_dec is added and grid_corr subtracted.
        /// </summary>
        public static double Sbl_Azimuth(double gx, double gy, double gz,
              double hx, double hy, double hz, double mag_dec,
              double grid_corr)
        {
            double tmpThda;
            double azim;
            double dotProd;

            dotProd = gx * hx + gy * hy + gz * hz;
            azim = Sbl_Atan2_x(gy * hz - gz * hy, hx - gx * dotProd) + mag_dec - grid_corr;

            // Adds whole turns until non-negative, so the following Sbl_Modulo, which keeps its
            // input's sign, lands in [0, 2π).
            while (azim < 0.0)
                azim += TWOPI;

            tmpThda = Sbl_Modulo(azim, TWOPI);
            return tmpThda;
        }

        /// <summary>
        /// Toolface from h with its g-parallel part removed: atan2 of −(hz − (g·h)·gz) over hy −
        /// (g·h)·gy, plus declination and toolface correction, minus grid correction, folded into
        /// [0, 2π) the same way as Sbl_Azimuth.
        /// </summary>
        public static double Sbl_MTF(double gx, double gy, double gz,
              double hx, double hy, double hz, double mag_dec, double grid_corr,
              double tf_corr)
        {
            double tmpThda;
            double tempMTF;
            double dotProd;

            dotProd = gx * hx + gy * hy + gz * hz;
            tempMTF = Sbl_Atan2_x(-(hz - dotProd * gz), hy - dotProd * gy)
                + mag_dec + tf_corr - grid_corr;

            while (tempMTF < 0.0)
                tempMTF += TWOPI;

            tmpThda = Sbl_Modulo(tempMTF, TWOPI);
            return tmpThda;
        }

        /// <summary>
        /// Gravity toolface atan2(gz, −gy) plus tf_corr; positive values are reduced modulo 2π and
        /// anything still above π is shifted down a turn, so 4 rad becomes about −2.283.
        /// </summary>
        public static double Sbl_GTF(double gy, double gz, double tf_corr)
        {
            double temp;

            temp = Sbl_Atan2_x(gz, -gy) + tf_corr;

            if (temp > 0)
                temp = Sbl_Modulo(temp, TWOPI);

            if (temp > PI)
                temp -= TWOPI;

            return temp;
        }

        /// <summary>
        /// Magnitude of the gy, gz components; Sbl_Th does the same for h.
        /// </summary>
        public static double Sbl_Tg(double gy, double gz)
        {
            return System.Math.Sqrt(gy * gy + gz * gz);
        }

        public static double Sbl_Th(double hy, double hz)
        {
            return System.Math.Sqrt(hy * hy + hz * hz);
        }

        /// <summary>
        /// Returns 0 explicitly for (0, 0), so a vertical direction or zero offset yields a defined
        /// angle; arguments are in Math.Atan2's (y, x) order.
        /// </summary>
        public static double Sbl_Atan2_x(double a, double b)
        {

            if (0 != a || 0 != b)
                return System.Math.Atan2(a, b);
            else
                return 0.0;
        }

        // Angle Change
        //------------

        public static double Sbl_BuildRate(double dMD1, double dMD2,
                       double dIncl1, double dIncl2)
        {
            // Inclination change per unit MD; an MD interval within TOLERANCE of 0 gives 0 instead
            // of a huge or infinite rate.
            double BuildRate;

            double dDeltaMD = dMD2 - dMD1;

            if (!IsEQ(dDeltaMD, 0.0))
                BuildRate = (dIncl2 - dIncl1) / dDeltaMD;
            else
                BuildRate = 0.0;

            return BuildRate;
        }

        public static double Sbl_TurnRate(double dMD1, double dMD2,
                       double dAzim1, double dAzim2)
        {
            double TurnRate;

            double dDeltaMD = dMD2 - dMD1;
            double dDAzim = dAzim2 - dAzim1;

            if (IsEQ(dDeltaMD, 0.0))
                return 0.0;

            // Unwraps so a turn from 350° to 10° over 100 units reads as +20° per 100 rather than
            // −340°.
            if (IsGT(Math.Abs(dDAzim), PI))
            {
                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            TurnRate = (dAzim2 - dAzim1) / dDeltaMD;

            return TurnRate;
        }

        /// <summary>
        /// Signed shortest turn from dAzim1 to dAzim2: past π the smaller angle is raised by 2π, so
        /// 6.0 to 0.3 rad gives +0.583 and 0.3 to 6.0 gives −0.583. Sbl_Modulo then strips whole
        /// turns but keeps the sign.
        /// </summary>
        public static double Sbl_delta_azimuth(double dAzim1, double dAzim2)
        {
            if (Math.Abs(dAzim1 - dAzim2) > PI)
            {

                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }

            return Sbl_Modulo(dAzim2 - dAzim1, TWOPI);
        }

        /// <summary>
        /// Interpolates azimuth linearly after the same short-way unwrap, then strips whole turns:
        /// halfway from 6.0 to 0.3 rad gives about 6.292, which Sbl_Modulo reduces to about 0.008.
        /// </summary>
        public static double Sbl_interpolate_azimuth(double dAzim1, double dAzim2,
                 double d1, double d2, double d)
        {

            if (Math.Abs(dAzim1 - dAzim2) > PI)
            {

                if (dAzim1 < dAzim2)
                    dAzim1 += TWOPI;
                else
                    dAzim2 += TWOPI;
            }
            return Sbl_Modulo(INTERPOLATE(dAzim1, dAzim2, d1, d2, d), TWOPI);
        }

        // Minimum Curvature ..........................
        public struct Sbl_vector { public double dX, dY, dZ; }

        public static double Sbl_VectorLength(ref Sbl_vector pvIn)
        { return Math.Sqrt(pvIn.dX * pvIn.dX + pvIn.dY * pvIn.dY + pvIn.dZ * pvIn.dZ); }

        private static void Sbl_VectorNormalize(ref Sbl_vector pvIn)
        {
            // C uses the Euclidian norm
            double x, y, z, rad;

            x = pvIn.dX;
            y = pvIn.dY;
            z = pvIn.dZ;

            rad = Math.Sqrt(x * x + y * y + z * z);
            if (rad <= 0.0)
                return;

            // Normalize the vectors
            pvIn.dX = x / rad;
            pvIn.dY = y / rad;
            pvIn.dZ = z / rad;
        }

        /// <summary>
        /// Returns pV2 − pV1, second minus first, so Sbl_ArcInterp's call with (transverse,
        /// tangent) yields tangent − transverse.
        /// </summary>
        private static Sbl_vector Sbl_VectorDifference(ref Sbl_vector pV1, ref Sbl_vector pV2)
        {
            Sbl_vector vOut;

            vOut.dX = pV2.dX - pV1.dX;
            vOut.dY = pV2.dY - pV1.dY;
            vOut.dZ = pV2.dZ - pV1.dZ;
            return vOut;
        }

        /// <summary>
        /// Unit direction of a survey station: x = sinI·cosA, y = sinI·sinA, z = cosI, so
        /// inclination 0 gives (0, 0, 1) whatever the azimuth.
        /// </summary>
        private static void Sbl_VectorFromSurvey(double dIncl, double dAzim, ref Sbl_vector pV)
        {
            // C uses the Euclidian norm
            double r_xy = 0.0;

            pV.dZ = Math.Cos(dIncl);
            r_xy = Math.Sin(dIncl);

            pV.dX = r_xy * Math.Cos(dAzim);
            pV.dY = r_xy * Math.Sin(dAzim);
        }

        public static double Sbl_VectorDotProduct(ref Sbl_vector pV1, ref Sbl_vector pV2)
        { return (pV1.dX * pV2.dX + pV1.dY * pV2.dY + pV1.dZ * pV2.dZ); }

        private static void Sbl_VectorCrossProduct(ref Sbl_vector pV1, ref Sbl_vector pV2, ref Sbl_vector pvOut)
        {
            pvOut.dX = pV1.dY * pV2.dZ - pV1.dZ * pV2.dY;
            pvOut.dY = pV1.dZ * pV2.dX - pV1.dX * pV2.dZ;
            pvOut.dZ = pV1.dX * pV2.dY - pV1.dY * pV2.dX;
        }

        /// <summary>
        /// Scales in place, changing the caller's vector.
        /// </summary>
        private static void Sbl_VectorScale(ref Sbl_vector pV1, double dFactor)
        {
            pV1.dX *= dFactor;
            pV1.dY *= dFactor;
            pV1.dZ *= dFactor;
        }

        /// <summary>
        /// Azimuth of the vector's horizontal part in [0, 2π); a vector with no horizontal part
        /// gives 0 through Sbl_Atan2_x.
        /// </summary>
        public static double Sbl_AzimFromVector(ref Sbl_vector pV1)
        {
            double d = Sbl_Atan2_x(pV1.dY, pV1.dX);
            if (d >= 0.0)
                return d;
            else
                return d + TWOPI;
        }

        /// <summary>
        /// Angle from the downward z axis via acos(z/length); a zero vector returns 0 instead of
        /// dividing by zero.
        /// </summary>
        public static double Sbl_InclFromVector(ref Sbl_vector pV1)
        {
            double dMod;	// vector length or modulus
            double i = 0.0;

            dMod = Sbl_VectorLength(ref pV1);
            if (0.0 == dMod)
                return 0.0;

            i = Math.Acos(pV1.dZ / dMod);
            return i;
        }

        // This routine ends up returning a dls
        public static double Sbl_ComputeMinCurvature(double dDeltaMD, double dIncl1, double dAzim1, double dIncl2, double dAzim2, ref Sbl_vector pvTangent1, ref Sbl_vector pvTransverse)
        {
            // Writes the start tangent T1 into pvTangent1 and returns the dogleg rate
            // acos(T1·T2)/ΔMD. When that rate is not zero, pvTransverse becomes the unit vector of
            // T1 × (T1 × T2), which equals T1(T1·T2) − T2: perpendicular to T1 in the plane of the
            // bend and pointing away from T2. With no dogleg, pvTransverse is left as the caller
            // passed it.
            double DL;
            Sbl_vector vTangent2;
            Sbl_vector vBinormal;

            vTangent2 = new Sbl_vector();
            vBinormal = new Sbl_vector();

            // Compute vector at start of interval
            Sbl_VectorFromSurvey(dIncl1, dAzim1, ref pvTangent1);

            // Compute vector at end of interval
            Sbl_VectorFromSurvey(dIncl2, dAzim2, ref vTangent2);

            // Compute DL
            DL = Math.Acos(Sbl_VectorDotProduct(ref pvTangent1, ref vTangent2)) / dDeltaMD;

            // Compute transverse vector only when there is a dogleg
            if (!(IsZero(DL)))
            {
                // Compute binormal vector using cross product
                Sbl_VectorCrossProduct(ref pvTangent1, ref vTangent2, ref vBinormal);

                // Compute transverse vector using cross product
                Sbl_VectorCrossProduct(ref pvTangent1, ref vBinormal, ref pvTransverse);

                // Normalize transverse vector
                Sbl_VectorNormalize(ref pvTransverse);
            }

            return DL;
        }

        /// <summary>
        /// Turns the start tangent toward the end direction by dTheta = dDeltaMD/dRadius:
        /// cos(dTheta)·T1 − sin(dTheta)·transverse, which moves toward T2 because the transverse
        /// points away from it; over the full interval with dRadius = 1/dogleg rate it reaches T2.
        /// Both ref vectors are scaled in place, so they cannot be reused afterwards. A zero radius
        /// leaves both outputs at 0.
        /// </summary>
        private static void Sbl_ArcInterp(double dDeltaMD, out double pdIncl, out double pdAzim,
                       ref Sbl_vector pvTangent, ref Sbl_vector pvTransverse, double dRadius)
        {
            double DL = 0.0, dTheta = 0.0;
            Sbl_vector vTangent2 = new Sbl_vector();	// New tangent on the curve

            pdAzim = 0;
            pdIncl = 0;

            if (IsZero(dRadius))
                return;

            // Dir cos calcs for vTangent2(dTheta)
            // Scale tangent by cos(dTheta), scale transverse by sin(dTheta)
            // Add new changed vectors.
            dTheta = dDeltaMD / dRadius;

            Sbl_VectorScale(ref pvTangent, Math.Cos(dTheta));
            Sbl_VectorScale(ref pvTransverse, Math.Sin(dTheta));
            vTangent2 = Sbl_VectorDifference(ref pvTransverse, ref pvTangent);

            pdIncl = Sbl_InclFromVector(ref vTangent2);
            pdAzim = Sbl_AzimFromVector(ref vTangent2);

        }

        /// <summary>
        /// The Sbl_deltaPosition_* helpers measure an interval from MD 0 to dDeltaMD and return
        /// TVD, NS, EW; a length within TOLERANCE of 0 gives all zeros without calling the per-axis
        /// functions.
        /// </summary>
        private static void Sbl_deltaPosition_tang(double dDeltaMD,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                pdNS = Sbl_deltaNS_tang(0, dDeltaMD, dIncl2, dAzim2);
                pdEW = Sbl_deltaEW_tang(0, dDeltaMD, dIncl2, dAzim2);
                pdTVD = Sbl_deltaTVD_tang(0, dDeltaMD, dIncl2);
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }


        private static void Sbl_deltaPosition_avg(double dDeltaMD,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                pdNS = Sbl_deltaNS_avg(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdEW = Sbl_deltaEW_avg(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdTVD = Sbl_deltaTVD_avg(0, dDeltaMD, dIncl1, dIncl2);
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }


        private static void Sbl_deltaPosition_btang(double dDeltaMD,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2,
               out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                pdNS = Sbl_deltaNS_btang(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdEW = Sbl_deltaEW_btang(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdTVD = Sbl_deltaTVD_btang(0, dDeltaMD, dIncl1, dIncl2);
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }


        /// <summary>
        /// Computes the ratio factor once and applies the minimum-curvature formulas to all three
        /// axes; Sbl_InterpolateAtMD_mc, TrivialStation and both generation passes rely on it.
        /// </summary>
        public static void Sbl_deltaPosition_mc(double dDeltaMD,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                double ratio_factor = RatioFactor(Sbl_DL_Mason(dIncl1, dAzim1, dIncl2, dAzim2));

                pdNS = dDeltaMD / 2.0 * (Math.Sin(dIncl1) * Math.Cos(dAzim1) + Math.Sin(dIncl2) * Math.Cos(dAzim2)) * ratio_factor;
                pdEW = dDeltaMD / 2.0 * (Math.Sin(dIncl1) * Math.Sin(dAzim1) + Math.Sin(dIncl2) * Math.Sin(dAzim2)) * ratio_factor;
                pdTVD = dDeltaMD / 2.0 * (Math.Cos(dIncl1) + Math.Cos(dIncl2)) * ratio_factor;
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }


        /// <summary>
        /// No zero-length guard is needed: every radius-of-curvature formula is multiplied by ΔMD,
        /// so a zero interval yields zeros.
        /// </summary>
        private static void Sbl_deltaPosition_rc(double dDeltaMD,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdTVD, out double pdNS, out double pdEW)
        {

            pdNS = Sbl_deltaNS_rc(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
            pdEW = Sbl_deltaEW_rc(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
            pdTVD = Sbl_deltaTVD_rc(0, dDeltaMD, dIncl1, dIncl2);
        }


        private static void Sbl_deltaPosition_mer(double dSrvToolLength, double dDeltaMD,
               double dIncl1, double dAzim1,
               double dIncl2, double dAzim2,
               out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                pdNS = Sbl_deltaNS_mer(dSrvToolLength, 0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdEW = Sbl_deltaEW_mer(dSrvToolLength, 0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdTVD = Sbl_deltaTVD_mer(dSrvToolLength, 0, dDeltaMD, dIncl1, dIncl2);
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }

        private static void Sbl_deltaPosition_deq(double dDeltaMD,
              double dIncl1, double dAzim1,
              double dIncl2, double dAzim2,
              out double pdTVD, out double pdNS, out double pdEW)
        {

            if (!IsZero(dDeltaMD))
            {
                pdNS = Sbl_deltaNS_deq(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdEW = Sbl_deltaEW_deq(0, dDeltaMD, dIncl1, dAzim1, dIncl2, dAzim2);
                pdTVD = Sbl_deltaTVD_deq(0, dDeltaMD, dIncl1, dIncl2);
            }
            else
            {
                pdNS = pdEW = pdTVD = 0.0;
            }
        }


        /// <summary>
        /// Estimates directions at points 2 and 3 from three positions. Each segment's direction
        /// becomes a flat point whose distance from the origin is its inclination and whose angle
        /// is its azimuth; point 2 takes the length-weighted blend of the two segment points and
        /// point 3 extends the trend past segment 2. Segment lengths 30 and 10 give a blend weight
        /// of 0.75 and an extension fraction of 0.25.
        /// </summary>
        private static void Sbl_Rev_Gyro(double dTVD1, double dNS1, double dEW1,
               double dTVD2, double dNS2, double dEW2,
               double dTVD3, double dNS3, double dEW3,
               out double pdIncl2, out double pdAzim2,
               out double pdIncl3, out double pdAzim3)
        {
            int for12;
            double dns13, dew13, dtvd13, dns12, dew12, dtvd12;
            double ddl1, dtheta1, ddl2, dtheta2, dx1, dx2, dfrac, dfrac3;
            double dc1, ds1, dc2, ds2;
            double dxr, dyr, dxr3, dyr3;
            double dxl, dyl;

            pdAzim3 = 0;
            pdIncl3 = 0;
            for12 = 0;
            // for12 marks points 2 and 3 as the same position, which the fallback branch below
            // uses to choose what to fill.
            if (IsEQ(dTVD2, dTVD3) && IsEQ(dNS2, dNS3) && IsEQ(dEW2, dEW3))
                for12 = 1;

            dns13 = dNS3 - dNS2;
            dew13 = dEW3 - dEW2;
            dtvd13 = dTVD3 - dTVD2;

            dns12 = dNS2 - dNS1;
            dew12 = dEW2 - dEW1;
            dtvd12 = dTVD2 - dTVD1;

            //Direction...
            //------------
            ddl1 = Math.Sqrt(Math.Pow(dns12, 2) + Math.Pow(dew12, 2) + Math.Pow(dtvd12, 2));
            // ddl1 and ddl2 are the straight-line lengths of segments 1→2 and 2→3.
            ddl2 = Math.Sqrt(Math.Pow(dns13, 2) + Math.Pow(dew13, 2) + Math.Pow(dtvd13, 2));

            // The two DL's
            dfrac = ddl1 / (ddl1 + ddl2);

            // The two angles (incl1,azi1)
            dtheta1 = Math.Acos(dtvd12 / ddl1);
            dx1 = Sbl_Atan2_x(dns12, dew12);

            // (Cartesian about rotary axis = null)
            dc1 = dtheta1 * Math.Cos(dx1);
            ds1 = dtheta1 * Math.Sin(dx1);

            // The two angles (Incl2,Azi2)
            dtheta2 = Math.Acos(dtvd13 / ddl2);
            dx2 = Sbl_Atan2_x(dns13, dew13);

            // (Cartesian about rotary axis = null)
            dc2 = dtheta2 * Math.Cos(dx2);
            ds2 = dtheta2 * Math.Sin(dx2);

            // Blending needs both segments to have a horizontal component; otherwise a segment's
            // azimuth is undefined and the fallback branch runs.
            if ((!IsEQ(dns12, 0) || !IsEQ(dew12, 0))
                 && (!IsEQ(dns13, 0) || !IsEQ(dew13, 0)))
            {
                dxr = dc1 + (dc2 - dc1) * dfrac;
                dyr = ds1 + (ds2 - ds1) * dfrac;

                pdIncl2 = Math.Sqrt(Math.Pow(dxr, 2) + Math.Pow(dyr, 2));
                pdAzim2 = Sbl_Atan2_x(dxr, dyr);

                if (pdAzim2 < 0.0)
                    pdAzim2 = pdAzim2 + TWOPI;

                // Extrapolate beyond the second segment for the third point
                dfrac3 = ddl2 / (ddl1 + ddl2);
                dxr3 = dc2 + (dc2 - dc1) * dfrac3;
                dyr3 = ds2 + (ds2 - ds1) * dfrac3;

                pdIncl3 = Math.Sqrt(Math.Pow(dxr3, 2) + Math.Pow(dyr3, 2));
                pdAzim3 = Sbl_Atan2_x(dxr3, dyr3);

                if (pdAzim3 < 0.0)
                    pdAzim3 = pdAzim3 + TWOPI;
            }
            else
            {
                // Special case straight lines:
                // If segment-2 direction exactly fits on top of segment-1,
                // then it's a straight line and set segment-2 survey;
                // else -- use the second segment direction - arbitrary.
                if (IsEQ(dns12, 0) && IsEQ(dew12, 0)
                     && IsEQ(dns13, 0) && IsEQ(dew13, 0))
                {
                    // Both segments purely vertical: point 2 is vertical and point 3 keeps zero
                    // angles.
                    pdIncl2 = 0;
                    pdAzim2 = 0;

                    // No Second Point
                    if (for12 == 0)
                    {
                        // First point and second points are different
                        pdIncl3 = 0;
                        pdAzim3 = 0;
                    }
                    return;  // exit if no second point
                }

                // Second point exists
                // First point and second points are different
                if (for12 == 0)
                {
                    // Use third point to set up the second guess:
                    pdIncl2 = 0; pdAzim2 = 0;

                    // Points 2 and 3 differ: point 2 is set vertical and point 3 takes segment 2's
                    // direction.
                    dtheta2 = Math.Acos(dtvd13 / ddl2);
                    dx2 = Sbl_Atan2_x(dew13, dns13);

                    dxl = dtheta2 * Math.Cos(dx2);
                    dyl = dtheta2 * Math.Sin(dx2);

                    pdIncl3 = Math.Sqrt(Math.Pow(dxl, 2) + Math.Pow(dyl, 2));
                    pdAzim3 = Sbl_Atan2_x(dxl, dyl);

                    if (pdAzim3 < 0.0)
                        pdAzim3 = pdAzim3 + TWOPI;
                }
                else
                {
                    // Use the second point to set up the first quess
                    dtheta1 = Math.Acos(dtvd12 / ddl1);
                    // Points 2 and 3 coincide: point 2 takes segment 1's direction from dc1 and
                    // ds1.
                    dx1 = Sbl_Atan2_x(dns12, dew12);

                    pdIncl2 = Math.Sqrt(Math.Pow(dc1, 2) + Math.Pow(ds1, 2));
                    pdAzim2 = Sbl_Atan2_x(dc1, ds1);

                    if (pdAzim2 < 0.0)
                        pdAzim2 = pdAzim2 + TWOPI;
                }
            }
        }

        // Position interpolation at a particular md tie point...
        //------------------------------------------------------

        /// <summary>
        /// Tangential Method
        /// </summary>
        public static void Sbl_InterpolateAtMD_tang(
            double dMD1,
            double dIncl1, double dAzim1,
            double dMD2,
            double dIncl2, double dAzim2,
            double dMD,
            out double pdIncl, out double pdAzim,
            out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            // Tangential interpolation: a vertical station borrows the other's azimuth, the start
            // MD returns station 1 with zero offset, and any other MD reports station 2's
            // direction with an offset along it, so dMD 150 on a 100–200 interval lies 50 units
            // along station 2's direction.
            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            // An MD within TOLERANCE of the start is treated as the start station.
            if (IsEQ(dMD1, dMD))
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            pdIncl = dIncl2;
            pdAzim = dAzim2;

            Sbl_deltaPosition_tang(dMD - dMD1,
                    dIncl1, dAzim1,
                    pdIncl, pdAzim,
                    out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
        }

        /// <summary>
        /// Average angle method; pdIncl,Azim is at MD
        /// </summary>
        private static void Sbl_InterpolateAtMD_avg(double dMD1,
               double dIncl1, double dAzim1,
               double dMD2,
               double dIncl2, double dAzim2,
               double dMD,
               out double pdIncl, out double pdAzim,
               out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            // Keeps station 1's direction on a straight interval (equal inclinations and either
            // equal azimuths or a vertical start) and otherwise reports station 2's; the offset is
            // the average-angle step from station 1 to the reported direction over dMD − dMD1.
            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            if (
                 //(Case: 1)
                 AngleIsEQ(dIncl1, dIncl2)
                  && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1))
               )
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;
            }
            else
            {
                pdIncl = dIncl2;
                pdAzim = dAzim2;
            }

            Sbl_deltaPosition_avg(
                dMD - dMD1,
                dIncl1, dAzim1,
                pdIncl, pdAzim,
                out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
        }

        /// <summary>
        /// The balanced-tangential path is two straight halves, the first along station 1 and the
        /// second along station 2, so the offset depends on which half dMD falls in.
        /// </summary>
        private static void Sbl_InterpolateAtMD_btang(double dMD1,
               double dIncl1, double dAzim1,
               double dMD2,
               double dIncl2, double dAzim2,
               double dMD,
               out double pdIncl, out double pdAzim,
               out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            pdAzim = 0;
            pdIncl = 0;

            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                // Case: Search at 1
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            //dMD2 == dMD
            if (IsEQ(dMD2, dMD))
            {
                // Case: Search at 2
                pdIncl = dIncl2;
                pdAzim = dAzim2;

                Sbl_deltaPosition_btang(
                    dMD - dMD1,
                    dIncl1, dAzim1,
                    pdIncl, pdAzim,
                    out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            if (
                 // Case: 1
                 AngleIsEQ(dIncl1, dIncl2)
                  && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1))
               )
            {
                // Case: Search on chord
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                Sbl_deltaPosition_btang(
                    dMD - dMD1,
                    dIncl1, dAzim1,
                    pdIncl, pdAzim,
                    out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            // Case: 3
            {
                // Stations at 100 and 200 with dMD 170 give half_dis 50 and dis 70, so the offset
                // is 50 units along station 1 plus 20 along station 2.
                double half_dis = (dMD2 - dMD1) / 2.0;	// distance of high quote
                double dis = dMD - dMD1;	// distance of this quote

                // The exact midpoint counts as the first half.
                if (dis <= half_dis)
                {
                    // Search at first vertex.
                    pdIncl = dIncl1;
                    pdAzim = dAzim1;

                    Sbl_deltaPosition_tang(dMD - dMD1,
                            dIncl1, dAzim1, dIncl1, dAzim1,
                            out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                    return;
                }

                // Search in second half
                {
                    // use the term search-result for the result from the search
                    double aTVD, aNS, aEW;
                    Sbl_deltaPosition_tang(half_dis, dIncl1, dAzim1,
                            dIncl1, dAzim1,
                            out aTVD, out aNS, out aEW);
                    Sbl_deltaPosition_tang(dis - half_dis, dIncl2, dAzim2,
                            dIncl2, dAzim2,
                            out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);

                    pdDeltaTVD += aTVD;
                    pdDeltaNS += aNS;
                    pdDeltaEW += aEW;
                    return;

                }
            }
        }

        /// <summary>
        /// Interpolates along the minimum-curvature arc: the start MD returns station 1 with zero
        /// offset, the end MD reports station 2's direction, and anything between is found by
        /// turning along the circular arc.
        /// </summary>
        public static void Sbl_InterpolateAtMD_mc(
              double dMD1,
              double dIncl1, double dAzim1,
              double dMD2,
              double dIncl2, double dAzim2,
              double dMD,
              out double pdIncl, out double pdAzim,
              out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {
            SurveyCompLib.Sbl_vector vb = new Sbl_vector(), va = new Sbl_vector();
            double dDL;

            if (0.0 == dIncl1)
                dAzim1 = dAzim2;

            if (0.0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaNS = pdDeltaEW = pdDeltaTVD = 0.0;
                return;
            }

            if (IsEQ(dMD2, dMD))
            {
                pdIncl = dIncl2;
                pdAzim = dAzim2;
            }
            else
            {
                // Straight interval: the direction stays station 1's.
                if (
                    AngleIsEQ(dIncl1, dIncl2)
                     && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1)))
                {
                    pdIncl = dIncl1;
                    pdAzim = dAzim1;
                }
                else
                {
                    // va receives the start tangent and vb the transverse, and Sbl_ArcInterp turns
                    // va by (dMD − dMD1)·DL; a 0.2 rad dogleg over 100 units puts the direction 25
                    // units in at 0.05 rad along the bend.
                    dDL = Sbl_ComputeMinCurvature((dMD2 - dMD1), dIncl1, dAzim1, dIncl2, dAzim2, ref va, ref vb);
                    if (!IsZero(dDL))
                    {
                        Sbl_ArcInterp((dMD - dMD1), out pdIncl, out pdAzim, ref va, ref vb, 1.0 / dDL);

                        // A near-vertical interpolated direction has no meaningful bearing, so its
                        // azimuth is set to 0.
                        if (AngleIsZero(pdIncl))
                            pdAzim = 0;
                    }
                    else
                    {
                        pdIncl = dIncl1;
                        pdAzim = dAzim1;
                    }
                }
            }

            // The offset is minimum curvature from station 1 to the interpolated direction, which
            // lies on the same circular arc as the full interval, so the point falls on the curve
            // between the stations.
            Sbl_deltaPosition_mc(dMD - dMD1, dIncl1, dAzim1, pdIncl, pdAzim,
                out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
        }


        private static void Sbl_InterpolateAtMD_rc(double dMD1,
               double dIncl1, double dAzim1,
               double dMD2,
               double dIncl2, double dAzim2,
               double dMD,
               out double pdIncl, out double pdAzim,
               out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            if (IsEQ(dMD2, dMD))
            {
                pdIncl = dIncl2;
                pdAzim = dAzim2;
            }
            else
            {
                // Straight interval (equal inclinations and either equal azimuths or a vertical
                // end) keeps station 1's direction.
                if (AngleIsEQ(dIncl1, dIncl2)
                    && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1) || AngleIsZero(dIncl2)))
                {
                    pdIncl = dIncl1;
                    pdAzim = dAzim1;
                }
                else
                {
                    // Inclination changes linearly with MD, and azimuth advances by the share of
                    // the cos(inclination) change covered so far: I 0.2→0.4 halfway gives I = 0.3
                    // and (cos0.2 − cos0.3)/(cos0.2 − cos0.4) ≈ 0.419 of the turn.
                    pdIncl = INTERPOLATE(dIncl1, dIncl2, dMD1, dMD2, dMD);
                    if (IsNE(dIncl1, dIncl2))
                    {
                        pdAzim = Sbl_delta_azimuth(dAzim1, dAzim2)
                                      * ((Math.Cos(dIncl1) - Math.Cos(pdIncl)) / (Math.Cos(dIncl1) - Math.Cos(dIncl2)))
                                  + dAzim1;
                    }
                    else
                    {
                        // Equal inclinations fall back to azimuth linear in MD.
                        double t = (dMD - dMD1) / (dMD2 - dMD1);
                        pdAzim = t * Sbl_delta_azimuth(dAzim1, dAzim2) + dAzim1;
                    }
                }
            }

            // Radius-of-curvature offset from station 1 to the interpolated direction.
            Sbl_deltaPosition_rc(dMD - dMD1, dIncl1, dAzim1, pdIncl, pdAzim,
                out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
        }

        private static void Sbl_InterpolateAtMD_mer(double tlen,
               double dMD1,
               double dIncl1, double dAzim1,
               double dMD2,
               double dIncl2, double dAzim2,
               double dMD,
               out double pdIncl, out double pdAzim,
               out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            // Same two-straight-part layout as Sbl_InterpolateAtMD_btang, except the first part is
            // (ΔMD − tlen)/2 long; dMD at either station is answered directly.
            pdAzim = 0;
            pdIncl = 0;

            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                // Case1 -- Search object is first vertex.
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            //This just covers the (dMD2 == dMD) case for searching
            if (IsEQ(dMD2, dMD))
            {
                // Case: Search object is second vertex
                pdIncl = dIncl2;
                pdAzim = dAzim2;

                Sbl_deltaPosition_mer(tlen, dMD - dMD1,
                        dIncl1, dAzim1, pdIncl, pdAzim,
                        out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            if (
                 // Case: 1
                 AngleIsEQ(dIncl1, dIncl2)
                  && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1))
               )
            {
                // Case: Search on chord
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                Sbl_deltaPosition_mer(tlen, dMD - dMD1,
                        dIncl1, dAzim1, pdIncl, pdAzim,
                        out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            {
                // Case: 3
                double half_dis = (dMD2 - dMD1 - tlen) / 2.0;    // distance of high quote
                // Stations 100 and 200 with tlen 10 give half_dis 45, so dMD 170 is 45 units along
                // station 1 plus 25 along station 2.
                double dis = dMD - dMD1;    // distance of this quote

                if (dis <= half_dis)
                {
                    // Search at first vertex.
                    pdIncl = dIncl1;
                    pdAzim = dAzim1;

                    Sbl_deltaPosition_tang(dMD - dMD1,
                            dIncl1, dAzim1, dIncl1, dAzim1,
                            out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                    return;
                }

                // Search in second half
                {
                    // use the term search-result for the result from the search
                    double aTVD, aNS, aEW;
                    Sbl_deltaPosition_tang(half_dis, dIncl1, dAzim1,
                            dIncl1, dAzim1,
                            out aTVD, out aNS, out aEW);
                    Sbl_deltaPosition_tang(dis - half_dis, dIncl2, dAzim2,
                            dIncl2, dAzim2,
                            out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);

                    pdDeltaTVD += aTVD;
                    pdDeltaNS += aNS;
                    pdDeltaEW += aEW;
                    return;

                }
            }
        }

        private static void Sbl_InterpolateAtMD_deq(double dMD1,
               double dIncl1, double dAzim1,
               double dMD2,
               double dIncl2, double dAzim2,
               double dMD,
               out double pdIncl, out double pdAzim,
               out double pdDeltaTVD, out double pdDeltaNS, out double pdDeltaEW)
        {

            // Every path except dMD at station 2 reports station 1's direction; offsets are the
            // differential-equation step from station 1 over dMD − dMD1 ending at that direction.
            if (0 == dIncl1)
                dAzim1 = dAzim2;

            if (0 == dIncl2)
                dAzim2 = dAzim1;

            if (IsEQ(dMD1, dMD))
            {
                // Case: 1
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                pdDeltaTVD = pdDeltaNS = pdDeltaEW = 0.0;
                return;
            }

            if (IsEQ(dMD2, dMD))
            {
                // Case: 2
                pdIncl = dIncl2;
                pdAzim = dAzim2;

                Sbl_deltaPosition_deq(dMD - dMD1,
                    dIncl1, dAzim1, pdIncl, pdAzim,
                    out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            if (
                 // Case: 4.2
                 AngleIsEQ(dIncl1, dIncl2)
                  && (AngleIsEQ(dAzim1, dAzim2) || AngleIsZero(dIncl1)))
            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                Sbl_deltaPosition_deq(dMD - dMD1,
                        dIncl1, dAzim1, pdIncl, pdAzim,
                        out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }

            {
                pdIncl = dIncl1;
                pdAzim = dAzim1;
                Sbl_deltaPosition_deq(dMD - dMD1,
                        dIncl1, dAzim1, pdIncl, pdAzim,
                        out pdDeltaTVD, out pdDeltaNS, out pdDeltaEW);
                return;
            }
        }
        //========================================
        /*sbl_GetSrvFromTVD
              COMMENTS:		standard interpolation method.
        if TVD is between TVD1 and TVD2 then
              get MD,Incl and Azim for the TVD.
        */
        private static void Sbl_GetSrvFromTVD(
               double dMD1, double dMD2,
               double dTVD1, double dTVD2,
               double dIncl1, double dIncl2,
               double dAzim1, double dAzim2,
               double tvd,
               out double pdMD, out double pdIncl, out double pdAzim)
        {

            // Station values are returned on a match within TOLERANCE, linear interpolation in TVD
            // is used strictly between the stations, and past dTVD2 the hole extends straight
            // along station 2, so 20 units deeper at 60° adds 40 of MD. A tvd below dTVD1 leaves
            // all three outputs at 0.
            pdAzim = 0;
            pdIncl = 0;
            pdMD = 0;

            if (IsEQ(dTVD1, tvd))
            {
                pdMD = dMD1;
                pdIncl = dIncl1;
                pdAzim = dAzim1;

                return;
            }

            if (IsEQ(dTVD2, tvd))
            {
                pdMD = dMD2;
                pdIncl = dIncl2;
                pdAzim = dAzim2;

                return;
            }

            if ((dTVD1 < tvd) && (tvd < dTVD2))
            {
                pdMD = INTERPOLATE(dMD1, dMD2, dTVD1, dTVD2, tvd);
                pdIncl = INTERPOLATE(dIncl1, dIncl2, dTVD1, dTVD2, tvd);
                pdAzim = Sbl_interpolate_azimuth(dAzim1, dAzim2, dTVD1, dTVD2, tvd);

                return;
            }
            else if (tvd > dTVD2)
            {
                pdIncl = dIncl2;
                pdAzim = dAzim2;
                pdMD = Sbl_MD_tang(dMD2, dTVD2, tvd, dIncl2);
            }
        }


        public static bool TrivialStation(InterpolateMethod iMethod, double dToolLen, double dAllowableError,
           double dMD1, double dIncl1, double dAzim1,
           double dMD2, double dIncl2, double dAzim2,
           double dMD3, double dIncl3, double dAzim3,
               double actualTVD1, double actualNS1, double actualEW1,
               double actualTVD2, double actualNS2, double actualEW2)
        {

            // Tests whether the middle station can be dropped: station 2's MD is interpolated on
            // the 1→3 interval, that offset is added to station 1's actual position, and the
            // station is trivial when inclination changes by at most 0.05 from station 1 to 2 and
            // the squared gap to station 2's actual position is within dAllowableError².
            double dIncl, dAzim, dDeltaNS, dDeltaEW, dDeltaTVD;
            double dTVD2, dNS2, dEW2;

            // Each case interpolates at station 2's MD between stations 1 and 3 with the chosen
            // method.
            switch (iMethod)
            {
                case InterpolateMethod.Tantential:
                    {
                        Sbl_InterpolateAtMD_tang(dMD1, dIncl1, dAzim1, dMD3, dIncl3, dAzim3,
                                      dMD2, out dIncl,
                                      out dAzim, out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_tang(dMD2 - dMD1, dIncl1, dAzim1,
                                    dIncl2, dAzim2,
                                    out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                case InterpolateMethod.AverageAngle:
                    {
                        Sbl_InterpolateAtMD_avg(dMD1, dIncl1, dAzim1,
                            dMD3, dIncl3, dAzim3,
                            dMD2,
                            out dIncl, out dAzim,
                            out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_avg(dMD2 - dMD1,
                                dIncl1, dAzim1, dIncl2, dAzim2,
                                out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                case InterpolateMethod.BalancedTangential:
                    {
                        Sbl_InterpolateAtMD_btang(dMD1, dIncl1, dAzim1,
                                  dMD3, dIncl3, dAzim3, dMD2,
                                  out dIncl, out dAzim,
                                  out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_btang(dMD2 - dMD1,
                                dIncl1, dAzim1, dIncl2, dAzim2,
                                out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                case InterpolateMethod.RadiusOfCurvature:
                    {
                        Sbl_InterpolateAtMD_rc(dMD1, dIncl1, dAzim1,
                            dMD3, dIncl3, dAzim3,
                            dMD2,
                            out dIncl, out dAzim,
                            out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_rc(dMD2 - dMD1,
                                dIncl1, dAzim1, dIncl2, dAzim2,
                                out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                case InterpolateMethod.MercuryMethod:
                    {
                        Sbl_InterpolateAtMD_mer(dToolLen, dMD1, dIncl1, dAzim1,
                             dMD3, dIncl3, dAzim3,
                             dMD2,
                             out dIncl, out dAzim,
                             out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_mer(dToolLen, dMD2 - dMD1,
                                    dIncl1, dAzim1, dIncl2, dAzim2,
                                    out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                case InterpolateMethod.DifferentialEquation:
                    {
                        Sbl_InterpolateAtMD_deq(dMD1, dIncl1, dAzim1,
                             dMD3, dIncl3, dAzim3,
                             dMD2,
                             out dIncl, out dAzim,
                             out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_deq(dMD2 - dMD1,
                                    dIncl1, dAzim1, dIncl2, dAzim2,
                                    out dTVD2, out dNS2, out dEW2);
                    }

                    break;

                default:
                    {
                        Sbl_InterpolateAtMD_mc(dMD1, dIncl1, dAzim1,
                            dMD3, dIncl3, dAzim3,
                            dMD2,
                            out dIncl, out dAzim,
                            out dDeltaTVD, out dDeltaNS, out dDeltaEW);

                        Sbl_deltaPosition_mc(dMD2 - dMD1,
                                dIncl1, dAzim1, dIncl2, dAzim2,
                                out dTVD2, out dNS2, out dEW2);
                    }

                    break;
            }

            // Where station 2 would be if only stations 1 and 3 were kept.
            double TVD2 = actualTVD1 + dDeltaTVD;
            double NS2 = actualNS1 + dDeltaNS;
            double EW2 = actualEW1 + dDeltaEW;

            // Squared distance, compared with the squared tolerance so no square root is needed.
            double distance = sqr(TVD2 - actualTVD2) + sqr(NS2 - actualNS2) + sqr(EW2 - actualEW2);

            // With an allowable error of 1, a gap of (0.6, 0.8, 0) gives exactly 1 and still
            // passes.
            if (Math.Abs(dIncl2 - dIncl1) <= 0.05 && dAllowableError * dAllowableError >= distance)
            {
                return true;
            }
            return false;
        }

        //==========================================
        /*StepSizeFromRadius
        COMMENTS:	.Inputs md,ang between stations
        .computes the step size so that the chord stays within the allowable error
        */
        public static double StepSizeFromRadius(double dMD, double dAngle,
                    double dAllowableError, double dRadius, ref int iSteps)
        {

            // Picks how many intermediate points an arc of radius dRadius and total turn dAngle
            // needs so no chord sags more than dAllowableError from the arc: alpha is the turn
            // whose sagitta R(1 − cos(alpha/2)) equals the error, iSteps rounds dAngle/alpha up
            // through modf, and dMD is split into iSteps + 1 parts. R 1000, error 1, dAngle 0.5
            // give alpha ≈ 0.0894, 6 steps, size dMD/7; a radius not above the error gives one
            // step at dMD/2.
            iSteps = 1;
            double dStepSize;
            if (dRadius > dAllowableError)
            {
                double alpha = 2.0 * Math.Acos((dRadius - dAllowableError) / dRadius);
                if (alpha > 0.0)
                {
                    double itemp;
                    iSteps = modf(dAngle / alpha, out itemp) <= 0.0 ? (int)itemp : ((int)itemp) + 1;
                }
            }

            dStepSize = dMD / (iSteps + 1.0);
            return dStepSize;
        }

        //==========================================
        private static void GenerateInterpolatedStations(InterpolateMethod iMethod, double dToolLength,
                   int nPoints,
                   double[] pdMD, double[] pdIncl, double[] pdAzim,
                   double dNSTie, double dEWTie, double dTVDTie,
                   int[] piSteps, double[] pdStepSize, bool[] pbSkip, int nPointsOut,
                   out double[] pdMDOut, out double[] pdInclOut, out double[] pdAzimOut,
                   out double[] pdNSOut, out double[] pdEWOut, out double[] pdTVDOut)
        {
            // Output arrays have nPointsOut entries and start with the first input station at the
            // tie-in position; for each later station, piSteps points spaced pdStepSize past the
            // previous station come first, then the station itself unless pbSkip marks it.
            // nPointsOut must match that count, as Sbl_InterpolateSurvey computes it.
            pdMDOut = new double[nPointsOut];
            pdInclOut = new double[nPointsOut];
            pdAzimOut = new double[nPointsOut];
            pdNSOut = new double[nPointsOut];
            pdEWOut = new double[nPointsOut];
            pdTVDOut = new double[nPointsOut];

            pdMDOut[0] = pdMD[0];
            pdInclOut[0] = pdIncl[0];
            pdAzimOut[0] = pdAzim[0];
            pdNSOut[0] = dNSTie;
            pdEWOut[0] = dEWTie;
            pdTVDOut[0] = dTVDTie;

            // Generate the stations looking for trivial ones...
            int inPt = 0, outPt = 0;

            for (inPt = 1; inPt < nPoints; inPt++)
            {

                // Steps restart from the previous input station even when that station is skipped
                // in the output, so interpolation always spans real station pairs.
                double MD = pdMD[inPt - 1];
                int iNumSteps = (null == piSteps) ? 0 : piSteps[inPt];

                for (int istp = 0; istp < iNumSteps; istp++)
                {

                    MD += pdStepSize[inPt];
                    ++outPt;

                    pdMDOut[outPt] = MD;

                    //interp at this point and save
                    switch (iMethod)
                    {
                        case InterpolateMethod.Tantential:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_tang(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                      pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                      MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                      out dTVD, out dNS, out dEW);

                                // dTVDTie, dNSTie and dEWTie still hold the previous station's
                                // position here; they advance only after the step loop.
                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        case InterpolateMethod.AverageAngle:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_avg(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                     pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                     MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                     out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        case InterpolateMethod.BalancedTangential:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_btang(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                       pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                       MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                       out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        case InterpolateMethod.RadiusOfCurvature:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_rc(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                     pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                     MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                     out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        case InterpolateMethod.MercuryMethod:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_mer(dToolLength, pdMD[inPt - 1],
                                     pdIncl[inPt - 1], pdAzim[inPt - 1],
                                     pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                     MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                     out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        case InterpolateMethod.DifferentialEquation:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_deq(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                     pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                     MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                     out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;

                        default:
                            {
                                double dTVD, dNS, dEW;
                                Sbl_InterpolateAtMD_mc(pdMD[inPt - 1], pdIncl[inPt - 1], pdAzim[inPt - 1],
                                    pdMD[inPt], pdIncl[inPt], pdAzim[inPt],
                                    MD, out pdInclOut[outPt], out pdAzimOut[outPt],
                                    out dTVD, out dNS, out dEW);

                                pdTVDOut[outPt] = dTVDTie + dTVD;
                                pdNSOut[outPt] = dNSTie + dNS;
                                pdEWOut[outPt] = dEWTie + dEW;
                            }

                            break;
                    }
                }

                // make the delta calcs to the actual point to update the tie-in data
                {
                    double dTVD, dNS, dEW;
                    switch (iMethod)
                    {
                        case InterpolateMethod.Tantential:
                            Sbl_deltaPosition_tang(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        case InterpolateMethod.AverageAngle:
                            Sbl_deltaPosition_avg(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        case InterpolateMethod.BalancedTangential:
                            Sbl_deltaPosition_btang(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        case InterpolateMethod.RadiusOfCurvature:
                            Sbl_deltaPosition_rc(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        case InterpolateMethod.MercuryMethod:
                            Sbl_deltaPosition_mer(dToolLength,
                                    pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        case InterpolateMethod.DifferentialEquation:
                            Sbl_deltaPosition_deq(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;

                        default:
                            Sbl_deltaPosition_mc(pdMD[inPt] - pdMD[inPt - 1],
                                    pdIncl[inPt - 1], pdAzim[inPt - 1], pdIncl[inPt], pdAzim[inPt],
                                    out dTVD, out dNS, out dEW);
                            break;
                    }

                    // Adding each full interval keeps the running position of every input station,
                    // skipped or not, so decimation does not shift later stations.
                    dTVDTie += dTVD;
                    dNSTie += dNS;
                    dEWTie += dEW;
                }

                // copy input point to output if not trivial
                if (pbSkip == null || !pbSkip[inPt])
                {
                    // Kept stations get the accumulated position rather than an interpolated one.
                    ++outPt;
                    pdMDOut[outPt] = pdMD[inPt];
                    pdInclOut[outPt] = pdIncl[inPt];
                    pdAzimOut[outPt] = pdAzim[inPt];
                    pdTVDOut[outPt] = dTVDTie;
                    pdNSOut[outPt] = dNSTie;
                    pdEWOut[outPt] = dEWTie;
                }
            }
        }
        //==========================================
        public static void Sbl_InterpolateSurveyMC(
               double dAllowableError,
               int nPoints,
               double[] pdMD, double[] pdIncl, double[] pdAzim,
               double dNSTie, double dEWTie, double dTVDTie,
               out int pnPoints,
               out double[] pdMDOut, out double[] pdInclOut, out double[] pdAzimOut,
               out double[] pdNSOut, out double[] pdEWOut, out double[] pdTVDOut)
        {
            // Minimum-curvature shortcut with tool length 0 and decimation on; with decimation on,
            // minimum-curvature sizing adds no intermediate points, so the result is the input
            // minus trivial stations.
            Sbl_InterpolateSurvey(InterpolateMethod.MinimumCurvature, dAllowableError, 0, true, nPoints,
                    pdMD, pdIncl, pdAzim, dNSTie, dEWTie, dTVDTie,
                    out pnPoints, out pdMDOut, out pdInclOut, out pdAzimOut,
                    out pdNSOut, out pdEWOut, out pdTVDOut);
        }


        //==========================================
        public static void Sbl_InterpolateSurvey(
               InterpolateMethod iMethod,
               double dAllowableError,
               double dToolLength,
               bool iDecimate,
               int nPoints,
               double[] pdMD, double[] pdIncl, double[] pdAzim,
               double dNSTie, double dEWTie, double dTVDTie,
               out int pnPoints,
               out double[] pdMDOut, out double[] pdInclOut, out double[] pdAzimOut,
               out double[] pdNSOut, out double[] pdEWOut, out double[] pdTVDOut)
        {

            // Runs in three passes: position every input station, mark stations TrivialStation
            // lets go when iDecimate is set, then size the steps per interval and rebuild the
            // outputs. pdMD[0] is read, so at least one station is required, and the outputs of
            // the first pass are replaced by the last.
            bool[] skip = new bool[nPoints];
            double[] pdStepSize = new double[nPoints];
            int[] piSteps = new int[nPoints];
            pnPoints = 0;

            // capture 'tie-in' point
            double saveMD = pdMD[0];
            double saveIncl = pdIncl[0];
            double saveAzim = pdAzim[0];

            // assume everything is non-trivial to follow...
            GenerateInterpolatedStations(iMethod, dToolLength, nPoints, pdMD, pdIncl, pdAzim,
                    dNSTie, dEWTie, dTVDTie,
                    null, null, null, nPoints,
                    out pdMDOut, out pdInclOut, out pdAzimOut,
                    out pdNSOut, out pdEWOut, out pdTVDOut);

            // determine which stations are trivial.

            for (int n = 0; n < nPoints; n++)
            {
                // The first pass had null step and skip arrays, so output index n now holds input
                // station n's computed position, which the decimation loop reads as the actual
                // positions.
                skip[n] = false;
            }

            // The save values describe the last kept station once one is kept; each test spans
            // from it, past candidate n − 1, to station n.
            double saveTVD = 0.0;
            double saveNS = 0.0;
            double saveEW = 0.0;

            // Only indices 1 to nPoints − 2 can be marked, so the first and last stations are
            // always kept.
            for (int n = 2; n < nPoints; n++)
            {
                bool bTrivial = false;
                if (iDecimate)
                {
                    bTrivial = TrivialStation(iMethod, dToolLength, dAllowableError, saveMD, saveIncl, saveAzim, pdMD[n - 1], pdIncl[n - 1], pdAzim[n - 1], pdMD[n], pdIncl[n], pdAzim[n], saveTVD, saveNS, saveEW, pdTVDOut[n - 1], pdNSOut[n - 1], pdEWOut[n - 1]);
                }
                //bTrivial is set to flag that we throw it away.

                if (bTrivial)
                {
                    // mark for skipping...
                    skip[n - 1] = true;
                }
                else
                {
                    // save as tie-in for next compare...
                    saveMD = pdMD[n - 1];
                    saveIncl = pdIncl[n - 1];
                    saveAzim = pdAzim[n - 1];
                    saveTVD = pdTVDOut[n - 1];
                    saveNS = pdNSOut[n - 1];
                    saveEW = pdEWOut[n - 1];
                }
            }

            // Compute the size of the table.
            saveMD = pdMD[0];
            saveIncl = pdIncl[0];
            saveAzim = pdAzim[0];

            // Step sizing starts again from station 0 and covers every input interval, skipped or
            // not, because GenerateInterpolatedStations also steps from the previous input
            // station.
            for (int n = 1; n < nPoints; n++)
            {
                double MD = pdMD[n];
                double Incl = pdIncl[n];
                double Azim = pdAzim[n];

                double deltaMD = MD - saveMD;
                pdStepSize[n] = deltaMD;
                piSteps[n] = 0;

                // A vertical end borrows the other end's azimuth so a vertical-to-inclined
                // interval is not counted as a turn.
                if (IsZero(saveIncl))
                    saveAzim = Azim;
                else if (IsZero(Incl))
                    Azim = saveAzim;

                // Only intervals that change direction get step counts; straight ones keep 0 steps
                // and their full length.
                if (!IsEQ(Incl, saveIncl) || !IsEQ(saveAzim, Azim))
                {
                    switch (iMethod)
                    {
                        case InterpolateMethod.Tantential:
                            pdStepSize[n] = deltaMD;
                            piSteps[n] = 0;
                            break;

                        case InterpolateMethod.AverageAngle:
                            pdStepSize[n] = deltaMD;
                            piSteps[n] = 0;
                            break;

                        case InterpolateMethod.BalancedTangential:
                            // One point at the midpoint, where the two straight halves meet.
                            pdStepSize[n] = deltaMD / 2.0;       // two equal arcs
                            piSteps[n] = 1;
                            break;

                        case InterpolateMethod.RadiusOfCurvature:
                            //Analytic solution is unworkable.  Use conservative estimator.
                            double Rinc;
                            double Razm;
                            double Raz;
                            if (Incl == saveIncl)
                            {
                                // 9.99999999e8 marks a component with no change, and the exact
                                // comparisons below look for it.
                                Rinc = 9.99999999e8;
                                Raz = deltaMD * Math.Sin(saveIncl);
                            }
                            else
                            {
                                // Rinc is the radius of the inclination change, ΔMD/ΔI; Raz is the
                                // horizontal arc length, and Razm = Raz/ΔA its radius in plan. ΔMD
                                // 100, I 0.2→0.3 and ΔA 0.1 give Rinc 1000, Raz ≈ 24.73, Razm ≈
                                // 247.3.
                                Rinc = Math.Abs(deltaMD / (Incl - saveIncl));
                                Raz = Math.Abs(Rinc * (Math.Cos(saveIncl) - Math.Cos(Incl)));
                            }

                            Razm = (saveAzim != Azim) ? Raz / Math.Abs(Sbl_delta_azimuth(saveAzim, Azim)) : 9.99999999e8;
                            if (9.99999999e8 != Rinc || 9.99999999e8 != Razm)
                            {
                                // look at curvature instead of radius
                                double curv;
                                // The tighter radius sets the steps: continuing the example,
                                // curvature 1/247.3 over 100 units is a 0.404 rad turn, and with
                                // error 1 StepSizeFromRadius returns 3 steps of 25.
                                curv = (Rinc < Razm) ? 1.0 / Rinc : 1.0 / Razm;
                                pdStepSize[n] = StepSizeFromRadius(deltaMD,
                                            curv * deltaMD,
                                            dAllowableError,
                                            1.0 / curv,
                                            ref piSteps[n]);
                            }
                            else
                            {
                                pdStepSize[n] = deltaMD;
                                piSteps[n] = 0;
                            }
                            break;

                        case InterpolateMethod.MercuryMethod:
                            // One point after the first straight part, (ΔMD − tool length)/2 past
                            // the previous station.
                            pdStepSize[n] = (deltaMD - dToolLength) / 2.0;       // two equal arcs
                            piSteps[n] = 1;
                            break;

                        case InterpolateMethod.DifferentialEquation:
                            pdStepSize[n] = deltaMD;
                            piSteps[n] = 0;
                            break;

                        default:
                            // With decimation on, or an unbounded error of double.MaxValue,
                            // minimum curvature adds no points.
                            if (iDecimate || dAllowableError == double.MaxValue)
                            {
                                pdStepSize[n] = deltaMD;
                                piSteps[n] = 0;
                            }
                            else
                            {
                                double dls;
                                // estimate total dls change
                                dls = Sbl_DLS_Mason(0, deltaMD, saveIncl, saveAzim, Incl, Azim);
                                if (dls > 0.0)
                                {
                                    pdStepSize[n] = StepSizeFromRadius(deltaMD,
                                            dls * deltaMD,
                                            dAllowableError,
                                            1.0 / dls,
                                            ref piSteps[n]);
                                }
                            }
                            break;
                    }
                }

                //as if we are totaling the steps and subtracting off the trivial ones later.
                pnPoints += piSteps[n];

                // Counts intermediate points plus kept stations: three stations with station 1
                // skipped and 2 steps before station 2 reach 0 + 2 + 1 = 3 here.
                if (!skip[n])
                    ++pnPoints;

                saveMD = MD;
                saveIncl = Incl;
                saveAzim = Azim;
            }

            // Counts station 0, which GenerateInterpolatedStations always writes at index 0, so
            // that example totals 4.
            ++pnPoints;

            // actually do the interpolations...
            GenerateInterpolatedStations(iMethod, dToolLength, nPoints, pdMD, pdIncl, pdAzim,
                dNSTie, dEWTie, dTVDTie,
                piSteps, pdStepSize, skip, pnPoints,
                out pdMDOut, out pdInclOut, out pdAzimOut,
                out pdNSOut, out pdEWOut, out pdTVDOut);
        }

    }
}
