// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A Y axis of a line or bar chart over its OfmYAxis: the curve containers plotted against it
    /// and its display state. An axis that loses its last container asks its collection, through
    /// RemoveEmptyRule, to remove it.
    /// </summary>
    public class YAxisViewModel : AxisViewModelBase, IYAxisViewModel
    {
        private OfmListViewModel curveContainers;
        private CurveContainerViewModel selectedCurveContainer;
        private bool isSelected;
        private bool isPlaceholder;
        private bool supportChartType = true;
        private int index;

        public YAxisViewModel(OfmViewModelFactory factory, OfmYAxis model) : base(model)
        {
            Factory = factory;
            CurveContainers = new OfmListViewModel(factory, model.CurveContainers);
            Curve = new Curve(model.CurveModel);
            YAxisModelTitleHelper = new AxisViewMultiLabelHelper();
            DataPropertyNames = new System.Collections.Generic.List<string> { nameof(CurveContainers), nameof(IsVisible), nameof(YAxisType) };
        }

        protected OfmViewModelFactory Factory { get; }

        public new OfmYAxis Model => (OfmYAxis)_ofmModel;

        public OfmListViewModel CurveContainers
        {
            get { return curveContainers; }
            set
            {
                if (curveContainers != null)
                {
                    curveContainers.CollectionChanged -= CurveContainersOnCollectionChanged;
                }

                curveContainers = value;
                if (curveContainers != null)
                {
                    curveContainers.CollectionChanged += CurveContainersOnCollectionChanged;
                }

                OnPropertyChanged();
            }
        }

        public CurveContainerViewModel SelectedCurveContainer
        {
            get { return selectedCurveContainer; }
            set
            {
                selectedCurveContainer = value;
                OnPropertyChanged();
            }
        }

        public bool HasContainersWithCurrentEntity =>
            CurveContainers.OfType<CurveContainerViewModel>().Any(c => c.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Any(e => e.IsCurrentEntity));

        public Curve Curve { get; }

        public override Curve CurveViewModel => Curve;

        /// <summary>
        /// True when the axis has curves to show.
        /// </summary>
        public bool IsActive => IsVisible && CurveContainers.Count > 0;

        public bool IsVisible
        {
            get { return Model.IsVisible; }
            set
            {
                if (Model.IsVisible == value)
                {
                    return;
                }

                Model.IsVisible = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsYAxisVisible));
            }
        }

        /// <summary>
        /// The same as IsVisible.
        /// </summary>
        public bool IsYAxisVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }

        public bool SupportChartType
        {
            get { return supportChartType; }
            set
            {
                supportChartType = value;
                OnPropertyChanged();
            }
        }

        public bool IsPlaceholder
        {
            get { return isPlaceholder; }
            set
            {
                isPlaceholder = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged();
            }
        }

        public string Id => Model.Id;

        public Action<IYAxisViewModel> RemoveEmptyRule { get; set; }

        public string YAxisType
        {
            get { return Model.YAxisType; }
            set
            {
                Model.YAxisType = value;
                OnPropertyChanged();
            }
        }

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                OnPropertyChanged();
            }
        }

        public AxisViewMultiLabelHelper YAxisModelTitleHelper { get; set; }

        public bool IsAwaitingInvoke { get; set; }

        /// <summary>
        /// Stores a new curve container for the selected variable and selects it.
        /// </summary>
        public void AddCurveContainer(ISelectableItem selectableItem)
        {
            Model.CurveContainers.Add(new OfmCurveContainer(new ContainerVariableViewModel(selectableItem)));
            SelectedCurveContainer = CurveContainers.LastOrDefault() as CurveContainerViewModel;
            OnPropertyChanged(nameof(CurveContainers));
        }

        /// <summary>
        /// Tells the chart to measure the axis again.
        /// </summary>
        /// <summary>
        /// Lines up the gridlines of the axes: each axis that sets no limits of its own gets round
        /// bounds and a round step (decades on a log axis), and then as many steps as the axis
        /// that needs most, so that their gridlines fall at the same heights. With lockZeroMin a
        /// non-negative axis starts at 0.
        /// </summary>
        public static void FindCommonScaleGridlines(System.Collections.Generic.IEnumerable<IYAxisViewModel> yAxes, bool lockZeroMin = false)
        {
            const int maxTicks = 10;
            var scales = yAxes.Where(a => a?.AxisScale != null && !a.AxisScale.IsStatic).Select(a => a.AxisScale).ToList();
            var linear = new System.Collections.Generic.List<Tuple<AxisScaleViewModel, AxisNumericScaleCalculator>>();
            var intervals = 0;
            foreach (var scale in scales)
            {
                if (scale.IsLogarithmic)
                {
                    var log = new AxisLogScaleCalculator(scale.CalculatedMinValue, scale.CalculatedMaxValue);
                    scale.CalculatedMinValue = log.Minimum;
                    scale.CalculatedMaxValue = log.Maximum;
                    intervals = Math.Max(intervals, log.NumIntervals);
                    continue;
                }

                var low = lockZeroMin && scale.CalculatedMinValue >= 0 ? 0 : scale.CalculatedMinValue;
                var calculator = new AxisNumericScaleCalculator(low, scale.CalculatedMaxValue, maxTicks);
                linear.Add(Tuple.Create(scale, calculator));
                intervals = Math.Max(intervals, calculator.NumIntervals);
            }

            foreach (var item in linear)
            {
                item.Item1.CalculatedMinValue = item.Item2.Minimum;
                item.Item1.CalculatedMaxValue = item.Item2.Minimum + item.Item2.Interval * intervals;
                item.Item1.CalculatedIncrement = item.Item2.Interval;
            }
        }

        public void RefreshAxisExtent()
        {
            OnPropertyChanged("AxisExtent");
        }

        /// <summary>
        /// Sets the generated title to the titles of the axis's curve containers.
        /// </summary>
        public void RefreshTitle()
        {
            Title.AggregatedTitles = CurveContainers.OfType<CurveContainerViewModel>().Select(c => c.DisplayTitle).ToArray();
        }

        /// <summary>
        /// Clears the curve selection of every container of the axis, or refreshes it.
        /// </summary>
        public void UpdateCurveSelections(bool clear)
        {
            foreach (var container in CurveContainers.OfType<CurveContainerViewModel>())
            {
                foreach (var curve in container.Curves)
                {
                    if (clear)
                    {
                        curve.IsSelected = false;
                    }
                }
            }

            OnPropertyChanged("CurveSelections");
        }

        public override void Dispose()
        {
            CurveContainers?.Dispose();
            Curve?.Dispose();
            base.Dispose();
        }

        private void CurveContainersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshTitle();
            if (CurveContainers.Count == 0)
            {
                RemoveEmptyRule?.Invoke(this);
            }
        }
    }
}
