/*
 * Presents a PQ curve's pressure and flow-rate points both as an editable grid and as a line
 * chart, and keeps the two in step with the curve's PQList. The constructor builds the grid, the
 * chart and the commands only when a data source exists. It then fills the grid from PQList and
 * subscribes to later PQList changes. A row added in the grid gets a newly created PQData linked
 * to the curve, and deleting rows removes their points in one transaction; the resulting Remove
 * notifications then drop the matching grid rows. Changing the flow-rate type deletes every point
 * and rebuilds the grid and the chart.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views
{
    public class PQCurveViewModel : DomainObjectPropertyBagViewModel<PQCurve>
    {
        /// <summary>
        /// Accessor obtained from the domain object host; it creates points for new grid rows and
        /// deletes the selected ones.
        /// </summary>
        private readonly PQDataAccessor pqDataAccessor;

        /// <summary>
        /// Backing field for ChartViewModel; it stays null when there is no data source.
        /// </summary>
        ChartAreaDefinition chartViewModel;

        public PQCurveViewModel(PQCurve model)
            : base(model)
        {
            // Without a model nothing is built, so PQDataCollection, ChartViewModel and both
            // commands stay null.
            if (this.DataSource != null)
            {
                IDomainObjectHost domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();

                pqDataAccessor = PQDataAccessor.GetFacadeAccessor(domainObjectHost);

                // The collection calls InintializePQData for each row the grid adds, so every new
                // row gets a freshly created PQData tied to this curve.
                PQDataCollection = RegisterContent<GridItemCollection<DomainObjectGridItem<PQData>>>(
                    new GridItemCollection<DomainObjectGridItem<PQData>>(CurrentDispatcher, this.InintializePQData));

                ChartViewModel = RegisterContent<ChartAreaDefinition>(new ChartAreaDefinition());

                DeleteSelectedItemsCommand = new RelayCommand(this.DeleteSelectedItems, this.CanDeleteSelectedItems);
                PrepareChartCommand = new RelayCommand((param) => { PrepareChart(); });

                // Must run after the collection and the chart exist, because it clears and refills
                // the grid and then calls PrepareChart.
                InintializePQDataCollection();
                // Later additions to and removals from PQList reach PQList_CollectionChanged,
                // which updates the grid and the chart.
                RegisterSubscription(new CollectionChangedSubscription(this.DataSource.PQList, this.PQList_CollectionChanged));
            }
        }

        public ChartAreaDefinition ChartViewModel
        {
            get
            {
                return chartViewModel;
            }
            set
            {
                // Assignments are ignored when there is no data source.
                if (this.DataSource != null)
                {
                    chartViewModel = value;

                    this.OnPropertyChanged("ChartViewModel");
                }
            }
        }

        public GridItemCollection<DomainObjectGridItem<PQData>> PQDataCollection
        {
            get;
            private set;
        }

        public FlowRateType SelectedFlowRateType
        {
            get
            {
                // Without a model the getter reports liquid flow rate.
                if (this.DataSource != null)
                {
                    return this.DataSource.FlowRateType;
                }

                return FlowRateType.LiquidFlowRate;
            }
            set
            {
                if (this.DataSource != null)
                {
                    // Comparing against the getter means picking the current type again deletes
                    // nothing.
                    if (value != this.SelectedFlowRateType)
                    {
                        this.SetValue("FlowRateType", value);
                        this.OnPropertyChanged("SelectedFlowRateType");

                        // The curve is locked first and then each point, and all deletions are
                        // committed together.
                        using (INuTransaction transaction = NuDataManager.NewTransaction())
                        {
                            transaction.Lock(this.DataSource);

                            // ToArray snapshots the list, so the loop does not walk PQList while
                            // the deletions may change it.
                            foreach (PQData pqData in this.DataSource.PQList.ToArray())
                            {
                                transaction.Lock(pqData);

                                FacadeAccessor.Delete(pqData);
                            }

                            transaction.Commit();
                        }

                        // Rebuilds the grid from the emptied list and redraws the chart.
                        InintializePQDataCollection();
                    }
                }
            }
        }

        public ICommand DeleteSelectedItemsCommand { get; private set; }

        public ICommand PrepareChartCommand { get; private set; }

        /// <summary>
        /// Builds one line series, with flow rate on the bottom axis and pressure on the right, and
        /// reads the flow column that matches FlowRateType. Example: with GasFlowRate and points
        /// (100, 50) and (200, 40), flowrateData gets 100 then 200 and pressureData gets 50 then
        /// 40. Values are added in step, so each x stays paired with its y, and the series is
        /// sorted by ascending x.
        /// </summary>
        public void PrepareChart()
        {
            if (this.DataSource != null)
            {
                NumericParameterData pressureData = new NumericParameterData(CoreStrings.Header_Pressure, "Pressure");
                NumericParameterData flowrateData;

                switch (this.DataSource.FlowRateType)
                {
                    case FlowRateType.GasFlowRate:
                        flowrateData = new NumericParameterData(CoreStrings.GasFlowrate, "Gas_Flowrate");

                        foreach (PQData pqData in this.DataSource.PQList)
                        {
                            flowrateData.Add(pqData.GasFlowRate);
                            pressureData.Add(pqData.Pressure);
                        }
                        break;
                    case FlowRateType.MassFlowRate:
                        flowrateData = new NumericParameterData(CoreStrings.MassFlowrate, "Mass_Flowrate");

                        foreach (PQData pqData in this.DataSource.PQList)
                        {
                            flowrateData.Add(pqData.MassFlowRate);
                            pressureData.Add(pqData.Pressure);
                        }
                        break;
                    case FlowRateType.LiquidFlowRate:
                        flowrateData = new NumericParameterData(CoreStrings.LiquidFlowrate, "Liquid_Flowrate");

                        foreach (PQData pqData in this.DataSource.PQList)
                        {
                            flowrateData.Add(pqData.LiquidFlowRate);
                            pressureData.Add(pqData.Pressure);
                        }
                        break;
                    // An unknown flow-rate type returns before the chart is touched, so existing
                    // series stay as they are.
                    default:
                        return;
                }

                // Clearing first means repeated calls leave a single series on the chart.
                ChartViewModel.ClearAllSeries();
                ChartViewModel.AddSeries(CoreStrings.PQCurve, flowrateData, pressureData, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.Bottom, AxisPosition.Right, true, true);
                this.OnPropertyChanged("ChartViewModel");
            }
        }

        /// <summary>
        /// Runs for each new grid row: it creates a PQData in the curve's own data source, locks
        /// the curve's PQList, links the point to this curve and hands it to the row, all in one
        /// committed transaction.
        /// </summary>
        private void InintializePQData(DomainObjectGridItem<PQData> item)
        {
            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                PQData pqData = this.pqDataAccessor.Create(this.DataSource.DataSource);
                t.Lock(this.DataSource.PQList);
                pqData.PQCurve = this.DataSource;
                item.Data = pqData;
                t.Commit();
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from scratch, one per point in PQList order, then raises the
        /// change and redraws the chart.
        /// </summary>
        private void InintializePQDataCollection()
        {
            this.PQDataCollection.Clear();

            foreach (PQData pqData in this.DataSource.PQList)
            {
                this.PQDataCollection.Add(new DomainObjectGridItem<PQData>(pqData));
            }

            this.OnPropertyChanged("PQDataCollection");

            PrepareChart();
        }

        /// <summary>
        /// Enabled only when the parameter is a list holding at least one PQData grid row; null or
        /// any other type disables the command.
        /// </summary>
        private bool CanDeleteSelectedItems(object parameter)
        {
            System.Collections.IList items = parameter as System.Collections.IList;

            return items != null && items.OfType<DomainObjectGridItem<PQData>>().Any();
        }

        private void DeleteSelectedItems(object parameter)
        {
            // The rows are copied into a list first, so a change to the selection during deletion
            // does not disturb the loop.
            var items = (parameter as System.Collections.IList).OfType<DomainObjectGridItem<PQData>>().ToList();

            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                foreach (var item in items)
                {
                    // Null rows and rows without data are skipped; each remaining point is locked
                    // together with PQList before it is deleted.
                    if (item != null)
                    {
                        PQData pqData = item.Data;

                        if (pqData != null)
                        {
                            t.Lock(this.DataSource.PQList, pqData);
                            this.pqDataAccessor.Delete(pqData);
                        }
                    }
                }

                // One commit covers every deletion. The grid rows are not removed here but by the
                // Remove notification that reaches PQList_CollectionChanged.
                t.Commit();
            }

            this.PrepareChart();
        }

        /// <summary>
        /// Matches removed points to grid rows by DurableId rather than by reference, then
        /// unregisters the row's view model and removes the row. Additions only redraw the chart;
        /// no grid row is added here.
        /// </summary>
        private void PQList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (PQData deletedPQData in e.OldItems.OfType<PQData>())
                {
                    // Takes the first match; a removed point with no matching row is ignored.
                    var gridItem = this.PQDataCollection.FirstOrDefault(x => x.Data.DurableId == deletedPQData.DurableId);

                    if (gridItem != null)
                    {
                        this.UnregisterContent<DomainObjectPropertyBagViewModel<PQData>>(gridItem.ViewModel);
                        this.PQDataCollection.Remove(gridItem);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                this.PrepareChart();
            }
        }
    }
}
