/*
 * Wraps one SystemPerformanceCase as a results row that holds values for sensitivity variables,
 * keyed by variable name. The constructor seeds ten names from SensitivityVariableNameProvider
 * with null values. AddValue later fills or replaces entries, and GetValue or the ValueOne to
 * ValueTen properties read them back. Equality, hashing and ordering all defer to the wrapped
 * case, so two rows built for equal cases count as the same row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    [DebuggerDisplay("{DebuggerDisplay()}")]
    public class SystemPerformancePermutedCaseViewModel : ViewModel,
                                                          ISystemPerformanceResultsPermutedCaseViewModel,
                                                          IComparable
    {
        /// <summary>
        /// Holds one entry per variable name. Reading a name that is not in the map throws
        /// KeyNotFoundException, while a seeded name reads as null until it is set.
        /// </summary>
        private Dictionary<string, object> ValueMap { get; } = new Dictionary<string, object>();

        public SystemPerformancePermutedCaseViewModel(SystemPerformanceCase systemPerformanceCase)
        {
            SystemPerformanceCase = systemPerformanceCase;
            // Indexes 0 to 9 create ten names before any AddValue call. Because the indexer
            // assigns rather than adds, a repeated name stays a single null entry.
            for (int variableIndex = 0; variableIndex < 10; variableIndex++)
            {
                string variableId = SensitivityVariableNameProvider.NameFromIndex(variableIndex);
                ValueMap[variableId] = null;
            }
        }

        public string DebuggerDisplay()
        {
            return "Case: " + CaseName;
        }

        public override string Title
        {
            get { return string.Empty; }
        }

        public string CaseName
        {
            get { return SystemPerformanceCase.DisplayName; }
        }

        public string CaseId
        {
            get { return SystemPerformanceCase.CaseId; }
        }

        public SystemPerformanceCase SystemPerformanceCase { get; }

        /// <summary>
        /// Each ValueN property reads its CoreStrings key directly, so it throws unless that key
        /// was seeded or added.
        /// </summary>
        public object ValueOne
        {
            get { return ValueMap[CoreStrings.Variable1]; }
        }

        public object ValueTwo
        {
            get { return ValueMap[CoreStrings.Variable2]; }
        }

        public object ValueThree
        {
            get { return ValueMap[CoreStrings.Variable3]; }
        }

        public object ValueFour
        {
            get { return ValueMap[CoreStrings.Variable4]; }
        }

        public object ValueFive
        {
            get { return ValueMap[CoreStrings.Variable5]; }
        }

        public object ValueSix
        {
            get { return ValueMap[CoreStrings.Variable6]; }
        }

        public object ValueSeven
        {
            get { return ValueMap[CoreStrings.Variable7]; }
        }

        public object ValueEight
        {
            get { return ValueMap[CoreStrings.Variable8]; }
        }

        public object ValueNine
        {
            get { return ValueMap[CoreStrings.Variable9]; }
        }

        public object ValueTen
        {
            get { return ValueMap[CoreStrings.Variable10]; }
        }

        public object GetValue(string variableId)
        {
            return ValueMap[variableId];
        }

        /// <summary>
        /// Uses the indexer instead of Add, so an unknown name gets a new entry and an existing one
        /// is overwritten without throwing.
        /// </summary>
        public void AddValue(string sensitivityVariable, object value)
        {
            ValueMap[sensitivityVariable] = value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SystemPerformancePermutedCaseViewModel);
        }

        public bool Equals(SystemPerformanceCase other)
        {
            return SystemPerformanceCase.Equals(other);
        }

        /// <summary>
        /// Passing both cases to the static object.Equals treats two null cases as equal and
        /// otherwise calls the case's own Equals.
        /// </summary>
        protected bool Equals(SystemPerformancePermutedCaseViewModel other)
        {
            if (other is null)
            {
                return false;
            }
            return Equals(SystemPerformanceCase, other.SystemPerformanceCase);
        }

        public override int GetHashCode()
        {
            // Returns 0 for a null case so that rows which compare equal through two null cases
            // also get the same hash.
            if (SystemPerformanceCase == null)
            {
                return 0;
            }
            return SystemPerformanceCase.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            var other = obj as SystemPerformancePermutedCaseViewModel;
            // A null argument or an object of any other type returns 0, ranking it level with this
            // row instead of throwing.
            if (other == null)
            {
                return 0;
            }
            return SystemPerformanceCase.CompareTo(other.SystemPerformanceCase);
        }
    }
}
