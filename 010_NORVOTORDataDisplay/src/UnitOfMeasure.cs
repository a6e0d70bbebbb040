/*
 * Describes one display unit of a property type and converts values between internal storage and
 * that unit. ConversionType picks the formula and Factors supplies its coefficients. The API, SG,
 * StdGasFlow and InverseStdGasVol cases also read StandardConditions, so their results follow
 * those conditions. The value -32767 passes through both directions unchanged. DisplayToInternal
 * undoes InternalToDisplay case by case, solving the SUS case numerically with a secant search.
 */
using System;

using NORVOTOR.Data;
using NORVOTOR.Utilities.Numerics;

namespace NORVOTOR.Data.Display
{
    public class UnitOfMeasure
    {
        internal UnitOfMeasure(PropertyType propType, string units, ConversionType convType,
            params double[] factors)
        {
            PropertyType = propType;
            this.Units = units;
            ConversionType = convType;
            // Factors is stored as given and indexed without length checks: Normal, StdGasFlow,
            // InverseStdGasVol and SUS need one entry, while Temperature and GaugePressure need
            // two.
            Factors = factors;
        }

        public PropertyType PropertyType { get; private set; }
        public string Units { get; private set; }
        public ConversionType ConversionType { get; private set; }
        public double[] Factors { get; private set; }

        public double InternalToDisplay(double value)
        {
            if (-32767.0 == value)
                return -32767.0;

            // For example, Temperature with factors 1.8 and 32 turns 100 into 212. API and SG
            // ignore Factors. None and User reach the final branch and throw.
            if (ConversionType == ConversionType.Normal)
                return value * Factors[0];
            else if (ConversionType == ConversionType.Temperature)
                return value * Factors[0] + Factors[1];
            else if (ConversionType == ConversionType.GaugePressure)
                return value * Factors[0] - Factors[1];
            else if (ConversionType == ConversionType.API)
                return StandardConditions.RefDensityOfH2O.Value * 141.5 / value - 131.5;
            else if (ConversionType == ConversionType.SG)
                return value / StandardConditions.RefDensityOfH2O.Value;
            else if (ConversionType == ConversionType.StdGasFlow)
                return value * (Factors[0] * StandardConditions.IdealMolarVolume);
            else if (ConversionType == ConversionType.InverseStdGasVol)
                return value * (Factors[0] / StandardConditions.IdealMolarVolume);
            else if (ConversionType == ConversionType.SUS)
                return SUS(value, Factors[0]);
            else
                throw new NotImplementedException(ConversionType.ToString() + " conversion is not implemented.");
        }

        public double DisplayToInternal(double value)
        {
            if (-32767.0 == value)
                return -32767.0;

            // Each branch reverses its InternalToDisplay formula; for example, GaugePressure adds
            // the offset back before dividing by the scale.
            if (ConversionType == ConversionType.Normal)
                return value / Factors[0];
            else if (ConversionType == ConversionType.Temperature)
                return (value - Factors[1]) / Factors[0];
            else if (ConversionType == ConversionType.GaugePressure)
                return (value + Factors[1]) / Factors[0];
            else if (ConversionType == ConversionType.API)
                return StandardConditions.RefDensityOfH2O.Value * 141.5 / (value + 131.5);
            else if (ConversionType == ConversionType.SG)
                return value * StandardConditions.RefDensityOfH2O.Value;
            else if (ConversionType == ConversionType.StdGasFlow)
                return value / (Factors[0] * StandardConditions.IdealMolarVolume);
            else if (ConversionType == ConversionType.InverseStdGasVol)
                return value / (Factors[0] / StandardConditions.IdealMolarVolume);
            else if (ConversionType == ConversionType.SUS)
            {
                //Use the secant method to solve SUS(x) - value = 0
                var seed = value < 100.0 ? 0.226 * value - 195.0 / value : 0.22 * value - 135.0 / value;
                // The seed comes from an approximation split at 100; for example, a value of 200
                // gives 0.22*200 - 135/200 = 43.325. That seed and seed + 10 are the search's two
                // starting points, and the root x satisfies SUS(x, t_F) = value.
                var t_F = Factors[0];
                seed = new NORVOTOR.Utilities.Numerics.SecantMethod(
                    x => SUS(x, t_F) - value).FindRoot(new[] { seed, seed + 10.0 });

                return seed;
            }
            else
                throw new NotImplementedException(ConversionType.ToString() + " is not implemented.");
        }

        internal bool IsInternalUnit
        {
            get
            {
                // Only Normal and Temperature units can be internal, and only when they map values
                // unchanged: a scale of 1 and, if present, an offset of 0.
                if (ConversionType.Normal != ConversionType &&
                    ConversionType.Temperature != ConversionType)
                    return false;

                // A unit built with one factor is internal when that factor is 1.
                if (Factors.Length < 2)
                    return Factors.Length == 1 && Factors[0] == 1.0;

                if (Factors[0] == 1.0 && Factors[1] == 0.0)
                    return true;
                else
                    return false;
            }
        }

        public override string ToString()
        {
            // For example, units "psi" with a type named Pressure give "psi (Pressure)".
            if (PropertyType != null)
                return Units + " (" + PropertyType.Name + ")";
            else
                return Units;
        }

        private double SUS(double nu_cSt, double t_F)
        {
            //convert to SUS
            var nu_cSt2 = nu_cSt * nu_cSt;
            var nu_cSt3 = nu_cSt2 * nu_cSt;
            // A and B form the rational term added to the linear 4.6324 term.
            var A = 1.0 + 0.03264 * nu_cSt;
            var B = 3930.2 + 262.7 * nu_cSt + 23.97 * nu_cSt2 + 1.646 * nu_cSt3;
            var sus = 4.6324 * nu_cSt + A * 100e3 / B;
            //correct for temperature
            var c_t = 1 + 0.000061 * (t_F - 100);
            return sus * c_t;
        }
    }
}
