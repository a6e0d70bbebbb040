using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public static class RefreshFlowpathHelper
    {
        /// <summary>
        /// Refreshes flowpath
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="provider"></param>
        public static void RefreshFlowPath(IOperation operation, IDomainObjectMetadataProvider provider)
        {
            // Network sim operations are skipped here because RefreshFlowPathNetwork refreshes
            // each of their boundary well heads instead.
            if (operation == null || operation is INetworkSimOperation)
            {
                return;
            }

            // Only a WellHead context has a flow path to refresh; any other context, or a null
            // one, makes this call a no-op.
            var wellHead = operation.Context as WellHead;

            wellHead?.RefreshFlowPath();
        }

        /// <summary>
        /// Checks if operation is of type NetworkSimOperation or WellOptimizerOperation
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static bool IsNetworkOperation(IOperation operation)
        {
            return (operation is INetworkSimOperation ||
                    operation is IWellOptimizerOperation);
        }

        /// <summary>
        /// Refreshes flowpath for Network sim operation
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="provider"></param>
        public static void RefreshFlowPathNetwork(IOperation operation, IDomainObjectMetadataProvider provider)
        {
            if (!IsNetworkOperation(operation))
            {
                return;
            }
            var boundaryNodes = operation.BoundaryConditions.Select(b => b.BoundaryNode).OfType<WellHead>().ToList();
            var refreshTaskList = new List<Task>();
            foreach (WellHead wellHead in boundaryNodes)
            {
                // Each boundary well head is refreshed on its own task, so refreshes of different
                // well heads can run at the same time.
                var task = Task.Factory.StartNew(() => wellHead.RefreshFlowPath());
                refreshTaskList.Add(task);
            }
            //Wait for the collection of the tasks
            Task.WaitAll(refreshTaskList.ToArray());

            // Disposal happens only after WaitAll returns; if any refresh throws, WaitAll raises
            // an AggregateException and this loop is not reached.
            foreach (var task in refreshTaskList)
            {
                task.Dispose();
            }
        }
    }
}
