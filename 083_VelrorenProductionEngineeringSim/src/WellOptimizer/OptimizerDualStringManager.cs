/*
 * Keeps track of which gas-lift wells may serve as the dual string of another well's constraint,
 * and stores each pairing in the SiblingWellId of the partner well's constraint. When it is built
 * it registers each WellHead constraint whose well is a gas-lift well, keyed by well id, and then
 * builds the sorted list of dual-string options, which always starts with the Empty option.
 * DualStringChanged rewrites the sibling ids inside a transaction. The Update methods rebuild the
 * option list and raise DualStringListUpdated so that listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /*
     * Manages the dual strings that the different constraints can choose to use.
     * Makes sure to not have multiple constraints use the same dual string.
     */
    public class OptimizerDualStringManager
    {
        /// <summary>
        /// Its LocalConstraints are read only once, in Initialize.
        /// </summary>
        private readonly WellOptimizerOperation _operation;

        /// <summary>Indicate that a dual string is being processed</summary>
        private readonly Action<bool> BusyAction;

        /// <summary>One viewmodel per gaslift well</summary>
        public List<DualStringViewModel> DualStringViewModels { get; } = new List<DualStringViewModel>();

        /// <summary>
        /// Maps wellId to LocalConstraintItem
        /// </summary>
        private readonly Dictionary<int, LocalConstraintItem> _wellIdToConstraint =
            new Dictionary<int, LocalConstraintItem>();

        /// <summary>
        /// Initialize runs here, so the option list is filled before the caller receives the
        /// manager.
        /// </summary>
        public OptimizerDualStringManager(WellOptimizerOperation operation, Action<bool> busy)
        {
            BusyAction = busy;
            _operation = operation;
            Initialize();
        }

        public void SetBusy(bool flag)
        {
            BusyAction(flag);
        }

        /// <summary>
        /// Gives the default value when the well is not registered, while ConstraintFromWellId
        /// throws in that case.
        /// </summary>
        public LocalConstraintItem GetConstraintFromWellId(int wellId)
        {
            _wellIdToConstraint.TryGetValue(wellId, out var constraint);
            return constraint;
        }

        /// <summary>
        /// A nonzero oldDualWellId must be a registered gas-lift well, because the dictionary
        /// indexer throws for a missing key. A value of zero or less means there was no earlier
        /// pairing. Each constraint is locked in t before it changes.
        /// </summary>
        public void DualStringChanged(InitCondRowViewModel sender, int oldDualWellId, INuTransaction t)
        {
            if (oldDualWellId > 0)
            {
                var oldConstraint = _wellIdToConstraint[oldDualWellId];

                t.TryLock(oldConstraint);
                oldConstraint.SiblingWellId = -1;
            }

            // Choosing Empty only clears the old pairing and adds no new one.
            if (sender.SelectedDualStringViewModel == DualStringViewModel.Empty)
            {
                return;
            }
            // Example: row well 7 picks dual string well 12. Every other constraint whose sibling
            // is 12 or 7 is reset to -1, and well 12's constraint then gets SiblingWellId = 7.
            // Each well can therefore belong to only one pairing.
            var constraints =
                _wellIdToConstraint.Values.Where(c => c.SiblingWellId == sender.SelectedDualStringViewModel.Well.Id || c.SiblingWellId == sender.Constraint.BoundaryNode.Id)
                    .ToList();
            constraints =
                constraints.Where(c => c.Id != sender.Constraint.Id).ToList();
            // Set sibling id to default (-1) in all other constraints for siblings of well corresponding to target viewmodel or
            // current constraint
            foreach (var c in constraints)
            {
                t.TryLock(c);
                c.SiblingWellId = -1;
            }

            var orgConstraint = _wellIdToConstraint[sender.SelectedDualStringViewModel.Well.Id];
            t.TryLock(orgConstraint);
            orgConstraint.SiblingWellId = sender.Constraint.BoundaryNode.Id;
        }

        /// <summary>
        /// This method appends and does not clear, so the parameterless Update clears the list
        /// before calling it.
        /// </summary>
        public void PopulatePossibleDualStringVms()
        {
            DualStringViewModels.Add(DualStringViewModel.Empty);
            foreach (var kvp in _wellIdToConstraint)
            {
                if (kvp.Value.ConstraintType == OptimizerConstraintTypes.Gaslift)
                {
                    var dsvm = new DualStringViewModel(kvp.Value.BoundaryNode as WellHead);
                    DualStringViewModels.Add(dsvm);
                }
            }
            SortDualStringViewModels();
        }

        /// <summary>
        /// Refills the same list instance instead of replacing it, so code that already holds
        /// DualStringViewModels sees the new order. The Empty option is sorted by its Name along
        /// with the others.
        /// </summary>
        private void SortDualStringViewModels()
        {
            var resultSorted = DualStringViewModels.OrderBy(vm => vm.Name).ToList();
            DualStringViewModels.Clear();
            DualStringViewModels.AddRange(resultSorted);
        }

        public void UpdatePossibleDualStringVms()
        {
            DualStringViewModels.Clear();
            PopulatePossibleDualStringVms();
            DualStringListUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds or removes only this constraint's option when its control type has changed to or
        /// from gas lift. The event is raised only if the list actually changed.
        /// </summary>
        public void UpdatePossibleDualStringVms(LocalConstraintItem c)
        {
            var refresh = false;
            //first remove
            var oldCvm = DualStringViewModels.FirstOrDefault(v => v.WellId == c.BoundaryNode.Id);
            if (oldCvm != null)
            {
                if (c.ConstraintType != OptimizerConstraintTypes.Gaslift)
                {
                    DualStringViewModels.Remove(oldCvm);
                    refresh = true;
                }
            }
            else if (c.ConstraintType == OptimizerConstraintTypes.Gaslift)
            {
                var dsvm = new DualStringViewModel(c.BoundaryNode as WellHead);
                DualStringViewModels.Add(dsvm);
                refresh = true;
                SortDualStringViewModels();
            }

            if (refresh)
            {
                DualStringListUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> DualStringListUpdated;

        public LocalConstraintItem ConstraintFromWellId(int id)
        {
            return _wellIdToConstraint[id];
        }

        /// <summary>
        /// Wells that are not gas-lift wells are never registered, so they never appear as options
        /// or as targets of DualStringChanged.
        /// </summary>
        private void Initialize()
        {
            var gaslitConstraints = _operation.LocalConstraints.Where(c => c.BoundaryNode is WellHead);
            foreach (var item in gaslitConstraints)
            {
                WellHead wellHead = item.BoundaryNode as WellHead;
                if (wellHead.IsGasliftWell)
                {
                    _wellIdToConstraint[item.BoundaryNode.Id] = item;
                }
            }

            PopulatePossibleDualStringVms();
        }
    }
}
