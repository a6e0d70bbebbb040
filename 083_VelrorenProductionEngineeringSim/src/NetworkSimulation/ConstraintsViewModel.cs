using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.NetworkSimulation
{
    /// <summary>The rate (choke) constraints of a network simulation's boundary nodes.</summary>
    public class ConstraintsViewModel : ViewModel
    {
        private readonly NetworkSimOperation _operation;

        public ConstraintsViewModel(NetworkSimOperation operation)
        {
            _operation = operation;
        }

        /// <summary>The operation's rate constraints.</summary>
        public IEnumerable<RateConstraintItem> RateConstraints => _operation.RateConstraints;
    }
}
