/*
 * Maps sensitivity variable indices 0 to 9 to localized names from CoreStrings and back. Index
 * lookups go straight to the dictionary, while name lookups scan its entries in order.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    public static class SensitivityVariableNameProvider
    {
        public static string NameFromIndex(int index)
        {
            string value;
            // An index outside 0 to 9 leaves value null, so the caller gets null instead of an
            // exception.
            _variableNameMap.TryGetValue(index, out value);
            return value;
        }

        public static int IndexFromName(string name)
        {
            // The comparison is exact and case-sensitive, and the first entry found wins if two
            // names are equal.
            var match = _variableNameMap.FirstOrDefault(pair => pair.Value.Equals(name));
            // A name with no match yields the default pair (key 0, null value), which is caught
            // here and reported by throwing.
            if(match.Equals(default(KeyValuePair<int, string>)))
            {
                throw new Exception();
            }
            return match.Key;
        }

        private static readonly Dictionary<int, string> _variableNameMap = new Dictionary<int, string>()
        {
           {0,CoreStrings.Variable1},
           {1,CoreStrings.Variable2},
           {2,CoreStrings.Variable3},
           {3,CoreStrings.Variable4},
           {4,CoreStrings.Variable5},
           {5,CoreStrings.Variable6},
           {6,CoreStrings.Variable7},
           {7,CoreStrings.Variable8},
           {8,CoreStrings.Variable9},
           {9,CoreStrings.Variable10}
        };
    }
}
