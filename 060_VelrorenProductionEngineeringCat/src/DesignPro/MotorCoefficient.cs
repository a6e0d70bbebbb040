/*
 * Entity for one DesignPro motor coefficient row whose string CoefficientType is mapped to the
 * MotorCoefficientType enum.
 */
using System;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class MotorCoefficient : IMotorCoefficient
    {
        public int    MotorTypeID           { get; set; }
        public int    RatingFactorRangeID   { get; set; }
        public int    CoefficientNo         { get; set; }
        public string CoefficientType       { get; set; }   
        public double CoefficientValue      { get; set; }
        public virtual MotorType MotorType  { get; set; }

        /// <summary>
        /// N.A for DesignPro motors.
        /// </summary>
        public bool UserDefined
        {
            get { return false; }
        }

        public MotorCoefficientType GetMotorCoefficientType()
        {
            return GetMotorCoefficientType(CoefficientType);
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "AMPS" maps to AMPS, but "Amps", null or any other
        /// value reaches the default branch and throws InvalidOperationException.
        /// Motor.GetMotorCoefficients loads only rows with the three accepted strings.
        /// </summary>
        public static MotorCoefficientType GetMotorCoefficientType(string coefficientType)
        {
            switch (coefficientType)
            {
                case "AMPS":
                    return MotorCoefficientType.AMPS;

                case "PF":
                    return MotorCoefficientType.PF;

                case "EFF":
                    return MotorCoefficientType.EFF;

                default:
                    throw new InvalidOperationException("Unknown type: " + coefficientType);
            }
        }
    }
}
