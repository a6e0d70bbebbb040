/*
 * Gives each optimizer control type a display label. The class exposes four shared instances, one
 * each for gas lift, ESP, PCP and choke control, and each pairs its label with the matching
 * OptimizerConstraintTypes value. Code can compare the instances by reference.
 */
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    public class OptimizerControlTypeViewModel
    {
        /// <summary>
        /// The constructor is private, so these four static instances are the only ones that can be
        /// created.
        /// </summary>
        private OptimizerControlTypeViewModel(string name, OptimizerConstraintTypes type)
        {
            ConstraintType = type;
            Name = name;
        }

        public string Name { get; set; }

        public OptimizerConstraintTypes ConstraintType { get; set; }

        public static OptimizerControlTypeViewModel Gaslift { get; } = new OptimizerControlTypeViewModel("Gas lift", OptimizerConstraintTypes.Gaslift);

        public static OptimizerControlTypeViewModel ESP { get; } = new OptimizerControlTypeViewModel("ESP lift", OptimizerConstraintTypes.ESP);

        public static OptimizerControlTypeViewModel PCP { get; } = new OptimizerControlTypeViewModel("PCP lift", OptimizerConstraintTypes.PCP);

        public static OptimizerControlTypeViewModel Choke { get; } = new OptimizerControlTypeViewModel("Choke controlled", OptimizerConstraintTypes.Choke);

        /// <summary>
        /// Returns the label, so a list or combo box that shows the object as text shows this
        /// label.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
