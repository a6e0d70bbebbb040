using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// What the network writer keeps of the advanced wells it has written: the network branches
    /// that are not wells but were written as part of an advanced well, so that the branch line
    /// writers do not write them again (BranchLineWriterHelper.IsBranchDefinedByAdvancedWell).
    /// </summary>
    internal class NetworkWriterAdvancedWellHelper
    {
        public HashSet<Branch> ProcessedNonWellBranches { get; } = new HashSet<Branch>();
    }
}
