// Written for the build: the description of one result variable (its name, texts, unit and key),
// as the result maps, the run callbacks and the GIS profile (069) make and read it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class ResultVariableInfo
    {
        /// <summary>The unit measurement of rotational speeds.</summary>
        public const string RevolutionsPerMinute = "Rotational_Velocity";

        public ResultVariableInfo(string name, string engineName, string description, string resourceKey, string unitMeasurement, bool doAutoPlot, string variableKey = null)
        {
            Name = name;
            EngineVarName = engineName;
            Description = description;
            VariableResourceKey = resourceKey;
            UnitMeasurement = unitMeasurement;
            DoAutoPlot = doAutoPlot;
            VariableKey = variableKey;
        }

        public string Name { get; }

        /// <summary>The variable's name in the engine's results.</summary>
        public string EngineVarName { get; }

        public string Description { get; }

        public string VariableResourceKey { get; }

        public string UnitMeasurement { get; }

        public bool DoAutoPlot { get; }

        public string VariableKey { get; }

        public Type DataType { get; set; }

        public string EquipmentTypeName { get; set; }

        /// <summary>The column header of the variable in the results grids (080).</summary>
        public string DisplayName => Description ?? Name;

        /// <summary>The header abbreviation, where the variable has one.</summary>
        public string ShortName { get; set; }

        /// <summary>Whether the results grids show the variable's column before the user picks columns.</summary>
        public bool ShowAsDefault => DoAutoPlot;

        /// <summary>The engine's value (engine field units) in SI units of this variable's measurement.</summary>
        public double ConvertEngineValueToSI(double engineValue)
        {
            return string.IsNullOrEmpty(UnitMeasurement) ? engineValue : ModelUnitConverterFactory.ToSIConverter(UnitMeasurement)(engineValue);
        }
    }
}
