using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// SystemPerformanceCaseGroup is a class that represents a group that includes the same sensitivity values.
    /// </summary>
    public class SystemPerformanceCaseGroup
    {
        #region Properties
        /// <summary>
        /// Contains a list of sensitivity Values; ex (Layer1,0.1) | (Layer2, 0.2).
        /// </summary>
        public string SensitivityValueList { get; private set; }

        /// <summary>
        /// A list of the case IDs contained. Used to look up the corresponding sensitivity value.
        /// </summary>
        public List<string> CaseIds { get; private set; }
        /// <summary>
        /// Case group name.
        /// </summary>
        public string CaseGroupName { get; private set; }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Constructor of the case group.
        /// </summary>
        /// <param name="caseGroupName">Case group name.</param>
        /// <param name="sensitivityValueList">The sensitivity value list.</param>
        /// <param name="caseIds">The case ids.</param>
        public SystemPerformanceCaseGroup(string caseGroupName, string sensitivityValueList, List<string> caseIds)
        {
            CaseGroupName = caseGroupName;
            SensitivityValueList = sensitivityValueList;
            CaseIds = caseIds;
        }
        #endregion Constructors

        /// <summary>
        /// This string parses the sensitivity value list to return a list of values stored in the string.
        /// </summary>
        /// <returns>The list of values stored in the sensitivity value list.</returns>
        public List<(string PhaseName, double Value)> PhaseNameAndValueList()
        {
            var returnList = SensitivityValueList.Split('|')
                .Select(pair =>
                {
                    var p = pair.Trim('(', ')');
                    var parts = p.Split(',');
                    return (parts[0], Convert.ToDouble(parts[1]));
                }).ToList();
            return returnList;
        }
    }
}
