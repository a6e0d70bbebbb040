using System;
using System.Linq;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class VirtualJunctionList : List<Branches.SpBranchInfo>
    {
        public void Add(Branches.SpBranchInfo item)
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
