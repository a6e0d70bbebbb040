/*
 * Shows a compressor catalog record as a grid of performance curves and a chart of head or power,
 * plus efficiency, against gas flow rate. The constructor registers the chart and curve
 * collection, subscribes to changes on the record and builds the first display. Later edits to the
 * model, factor, speed or stage properties rebuild the curves and then the chart, in that order,
 * because the chart reads its points from the grid items. A command opens a modal selector dialog
 * on the same record, redraws the chart and may queue the compressor for validation.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Chart;

    /// <summary>
    /// ViewModel for CentrifugalCompressorCatalog
    /// </summary>
    public class CentrifugalCompressorCatalogViewModel : DomainObjectPropertyBagViewModel<CompressorCatalogData>
    {
        /// <summary>
        /// Shows the curve selector dialog launched by the catalog command.
        /// </summary>
        private readonly Velroren.Production.Engineering.Common.Services.IViewService _viewService;
        /// <summary>
        /// Compressor queued for validation after the selector dialog; when it is null, nothing is
        /// queued.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Compressor _compressor = null;


        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214: DoNotCallOverridableMethodsInConstructors", Justification = "Rule not relevant due to the sealed condition.")]
        public CentrifugalCompressorCatalogViewModel(CompressorCatalogData domainObject, Velroren.Production.Engineering.Model.StandardDomain.Compressor compressor)
            : this(ServiceDirectory.GetService<ISettingsService>(), ServiceDirectory.GetService<Velroren.Production.Engineering.Common.Services.IViewService>(), domainObject, compressor)
        {
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214: DoNotCallOverridableMethodsInConstructors", Justification = "Rule not relevant due to the sealed condition.")]
        private CentrifugalCompressorCatalogViewModel(ISettingsService settingsService, Velroren.Production.Engineering.Common.Services.IViewService viewService, CompressorCatalogData domainObject, Velroren.Production.Engineering.Model.StandardDomain.Compressor compressor)
            : base(domainObject)
        {
            _compressor = compressor;
            // Null services throw ArgumentException with the parameter name, while a null record
            // throws NullReferenceException; these checks run after the base constructor has
            // already received the record.
            if (settingsService == null)
            {
                throw new ArgumentException("settingsService");
            }

            if (viewService == null)
            {
                throw new ArgumentException("viewService");
            }

            if (domainObject == null)
            {
                throw new NullReferenceException("DataSource should not be null.");
            }

            this.ChartViewModel = this.RegisterContent(new ChartAreaDefinition());
            // Routes every change on the record to DataSource_Changed, which filters for the
            // properties that affect the curves.
            this.RegisterSubscription(new DomainObjectChangedSubscription((OdtDomainObjectBase)this.DataSource, this.DataSource_Changed, false));


            this._viewService = viewService;

            this.CentrifugalCompressorCatalogCommand = new RelayCommand(this.LaunchCentrifugalCompressorCatalog);

            // The curve collection must exist before RefreshCurveData runs below, since that call
            // clears and refills it.
            this.Curves = this.RegisterContent(new GridItemCollection<ViewModelGridItem<CompressorCurveData>>(ViewModel.CurrentDispatcher, null, null));

            // The colour band is switched on before the first refresh, which sets its start and
            // end from the record's minimum and maximum flow rate.
            this.ChartViewModel.ColorBandVisible = true;
            this.RefreshCurveData();
        }


        /// <summary>
        /// Gets the Compressor Curves information without tuning
        /// </summary>
        public GridItemCollection<ViewModelGridItem<CompressorCurveData>> Curves { get; private set; }

        /// <summary>
        /// Gets a shared smaller version of the object's image
        /// </summary>
        public override ImageSource Image
        {
            get { return ImageKey.Pump.ToImageSource(ImageSizes.Size16); }
        }

        public ChartAreaDefinition ChartViewModel { get; private set; }

        public ICommand CentrifugalCompressorCatalogCommand { get; private set; }

        /// <summary>
        /// Wraps the compressor curves into grid items.
        /// </summary>
        /// <returns> result </returns>
        private IEnumerable<ViewModelGridItem<CompressorCurveData>> ToCompressorCurveData(IEnumerable<CompressorCurveData> curves)
        {
            // Each curve gets its own CompressorCurveDataViewModel bound to the same record;
            // RefreshChartViewModel later casts the grid item back to this type to read operation
            // flow rate, head, power and efficiency.
            var gridItems = new List<ViewModelGridItem<CompressorCurveData>>();
            foreach (var curve in curves)
            {
                var pumpCurve = new CompressorCurveDataViewModel(curve, this.DataSource);
                gridItems.Add(new ViewModelGridItem<CompressorCurveData>(pumpCurve));
            }

            return gridItems;
        }

        private void RefreshCurveData()
        {
            // Curves go first because the chart takes its points from the current grid items.
            this.RefreshCurves();

            this.RefreshChartViewModel();
        }


        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Every matching name triggers a full rebuild, so an event that reports two watched
            // properties rebuilds the display twice.
            foreach (string propertyName in e.PropertyNames)
            {
                if (propertyName == "Model" ||
                    propertyName == "HeadFactor" ||
                    propertyName == "FlowrateFactor" ||
                    propertyName == "PowerFactor" ||
                    propertyName == "OperatingSpeed" ||
                    propertyName == "NumberStages")
                {
                    this.RefreshCurveData();
                }
            }
        }

        private void LaunchCentrifugalCompressorCatalog(object parameter)
        {
            // The wait cursor covers the dialog, the redraw and the validation queueing.
            using (Utilities.NewWaitCursorScope())
            {
                var plotViewModel = new CentrifugalCompressorCatalogSelectorViewModel(this.DataSource);
                this._viewService.ShowDialog<CentrifugalCompressorCatalogSelectorView>(plotViewModel, Velroren.Production.Engineering.CommonInterfaces.Enums.DialogMode.Modal);
                // Only the chart is redrawn here, not the curve grid, so curve changes made in the
                // dialog reach the grid through the change subscription.
                this.RefreshChartViewModel();

                // Queueing needs both a validation service and the compressor passed to the
                // constructor; if either is null, this step is skipped.
                if (this.validationService != null)
                {
                    if (this._compressor != null)
                    {
                        this.validationService.QueueInActiveRootItemList(this._compressor);
                    }
                }
            }
        }
        private void RefreshCurves()
        {
            // The grid mirrors the record's PerformanceCurve list exactly; an empty list leaves
            // the grid empty.
            this.Curves.Clear();
            this.Curves.AddRange(this.ToCompressorCurveData(this.DataSource.PerformanceCurve));
        }

        private void RefreshChartViewModel()
        {
            // Every series is cleared, then three parallel value lists are filled with one point
            // per grid item, in grid order: flow rate as x, and either power or head plus
            // efficiency as y.
            this.ChartViewModel.ClearAllSeries();
            var flowrateToPlot = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Surface_Gas_Flowrate");
            // ShowPower picks both the label here and the values added below, so the label and the
            // data stay consistent.
            var head = this.DataSource.ShowPower ? new NumericParameterData(CoreStrings.TableHeader_Power, "Power") : new NumericParameterData(CoreStrings.TableHeader_Head, "Compressor_Head");
            var efficiency = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");

            foreach (var currtObj in this.Curves)
            {
                var curveData = (CompressorCurveDataViewModel)currtObj.ViewModel;
                flowrateToPlot.Add(curveData.OperationFlowrate);
                head.Add(this.DataSource.ShowPower ? curveData.OperationPower : curveData.OperationHead);
                efficiency.Add(curveData.OperationEfficiency);
            }

            // Both series share the same flow rate list as x values and no sort order, so points
            // join in grid order; markers are hidden so only the lines show.
            var seriesDefinitionPumpHead = ChartViewModel.AddSeries(head.Parameter.Name, flowrateToPlot, head, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            seriesDefinitionPumpHead.PointsVisible = false;
            var seriesDefinitionPumpEfficiency = ChartViewModel.AddSeries(efficiency.Parameter.Name, flowrateToPlot, efficiency, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            seriesDefinitionPumpEfficiency.PointsVisible = false;

            // The band spans the record's flow rate limits; CheckColorBandWidth may then clear the
            // start if the band is too narrow to see.
            this.ChartViewModel.ColorBandStartValue = this.DataSource.MinFlowRate;
            this.ChartViewModel.ColorBandEndValue = this.DataSource.MaxFlowRate;
            this.CheckColorBandWidth(flowrateToPlot);
            // Manufacturer and model go on the first line and speed on the second, converted from
            // SI by the Motor_Speed converter and shown with at most one decimal; for example,
            // 2950.46 becomes "2950.5 RPM" and 2950.04 becomes "2950 RPM".
            this.ChartViewModel.Title = $"{this.DataSource.Manufacturer} {this.DataSource.Model}\n{Velroren.Production.Engineering.Model.StandardDomain.Extension.UnitConverterFactory.GetSIToEngine("Motor_Speed").Invoke(this.DataSource.OperatingSpeed):0.#} RPM";
        }

        private void CheckColorBandWidth(NumericParameterData flowrateToPlot)
        {
            // Acts only when both band ends are numbers and the end exceeds the start. A band
            // narrower than 1% of the plotted flow range has its start set to NaN, so later calls
            // skip it. For example, with flow from 0 to 50000 the limit is 500: a band of 1000 to
            // 1300 is cleared, while 1000 to 1600 is kept.
            if (DataHelper.IsNotNaN(this.ChartViewModel.ColorBandStartValue) && DataHelper.IsNotNaN(this.ChartViewModel.ColorBandEndValue) && this.ChartViewModel.ColorBandEndValue > this.ChartViewModel.ColorBandStartValue)
            {
                var colorBandWidth = Math.Abs(this.ChartViewModel.ColorBandEndValue - this.ChartViewModel.ColorBandStartValue);
                var maxValue = flowrateToPlot.Max();
                var minValue = flowrateToPlot.Min();
                if (DataHelper.IsNotNaN(minValue) && DataHelper.IsNotNaN(maxValue))
                {
                    var diff = Math.Abs(maxValue - minValue);
                    if ((diff / 100) > colorBandWidth)
                    {
                        this.ChartViewModel.ColorBandStartValue = double.NaN;
                    }
                }
            }
        }


    }

}
