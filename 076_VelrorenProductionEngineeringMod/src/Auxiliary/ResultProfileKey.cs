using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    /// <summary>
    ///     Containts the working set that uniquely identifies a result profile
    /// </summary>
    public class ResultProfileKey
    {
        public ResultProfileKey(string branchName, string caseName)
        {
            BranchName = branchName;
            CaseName = caseName;
        }

        public string BranchName { get; }

        public string CaseName { get; private set; }
    }
}
