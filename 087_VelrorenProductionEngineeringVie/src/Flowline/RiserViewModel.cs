/*
 * Backs the editor for a flowline shown as a riser. It keeps a grid of seawater geothermal survey
 * rows in step with the flowline's survey collection, draws a chart of the riser path and its
 * ambient temperature profile, and keeps per-property validation messages. Changes from the data
 * source, the model, the survey collection and each survey row lead to UpdateChart. Updates run
 * between Freeze and UnFreeze, and the handlers that check IsFrozen skip changes raised during
 * that window. The survey grid is created on first access and filled from the flowline's surveys
 * for detailed models; new grid rows get a survey created inside a transaction. Validation results
 * arrive through a subscription, are stored by property name and are sent to the UI at background
 * dispatcher priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// ViewModel for Riser
    /// </summary>
    public class RiserViewModel : FlowlineRiserViewModel, IValidationIssueNavigator
    {
        #region Fields

        /// <summary>
        /// Taken from the facade host in the constructor; creates new flowline geothermal surveys
        /// for grid rows and deletes them for the delete command.
        /// </summary>
        private FlowlineGeothermalSurveyAccessor seawaterGeothermalSurveyAcessor;        

        #endregion

        #region Constructor(s)

        /// <summary>
        /// The base receives the flowline only when it is non-null and ShowAsRiser is set;
        /// otherwise it receives null.
        /// </summary>
        public RiserViewModel(Velroren.Production.Engineering.Model.StandardDomain.Flowline riser)
            : base(riser != null && riser.ShowAsRiser ? riser : null)
        {
            IDomainObjectHost facadeHost = ServiceDirectory.GetService<IDomainObjectHost>();
            seawaterGeothermalSurveyAcessor = FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(facadeHost);
            DeleteSelectedItemsGeothermalSurveyCommand = new RelayCommand(DeleteSelectedItemsGeothermalSurvey, CanDeleteSelectedItemsGeothermalSurvey);
            // Watches the flowline's survey collection; SeawaterGeothermalTable_CollectionChanged
            // acts only on removals.
            RegisterSubscription(new CollectionChangedSubscription(DataSource.GeoSurveys, SeawaterGeothermalTable_CollectionChanged, false));
            // Gives the view model the validation results so ValidationService_ValidationCompleted
            // can fill the per-property error map.
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Calls the base handler first, then runs with the data source subscription suspended and
        /// the view model frozen, so changes raised while the chart is redrawn do not come back
        /// through the handlers. The chart is redrawn at most once per event, and only when
        /// IsDowncomer or an ambient temperature is among the changed names; an event that names
        /// only "Name" causes no redraw.
        /// </summary>
        protected override void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            base.DataSource_Changed(sender, e);
            using (SuspendDataSourceSubscription())
            {
                Freeze();
                bool updateChart = false;
                foreach (string propName in e.PropertyNames)
                {
                    if ((propName == "IsDowncomer") || (propName == "AmbientAirTemperature") || (propName == "AmbientWaterTemperature"))
                    {
                        updateChart = true;
                    }
                }
                if (updateChart)
                {
                    UpdateChart();
                }
                UnFreeze();
            }
        }

        /// <summary>
        /// Ignores every action except Remove. Each removed survey is matched to its grid row by
        /// DurableId, because the row wraps a different object than the collection item. The row is
        /// unhooked and dropped, and the chart is redrawn once after the loop, even if no row
        /// matched.
        /// </summary>
        private void SeawaterGeothermalTable_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsFrozen())
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (GeothermalSurvey geoSurvey in e.OldItems.OfType<GeothermalSurvey>())
                {
                    ViewModelGridItem<GeothermalSurvey> gridItem = SeawaterGeothermalTable.FirstOrDefault(x => x.Data.DurableId == geoSurvey.DurableId);
                    if (gridItem != null)
                    {
                        UnregisterSubscriptions(gridItem.Data);
                        gridItem.Data.Changed -= seawaterGeothermalTableEntry_Changed;
                        SeawaterGeothermalTable.Remove(gridItem);
                    }
                }
                UpdateChart();
            }
        }

        /// <summary>
        /// Handles a change on one survey row. Each changed name is raised again as a property
        /// change on this view model. Only HorizontalDistance and Temperature trigger a redraw, and
        /// several matching names in one event still redraw only once.
        /// </summary>
        private void seawaterGeothermalTableEntry_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (IsFrozen())
            {
                return;
            }

            Freeze();
            bool updateChart = false;
            foreach (string propName in e.PropertyNames)
            {
                switch (propName)
                {
                    case "HorizontalDistance":
                        updateChart = true;
                        break;
                    case "Temperature":
                        updateChart = true;
                        break;
                }
                OnPropertyChanged(propName);
            }
            if (updateChart)
            {
                UpdateChart();
            }
            UnFreeze();
        }

        #endregion

        #region private method(s)

        /// <summary>
        /// Row initializer given to the grid collection in SeawaterGeothermalTable. It creates a
        /// survey in the parent model's data source and locks the flowline and its survey
        /// collection before linking the survey to this flowline. It then wraps the survey in a
        /// view model and hooks its change event, so a row added in the grid is backed by a saved
        /// survey. If an exception occurs before Commit, the using block disposes the transaction
        /// without committing it.
        /// </summary>
        private void InitializeSeawaterGeothermalTableEntry(ViewModelGridItem<GeothermalSurvey> item)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                FlowlineGeothermalSurvey geothermalSurvey = seawaterGeothermalSurveyAcessor.Create(DataSource.ParentModel.DataSource);
                transaction.Lock(this.DataSource, DataSource.GeoSurveys);
                geothermalSurvey.Flowline = this.DataSource;
                item.ViewModel = new GeothermalSurveyViewModel(geothermalSurvey);
                item.Data.Changed += seawaterGeothermalTableEntry_Changed;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the flowline's current surveys. Each row is watched through a
        /// registered DomainObjectChangedSubscription rather than a direct Changed handler. The
        /// explicit notification tells bindings that the whole collection has been replaced.
        /// </summary>
        private void InitializeSeawaterGeothermalTable()
        {
            ClearSeawaterGeothermalTable();
            foreach (FlowlineGeothermalSurvey item in DataSource.GetGeoSurveys(false))
            {
                RegisterSubscription(new DomainObjectChangedSubscription(item, seawaterGeothermalTableEntry_Changed, false));
                SeawaterGeothermalTable.Add(new ViewModelGridItem<GeothermalSurvey>(new GeothermalSurveyViewModel(item)));
            }
            OnPropertyChanged("SeawaterGeothermalTable");
        }

        /// <summary>
        /// Reads the backing field, not the property, so a grid that was never created is not built
        /// just to be cleared. It unhooks each row's Changed handler, skipping null rows and rows
        /// without data. With isDisposing it disposes the collection instead of emptying it; only
        /// Dispose passes true.
        /// </summary>
        private void ClearSeawaterGeothermalTable(bool isDisposing = false)
        {
            if (seawaterGeothermalTable != null)
            {
                foreach (ViewModelGridItem<GeothermalSurvey> item in seawaterGeothermalTable)
                {
                    if ((item != null) && (item.Data != null))
                    {
                        item.Data.Changed -= seawaterGeothermalTableEntry_Changed;
                    }
                }
                if (isDisposing)
                {
                    seawaterGeothermalTable.Dispose();
                }
                else
                {
                    seawaterGeothermalTable.Clear();
                }
            }
        }

        /// <summary>
        /// The seawater grid is filled only for detailed models, and before the base survey setup
        /// runs.
        /// </summary>
        protected override void InitializeSurveys()
        {
            if (DataSource.DetailedModel)
            {
                InitializeSeawaterGeothermalTable();
            }
            base.InitializeSurveys();
        }

        /// <summary>
        /// Model-level changes are ignored while frozen and while OverrideEnvironmentalData is set.
        /// The model's AirTemperature is raised here as AmbientAirTemperature. A change of gradient
        /// type rebuilds the survey grid before redrawing, so the chart reads the new surveys.
        /// </summary>
        protected override void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (IsFrozen())
            {
                return;
            }                

            if (!OverrideEnvironmentalData)
            {
                Freeze();
                foreach (string property in e.PropertyNames)
                {
                    switch (property)
                    {
                        case "WindSpeed":
                            OnPropertyChanged("WindSpeed");
                            break;
                        case "AirTemperature":
                            OnPropertyChanged("AmbientAirTemperature");
                            break;
                        case "SeaWaterGradientType":
                            InitializeSeawaterGeothermalTable();
                            UpdateChart();
                            break;                        
                        case "SeawaterGeothermalTable":
                            RefreshGlobalData();
                            UpdateChart();
                            break;
                    }
                }
                UnFreeze();
            }            
        }

        /// <summary>
        /// Rebuilds the chart from scratch. It draws the riser path (horizontal distance against
        /// elevation), the temperature profile and, when the path has points, a single
        /// starting-point marker.
        /// </summary>
        protected override void UpdateChart()
        {
            NumericParameterData axis = new NumericParameterData(CoreStrings.HorizontalDistance, "Distance");
            NumericParameterData axisTemperature = new NumericParameterData(CoreStrings.AmbientTemperature, "Temperature");
            NumericParameterData depth = new NumericParameterData(CoreStrings.Depth, "Elevation");
            NumericParameterData axisWaterDepth = new NumericParameterData(CoreStrings.Depth, "Elevation");

            ChartViewModel.ClearAllSeries();
            ChartViewModel.Invalidate();

            IList<DeviationSurvey> deviations = DataSource.GetDeviationSurvey(false);

            List<double> axisValues = new List<double>();
            List<double> depthValues = new List<double>();
            // positiveDepth is true only when there are at least two deviation points and the
            // first elevation is at or below the last; with fewer than two points it stays false.
            bool positiveDepth = false;
            if ((deviations.Count() >= 2) && (deviations.First().Elevation <= deviations.Last().Elevation))
            {
                positiveDepth = true;
            }
            else if ((deviations.Count() >= 2) && (deviations.First().Elevation > deviations.Last().Elevation))
            {
                positiveDepth = false;
            }

            // With a positive platform height, extraElevation comes from whichever end of the
            // deviation survey has the lower elevation, minus a small fixed offset. extraDistance
            // is taken from that same end. With no deviation points, both start from zero.
            double extraElevation = 0;
            double extraDistance = 0;
            if (DataSource.PlatformHeight > 0)
            {
                if (deviations.Any())
                {
                    if (deviations.First().Elevation > deviations.Last().Elevation)
                    {
                        extraElevation = deviations.Last().Elevation - 0.00003048;
                        extraDistance = deviations.Last().HorizontalDistance;
                    }
                    else
                    {
                        extraElevation = deviations.First().Elevation - 0.00003048;
                        extraDistance = deviations.First().HorizontalDistance;
                    }
                }
                else
                {
                    extraElevation = -0.00003048;
                    extraDistance = 0;
                }
            }
                            
            // For a path that rises, the platform segment goes in front of the path: two points at
            // extraDistance, from -PlatformHeight to extraElevation. Example: elevations 0 and 100
            // at distances 0 and 50 with platform height 20 give depths [-20, -offset, 0, 100] and
            // distances [0, 0, 0, 50].
            if (positiveDepth && (DataSource.PlatformHeight > 0))
            {
                depthValues.Add(-DataSource.PlatformHeight);
                depthValues.Add(extraElevation);
                axisValues.Add(extraDistance);
                double distance = extraDistance;
                axisValues.Add(distance);
            }

            foreach (DeviationSurvey item in deviations)
            {
                axisValues.Add(item.HorizontalDistance);
                depthValues.Add(item.Elevation);
            }

            // Otherwise the same two points are added after the path in reverse order. This
            // includes a path with fewer than two points, since positiveDepth is then false.
            if (!positiveDepth && (DataSource.PlatformHeight > 0))
            {
                depthValues.Add(extraElevation);
                depthValues.Add(-DataSource.PlatformHeight);
                axisValues.Add(extraDistance);
                double distance = extraDistance;
                axisValues.Add(distance);
            }

            axis.AddRange(axisValues);            
            depth.AddRange(depthValues);

            // Detailed models keep the points in survey order; simple models let the chart sort
            // them by ascending X.
            if (DataSource.DetailedModel)
            {
                ChartViewModel.AddSeries(
                    axis.Parameter.Name,
                    axis,
                    depth,
                    SeriesStyleType.Line,
                    SeriesSortOrder.None,
                    AxisPosition.Left,
                    AxisPosition.Left);
            }
            else
            {
                ChartViewModel.AddSeries(
                    axis.Parameter.Name,
                    axis,
                    depth,
                    SeriesStyleType.Line,
                    SeriesSortOrder.XAscending,
                    AxisPosition.Left,
                    AxisPosition.Left);
            }

            // A simple model with no surveys first gets default surveys from
            // PrepareGeothermalSurveyForSimpleModel, so the profile below has data to draw.
            if (DataSource.GeoSurveys.Count < 1 && !DataSource.DetailedModel)
            {
                PrepareGeothermalSurveyForSimpleModel();
            }

            IList<FlowlineGeothermalSurvey> geothermalSurveys = DataSource.GetGeoSurveys(false);
            List<double> axisTemperatureValues = new List<double>();
            List<double> depthWaterValues = new List<double>();
            if (geothermalSurveys.Any())
            {
                // In Create mode only the last and first surveys are plotted, in that order. With
                // the override on, their temperatures are replaced by ambient values: air for the
                // end with the smaller distance and water for the other end. In other modes every
                // survey whose temperature and distance are both numbers is plotted, and surveys
                // with NaN are skipped.
                if (DesignMode == DesignMode.Create)
                {
                    if (geothermalSurveys.Last().HorizontalDistance < geothermalSurveys.First().HorizontalDistance)
                    {
                        axisTemperatureValues.Add(geothermalSurveys.Last().HorizontalDistance);
                        depthWaterValues.Add((!OverrideEnvironmentalData) ?
                            geothermalSurveys.Last().Temperature :
                            DataSource.AmbientAirTemperature);

                        axisTemperatureValues.Add(geothermalSurveys.First().HorizontalDistance);
                        depthWaterValues.Add((!OverrideEnvironmentalData) ?
                            geothermalSurveys.First().Temperature :
                            DataSource.AmbientWaterTemperature
                            );
                    }
                    else
                    {
                        axisTemperatureValues.Add(geothermalSurveys.Last().HorizontalDistance);
                        depthWaterValues.Add((!OverrideEnvironmentalData) ?
                            geothermalSurveys.Last().Temperature :
                            DataSource.AmbientWaterTemperature);

                        axisTemperatureValues.Add(geothermalSurveys.First().HorizontalDistance);
                        depthWaterValues.Add((!OverrideEnvironmentalData) ?
                            geothermalSurveys.First().Temperature :
                            DataSource.AmbientAirTemperature);
                    }
                }
                else
                {
                    foreach (GeothermalSurvey geothermalSurvey in geothermalSurveys)
                    {
                        if (!double.IsNaN(geothermalSurvey.Temperature) && !double.IsNaN(geothermalSurvey.HorizontalDistance))
                        {
                            axisTemperatureValues.Add(geothermalSurvey.HorizontalDistance);
                            depthWaterValues.Add(geothermalSurvey.Temperature);
                        }
                    }
                }                
            }

            // With a positive platform height, two points at ambient air temperature are added.
            // One sits at the smaller of the first and last collected distances minus the same
            // small offset, and the other at -PlatformHeight.
            if (DataSource.PlatformHeight > 0)
            {
                double dis;
                if (axisTemperatureValues.Any())
                {
                    if (axisTemperatureValues.Last() < axisTemperatureValues.First())
                    {
                        dis = axisTemperatureValues.Last() - 0.00003048;
                    }
                    else
                    {
                        dis = axisTemperatureValues.First() - 0.00003048;
                    }
                }
                else
                {
                    dis = -0.00003048;
                }
                axisTemperatureValues.Add(dis);
                axisTemperatureValues.Add(-DataSource.PlatformHeight);

                depthWaterValues.Add(DataSource.AmbientAirTemperature);
                depthWaterValues.Add(DataSource.AmbientAirTemperature);
            }

            // The values collected from HorizontalDistance go on the elevation parameter, and the
            // temperatures go on the temperature parameter.
            axisWaterDepth.AddRange(axisTemperatureValues);            
            axisTemperature.AddRange(depthWaterValues);

            ChartViewModel.AddSeries(
                axisTemperature.Parameter.Name,
                axisTemperature,
                axisWaterDepth,
                SeriesStyleType.Line,
                SeriesSortOrder.XAscending,
                AxisPosition.Left,
                AxisPosition.Left);

            if (axis.Any())
            {
                // Add start point
                NumericParameterData axisTemp = new NumericParameterData(CoreStrings.HorizontalDistance, "Distance");
                NumericParameterData axisWaterD = new NumericParameterData(CoreStrings.Depth, "Elevation");

                // The marker uses the first path point when a downcomer's last depth is at or past
                // its first, or when a non-downcomer's last depth is below its first; otherwise it
                // uses the last point. Example: a downcomer with depths [-20, 0, 100] starts at
                // its first point.
                axisTemp.Add((((DataSource.IsDowncomer) && (depthValues.LastOrDefault() >= depthValues.FirstOrDefault() ))
                   || ((!DataSource.IsDowncomer) && (depthValues.LastOrDefault() < depthValues.FirstOrDefault())) ? axisValues.FirstOrDefault() : axisValues.LastOrDefault()));
                axisWaterD.Add((((DataSource.IsDowncomer) && (depthValues.LastOrDefault() >= depthValues.FirstOrDefault()))
                    || ((!DataSource.IsDowncomer) && (depthValues.LastOrDefault() < depthValues.FirstOrDefault())) ? depthValues.FirstOrDefault() : depthValues.LastOrDefault()));

                ChartViewModel.AddSeries(
                    CoreStrings.StartingPoint,
                    axisTemp,
                    axisWaterD,
                    SeriesStyleType.Line,
                    SeriesSortOrder.None,
                    AxisPosition.Left,
                    AxisPosition.Left);
            }

            // The secondary axis is inverted, and series are coloured by their data, each time the
            // chart is rebuilt.
            ChartViewModel.SecondaryAxis.IsInverted = true;
            ChartViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            OnPropertyChanged("ChartViewModel");
            OnPropertyChanged("TotalLength");
        }
        #endregion
        
        #region Delete Selected Items

        /// <summary>
        /// Enabled only when the command parameter is an IList containing at least one survey grid
        /// row.
        /// </summary>
        private bool CanDeleteSelectedItemsGeothermalSurvey(object parameter)
        {
            var selectedItems = parameter as IList;
            return selectedItems != null && selectedItems.OfType<ViewModelGridItem<GeothermalSurvey>>().Any();
        }

        /// <summary>
        /// Deletes all selected surveys in one transaction and skips rows whose data is not a
        /// FlowlineGeothermalSurvey. Grid rows are not removed here;
        /// SeawaterGeothermalTable_CollectionChanged removes a row when its survey leaves the
        /// flowline's survey collection.
        /// </summary>
        private void DeleteSelectedItemsGeothermalSurvey(object parameter)
        {
            var selectedItems = parameter as IList;
            var list = selectedItems.OfType<ViewModelGridItem<GeothermalSurvey>>().ToList();

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var item in list)
                {
                    var geothermalSurvey = item.Data as FlowlineGeothermalSurvey;
                    if (geothermalSurvey != null)
                    {
                        transaction.Lock(DataSource, geothermalSurvey);
                        seawaterGeothermalSurveyAcessor.Delete(geothermalSurvey);
                    }
                }
                transaction.Commit();
            }
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// An empty Name always reports MustBeSpecified, whatever validation stored; other
        /// properties return the stored validation message.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == "Name" && string.IsNullOrEmpty(DataSource.Name))
            {
                return CoreStrings.MustBeSpecified;
            }
            return this.ValidationPropertyError(propertyName);
        }

        #endregion

        #region ValidationPropertyErrors
        /// <summary>
        /// Returns an empty string when no message is stored for the property.
        /// </summary>
        public string ValidationPropertyError(string propertyName)
        {
            return _propertyErrors.ContainsKey(propertyName) ? _propertyErrors[propertyName] : string.Empty;
        }

        /// <summary>
        /// Rebuilds the error map on each validation run. Only issues owned by this flowline or its
        /// section are kept, and a later issue for the same property overwrites an earlier one.
        /// GeothermalSurveyValidationNeeded is set to true when any issue matched and is not reset
        /// to false here. When Issues is null the map is left empty and TriggerValidationErrors is
        /// not posted.
        /// </summary>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Validation Errors requested at the point of refresh
            _propertyErrors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            bool updatePressureProductionTable = false;
            foreach (ValidationIssue issue in e.Issues)
            {
                var owner = issue.PropertyOwner as ModelItem;
                if (owner == null)
                {
                    continue;
                }

                if ((DataSource.Id == owner.Id) || (DataSource.Section.Id == owner.Id))
                {
                    updatePressureProductionTable = true;
                    string property = issue.Property;
                    _propertyErrors[property] = issue.Message;
                }
            }

            if (updatePressureProductionTable)
            {
                GeothermalSurveyValidationNeeded = true;
            }
            BeginInvoke(new Action(TriggerValidationErrors), System.Windows.Threading.DispatcherPriority.Background);
        }
        #endregion

        #region Properties

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.Riser.ToImageSource(); }
        }

        /// <summary>
        /// Created on first access, registered as content, and bound to the current dispatcher. New
        /// rows are set up through InitializeSeawaterGeothermalTableEntry.
        /// </summary>
        public GridItemCollection<ViewModelGridItem<GeothermalSurvey>> SeawaterGeothermalTable
        {
            get
            {
                if (seawaterGeothermalTable == null)
                {
                    seawaterGeothermalTable = RegisterContent(new GridItemCollection<ViewModelGridItem<GeothermalSurvey>>(
                        CurrentDispatcher,
                        InitializeSeawaterGeothermalTableEntry));
                }
                return seawaterGeothermalTable;
            }
        }

        public System.Windows.Input.ICommand DeleteSelectedItemsGeothermalSurveyCommand { get; private set; }

        private bool _geothermalSurveyValidationNeeded = false;
        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool GeothermalSurveyValidationNeeded
        {
            get { return _geothermalSurveyValidationNeeded; }
            set { _geothermalSurveyValidationNeeded = value; OnPropertyChanged(() => GeothermalSurveyValidationNeeded); }
        }
        #endregion

        #region Finalizer

        /// <summary>
        /// Unhooks DataSource_Changed and disposes the survey grid before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (DataSource != null)
                {
                    DataSource.Changed -= DataSource_Changed;
                }
                ClearSeawaterGeothermalTable(true);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null until SeawaterGeothermalTable is first read.
        /// </summary>
        private GridItemCollection<ViewModelGridItem<GeothermalSurvey>> seawaterGeothermalTable = null;

        #endregion

        #region IValidationIssueNavigator Members

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            return false;
        }

        #endregion
    }
}
