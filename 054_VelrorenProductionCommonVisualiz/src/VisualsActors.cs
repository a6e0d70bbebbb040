using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Keeps the model's selection: a new selection deselects the visuals that left it and selects
    /// the ones in it, in one transaction.
    /// </summary>
    internal sealed class SelectionActor : ActiveObject, ISelectionActor
    {
        private IModel _model;
        private IImmutableList<Id> _selection = ImmutableList<Id>.Empty;

        public Task Install(IModel model)
        {
            return ScheduleAction(() => _model = model);
        }

        public Task SetSelection(IImmutableList<Id> selectedItems)
        {
            return ScheduleAction(() =>
            {
                using (var transaction = _model.CreateTransaction())
                {
                    foreach (var id in _selection.Except(selectedItems))
                        new SelectableVisual(transaction, id).Deselect();
                    foreach (var id in selectedItems)
                        new SelectableVisual(transaction, id).Select();
                    // Not waited for: its end is scheduled on this actor, which would be blocked.
                    transaction.CommitAsync();
                }
                _selection = selectedItems;
            });
        }
    }

    /// <summary>
    /// Keeps the model's cut items the same way.
    /// </summary>
    internal sealed class CutActor : ActiveObject, ICutActor
    {
        private IModel _model;
        private IImmutableList<Id> _cutItems = ImmutableList<Id>.Empty;

        public Task Install(IModel model)
        {
            return ScheduleAction(() => _model = model);
        }

        public Task SetCutItems(IImmutableList<Id> cutItems)
        {
            return ScheduleAction(() =>
            {
                using (var transaction = _model.CreateTransaction())
                {
                    foreach (var id in _cutItems.Except(cutItems))
                        new CuttableVisual(transaction, id).Uncut();
                    foreach (var id in cutItems)
                        new CuttableVisual(transaction, id).Cut();
                    // Not waited for: its end is scheduled on this actor, which would be blocked.
                    transaction.CommitAsync();
                }
                _cutItems = cutItems;
            });
        }
    }
}
