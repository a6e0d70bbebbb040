// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that this part calls.
using System;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Converts Arps initial decline rates between the nominal and effective forms, monthly and
    /// annual. A nominal rate D is the instantaneous decline per period (annual = 12 x monthly); an
    /// effective rate d is the drop over one period: d = 1 - exp(-D) when b is 0, else the secant
    /// form d = 1 - (1 + b D)^(-1/b).
    /// </summary>
    public static class DeclineRateUnitConverter
    {
        public static double ConvertDeclineRatesToMonthlyNormal(DeclineRateFormat fromUnit, double di, double b)
        {
            switch (fromUnit)
            {
                case DeclineRateFormat.MonthlyEffective:
                    return EffectiveToNominal(di, b);
                case DeclineRateFormat.AnnualEffective:
                    return EffectiveToNominal(di, b) / 12;
                case DeclineRateFormat.AnnualNominal:
                    return di / 12;
                default:
                    return di;
            }
        }

        public static double ConvertDeclineRatesFromMonthlyNormal(DeclineRateFormat toUnit, double di, double b)
        {
            switch (toUnit)
            {
                case DeclineRateFormat.MonthlyEffective:
                    return NominalToEffective(di, b);
                case DeclineRateFormat.AnnualEffective:
                    return NominalToEffective(di * 12, b);
                case DeclineRateFormat.AnnualNominal:
                    return di * 12;
                default:
                    return di;
            }
        }

        private static double EffectiveToNominal(double d, double b)
        {
            return MathUtility.IsEqual(b, 0) ? -Math.Log(1 - d) : (Math.Pow(1 - d, -b) - 1) / b;
        }

        private static double NominalToEffective(double nominal, double b)
        {
            return MathUtility.IsEqual(b, 0) ? 1 - Math.Exp(-nominal) : 1 - Math.Pow(1 + b * nominal, -1 / b);
        }
    }
}
