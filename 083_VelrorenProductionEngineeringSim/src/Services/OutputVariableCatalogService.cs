/*
 * Builds a map from variable key to output variable on a background task, by asking a plot
 * variable service for every output variable type, and answers key lookups from that map. Display
 * names are looked up separately in resource strings and cached per key. Initialize must run
 * before GetVariable, which blocks on the task's Result until the map is ready.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Services
{
    /// <summary>
    /// Fetches variable info using all plot variable services
    /// </summary>
    public class OutputVariableCatalogService : IOutputVariableCatalogService
    {
        private readonly ConcurrentDictionary<string, Tuple<string, string, bool>> variableNameCache = new ConcurrentDictionary<string, Tuple<string, string, bool>>();
        /// <summary>
        /// Static, so every instance shares the map from the most recent Initialize call.
        /// </summary>
        static Task<Dictionary<string, OutputVariable>> variableMapInitializationTask;
        
        public void Initialize(IPlotVariableService plotVariableService)
        {
            variableMapInitializationTask = Task.Factory.StartNew(() => VariableMapInitializationTaskMain(plotVariableService));
        }

        static Dictionary<string, OutputVariable> VariableMapInitializationTaskMain(IPlotVariableService plotVariableService)
        {
            var map = new Dictionary<string, OutputVariable>();

            OutputVariableType[] types = (OutputVariableType[])Enum.GetValues(typeof(OutputVariableType));
            // Covers every value of the OutputVariableType enum; when two variables share a key,
            // the later one overwrites the earlier.
            foreach (var variable in types.SelectMany(plotVariableService.GetAllOutputVariables))
            {
                map[variable.VariableKey] = variable;
            }

            return map;
        }

        public IOutputVariable GetVariable(string variableKey)
        {
            OutputVariable output;
            // Waits for the background build to finish; an unknown key gives null rather than an
            // exception.
            if (!variableMapInitializationTask.Result.TryGetValue(variableKey, out output))
            {
                return null;
            }
            return output;
        }

        public bool GetVariableName(string variableKey, out string shortName, out string longName)
        {
            Tuple<string, string, bool> variableNames;
            // Failed lookups are cached too, so each key is resolved from resources only once.
            if (variableNameCache.TryGetValue(variableKey, out variableNames))
            {
                shortName = variableNames.Item1;
                longName = variableNames.Item2;
                return variableNames.Item3;
            }
            
            var result = true;
            // For key "X" the short name comes from resource "X_SN" and the long name from "X"; if
            // either is missing the result is false.
            shortName = CoreResourceStrings.ResourceManager.GetString(variableKey + "_SN");
            if (shortName == null)
            {
                result = false;
            }

            longName = CoreResourceStrings.ResourceManager.GetString(variableKey);
            if (longName == null)
            {
                result = false;
            }

            // If two threads resolved the same key at once, TryAdd keeps the first entry.
            variableNameCache.TryAdd(variableKey, new Tuple<string, string, bool>(shortName, longName, result));
            return result;
        }
    }
}
