/*
 * Collects an operation's usable sensitivity variables into a map keyed by a name derived from
 * each variable's position; both the case builder and the case counter read this map.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    public class SystemPerformanceSensitivityCombinationsBase
    {
        protected readonly SystemPerformanceOperation _operation;
        protected readonly Dictionary<string, SensitivityVariable> _validSensitivitiesMap = new Dictionary<string, SensitivityVariable>();

        protected SystemPerformanceSensitivityCombinationsBase(SystemPerformanceOperation operation)
        {
            _operation = operation;

            // The counter tracks position in the full list, unspecified variables included, so
            // each name stays tied to the variable's original index. A variable whose name comes
            // back empty is skipped, and a repeated name keeps the later variable.
            var counter = -1;
            foreach (var sensVar in _operation.SensitivityVariables)
            {
                counter++;

                if (sensVar.OwnerPropertyAndValueSpecified())
                {
                    var sensitivityName = SensitivityVariableNameProvider.NameFromIndex(counter);
                    if (!string.IsNullOrEmpty(sensitivityName))
                    {
                        _validSensitivitiesMap[sensitivityName] = sensVar;
                    }
                }
            }

        }



    }
}
