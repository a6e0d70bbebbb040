/*
 * Wraps a case group, known only by its name, as a permuted-case view model by building a
 * SystemPerformanceCase from that name.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    public class SystemPerformanceCaseGroupViewModel : SystemPerformancePermutedCaseViewModel
    {
        /// <summary>
        /// The name fills both of the first two case arguments, and the text after its first two
        /// characters must parse as an integer, so "xx12" gives 12; shorter or non-numeric names
        /// throw.
        /// </summary>
        public SystemPerformanceCaseGroupViewModel(string caseGroupName) :
        base(new SystemPerformanceCase(caseGroupName, caseGroupName, Convert.ToInt32(caseGroupName.Substring(2))))
        {
        }
    }
}
