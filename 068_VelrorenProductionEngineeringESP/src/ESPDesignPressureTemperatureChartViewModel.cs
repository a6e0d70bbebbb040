using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.ESPDesign
{
    /// <summary>
    /// Pressure and temperature profile chart limited to pressure, elevation and temperature;
    /// temperature is plotted as a separate series against elevation.
    /// </summary>
    internal class ESPDesignPressureTemperatureChartViewModel : ProfileResultsViewModel
    {
        /// <summary>
        /// construct this view model for the profile result set
        /// </summary>
        /// <param name="resultSource">result to plot, exclude the main result part </param>
        public ESPDesignPressureTemperatureChartViewModel(TaskExecution task, IProfileResultSource resultSource, string taskName, string title, ProfileTypes profileType) : base(task, resultSource, taskName, title, profileType, false)
        {
        }
        /// <summary>
        /// A null engine key is rejected before the comparisons, and any key outside the three
        /// allowed ones is filtered out.
        /// </summary>
        protected override bool IsParameterAllowed(Parameter parameter)
        {
            if(parameter.EngineKey==null) return false;
            // only allow pressure, elevation and temperature to be used
            if(parameter.EngineKey == "OV_Pressure") return true;
            if(parameter.EngineKey == "OV_Elevation") return true;
            if (parameter.EngineKey == "OV_Temperature") return true;
            return false;
        }

        
        protected override void InitializeChart()
        {
            ChartDefinition.SeriesColorBy = SeriesColorBy.SeriesIndex;
        }
        /// <summary>
        /// Adds temperature against elevation for the first active profile only; nothing is added
        /// when there are no detail columns or no active profile.
        /// </summary>
        protected override void AddSpecialSeries()
        {
            if (ProfileDetailColumns == null) return;

            // List of columns showing temperature values
            var temperatureParameters = ProfileDetailColumns
                .Where(c => c.VariableInfo.VariableResourceKey == "OV_Temperature")
                .Select(x => new Parameter(x.VariableInfo.VariableResourceKey, x.VariableInfo.UnitMeasurement, x.VariableInfo.VariableResourceKey, false))
                .ToList();

            if (temperatureParameters.Any())
            {
                // Select the first temperature parameter as default or preferred
                Parameter temperatureParameter = temperatureParameters.FirstOrDefault(p => p.EngineKey == "OV_Temperature");
                // The filter above already matches this key, so the value found here is never null
                // while the list is non-empty.
                string temperatureKey = temperatureParameter.EngineKey ?? "OV_Temperature";

                // Ensure an active profile exists
                if (ActiveProfileChartMap.Any())
                {
                    var profile = ActiveProfileChartMap.First().Value;

                    // Retrieve elevation parameter from chart definition
                    Parameter elevationParameter = ChartDefinition
                        .FindParameter("OV_Elevation");
                    string elevationKey = elevationParameter.EngineKey ?? "OV_Elevation";

                    // Prepare numeric data series
                    var targetData = new NumericParameterData(temperatureParameter);
                    // Entries are paired by index and a pair is kept only when both values are
                    // doubles, so the two ranges stay aligned when a profile has gaps.
                    var pairs = profile[temperatureKey].Cast<object>()
                        .Zip(profile[elevationKey].Cast<object>(), (t, el) => new { t, el })
                        .Where(p => p.t is double && p.el is double)
                        .ToList();
                    targetData.AddRange(pairs.Select(p => (double)p.t));

                    var sourceData = new NumericParameterData(elevationParameter);
                    sourceData.AddRange(pairs.Select(p => (double)p.el));
                   
                    // Temperature goes on the bottom axis and elevation on the left, so the curve
                    // reads as a depth profile.
                    ChartDefinition.AddSeries(CoreStrings.Temperature, targetData, sourceData, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.Bottom, AxisPosition.Left, true, true);
                }
            }
        }
        /// <summary>
        /// Only the three profile variables are loaded, whatever the result holds. TryAdd keeps a
        /// column from being added twice when variables are reloaded.
        /// </summary>
        protected override void LoadProfileVariables(List<GridColumnViewModel> columnsToShow, VariablesAddedEventArgs e)
        {
            //load temperature,pressure and elevation data from default profile variable Map
            foreach (var resultVariableInfo in ResultMapping.DefaultProfileVarMap.Values)
            {
                if (resultVariableInfo.VariableResourceKey == "OV_Temperature" ||
                    resultVariableInfo.VariableResourceKey == "OV_Elevation" ||
                    resultVariableInfo.VariableResourceKey ==
                    "OV_Pressure")
                {
                    if (ProfileVariableMap.TryAdd(resultVariableInfo.VariableResourceKey, resultVariableInfo))
                    {
                        columnsToShow.Add(new GridColumnViewModel(resultVariableInfo, true));
                    }
                }
            }

        }

    }
}
