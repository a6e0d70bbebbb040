using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Written for the build (from its caller AdvancedWellBranchCollection): keeps the
    /// branch collection last written for each operation, so that one write replaces the one before.
    /// </summary>
    internal static class BranchCollectionRegistry
    {
        private static readonly Dictionary<int, ISysPerformanceBranchCollection> Collections = new Dictionary<int, ISysPerformanceBranchCollection>();

        public static void RegisterNewInstance(StandardDomain.Operation operation, ISysPerformanceBranchCollection collection)
        {
            lock (Collections)
            {
                Collections[operation.Id] = collection;
            }
        }
    }
}
