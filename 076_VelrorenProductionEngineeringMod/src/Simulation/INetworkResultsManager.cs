/*
 * Contract for turning engine branch and node data into stored results: it builds profile results
 * per equipment from branch arrays, removes invalid or unknown equipment from a branch's equipment
 * list, processes node results for a case, and says whether a branch name is supported.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    public interface INetworkResultsManager
    {
        string[] CreateProfileResultsForTypeEquipmentAndDroid(Engine.BranchData engineBranch, string branchName, double[] equipmentIndices,
            IReadOnlyList<INamedExtension> extendedBranchEquipment, int rowCount, IResultService resultService, List<ArrayDimension> profileArrays);

        void RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList(Engine.BranchData engineBranch, List<INamedExtension> extendedBranchEquipment);

        void ProcessNodeResults(IEngine client, TaskExecution taskExecution, IResultService resultService, string[] nodeNames, int nodeIndex,
            Engine.ISystemPerformanceCaseResult systemPerformanceCaseResult);

        bool SupportsBranch(string branchName);
    }
}
