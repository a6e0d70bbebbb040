/*
 * Builds the heat legend entry for a variable whose values colour chart points. The other two
 * constructors chain to the first one, which reads the brush colour and the value range from the
 * DimensionsViewModel. They take the legend name from a variable and then overwrite the units, and
 * the third also overwrites the brush and the range. IsVisible and UseSubtitleHeaders keep backing
 * fields so that each set raises PropertyChanged. Dispose drops the links to the view model, the
 * analysis and the legend parent.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Api.PlugIn;


namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class ColorByVariableModel : IDimension, ILegendItem
    {
        #region Fields

        private bool isVisibleBackingField;
        private bool useSubtitleHeadersBackingField;

        #endregion
        #region Properties

        public SolidColorBrush VariableBrush { get; set; }

        public string Units { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// MinValue and MaxValue stay 0 when no value range applies, because no constructor assigns
        /// them in that case.
        /// </summary>
        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public Analysis AssociatedAnalysis { get; set; }
        public DimensionsViewModel ParentViewModel { get; set; }
        public string DisplayName => $"Heat - {Name}";

        #endregion

        #region Constructor
        public ColorByVariableModel(DimensionsViewModel viewModel, Analysis associatedAnalysis, string categoryValueName)
        {
            ParentViewModel = viewModel;
            AssociatedAnalysis = associatedAnalysis;
            // Without a colour-by variable the brush stays null, unless the third constructor sets
            // one.
            if (viewModel.ColorByVariable != null)
            {
                VariableBrush = new SolidColorBrush(viewModel.ColorByVariable.SeriesLineColor);
            }

            Units = string.Empty;
            Name = categoryValueName;
            // This goes through the setter, so PropertyChanged fires, but no handler can be
            // attached yet during construction.
            IsVisible = true;

            if (viewModel.ColorByValueRange != null)
            {
                MinValue = viewModel.ColorByValueRange.MinValue;
                MaxValue = viewModel.ColorByValueRange.MaxValue;
            }
        }

        /// <summary>
        /// The legend entry of the colour-by variable, named as the legend names variables.
        /// </summary>
        public ColorByVariableModel(DimensionsViewModel viewModel, Analysis associatedAnalysis, VariableNameType nameType)
            : this(viewModel, associatedAnalysis, viewModel.ColorByVariable.LegendName(nameType))
        {
            // The chained call dereferences viewModel.ColorByVariable, so this constructor needs
            // it to be non-null. Here it replaces the empty units set by the first constructor.
            Units = viewModel.ColorByVariable.Units;
        }

        /// <summary>
        /// The legend entry of another variable that colours the points (the size-by variable when
        /// nothing else colours them), over the colour or else the size value range.
        /// </summary>
        public ColorByVariableModel(DimensionsViewModel viewModel, Analysis associatedAnalysis, ContainerVariableViewModel variableViewModel, VariableNameType nameType)
            : this(viewModel, associatedAnalysis, variableViewModel.LegendName(nameType))
        {
            // This replaces any brush the first constructor took from ColorByVariable with this
            // variable's own line colour.
            VariableBrush = new SolidColorBrush(variableViewModel.SeriesLineColor);
            Units = variableViewModel.Units;
            // The colour range wins over the size range. For example, with no colour range and a
            // size range of 10 to 50, MinValue becomes 10 and MaxValue 50.
            var range = viewModel.ColorByValueRange ?? viewModel.SizeByValueRange;
            if (range != null)
            {
                MinValue = range.MinValue;
                MaxValue = range.MaxValue;
            }
        }
        #endregion

        #region Interface Implementations

        public DimensionType DimensionType
        {
            get { return DimensionType.ColorByVariable; }
        }

        public bool IsVisible
        {
            get { return isVisibleBackingField; }
            set
            {
                // There is no equality check, so every assignment notifies, even when the value is
                // unchanged.
                isVisibleBackingField = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public bool UseSubtitleHeaders
        {
            get { return useSubtitleHeadersBackingField; }
            set
            {
                useSubtitleHeadersBackingField = value;
                OnPropertyChanged("UseSubtitleHeaders");
            }
        }
        public LegendSubTitle ParentLegendItem { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            ParentLegendItem = null;
            AssociatedAnalysis = null;
            // The brush, name, units and range are left as they are; only the references to other
            // objects are dropped.
            ParentViewModel = null;
        }
        #endregion
    }
}
