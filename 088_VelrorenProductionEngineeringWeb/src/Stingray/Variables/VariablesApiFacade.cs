using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.WebApi.Metadata.Core;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    /// <summary>
    /// The catalogue of the variables a client may ask for and that results are reported in:
    /// the model's system and profile output variables (from the plot variable service), the ESP
    /// curve, flow-correlation matching and spot report variables, and the file and booster
    /// results. Each variable's id is "variables#" + its kind + its code, e.g. "variables#SystemP1".
    /// The catalogue is built once the units are known (PopulateVariablesInfo).
    /// </summary>
    public class VariablesApiFacade : IVariablesApiFacade
    {
        private const string VariablesPrefix = "variables#";
        private static readonly object SyncRoot = new object();
        private static Dictionary<string, VariableInfo> _byId = new Dictionary<string, VariableInfo>();
        private static Dictionary<string, VariableInfo> _boosterVariables = new Dictionary<string, VariableInfo>();
        private static IUnitsMeasurements _unitsMeasurements;

        public Variables Variables { get; } = new Variables
        {
            VariablesInfo = Enumerable.Empty<VariableInfo>(),
            OptimizerVariablesInfo = Enumerable.Empty<VariableInfo>()
        };

        public Task PopulateVariablesTask { get; set; }

        public IStrictOption<VariableInfo> GetVariableInfoFromId(string id)
        {
            PopulateVariablesTask?.Wait();
            VariableInfo info;
            lock (SyncRoot)
            {
                return id != null && _byId.TryGetValue(id, out info) ? StrictOption.Some(info) : StrictOption.None<VariableInfo>();
            }
        }

        public bool PopulateVariablesInfo(IProductionUnitsService productionUnitsService, IUnitsApiFacade unitsApiFacade, HashSet<IUnit> units, IUnitsMeasurements unitMeasurements)
        {
            if (unitMeasurements == null)
            {
                return false;
            }

            var outputVariables = new List<VariableInfo>();
            var plotVariableService = ServiceDirectory.GetService<IPlotVariableService>();
            if (plotVariableService != null)
            {
                foreach (var type in new[] { OutputVariableType.System, OutputVariableType.Profile })
                {
                    var variableType = type == OutputVariableType.System ? VariableType.System : VariableType.Profile;
                    outputVariables.AddRange(plotVariableService.GetAllOutputVariables(type)
                        .Select(v => new OutputVariable(v, variableType))
                        .Select(v => GetVariableInfoFromOutputVariable(unitMeasurements, v, VariablesPrefix + variableType + v.Code)));
                }
            }

            var spotReportVariables = SpotReportResultHelper.GetAllSpotReportOutputVariables().OfType<Model.StandardDomain.OutputVariable>()
                .Select(v => new OutputVariable(v, VariableType.SpotReport))
                .Select(v => GetVariableInfoFromOutputVariable(unitMeasurements, v, GetSpotReportVariableId(v)));

            var boosterVariables = typeof(MultiphaseBoosterResultConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue())
                .Distinct()
                .ToDictionary(name => name, name => CreateVariableInfo(unitMeasurements, "Booster", name, PrimitiveTypes.Double, VariableType.Equipment));

            var all = outputVariables
                .Concat(EspCurveVariablesMapping.Populate(unitMeasurements))
                .Concat(FlowCorrelationVariablesMapping.Populate(unitMeasurements))
                .Concat(spotReportVariables)
                .Concat(boosterVariables.Values)
                .ToList();

            lock (SyncRoot)
            {
                _unitsMeasurements = unitMeasurements;
                _boosterVariables = boosterVariables;
                _byId = new Dictionary<string, VariableInfo>();
                foreach (var variable in all.Concat(new[] { WellCurvesPwiVariable, VfpTablesVariable, VfpTablesWithTemperatureVariable }))
                {
                    _byId[variable.Id] = variable;
                }
            }

            Variables.VariablesInfo = outputVariables;
            Variables.OptimizerVariablesInfo = outputVariables.Where(v => v.VariableType == VariableType.System).ToList();
            return true;
        }

        /// <summary>
        /// The text of the well curves file (.pwi) of a well curves operation.
        /// </summary>
        public static VariableInfo WellCurvesPwiVariable => CreateVariableInfo(_unitsMeasurements, "File", "WellCurvesPwiFile", PrimitiveTypes.String, VariableType.System);

        public static VariableInfo VfpTablesVariable => CreateVariableInfo(_unitsMeasurements, "File", "VFPTableResultFile", PrimitiveTypes.String, VariableType.System);

        public static VariableInfo VfpTablesWithTemperatureVariable => CreateVariableInfo(_unitsMeasurements, "File", "VFPTableIncludeTemperatureResultFile", PrimitiveTypes.String, VariableType.System);

        /// <summary>
        /// The fluid components of a spot report's GFA map, one text per component.
        /// </summary>
        public static VariableInfo GetSpotReportGfaComponentVariable(IUnitsMeasurements unitsMeasurements)
        {
            return CreateVariableInfo(unitsMeasurements, VariableType.SpotReport.ToString(), "GfaComponents", PrimitiveTypes.String, VariableType.SpotReport);
        }

        public static string GetSpotReportVariableId(OutputVariable outputVariable)
        {
            return VariablesPrefix + VariableType.SpotReport + outputVariable.Code;
        }

        public static VariableInfo GetVariableInfoFromOutputVariable(IUnitsMeasurements unitsMeasurements, OutputVariable outputVariable, string id)
        {
            MeasurementInfo measurement = null;
            UnitInfo unit = null;
            if (unitsMeasurements != null)
            {
                if (string.IsNullOrEmpty(outputVariable.Measurement) || !unitsMeasurements.MeasurementsByName.TryGetValue(outputVariable.Measurement, out measurement))
                {
                    measurement = unitsMeasurements.DimensionlessMeasurement;
                }

                if (string.IsNullOrEmpty(outputVariable.Unit) || !unitsMeasurements.UnitsBySymbol.TryGetValue(outputVariable.Unit, out unit))
                {
                    unit = unitsMeasurements.DimensionlessUnit;
                }
            }

            return new VariableInfo
            {
                Id = id,
                ShortName = string.IsNullOrEmpty(outputVariable.DisplayShortName) ? outputVariable.Name : outputVariable.DisplayShortName,
                LongName = string.IsNullOrEmpty(outputVariable.DisplayLongName) ? outputVariable.Name : outputVariable.DisplayLongName,
                DataType = PrimitiveTypes.Double,
                Unit = unit,
                Measurement = measurement,
                EngineName = outputVariable.Name,
                Code = outputVariable.Code,
                Name = outputVariable.Name,
                VariableType = outputVariable.VariableType
            };
        }

        public static bool IsBoosterResultVariable(string name)
        {
            lock (SyncRoot)
            {
                return name != null && _boosterVariables.Keys.Any(name.EndsWith);
            }
        }

        /// <summary>
        /// Null when the name is no booster result.
        /// </summary>
        public static VariableInfo GetBoosterVariableInfo(string name)
        {
            lock (SyncRoot)
            {
                var key = name?.TrimStart('_', ' ');
                return key != null && _boosterVariables.TryGetValue(key, out var info) ? info : null;
            }
        }

        /// <summary>
        /// The variable whose long or short name is the given display name; null when none is.
        /// </summary>
        public static VariableInfo GetWellCalibrationVariableInfo(string displayName)
        {
            lock (SyncRoot)
            {
                return _byId.Values.FirstOrDefault(v => string.Equals(v.LongName, displayName, StringComparison.OrdinalIgnoreCase))
                    ?? _byId.Values.FirstOrDefault(v => string.Equals(v.ShortName, displayName, StringComparison.OrdinalIgnoreCase));
            }
        }

        private static VariableInfo CreateVariableInfo(IUnitsMeasurements unitsMeasurements, string kind, string name, string dataType, VariableType variableType)
        {
            return new VariableInfo
            {
                Id = VariablesPrefix + kind + name.Replace(" ", string.Empty),
                ShortName = name,
                LongName = name,
                DataType = dataType,
                Unit = unitsMeasurements?.DimensionlessUnit,
                Measurement = unitsMeasurements?.DimensionlessMeasurement,
                EngineName = name,
                Code = string.Empty,
                Name = name,
                VariableType = variableType
            };
        }
    }
}
