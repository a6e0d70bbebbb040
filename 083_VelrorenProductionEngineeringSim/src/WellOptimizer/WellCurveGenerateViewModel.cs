/*
 * Builds a name-sorted list of row view models, one for each local constraint of the operation
 * whose boundary node is a WellHead, on a background task. The constructor sets Working, starts
 * Initialize on a worker thread and registers that task with the base view model. When the task
 * ends, it switches back to the dispatcher to clear Working and raise a change for ViewModels.
 * ViewModels is assigned on the worker thread with no notification of its own, so this raised
 * change is what tells the binding about the new list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    public class WellCurveGenerateViewModel : ViewModel
    {
        private readonly WellOptimizerOperation _operation;

        public WellCurveGenerateViewModel(WellOptimizerOperation op)
        {
            _operation = op;
            Working = true;
            // The continuation has no options, so it runs whether Initialize succeeded or threw;
            // Working is cleared either way, and if Initialize threw before assigning, ViewModels
            // stays null.
            base.RegisterTask(Task.Factory.StartNew(Initialize).ContinueWith(task =>
                                                                                   {
                                                                                       BeginInvoke(() =>
                                                                                                   {
                                                                                                       Working = false;
                                                                                                       OnPropertyChanged("ViewModels");
                                                                                                   }, DispatcherPriority.Normal);
                                                                                   }));
        }

        public ObservableCollection<WellCurveGenerateRowViewModel> ViewModels { get; private set; }

        public override string Title { get; }

        private void Initialize()
        {
            // OrderBy is deferred, so the generator below only runs when the ObservableCollection
            // constructor enumerates it, still on the worker thread.
            var items = GenerateViewModels().OrderBy(v => v.Name);
            ViewModels = new ObservableCollection<WellCurveGenerateRowViewModel>(items);
        }

        private IEnumerable<WellCurveGenerateRowViewModel> GenerateViewModels()
        {
            // Constraints whose boundary node is not a WellHead are skipped, so an operation with
            // none of them yields an empty list rather than null.
            var wellHeads = from c in _operation.LocalConstraints
                            where c.BoundaryNode is WellHead
                            select c;
            foreach(var wellHead in wellHeads)
            {
                var rowItem = new WellCurveGenerateRowViewModel(wellHead);
                yield return rowItem;
            }
        }

        private bool _working;
        public bool Working
        {
            get { return _working; }
            set
            {
                // The value is stored and the change is raised on every set, even when the value
                // is unchanged.
                _working = value;
                OnPropertyChanged("Working");
            }
        }
    }
}
