/*
 * Presents a flowline domain object for editing. It switches between pipeline and subsea modes,
 * exposes the vertical-distance, GIS and burial-depth settings, keeps a grid of geothermal survey
 * rows in step with the flowline's GeoSurveys collection, and draws a profile-plus-temperature
 * chart. Setters write through SetValue to the domain object. DataSource_Changed and Model_Changed
 * turn domain notifications back into property-change events, table rebuilds and chart redraws,
 * all bracketed by Freeze/UnFreeze. Each grid row carries its own change subscription, which is
 * unregistered whenever that row is cleared or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Flowline
{
    using InputMethod = Velroren.Production.Engineering.Common.Primitives.InputMethod;
    public class FlowlineViewModel : FlowlineRiserViewModel
    {
        /// <summary>
        /// Obtained from the domain object host in the constructor and used to create and delete
        /// the geothermal survey objects behind grid rows.
        /// </summary>
        private readonly FlowlineGeothermalSurveyAccessor _geothermalSurveyAccessor;
        /// <summary>
        /// Starts null and is filled only by InitializeGISTable, which stores the directional
        /// profile after converting each point's coordinates.
        /// </summary>
        private ObservableCollection<SurveyPoint> _geographicSurveyCollection;
        /// <summary>
        /// Created lazily by the GeothermalTable getter; ClearGeothermalTable reads the field
        /// directly so that clearing never creates it.
        /// </summary>
        private GridItemCollection<ViewModelGridItem<GeothermalSurvey>> _geothermalTable;
        private int _selectedTabIndex = 0;

        /// <summary>
        /// Builds two fixed two-item choice lists shared by every instance; they are created once,
        /// before any instance exists.
        /// </summary>
        static FlowlineViewModel()
        {
            //Create the static collection of flowline types....
            FlowlineTypes = new ObservableCollection<FlowlineType>
                                {
                                    FlowlineType.Pipeline,
                                    FlowlineType.SubseaFlowline
                                };

            //Create the static collection of vertical distance types...
            VerticalDistanceTypes = new ObservableCollection<VerticalDistanceType>
                                        {
                                            VerticalDistanceType.Elevation,
                                            VerticalDistanceType.Depth
                                        };
        }

        /// <summary>
        /// The tab index is assigned after the other constructor has finished, without raising a
        /// change notification.
        /// </summary>
        public FlowlineViewModel(Model.StandardDomain.Flowline flowline, int tabIndex) : this(flowline)
        {
            this._selectedTabIndex = tabIndex;
        }

        /// <summary>
        /// A null flowline and a flowline flagged ShowAsRiser both pass null to the base
        /// constructor, which is why the DataSource check below is needed before subscribing.
        /// </summary>
        public FlowlineViewModel(Model.StandardDomain.Flowline flowline) : base(flowline != null && flowline.ShowAsRiser ? null : flowline)
        {
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            this._geothermalSurveyAccessor = FlowlineGeothermalSurveyAccessor.GetFacadeAccessor(host);
            // Commands
            this.DeleteSelectedItemsGeothermalSurveyCommand = new RelayCommand(this.DeleteSelectedItemsGeothermalSurvey, CanDeleteSelectedItemsGeothermalSurvey);

            if (DataSource != null)
            {
                // Watches the flowline's GeoSurveys so that removals there, including those made
                // by the delete command, drop the matching grid rows.
                RegisterSubscription(new CollectionChangedSubscription(DataSource.GeoSurveys, this.GeothermalTable_CollectionChanged));
            }
        }
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            // Raises the change even when the same index is assigned again.
            set { _selectedTabIndex = value; OnPropertyChanged(() => SelectedTabIndex); }
        }

        public static ObservableCollection<FlowlineType> FlowlineTypes { get; private set; }
        public static ObservableCollection<VerticalDistanceType> VerticalDistanceTypes { get; private set; }

        public override ImageSource Image => ImageKey.Flowline.ToImageSource(Common.ImageSizes.Size16);

        /// <summary>
        /// Derived from IsSubseaFlowline, so a missing data source reads as Pipeline.
        /// </summary>
        public FlowlineType FlowlineType
        {
            get
            {
                return this.DataSource != null && this.DataSource.IsSubseaFlowline
                           ? FlowlineType.SubseaFlowline
                           : FlowlineType.Pipeline;
            }
            set
            {
                // Does nothing without a data source or when the requested type is already in
                // effect, so repeated assignments do not reset the chart.
                if (this.DataSource != null && value != this.FlowlineType)
                {
                    if (value == FlowlineType.Pipeline)
                    {
                        // Choosing Pipeline sets the ambient fluid to ground properties and forces
                        // elevation; choosing subsea sets sea water and pulls the global air or
                        // water data.
                        this.SetValue("AmbientFluidType", AmbientFluidType.GroundProperties);
                        this.VerticalDistanceType = VerticalDistanceType.Elevation;
                    }
                    else
                    {
                        this.SetValue("AmbientFluidType", AmbientFluidType.SeaWater);
                        this.DataSource.UpdateFromGlobalAirOrWaterData();
                    }

                    OnPropertyChanged("ISSubseaFlowline");
                    OnPropertyChanged("FlowlineType");
                    // reset and update Chart when FlowlineType changes.
                    ResetChart();
                    UpdateChart();
                }
            }
        }


        public VerticalDistanceType VerticalDistanceType
        {
            get
            {
                // Depth is reported only when the data source has UseDepth set; a missing data
                // source reads as Elevation.
                return this.DataSource != null && this.DataSource.UseDepth
                           ? VerticalDistanceType.Depth
                           : VerticalDistanceType.Elevation;
            }
            set
            {
                if (this.DataSource != null && value != this.VerticalDistanceType)
                {
                    // Stores the choice as the boolean UseDepth, which is true only for Depth.
                    this.SetValue("UseDepth", (value == VerticalDistanceType.Depth));
                    this.OnPropertyChanged("VerticalDistanceType");
                }
            }
        }

        public ObservableCollection<SurveyPoint> GeographicSurveyCollection
        {
            get
            {
                return this._geographicSurveyCollection;
            }

            set
            {
                // Compares by Equals, so assigning the current instance raises no notification.
                if (!value.Equals(this._geographicSurveyCollection))
                {
                    this._geographicSurveyCollection = value;
                    OnPropertyChanged("GeographicSurveyCollection");
                }
            }
        }

        /// <summary>
        /// Built on first read with the current dispatcher, and with InitializeGeothermalTableEntry
        /// passed as the row initializer that creates and binds a new survey object for a row.
        /// </summary>
        public GridItemCollection<ViewModelGridItem<GeothermalSurvey>> GeothermalTable => this._geothermalTable ?? (this._geothermalTable = new GridItemCollection<ViewModelGridItem<GeothermalSurvey>>(
                                                                    ViewModel.CurrentDispatcher,
                                                                    this.InitializeGeothermalTableEntry));

        public bool UseGIS
        {
            get
            {
                return this.DataSource != null && this.DataSource.UseGISData;
            }
            set
            {
                // Writing UseGISData is followed by InitializeSurveys, which rebuilds the GIS and
                // geothermal tables for detailed models.
                if (this.DataSource != null && value != this.UseGIS)
                {
                    this.SetValue("UseGISData", value);
                    this.InitializeSurveys();
                }
            }
        }

        #region Geothermal Table

        /// <summary>
        /// The getter always reports HorizontalDistance. The setter ignores the value it is given
        /// and forces GeothermalSurveyIndex to horizontalDistance. If the index already holds that
        /// value it returns before the table rebuild and the notification.
        /// </summary>
        public HorizontalOrMeasuredDistanceType SelectedGeothermalSurveyParameter
        {
            get
            {
                return HorizontalOrMeasuredDistanceType.HorizontalDistance;
            }
            set
            {
                if (this.DataSource != null)
                {
                    if ((DistanceType)this.GetValue("GeothermalSurveyIndex") == DistanceType.horizontalDistance)
                    {
                        return;
                    }
                    this.SetValue("GeothermalSurveyIndex", DistanceType.horizontalDistance);

                    InitializeGeothermalTable();
                    OnPropertyChanged("SelectedGeothermalSurveyParameter");
                }
            }
        }


        public ICommand DeleteSelectedItemsGeothermalSurveyCommand { get; private set; }

        #endregion

        #region IsCalculateUValueForSubseaFlowline

        public bool IsCalculateUValueForSubseaFlowline
        {
            get
            {
                // Raised again by DataSource_Changed whenever AmbientFluidType changes.
                return this.FlowlineType == FlowlineType.SubseaFlowline && this.SelectedUType == InputMethod.Calculated;
            }
        }

        #endregion

        #region UpdateOverallHeatTransferCoefficientCommand

        public double PipeBurialDepth
        {
            get
            {
                // Returns NaN when no heat transfer view model exists, and PipeBurialState treats
                // NaN as elevated.
                return this.PipeHeatTransferViewModel?.PipeBurialDepth ?? double.NaN;
            }
            set
            {
                // Near-equal values are skipped by AlmostEqual. A real change is notified for the
                // heat transfer view and the coatings table as well, since both depend on the
                // depth.
                if (this.PipeHeatTransferViewModel != null
                    && !DataHelper.AlmostEqual(value, this.PipeBurialDepth))
                {
                    this.PipeHeatTransferViewModel.PipeBurialDepth = value;
                    OnPropertyChanged("PipeBurialDepth");
                    OnPropertyChanged("PipeHeatTransferViewModel");
                    OnPropertyChanged("CoatingsTable");
                }
            }
        }

        /// <summary>
        /// Compares the depth with half the overall outside diameter, each rounded to four
        /// decimals. For a diameter of 0.5 the half is 0.25: a depth of 0.3 or 0.25 gives Fully,
        /// 0.1 gives PartialBelow, 0 gives Half, -0.1 gives PartialAbove, and -0.25 or -0.3 gives
        /// Elevated. A NaN diameter or depth also falls through to Elevated.
        /// </summary>
        public string PipeBurialState
        {
            get
            {
                if (!double.IsNaN(this.OverallOutsideDiameter) && !double.IsNaN(this.PipeBurialDepth))
                {
                    var halfOutsideDiameter = 0.5 * this.OverallOutsideDiameter;
                    if (Math.Round(this.PipeBurialDepth, 4) >= Math.Round(halfOutsideDiameter, 4))
                    {
                        return CoreStrings.PipeBurialState_Fully;
                    }

                    if (Math.Round(this.PipeBurialDepth, 4) < halfOutsideDiameter
                        && Math.Round(this.PipeBurialDepth, 4) > 0)
                    {
                        return CoreStrings.PipeBurialState_PartialBelow;
                    }

                    if (DataHelper.AlmostEqual(this.PipeBurialDepth, 0))
                    {
                        return CoreStrings.PipeBurialState_Half;
                    }

                    if (Math.Round(this.PipeBurialDepth, 4) < 0
                        && Math.Round(this.PipeBurialDepth, 4) > -halfOutsideDiameter)
                    {
                        return CoreStrings.PipeBurialState_PartialAbove;
                    }
                }

                return CoreStrings.PipeBurialState_Elevated;
            }
        }

        #endregion

        #region GIS

        private void InitializeGISTable()
        {
            // UseGIS is true only when a data source exists, so ShowAsRiser is read only when
            // there is a data source; riser-style flowlines get no GIS table.
            if (!this.UseGIS || this.DataSource.ShowAsRiser)
            {
                return;
            }

            // Replaces the whole collection with the directional profile before converting its
            // points.
            this.GeographicSurveyCollection = this.DataSource.GetDirectionalProfile();

            //Convert the lat/lon into p8 internal units
            var conv = ServiceDirectory.GetService<ICoordinateConversionService>();
            foreach (var item in this.GeographicSurveyCollection)
            {
                // Each point's longitude and latitude are overwritten in place with the converted
                // values returned through the out parameters.
                conv.ConvertFromProjectedToSIUnit(item.Longitude, item.Latitude, out var p8Longitude, out var p8Latitude);
                item.Longitude = p8Longitude;
                item.Latitude = p8Latitude;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the grid from scratch: the existing rows and their subscriptions are cleared
        /// first, then one row is added per geothermal survey, each with a registered view model
        /// and its own change subscription. It requires a data source.
        /// </summary>
        private void InitializeGeothermalTable()
        {
            this.ClearGeothermalTable();

            // Copied to an array so that the loop walks a fixed snapshot.
            var geoSurveys = DataSource.GetGeoSurveys(false).ToArray();
            // The foreach casts each element, so every item returned must be a
            // FlowlineGeothermalSurvey or the cast throws.
            foreach (FlowlineGeothermalSurvey geoSurvey in geoSurveys)
            {
                this.GeothermalTable.Add(new ViewModelGridItem<GeothermalSurvey>(RegisterContent(new GeothermalSurveyViewModel(geoSurvey))));
                RegisterSubscription(new DomainObjectChangedSubscription(geoSurvey, this.GeothermalTableEntry_Changed));
            }

            OnPropertyChanged("GeothermalTable");

        }

        /// <summary>
        /// Unregisters every row's subscriptions. It then disposes the collection when the view
        /// model is being torn down and only empties it otherwise; it does nothing if the table was
        /// never created.
        /// </summary>
        private void ClearGeothermalTable(bool isDisposing = false)
        {
            var geothermalSurveys = this._geothermalTable;
            if (geothermalSurveys != null)
            {
                foreach (var item in geothermalSurveys)
                {
                    if (item != null && item.Data != null)
                    {
                        UnregisterSubscriptions(item.Data);
                    }
                }

                if (isDisposing)
                {
                    geothermalSurveys.Dispose();
                }
                else
                {
                    geothermalSurveys.Clear();
                }
            }
        }

        private bool CanDeleteSelectedItemsGeothermalSurvey(object parameter)
        {
            var selectedItems = parameter as IList;
            return selectedItems != null && selectedItems.OfType<ViewModelGridItem<GeothermalSurvey>>().Any();
        }

        private void DeleteSelectedItemsGeothermalSurvey(object parameter)
        {
            // The selection is copied to a list before any deletion, so changes to the grid during
            // the loop do not affect the iteration.
            var selectedItems = ((IList)parameter).OfType<ViewModelGridItem<GeothermalSurvey>>().ToList();
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var item in selectedItems)
                {
                    // Only rows backed by a FlowlineGeothermalSurvey are deleted. Each one is
                    // locked together with the flowline inside the single transaction, which
                    // commits once after the loop.
                    if (item.Data is FlowlineGeothermalSurvey geoSurvey)
                    {
                        transaction.Lock(this.DataSource, geoSurvey);
                        this._geothermalSurveyAccessor.Delete(geoSurvey);
                    }

                }

                // Rows are not removed from the grid here; GeothermalTable_CollectionChanged drops
                // them when GeoSurveys reports the removal.
                transaction.Commit();
            }
        }

        #region Event handlers

        /// <summary>
        /// Runs for a new grid row. In one transaction it creates a survey under the parent model's
        /// data source, locks the flowline and its GeoSurveys, links the survey to this flowline,
        /// attaches a view model to the row and subscribes to the row's changes.
        /// </summary>
        private void InitializeGeothermalTableEntry(ViewModelGridItem<GeothermalSurvey> item)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                // Create geothermal survey.
                var geoSurvey = this._geothermalSurveyAccessor.Create(((Equipment)this.DataSource).ParentModel.DataSource);
                transaction.Lock(this.DataSource, this.DataSource.GeoSurveys);

                // Set flowline property of the geothermal survey.
                geoSurvey.Flowline = this.DataSource;

                // Create geothermal survey view model.
                item.ViewModel = new GeothermalSurveyViewModel(geoSurvey);

                // Register with subscription manager.
                RegisterSubscription(new DomainObjectChangedSubscription(item.Data, this.GeothermalTableEntry_Changed));

                transaction.Commit();
            }
        }

        private void GeothermalTableEntry_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Ignored while frozen or when DesignMode is None. Freezing for the duration stops the
            // notifications raised below from re-entering this handler.
            if (IsFrozen() || this.DesignMode == DesignMode.None)
            {
                return;
            }

            Freeze();

            var isDataTable = false;
            foreach (var propName in e.PropertyNames)
            {
                switch (propName)
                {
                    // The continue statements advance the foreach loop. Changes to
                    // HorizontalDistance and Temperature mark the chart for a redraw, while
                    // MeasuredDistance only raises its notification.
                    case "HorizontalDistance":
                        OnPropertyChanged("HorizontalDistance");
                        isDataTable = true;
                        continue;
                    case "MeasuredDistance":
                        OnPropertyChanged("MeasuredDistance");
                        continue;

                    case "Temperature":
                        OnPropertyChanged("Temperature");
                        isDataTable = true;
                        continue;
                    default:
                        break;
                }
            }

            if (isDataTable)
            {
                UpdateChart();
            }

            UnFreeze();
        }

        /// <summary>
        /// Reacts only to Remove actions. Each removed survey is matched to its row by DurableId,
        /// and the row's subscriptions are dropped before the row itself. The chart is redrawn once
        /// after the loop, even if no row matched.
        /// </summary>
        private void GeothermalTable_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (GeothermalSurvey geoSurvey in e.OldItems.OfType<GeothermalSurvey>())
                {
                    var item = this.GeothermalTable.FirstOrDefault(x => x.Data.DurableId == geoSurvey.DurableId);
                    if (item != null)
                    {
                        UnregisterSubscriptions(item.Data);
                        this.GeothermalTable.Remove(item);
                    }
                }

                UpdateChart();
            }
        }

        #endregion

        protected override void UpdateChart()
        {
            // Calls from other threads are re-run synchronously on the view model's dispatcher and
            // then return, so the chart is built only on that thread.
            if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
            {
                ViewModel.CurrentDispatcher.Invoke((Action)this.UpdateChart);
                return;
            }

            if (DataHelper.IsNotNaN(this.DataSource.DepthAtStart))
            {
                // A start depth above 1e6 or below -1e5 aborts the redraw before ResetChart,
                // leaving the previous series in place.
                if (this.DataSource.DepthAtStart > 1e+6 || this.DataSource.DepthAtStart < -1e+5)
                {
                    return;
                }
            }

            ResetChart();

            NumericParameterData temperature;
            NumericParameterData calculatedAngle;

            var deviationSurvey = DataSource.GetDeviationSurvey(true, true);

            if (this.FlowlineType == FlowlineType.SubseaFlowline)
            {
                // Labels the depth axis Depth when environmental data is overridden and DepthMSL
                // otherwise.
                var title = this.OverrideEnvironmentalData ? CoreStrings.Depth : CoreStrings.DepthMSL;

                //Add Flowline Elevation Series
                var distance = new NumericParameterData(CoreStrings.HorizontalDistance, "Distance");
                var depth = new NumericParameterData(title, "Elevation");
                temperature = new NumericParameterData(CoreStrings.AmbientTemperature, "Temperature");
                // In both branches, calculatedAngle receives the geothermal survey horizontal
                // distances further down, not angles.
                calculatedAngle = new NumericParameterData(title, "Elevation");

                var flowPath = new List<string>();
                var firstElevationValue = DataSource.FirstElevationValue();

                foreach (var s in deviationSurvey)
                {
                    distance.Add(s.HorizontalDistance);
                    // Each elevation is turned into a depth relative to the flowline's first
                    // elevation value.
                    depth.Add(this.DataSource.GetDepth(s.Elevation, firstElevationValue));

                    // The point label is the arc tangent in radians of elevation over horizontal
                    // distance. For example, an elevation of -10 at a distance of 100 gives
                    // atan(-0.1), about -0.0997. A zero distance yields ±π/2, or NaN when the
                    // elevation is also zero.
                    var subPhi = Math.Atan(s.Elevation / s.HorizontalDistance);
                    flowPath.Add($"{subPhi}");
                }

                SeriesDefinition subseaDeviationSeries = ChartViewModel.AddSeries(distance.Parameter.Name, distance, depth, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                // One label is added per survey point, in the same order as the points, so the
                // labels line up with the series.
                subseaDeviationSeries.PointLabels = flowPath;
            }
            else
            {
                //Add Flowline Elevation Series
                var distance = new NumericParameterData(CoreStrings.HorizontalDistance, "Distance");
                var elevation = new NumericParameterData(CoreStrings.Elevation, "Elevation");
                temperature = new NumericParameterData(CoreStrings.AmbientTemperature, "Temperature");
                calculatedAngle = new NumericParameterData(CoreStrings.HorizontalDistance, "Distance");

                // For flipped GIS pipelines the profile comes from GeographicSurveyCollection,
                // which is filled only by InitializeGISTable; until it has run, the deviation survey is used.
                if (this.UseGIS && this.DataSource.IsFlipped && this.GeographicSurveyCollection != null)
                {
                    foreach (var s in this.GeographicSurveyCollection)
                    {
                        distance.Add(s.HorizontalDistance);
                        elevation.Add(s.Elevation);
                    }
                }
                else
                {
                    foreach (var s in deviationSurvey)
                    {
                        distance.Add(s.HorizontalDistance);
                        elevation.Add(s.Elevation);
                    }
                }

                ChartViewModel.AddSeries(elevation.Parameter.Name, distance, elevation, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
            }

            // Survey points for the temperature series, read after the profile series has been
            // added.
            var geothermalSurveys = DataSource.GetGeoSurveys(true);

            // Overridden data and subsea flowlines plot each survey's own temperature. A pipeline
            // without an override plots the model's air temperature at every survey distance, and
            // no points at all when that temperature is NaN.
            if (this.OverrideEnvironmentalData || this.FlowlineType != FlowlineType.Pipeline)
            {
                foreach (var geothermalSurvey in geothermalSurveys)
                {
                    calculatedAngle.Add(geothermalSurvey.HorizontalDistance);
                    temperature.Add(geothermalSurvey.Temperature);
                }
            }
            else
            {
                var ambientAirTemperature = DataSource.Network.Model.AirTemperature;

                if (!double.IsNaN(ambientAirTemperature))
                {
                    foreach (var geothermalSurvey in geothermalSurveys)
                    {
                        calculatedAngle.Add(geothermalSurvey.HorizontalDistance);
                        temperature.Add(ambientAirTemperature);
                    }
                }
            }

            if (this.FlowlineType == FlowlineType.SubseaFlowline)
            {
                // The data arguments are passed in the opposite order from the pipeline branch,
                // and the secondary axis is inverted to match the subsea depth plot.
                ChartViewModel.AddSeries(temperature.Parameter.Name, temperature, calculatedAngle, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                ChartViewModel.SecondaryAxis.IsInverted = true;
                ChartViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            }
            else
            {
                ChartViewModel.AddSeries(temperature.Parameter.Name, calculatedAngle, temperature, SeriesStyleType.Line, SeriesSortOrder.None, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
                ChartViewModel.SecondaryAxis.IsInverted = false;
                ChartViewModel.SeriesColorBy = SeriesColorBy.SeriesData;
            }
            
            // Notifies the view so it rebinds the rebuilt chart.
            OnPropertyChanged("ChartViewModel");
        }

        protected override void InitializeSurveys()
        {
            // The GIS and geothermal tables are built only for detailed models; base
            // initialization always runs afterwards.
            if (DataSource.DetailedModel)
            {
                InitializeGISTable();
                InitializeGeothermalTable();
            }
            base.InitializeSurveys();
        }

        /// <summary>
        /// Handles changes to the network model. It is skipped while frozen, and does nothing when
        /// environmental data is overridden, because then the flowline's own values apply.
        /// </summary>
        protected override void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (IsFrozen())
            {
                return;
            }

            Freeze();
            if (!this.OverrideEnvironmentalData)
            {
                foreach (var propName in e.PropertyNames)
                {
                    switch (propName)
                    {
                        case "WindSpeed":
                            // With DesignMode None, a wind speed change only raises WindSpeed; in
                            // any other mode it rebuilds the geothermal table instead.
                            if (this.DesignMode == DesignMode.None)
                            {
                                OnPropertyChanged("WindSpeed");
                                continue;
                            }
                            InitializeGeothermalTable();
                            break;
                        case "SoilConductivity":
                            // Only a pipeline shows ground conductivity, so subsea flowlines
                            // ignore soil changes.
                            if (this.FlowlineType == FlowlineType.Pipeline)
                            {
                                OnPropertyChanged("GroundConductivity");
                            }
                            break;
                        case "AirTemperature":
                            // Air temperature feeds the pipeline chart's constant temperature
                            // line, so both the table and the chart are rebuilt.
                            if (this.FlowlineType == FlowlineType.Pipeline)
                            {
                                InitializeGeothermalTable();
                                UpdateChart();
                                OnPropertyChanged("AmbientAirTemperature");
                            }
                            break;
                        case "SeaWaterGradientType":
                            if (this.FlowlineType == FlowlineType.SubseaFlowline)
                            {
                                InitializeGeothermalTable();
                                UpdateChart();
                            }
                            break;
                        case "SeawaterGeothermalTable":
                            // A new seawater table is pulled in through RefreshGlobalData before
                            // the chart is redrawn.
                            if (this.FlowlineType == FlowlineType.SubseaFlowline)
                            {
                                RefreshGlobalData();
                                UpdateChart();
                            }
                            break;
                    }
                }
            }

            UnFreeze();
        }

        #region DataSourceListeners

        protected override void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The base class handles the change first. This handler then runs inside a
            // SuspendDataSourceSubscription scope that ends when the using block closes.
            base.DataSource_Changed(sender, e);

            using (SuspendDataSourceSubscription())
            {
                Freeze();
                var isTable = false;
                foreach (var propName in e.PropertyNames)
                {
                    switch (propName)
                    {
                        case "GeothermalSurveyIndex":
                            OnPropertyChanged("SelectedGeothermalSurveyParameter");
                            break;

                        case "AmbientFluidType":
                            OnPropertyChanged("IsCalculateUValueForSubseaFlowline");
                            // The table is rebuilt once after the loop, however many properties
                            // changed together.
                            isTable = true;
                            break;

                        case "UseDepth":
                            OnPropertyChanged("VerticalDistanceType");
                            break;

                        case "UseGISData":
                            OnPropertyChanged("UseGIS");
                            break;

                        case "IsFlipped":
                            // Flipped GIS pipelines draw their profile from
                            // GeographicSurveyCollection, so the profile is fetched again and then
                            // redrawn.
                            if (this.DataSource.DetailedModel && this.UseGIS)
                            {
                                InitializeGISTable();
                                UpdateChart();
                            }
                            break;
                        default:
                            break;
                    }
                }

                if (isTable)
                {
                    InitializeGeothermalTable();
                }

                UnFreeze();
            }
        }

        #endregion
    }
}
