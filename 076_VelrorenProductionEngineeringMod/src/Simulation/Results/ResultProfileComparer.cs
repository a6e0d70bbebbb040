/*
 * Orders result profiles for sorting through both the generic and the non-generic IComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class ResultProfileComparer : IComparer<ResultProfile>, IComparer
    {
        private static readonly IComparer<string> stringComparer = Comparer<string>.Default;
        private static readonly IComparer<double> numericComparer = Comparer<double>.Default;
        public int Compare(object x, object y)
        {
            // A non-ResultProfile argument throws InvalidCastException, while null passes the cast
            // and compares as equal.
            return Compare((ResultProfile)x, (ResultProfile)y);
        }

        public int Compare(ResultProfile x, ResultProfile y)
        {
            // A null on either side counts as equal.
            if (x == null || y == null)
            {
                return 0;
            }

            // When both profiles have related cases, case order wins and Name only breaks ties.
            if (x.HasRelatedCase && y.HasRelatedCase)
            {
                var caseCompare = x.SystemPerformanceCase.CompareTo(y.SystemPerformanceCase);
                if (caseCompare == 0)
                {
                    return stringComparer.Compare(x.Name, y.Name);
                }
                return caseCompare;
            }
            // An Id of -1 on either side falls back to comparing names.
            if (x.Id == -1 || y.Id == -1)
            {
                return stringComparer.Compare(x.Name, y.Name);
            }

            // Ids compare numerically, so 2 sorts before 10, whereas comparing the names "10" and
            // "2" would put "10" first.
            return numericComparer.Compare(x.Id, y.Id);
        }
    }
}
