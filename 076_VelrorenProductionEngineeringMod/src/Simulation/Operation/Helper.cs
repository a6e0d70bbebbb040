using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    /// <summary>
    /// What the engine input writers ask of the model: the engine's unit symbol of a measurement,
    /// the engine keywords of a sensitivity or calculation variable (its property's
    /// <see cref="SensitivityAttribute"/>), the sensitivity size of an operation and the version line.
    /// </summary>
    internal static class Helper
    {
        private const string CommonObjectPrefix = "common_";

        /// <summary>The version of the model that wrote the input.</summary>
        public static string VersionInfo => typeof(Helper).Assembly.GetName().Version.ToString();

        public static Model GetCurrentWorkspaceModel()
        {
            return DataHelper.GetCurrentWorkspaceModel();
        }

        /// <summary>
        /// The unit of the measurement in the engine's unit system, as the engine reads it after a
        /// value ("[psia]"); empty where the unit service or the measurement is unknown.
        /// </summary>
        public static string GetEngineDisplaySymbol(this string measurement)
        {
            if (string.IsNullOrWhiteSpace(measurement))
            {
                return string.Empty;
            }
            try
            {
                var catalog = NuSystem.GetService<IExtensibleUnitService>()?.Catalogs
                    .FirstOrDefault(c => c.HasSystem(PipesimUnitsM.PipesimEngineString));
                var unitMeasurement = catalog?.GetUnitMeasurement(measurement);
                var unit = unitMeasurement == null ? null : catalog.GetSystem(PipesimUnitsM.PipesimEngineString).GetUnit(unitMeasurement);
                return string.IsNullOrEmpty(unit?.Symbol) ? string.Empty : "[" + unit.Symbol + "]";
            }
            catch (UnitServiceException)
            {
                return string.Empty;
            }
        }

        /// <summary>The sub code under which the keyword of a common object's property is kept.</summary>
        public static string EncodeCommonObject(string propertyName)
        {
            return CommonObjectPrefix + propertyName;
        }

        public static string ConvertFlowrateTypeToString(FlowRateType flowRateType)
        {
            switch (flowRateType)
            {
                case FlowRateType.GasFlowRate:
                    return "gas";
                case FlowRateType.MassFlowRate:
                    return "mass";
                default:
                    return "liquid";
            }
        }

        /// <summary>
        /// The engine's main code and keyword of the variable's property, as its
        /// <see cref="SensitivityAttribute"/> gives them; false where the property has none.
        /// </summary>
        public static bool GetEngineKeywords(this IBaseVariable variable, out string mainCode, out string keyword)
        {
            mainCode = null;
            keyword = null;
            if (variable == null || string.IsNullOrEmpty(variable.PropertyName))
            {
                return false;
            }
            var owner = (object)variable.PropertyOwner ?? variable.BaseObject;
            return owner != null && GetSensitivityCustomAttributes(owner.GetType(), variable.PropertyName, out mainCode, out keyword);
        }

        /// <summary>The engine keywords of a variable of an item of the network.</summary>
        public static bool GetEngineKeywords(this IBaseVariable variable, Network network, out string mainCode, out string keyword)
        {
            return GetEngineKeywords(variable, out mainCode, out keyword);
        }

        public static bool GetSensitivityCustomAttributes(Type type, string propertyName, out string mainCode, out string keyword)
        {
            var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            var attribute = property?.GetCustomAttribute<SensitivityAttribute>(true);
            mainCode = attribute?.MainCode;
            keyword = attribute?.EngineKeyword;
            return !string.IsNullOrEmpty(mainCode) && !string.IsNullOrEmpty(keyword);
        }

        /// <summary>The number of cases the operation's active sensitivities span.</summary>
        public static int GetSensitivitySize(SingleBranchOperation operation)
        {
            return operation.SensitivityList.Where(s => s != null && s.IsActive)
                .Select(CountValues).Where(n => n > 0).Aggregate(1, (size, n) => size * n);
        }

        private static int CountValues(SensitivityVariable variable)
        {
            if (variable.ValuesType == SensValuesType.sensList)
            {
                return variable.ValidValues.Count();
            }
            var range = variable.ValuesRange;
            if (variable.ValuesType != SensValuesType.sensRange || range == null || range.Step <= 0 || double.IsNaN(range.StartValue) || double.IsNaN(range.EndValue))
            {
                return 0;
            }
            return (int)Math.Floor(Math.Abs(range.EndValue - range.StartValue) / range.Step + 1e-9) + 1;
        }
    }
}
