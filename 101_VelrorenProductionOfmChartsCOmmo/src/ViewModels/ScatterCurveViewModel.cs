// Written for this build: the first commit's scatter chart (107) reads the curve of its Y axis
// through this view model of the chart common library but no part holds it. Only the members that
// it calls.
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The points of a scatter chart over its OfmScatterCurve: their variable, the category that
    /// splits them, their dimensions (colour, shape and size by ...), marker colour and size, and
    /// the point lists now plotted.
    /// </summary>
    public class ScatterCurveViewModel : OfmViewModelBase
    {
        private ContainerVariableViewModel variableViewModel;

        public ScatterCurveViewModel(OfmScatterCurve model) : base(model)
        {
            Model = model;
            variableViewModel = new ContainerVariableViewModel(model.ContainerVariable);
            DimensionsViewModel = new DimensionsViewModel(model.Dimensions);
        }

        public OfmScatterCurve Model { get; }

        /// <summary>The Y variable; a new one is written to the model too.</summary>
        public ContainerVariableViewModel VariableViewModel
        {
            get { return variableViewModel; }
            set
            {
                variableViewModel = value;
                Model.ContainerVariable = value.Model;
                OnPropertyChanged();
            }
        }

        public DimensionsViewModel DimensionsViewModel { get; }

        public string SplitByCategoryName
        {
            get { return Model.SplitByCategoryName; }
            set
            {
                Model.SplitByCategoryName = value;
                OnPropertyChanged();
            }
        }

        public double PointSize
        {
            get { return Model.PointSize; }
            set
            {
                Model.PointSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The colour a new curve marks its points with.</summary>
        public SolidColorBrush DefaultMarkerColor => new SolidColorBrush(Color.FromRgb(101, 156, 239));

        public SolidColorBrush CustomMarkerColor
        {
            get { return new SolidColorBrush(Model.MarkerColor.ToColor()); }
            set
            {
                Model.MarkerColor = value.Color.ToOfmColor();
                OnPropertyChanged();
                OnPropertyChanged(nameof(MarkerColor));
            }
        }

        public bool IsDefaultMarkerColor
        {
            get { return Model.IsDefaultMarkerColor; }
            set
            {
                Model.IsDefaultMarkerColor = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(MarkerColor));
            }
        }

        /// <summary>The colour the points are marked with: the default one or the user's.</summary>
        public SolidColorBrush MarkerColor => IsDefaultMarkerColor ? DefaultMarkerColor : CustomMarkerColor;

        /// <summary>The point lists the chart shows now (one per series).</summary>
        public IEnumerable<IEnumerable<ScatterSeriesItem>> CurrentCurveList { get; set; }

        public override void Dispose()
        {
            variableViewModel.Dispose();
            DimensionsViewModel.Dispose();
            base.Dispose();
        }
    }
}
