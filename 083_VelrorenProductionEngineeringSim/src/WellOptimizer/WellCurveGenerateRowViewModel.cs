/*
 * Presents one local constraint as a grid row: its boundary node's name and a regenerate-curves
 * flag. The row stores no value of its own; it reads the flag from the constraint and writes it
 * back through a transaction.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// Well curve generate row Viewmodel for optimizer.
    /// </summary>
    public class WellCurveGenerateRowViewModel
    {
        private readonly LocalConstraintItem _constraint;

        public WellCurveGenerateRowViewModel(LocalConstraintItem constraint)
        {
            _constraint = constraint;
        }

        public string Name => _constraint.BoundaryNode.Name;

        public bool Regenerate
        {
            get { return _constraint.RegenerateCurves; }
            set { TransactionHelper.InsideTransaction(_constraint, t => _constraint.RegenerateCurves = value); }
        }

        /// <summary>
        /// Returns the node name, so lists that show the row as text display the well's name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
