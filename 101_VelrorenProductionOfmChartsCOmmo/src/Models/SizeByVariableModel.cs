/*
 * Represents the chart's size-by-variable dimension as a legend entry. The constructor copies the
 * colour, units, legend name and optional value range from the parent dimensions view model.
 * Visibility and subtitle-header flags raise PropertyChanged whenever they are set. Dispose clears
 * the references to the parent legend item, analysis and view model.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class SizeByVariableModel : IDimension, ILegendItem, INotifyPropertyChanged, IDisposable
    {
        public SolidColorBrush VariableBrush { get; set; }
        public string Units { get; set; }
        public string Name { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public Analysis AssociatedAnalysis { get; set; }
        public DimensionsViewModel ParentViewModel { get; set; }
        /// <summary>
        /// For example, a Name of "Oil Rate" gives "Size - Oil Rate".
        /// </summary>
        public string DisplayName => $"Size - {Name}";

        /// <summary>
        /// Reads viewModel.SizeByVariable without a null check, so a size variable must already be
        /// selected; the values are copied once and do not track later changes to it.
        /// </summary>
        public SizeByVariableModel(DimensionsViewModel viewModel, Analysis associatedAnalysis, VariableNameType nameType)
        {
            ParentViewModel = viewModel;
            AssociatedAnalysis = associatedAnalysis;
            VariableBrush = new SolidColorBrush(viewModel.SizeByVariable.SeriesLineColor);
            Units = viewModel.SizeByVariable.Units;
            Name = viewModel.SizeByVariable.LegendName(nameType);
            IsVisible = true;
            // Without a value range, MinValue and MaxValue keep their default of 0.
            if (viewModel.SizeByValueRange != null)
            {
                MinValue = viewModel.SizeByValueRange.MinValue;
                MaxValue = viewModel.SizeByValueRange.MaxValue;
            }
        }

        public DimensionType DimensionType => DimensionType.SizeByVariable;

        private bool isVisibleBackingField;
        public bool IsVisible
        {
            get { return isVisibleBackingField; }
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                isVisibleBackingField = value;
                OnPropertyChanged();
            }
        }

        private bool useSubtitleHeadersBackingField;
        public bool UseSubtitleHeaders
        {
            get { return useSubtitleHeadersBackingField; }
            set
            {
                useSubtitleHeadersBackingField = value;
                OnPropertyChanged();
            }
        }

        public LegendSubTitle ParentLegendItem { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only drops references so the model stops holding the parent view model, analysis and
        /// legend item.
        /// </summary>
        public void Dispose()
        {
            ParentLegendItem = null;
            AssociatedAnalysis = null;
            ParentViewModel = null;
        }
    }
}
