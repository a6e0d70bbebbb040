using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// The perforation analysis task's main view model (PerforationAnalysisTask registers it with
    /// PerforationAnalysisView): the operation it edits, its gun systems grid, the item that is
    /// active in it, and the validation issue the navigator selected last.
    /// </summary>
    public class PerforationAnalysisViewModel : DomainObjectViewModel<PerforationAnalysisOperation>, IActiveItemNotifier
    {
        private ModelItem _activeItem;

        public PerforationAnalysisViewModel(PerforationAnalysisOperation operation)
            : base(operation)
        {
            PerforationAnalysisGunDataViewModel = new PerforationAnalysisGunDataViewModel(operation, this);
        }

        public event EventHandler ActiveItemChanged;

        public override string Title
        {
            get { return DataSource.Name; }
        }

        public PerforationAnalysisOperation PerforationOperation => DataSource;

        public PerforationAnalysisGunDataViewModel PerforationAnalysisGunDataViewModel { get; }

        public ValidationIssue SelectedValidationIssue { get; private set; }

        public ModelItem ActiveItem
        {
            get { return _activeItem; }
            set
            {
                _activeItem = value;
                OnPropertyChanged(() => ActiveItem);
                ActiveItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Called by the validation issue navigator when it activates this view for an issue.</summary>
        public void OnValidationIssueSelected(ValidationIssue issue)
        {
            SelectedValidationIssue = issue;
            OnPropertyChanged(() => SelectedValidationIssue);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PerforationAnalysisGunDataViewModel.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
