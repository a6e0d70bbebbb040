using System;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Pattern = Velroren.Production.Ofm.Api.Pattern;

namespace Velroren.Production.Ofm.Common.Extensions
{
    public static class OfmExtensions
    {
        public static T ParseEnum<T>(this string value, T defaultValue) where T : IComparable, IFormattable, IConvertible
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }

            try
            {
                return (T)Enum.Parse(typeof(T), value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static OfmEntityIdentifier ToOfmEntityIdentifier(this Entity entity)
        {
            if (entity == null)
            {
                return new OfmEntityIdentifier();
            }

            if (entity.Target == null)
            {
                return new OfmEntityIdentifier(
                                               "Current",
                                               "Current",
                                               CategoryType.None.ToString(),
                                               "Current",
                                               true);
            }

            if (entity.Target is Completion)
            {
                return new OfmEntityIdentifier(
                                               entity.Name,
                                               OfmServices.WorkspaceFacade.GetEntityDisplayName(entity),
                                               "Completion",
                                               "Completion",
                                               true);
            }

            if (entity.Target is Wellbore)
            {
                return new OfmEntityIdentifier(
                                               entity.Name,
                                               entity.Name,
                                               "Wellbore",
                                               "Wellbore",
                                               true);
            }

            var pattern = entity.Target as Pattern;
            if (pattern != null)
            {
                return new OfmEntityIdentifier(
                                               entity.Name,
                                               entity.Name,
                                               CategoryType.PatternSet.ToString(),
                                               "Pattern: " + pattern.PatternSet.Name,
                                               true);
            }

            var pt = entity.Target as CategoryValue;
            if (pt != null)
            {
                var parent = pt.Parent as Category;
                if (parent != null)
                {
                    return new OfmEntityIdentifier(
                                                   entity.Name,
                                                   entity.Name,
                                                   CategoryType.Category.ToString(),
                                                   parent.Name,
                                                   true);
                }
            }
            else if (entity.Target is FilterArchive)
            {
                return new OfmEntityIdentifier(
                                               entity.Name,
                                               entity.Name,
                                               CategoryType.FilterArchive.ToString(),
                                               "FilterArchive",
                                               true);
            }

            return new OfmEntityIdentifier();
        }

        public static string ToRateUnit(this DeclineRateFormat rateEnum)
        {
            switch (rateEnum)
            {
                case DeclineRateFormat.MonthlyNominal:
                    return "M.n.";
                case DeclineRateFormat.MonthlyEffective:
                    return "M.e.";
                case DeclineRateFormat.AnnualNominal:
                    return "A.n.";
                case DeclineRateFormat.AnnualEffective:
                    return "A.e.";
                default:
                    return string.Empty;
            }
        }

        public static DeclineRateFormat ToRateFormat(this string rateEnum)
        {
            switch (rateEnum)
            {
                case "M.n.":
                    return DeclineRateFormat.MonthlyNominal;
                case "M.e.":
                    return DeclineRateFormat.MonthlyEffective;
                case "A.n.":
                    return DeclineRateFormat.AnnualNominal;
                case "A.e.":
                    return DeclineRateFormat.AnnualEffective;
                default:
                    return DeclineRateFormat.MonthlyNominal;
            }
        }

        public static double ToRateValue(this double? diValue, double? bValue,
                                         DeclineRateFormat fromUnit, DeclineRateFormat toUnit, bool isArps)
        {
            if (diValue == null || double.IsNaN(diValue.Value))
            {
                return double.NaN;
            }

            if (bValue == null || double.IsNaN(bValue.Value))
            {
                return double.NaN;
            }

            if (isArps == false)
            {
                return diValue.Value;
            }

            if (fromUnit == toUnit)
            {
                return diValue.Value;
            }

            double value = DeclineRateUnitConverter.
                ConvertDeclineRatesToMonthlyNormal(fromUnit, diValue.Value, bValue.Value);

            return
                DeclineRateUnitConverter.ConvertDeclineRatesFromMonthlyNormal(toUnit, value, bValue.Value);
        }

        public static string GetDescription(this Enum myEnum)
        {
            var fi = myEnum.GetType().GetMember(myEnum.ToString());
            if (fi != null && fi.Length > 0)
            {
                var da = (DescriptionAttribute[])(fi[0].GetCustomAttributes(typeof(DescriptionAttribute), false));
                if (da != null && da.Length > 0)
                {
                    return da[0].Description;
                }
            }
            return myEnum.ToString();
        }

        /// <summary>
        /// The member of T whose description (GetDescription) is the text; false when none is.
        /// </summary>
        public static bool TryGetValueFromDescription<T>(this string description, out T value) where T : struct
        {
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                if (((Enum)(object)item).GetDescription() == description)
                {
                    value = item;
                    return true;
                }
            }

            value = default(T);
            return false;
        }

        public static PhaseType ToPhaseType(this string phaseName)
        {
            var phase = OfmServices.DcaForecastServicesFacade.ForecastPhases.
                FirstOrDefault(x => string.Equals(x.Name.ToUpper(), phaseName.ToUpper(), StringComparison.Ordinal));

            return phase?.PhaseType ?? PhaseType.Unknown;
        }

        public static double ConvertUnit(this double value, PhaseType phase, UnitSystem fromUnit, UnitSystem toUnit)
        {
            if (fromUnit == toUnit)
            {
                return value;
            }

            double conversionFactor = phase == PhaseType.Gas ? 0.0283169 : 0.158987;

            return toUnit == UnitSystem.English ? (value * conversionFactor) : (value / conversionFactor);
        }

        public static void ConvertSegmentsUnit(this System.Collections.Generic.IEnumerable<Api.Dca.ForecastSegment> segments, string phase, UnitSystem fromUnit, UnitSystem toUnit)
        {
            if (fromUnit == toUnit)
            {
                return;
            }

            foreach (var segment in segments)
            {
                double value = ConvertUnit(segment.GetParameter("qi").Value, phase.ToPhaseType(), fromUnit, toUnit);

                segment.SetParameter("qi", value, "");
            }
        }
    }
}
