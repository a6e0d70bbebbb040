/*
 * One stored motor coefficient: motor id, index, type text and value, with MotorTypeID mirroring
 * the motor id, a fixed rating factor range of 1 and UserDefined always true. The static parser
 * turns the text AMPS, PF or EFF into a MotorCoefficientType.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class ESPMotorCoefficient : IMotorCoefficient
    {
        public int ESPMotorMotorId { get; set; }

        public int CoefficientNo { get; set; }

        public string CoefficientType { get; set; }

        public double CoefficientValue { get; set; }

        public virtual ESPMotor ESPMotor { get; set; }

        public int MotorTypeID => ESPMotorMotorId;

        public int RatingFactorRangeID => 1;

        public bool UserDefined => true;

        public MotorCoefficientType GetMotorCoefficientType()
        {
            return GetMotorCoefficientType(CoefficientType);
        }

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
            }

            // Matching is exact and case-sensitive; any other text, null included, ends here with
            // an InvalidOperationException naming the text.
            throw new InvalidOperationException("Unknown type: " + coefficientType);
        }
    }
}
