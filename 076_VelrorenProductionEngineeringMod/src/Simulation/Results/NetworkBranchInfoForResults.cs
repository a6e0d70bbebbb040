
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Data class to hold network branch information for results processing.
    /// This allows passing additional context about sys performance branches.
    /// </summary>
    public class NetworkBranchInfoForResults
    {
        private readonly bool _isSysPerformanceBranch;

        public NetworkBranchInfoForResults(bool isSysPerformanceBranch)
        {
            _isSysPerformanceBranch = isSysPerformanceBranch;
        }

        public bool IsSystemPerformanceBranch => _isSysPerformanceBranch;
    }
}
