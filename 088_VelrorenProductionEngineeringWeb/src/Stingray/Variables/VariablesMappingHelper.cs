/*
 * Builds a VariableInfo from a simulation result variable descriptor for subclasses. The
 * descriptor's measurement name, or "Dimensionless" when missing, selects a unit through
 * UnitHelpers. That unit's symbol picks the prebuilt UnitInfo, and the measurement name picks the
 * MeasurementInfo, from the shared tables. The id is composed from a prefix and a code.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Core;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    public class VariablesMappingHelper
    {
        protected static VariableInfo VariableInfoFromResultVariableInfo(ResultVariableInfo resultVariableInfo,
            string type,
            IUnitsMeasurements unitsAndMeasurements, string code, VariableType variableType, string prefix = "System")
        {
            // A descriptor with no measurement is treated as dimensionless.
            var unitMeasurement = string.IsNullOrEmpty(resultVariableInfo.UnitMeasurement)
                    ? "Dimensionless"
                    : resultVariableInfo.UnitMeasurement;
            var unit = UnitHelpers.GetUnit(unitMeasurement);

            MeasurementInfo measurementInfo;
            // Measurement stays null when the name is not in the table. The unit's symbol, by
            // contrast, must be present in UnitsBySymbol.
            unitsAndMeasurements.MeasurementsByName.TryGetValue(unitMeasurement, out measurementInfo);

            var unitInfo = unitsAndMeasurements.UnitsBySymbol[unit.Symbol] ;

            var engineName = resultVariableInfo.EngineVarName;
            // Falls back to the display name when no engine name is given.
            if (string.IsNullOrEmpty(engineName))
            {
                engineName = resultVariableInfo.Name;
            }

            // E.g. prefix "System" and code "PT" give "variables#SystemPT".
            var id = "variables#" + prefix + code;
            var info = new VariableInfo
            {
                Id = id,
                ShortName = resultVariableInfo.Name,
                DataType = PrimitiveTypes.GetPrimitiveType(type),
                LongName = resultVariableInfo.Description,
                Unit = unitInfo,
                Measurement = measurementInfo,
                EngineName = engineName,
                Code = "",
                VariableType = variableType,
                Name = resultVariableInfo.Name
            };
            return info;
        }
    }
}
