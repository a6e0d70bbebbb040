// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A choice of line style. Made from a stored default/custom line type it shows the value that
    /// applies and is enabled only while the custom value applies. A new style is saved first
    /// while the item is editable (enabled, with a Save action) and kept after; choosing the
    /// current one does nothing.
    /// </summary>
    public class LineTypeValueItem : BaseItem
    {
        private readonly CompoundValueViewModel<string> viewModel;

        private OfmLineType selectedLineType;

        private bool isEnabled;

        public LineTypeValueItem(bool isEnabled, string propertyName, OfmLineType selectedLineType)
            : base(propertyName)
        {
            this.isEnabled = isEnabled;
            this.selectedLineType = selectedLineType;
        }

        public LineTypeValueItem(string propertyName, CompoundValueViewModel<string> viewModel)
            : this(!viewModel.IsDefaultValue, propertyName, OfmLineTypeExtensions.Parse(viewModel.Value))
        {
            this.viewModel = viewModel;
            viewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        public OfmLineType SelectedLineType
        {
            get { return selectedLineType; }
            set
            {
                if (value == selectedLineType)
                {
                    return;
                }

                if (IsEditable)
                {
                    Save(value);
                }

                selectedLineType = value;
                OnPropertyChanged(nameof(SelectedLineType));
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            private set
            {
                isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(IsEditable));
            }
        }

        public bool IsEditable => IsEnabled && Save != null;

        public Action<OfmLineType> Save { get; set; }

        public override void Dispose()
        {
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CompoundValueViewModel<string>.IsDefaultValue))
            {
                IsEnabled = !viewModel.IsDefaultValue;
            }
        }
    }
}
