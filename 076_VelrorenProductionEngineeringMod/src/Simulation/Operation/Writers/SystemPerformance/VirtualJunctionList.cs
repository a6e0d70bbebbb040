/*
 * Keeps a list of branches unique by BranchName and sorted in ordinal name order, so the same
 * model yields the same branch indices whatever the insertion order.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    internal class VirtualJunctionList : List<Branch>
    {
        /// <summary>
        /// A null item throws, and an item whose name is already present, or an equal item, is
        /// skipped. This Add hides List.Add, so calls made through a List&lt;Branch&gt; reference
        /// bypass these checks.
        /// </summary>
        public void Add(Branch item)
        {
            if (item == null)
            {
                throw new ArgumentNullException();
            }

            if (this.Select(y=> y.BranchName).Contains(item.BranchName))
            {
                return;
            }
            
            if (this.Contains(item))
            {
                return;
            }

            base.Add(item);

            //sort by name to ensure same model have same branch index
            Sort((x, y) => String.CompareOrdinal(x.BranchName, y.BranchName));
        }
    }
}
