/*
 * Classifies the current display unit system as SI-based or field-based, and orders the
 * power-margin unit symbols so that the current base's symbols come first. The base is worked out
 * again on each read, from the unit system's name or reference name.
 */
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public static class UnitSystemHelper
    {
        public static readonly string[] PowerMarginMetricSymbols = { @"kW" };
        public static readonly string[] PowerMarginFieldSymbols = { @"hp" };
        internal static readonly HashSet<string> PipesimUnits = new HashSet<string>() { PipesimUnitsM.PipesimMetricString, PipesimUnitsM.PipesimSIString };
        public static UnitBaseEnum CurrentUnitSystemBase => IsCurrentUnitMetric(ModelUnitConverterFactory.CurrentUnitSystem) ? UnitBaseEnum.SiBased : UnitBaseEnum.FieldBase;

        /// <summary>
        /// A metric system gives kW then hp; a field system gives hp then kW.
        /// </summary>
        public static IEnumerable<string> AllPowerMarginSymbols => CurrentUnitSystemBase != UnitBaseEnum.FieldBase
            ? PowerMarginMetricSymbols.Concat(PowerMarginFieldSymbols)
            : PowerMarginFieldSymbols.Concat(PowerMarginMetricSymbols);

        private static bool IsCurrentUnitMetric(ICurrentUnitSystem currentDisplayUnitSystem)
        {
            var unitString = currentDisplayUnitSystem.Name;
            var refName = currentDisplayUnitSystem.ReferenceUnitSystemName;
            // A null or empty name yields field base even if the reference name matches. Otherwise
            // a match on either name is enough, using the set's default ordinal, case-sensitive
            // comparison.
            return !string.IsNullOrEmpty(unitString) && (IsPipesimMetricOrSi(unitString) || IsPipesimMetricOrSi(refName));
        }

        private static bool IsPipesimMetricOrSi(string unit)
        {
            return PipesimUnits.Contains(unit);
        }
    }
}
