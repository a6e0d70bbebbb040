// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The Y axis of a scatter chart over its OfmScatterYAxis: its variable, the curve of points it
    /// plots and the fit curves drawn through them (none while fit curves are hidden).
    /// </summary>
    public class ScatterYAxisViewModel : AxisViewModelBase
    {
        private readonly ObservableCollection<CurveFitViewModel> fitCurves;

        public ScatterYAxisViewModel(OfmViewModelFactory factory, OfmScatterYAxis model) : base(model)
        {
            VariableViewModel = new ContainerVariableViewModel(model.ContainerVariable);
            Curve = new ScatterCurveViewModel(model.Curve);
            fitCurves = new ObservableCollection<CurveFitViewModel>(model.FitCurves.Cast<OfmFitCurve>().Select(fit => new CurveFitViewModel(factory, fit)));
            RemoveFitCurveCommand = new RelayCommand(RemoveFitCurve);
        }

        public new OfmScatterYAxis Model => (OfmScatterYAxis)_ofmModel;

        public ContainerVariableViewModel VariableViewModel { get; }

        public ScatterCurveViewModel Curve { get; }

        /// <summary>The fit curves to draw: none while IsFitCurvesVisible is off.</summary>
        public IEnumerable<CurveFitViewModel> FitCurves => IsFitCurvesVisible ? fitCurves : Enumerable.Empty<CurveFitViewModel>();

        public bool IsFitCurvesVisible
        {
            get { return Model.IsFitCurvesVisible; }
            set
            {
                Model.IsFitCurvesVisible = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FitCurves));
            }
        }

        /// <summary>
        /// The dimensions state (DimensionsViewModel.StateDescriptor) the chart's series were last
        /// built for; series are rebuilt from scratch when it changes.
        /// </summary>
        public string LastDimensionsStateDescriptor { get; set; }

        /// <summary>Removes the fit curve given as parameter (from the saved axis too).</summary>
        public ICommand RemoveFitCurveCommand { get; }

        private void RemoveFitCurve(object parameter)
        {
            var fit = parameter as CurveFitViewModel;
            if (fit == null || !fitCurves.Remove(fit))
            {
                return;
            }

            Model.FitCurves.Remove(fit.Model);
            fit.Dispose();
            OnPropertyChanged(nameof(FitCurves));
        }

        public override void Dispose()
        {
            VariableViewModel.Dispose();
            Curve.Dispose();
            foreach (var fit in fitCurves)
            {
                fit.Dispose();
            }
            base.Dispose();
        }
    }
}
