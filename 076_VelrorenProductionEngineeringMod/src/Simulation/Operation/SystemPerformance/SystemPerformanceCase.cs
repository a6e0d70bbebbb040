/*
 * Represents one named, indexed system-performance simulation case, with an Empty sentinel at
 * index -1. Identity comes from a cached hash of name, id and index: equality compares these
 * hashes, and sorting orders cases by index. Convergence can be set after construction, and an
 * unconverged case gets a changed display name.
 */
using System;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    [DebuggerDisplay("{DebuggerDisplay()}")]
    public class SystemPerformanceCase : IComparable
    {
        public string DebuggerDisplay()
        {
            return ToString();
        }

        public string CaseName
        {
            get { return _caseName; }
        }

        public string CaseId
        {
            get { return _caseId; }
        }

        public bool IsConverged { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// Sentinel that IsEmpty recognizes by its index of -1 alone, so any case built with index
        /// -1 also counts as empty.
        /// </summary>
        public static SystemPerformanceCase Empty { get; } =
            new SystemPerformanceCase(string.Empty, string.Empty, -1);

        public int CaseIndex
        {
            get { return _caseIndex; }
        }

        public bool IsEmpty
        {
            get { return CaseIndex == -1; }
        }

        public void SetConverged(bool converged)
        {
            IsConverged = converged;
            // Only an unconverged case rewrites DisplayName, adding an asterisk and a localized
            // suffix to CaseName. Passing true leaves DisplayName unchanged.
            if (converged == false)
            {
                DisplayName = $@"{CaseName}*{CoreStrings.SystemPerformance_Unconverge_Case_suffix}";
            }
        }


        public SystemPerformanceCase(string caseId, string caseName, int caseIndex)
        {
            _caseId = caseId;
            _caseName = caseName;
            _caseIndex = caseIndex;
            DisplayName = CaseName;
        }

        public override string ToString()
        {
            return CaseName;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as SystemPerformanceCase);
        }

        private int _hashCode;

        private int HashCodeInternal()
        {
            // Zero means the hash is not yet computed, so a hash that really comes to 0 is
            // recomputed on each call.
            if (_hashCode != 0) { return _hashCode; }
            _hashCode = CaseName?.GetHashCode() ?? 0;
            _hashCode = (_hashCode * 397) ^ (CaseId?.GetHashCode() ?? 0);
            // For example, with a null name and id the first two steps give 0, so the hash equals
            // CaseIndex, say 5.
            _hashCode = (_hashCode * 397) ^ CaseIndex;
            return _hashCode;
        }

        public override int GetHashCode()
        {
            return HashCodeInternal();
        }

        public int CompareTo(object obj)
        {
            if (Equals(obj))
            {
                return 0;
            }

            var other = obj as SystemPerformanceCase;
            if (other == null)
            {
                return 0;
            }

            // Cases that are not equal sort in ascending order of CaseIndex.
            return CaseIndex.CompareTo(other.CaseIndex);
        }

        public bool Equals(SystemPerformanceCase other)
        {
            if (other == null)
            {
                return false;
            }

            // Two cases are equal exactly when their hashes of name, id and index match.
            return GetHashCode() == other.GetHashCode();
        }

        private readonly string _caseName;

        private readonly string _caseId;

        private readonly int _caseIndex;
    }
}
