/*
 * Wraps a DCA curve container model for a line chart and keeps a typed list of its DCA curve view
 * models next to the model's own curve collection. The constructor builds both views from the
 * model's DcaCurves. AddDcaCurve then keeps the typed list and the model collection in step, and
 * ResetDcaCurves empties the plotted points of every curve in the typed list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using System.Collections.Immutable; 
using System.Linq;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels
{
    public class ChartCurveContainerViewModel : CurveContainer
    {
        internal readonly OfmDcaCurveContainer _dcaContainer = null;
        private readonly List<ChartCurveViewModel> _dcaCurves = null;

        static ChartCurveContainerViewModel()
        {
        }

        /// <summary>
        /// Two separate OfmListViewModel instances are built over the same model list: one is
        /// exposed through DcaCurveBaseList, and the other is flattened into the private typed
        /// list.
        /// </summary>
        public ChartCurveContainerViewModel(OfmViewModelFactory factory, OfmDcaCurveContainer container) : 
            base(factory, container)
        {
            _dcaContainer = container;
            DcaCurveBaseList = new OfmListViewModel(factory, container.DcaCurves);
            // The `as` cast leaves a null entry for any wrapped item that is not a
            // ChartCurveViewModel.
            _dcaCurves = new OfmListViewModel(factory, container.DcaCurves)
                .Select(x => x as ChartCurveViewModel)
                .ToList();
        }

        public ICurveViewModel InputCurve
        {
            // Returns the first curve from the base class's GetCurves, or null when that sequence
            // is empty.
            get { return GetCurves().FirstOrDefault(); }
        }

        private OfmListViewModel _dcaCurveBaseVmList;
        public OfmListViewModel DcaCurveBaseList
        {
            get
            {
                return _dcaCurveBaseVmList;
            }

            set
            {
                _dcaCurveBaseVmList = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<ChartCurveViewModel> DcaCurves
        {
            get { return _dcaCurves; }
        }

        public void ResetDcaCurves()
        {
            // The guard skips the loop when the list is null or empty.
            if (_dcaCurves != null && _dcaCurves.Any())
            {
                foreach (var c in _dcaCurves)
                {
                    // Each curve gets a fresh empty list instead of having its existing list
                    // cleared.
                    c.CurveItems = new List<ScatterSeriesItem>();
                }
            }
        }

        public void AddDcaCurve(ChartCurveViewModel dcaCurve)
        {
            // Both collections must be updated so the view-model list and the model collection
            // stay in step. DcaCurveBaseList is not touched here.
            _dcaCurves.Add(dcaCurve);
            _dcaContainer.DcaCurves.Add(dcaCurve.OfmModel as OfmDcaCurveBase);
        }
    }
}
