/*
 * Builds and keeps up to date a gas lift diagnostic chart for one task execution. Pressures and
 * temperatures are plotted against true vertical depth on an inverted depth axis, with valve
 * opening and closing pressure markers, a status line per valve and an optional dip line.
 * Subclasses supply the numbers through GetValues and the valve getters, and they decide when the
 * current profile is valid. Setters that change what is drawn call BeginRefreshChart, which merges
 * requests into one RefreshChart queued at background priority. That pass creates the chart
 * definition on first use, removes every series tagged GLDTag and redraws them from
 * CurrentProfile. Parameters the user picks later reach OnParameterAdded, which is ignored while a
 * refresh builds the chart.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.UI.Tree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    /// <summary>
    /// Abstract view model over a TaskExecution; derived classes fill in the abstract data sources,
    /// and this class does all chart construction and redrawing.
    /// </summary>
    public abstract class GasliftPlotViewModel : DomainObjectViewModel<TaskExecution>, IGasliftResultsProvider
    {
        /// <summary>
        /// Tag placed on every series drawn during a refresh; RefreshChart clears only series
        /// carrying it, so curves the user added through parameter selection stay on the chart.
        /// </summary>
        protected const string GLDTag = "GasliftDiagnosticsSeries";

        /// <summary>
        /// Parameter on the primary axis; its values also set the pressure span of the valve status
        /// lines and the dip line.
        /// </summary>
        protected const string TubingPressureVariableKey = "OV_Pressure";

        protected const string KickoffPressureVariableKey ="Kickoff pressure";

        protected const string LiquidLevelPressureVariableKey ="Liquid level pressure";

        internal const string CasingPressureVariableKey = "OV_Casing_Gas_Pressure";

        protected const string TubingTemperatureVariableKey = "OV_Temperature";

        protected const string CasingTemperatureVariableKey = "CasingTemperature";

        protected const string AmbientTemperatureVariableKey = "OV_Ambient_Temperature_at_Node";

        protected const string ElevationVariableKey = "OV_Elevation";

        /// <summary>
        /// Parameter put on the secondary axis, which is inverted so that greater depth plots
        /// lower.
        /// </summary>
        protected const string TVDVariableKey = "OV_True_Vertical_Depth";

        protected const string TotalInjectionGasRateKey = "OV_Total_Injection_Gas";

        protected const string LiquidFlowRateAtOutletKey = "OV_Stock_tank_Liquid_Flowrate_at_Outlet";

        protected const string CasingHeadPressureKey = "OV_Casing_Head_Pressure";

        protected double totalGasInjection;

        protected bool canShowTuningFactor;

        protected double liquidFlowRateOutlet;

        protected double casingHeadPressure;

        protected double tuningFactor;

        protected readonly ProfileTypes profileType;

        /// <summary>
        /// True while RefreshChart runs inside SuspendAddSeries; OnParameterAdded and
        /// AddCurveSeries then return early, so selections ticked during the build add no extra
        /// series.
        /// </summary>
        protected bool chartInitializing;

        /// <summary>
        /// Count of refresh requests not yet handled; 0 means idle, and only the step from 0 to 1
        /// queues a RefreshChart.
        /// </summary>
        protected int chartRefreshCount;

        protected readonly string taskName;

        public abstract double[] GetValues(Parameter p, ResultProfile profile);

        public abstract IEnumerable<double> GetValveOpeningPressures();

        public abstract IEnumerable<string> GetValveTypes();

        public abstract IEnumerable<double> GetValveClosingPressures();

        public abstract IEnumerable<double> GetValveDepths();

        public abstract IEnumerable<string> GetValveOpenCloseStatus();

        protected abstract bool IsCurrentProfileValid { get; }

        protected abstract bool CanRefreshChart { get; }

        protected abstract IEnumerable<Parameter> BaseParameters { get; }

        protected abstract ResultProfile CurrentProfile { get; }

        /// <summary>
        /// Parameters merged into BaseParameters when the chart is created; a new array is built on
        /// each read. The two valve pressure parameters are hidden from the user's selection
        /// because AddValveParametersAsSeries draws them as marker series.
        /// </summary>
        protected virtual IEnumerable<Parameter> requiredParameters
        {
            get
            {
                return new Parameter[]
                {
                    new Parameter("ValveClosingPressure", "Pressure", "ValveClosingPressure", false)
                    {
                        HideFromSelection = true
                    },
                    new Parameter("ValveOpeningPressure", "Pressure", "ValveOpeningPressure", false)
                    {
                        HideFromSelection = true
                    },
                    new Parameter(CasingPressureVariableKey, "Pressure", CasingPressureVariableKey, false),
                    new Parameter(TubingPressureVariableKey, "Pressure", TubingPressureVariableKey, false),
                    new Parameter(KickoffPressureVariableKey, "Pressure", KickoffPressureVariableKey, false),
                    new Parameter(TubingTemperatureVariableKey, "Temperature", TubingTemperatureVariableKey, false),
                    new Parameter(AmbientTemperatureVariableKey, "Temperature", AmbientTemperatureVariableKey, false),
                };
            }
        }

        public GasliftPlotViewModel(TaskExecution item, string taskName, ProfileTypes profileType) : base(item)
        {
            this.taskName = taskName;
            this.profileType = profileType;
        }

        /// <summary>
        /// When true, every non-dummy valve status line is drawn black under a single legend entry
        /// instead of being coloured by its status.
        /// </summary>
        protected bool NoValveColorCoding { get; set; }

        public bool SubHeaderHidden { get; protected set; }

        public bool ShowTuningFactor { get; set; }

        public double TotalGasInjection
        {
            get => totalGasInjection;
            set
            {
                totalGasInjection = value;
                OnPropertyChanged(() => TotalGasInjection);
            }
        }

        public double DeepestInjectionPoint { get; set; }

        public double LiquidFlowRateOutlet
        {
            get => liquidFlowRateOutlet;
            set
            {
                liquidFlowRateOutlet = value;
                OnPropertyChanged(() => LiquidFlowRateOutlet);
            }
        }

        public double CasingHeadPressure
        {
            get => casingHeadPressure;
            set
            {
                casingHeadPressure = value;
                OnPropertyChanged(() => CasingHeadPressure);
            }
        }

        public double TuningFactor
        {
            get => tuningFactor;
            set
            {
                tuningFactor = value;
                OnPropertyChanged(() => TuningFactor);
            }
        }

        public ProfileTypes ProfileType => profileType;

        public ChartAreaDefinition ChartDefinition { get; protected set; }

        /// <summary>
        /// Returns null while no chart has been created yet.
        /// </summary>
        public Model.Infrastructure.TemporaryFile ExportChart(double width, double height)
        {
            return ChartDefinition?.ExportChartToFile(width, height);
        }

        public virtual bool CanShowValveSurfacePressures => false;

        private bool _canShowStatusColumn;

        public bool CanShowStatusColumn
        {
            get => _canShowStatusColumn;
            set
            {
                _canShowStatusColumn = value;
                OnPropertyChanged(() => CanShowStatusColumn);
            }
        }

        /// <summary>
        /// ReservoirPressure starts as NaN, so this stays false until a number is assigned.
        /// </summary>
        public bool ShowReservoirPressure => DataHelper.IsNotNaN(ReservoirPressure);
        
        private bool canDrawDipLine = true;

        private bool canDrawValveStatusLines = true;
        
        protected double reservoirPressure = Double.NaN;

        public double ReservoirPressure
        {
            get => reservoirPressure;
            set
            {
                reservoirPressure = value;
                OnPropertyChanged(() => ReservoirPressure);
            }
        }

        public bool CanDrawDipLine
        {
            get => canDrawDipLine;
            set
            {
                canDrawDipLine = value;
                OnPropertyChanged(() => CanDrawDipLine);
                // Queues a redraw so the dip line appears or disappears; several changes in a row
                // leave only one refresh pending.
                BeginRefreshChart();
            }
        }

        public bool CanDrawValveStatusLines
        {
            get => canDrawValveStatusLines;
            set
            {
                canDrawValveStatusLines = value;
                OnPropertyChanged(() => CanDrawValveStatusLines);
                // Queues a redraw for the status lines under the same coalescing as
                // CanDrawDipLine.
                BeginRefreshChart();
            }
        }
        
        /// <summary>
        /// Draws the fixed curves for the profile: tubing and casing pressure on the primary axis
        /// and tubing and ambient temperature on the top axis, each against the depths of the
        /// secondary axis. It then adds the valve series and sets titles. It stops early when
        /// either main axis has no parameter or the depth values are null.
        /// </summary>
        protected virtual void AddSpecialSeries(ResultProfile profile)
        {
            var numericParameterData = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);

            if (ChartDefinition.SecondaryAxis.PrimaryParameter == Parameter.NONE ||
                ChartDefinition.PrimaryAxis.PrimaryParameter == Parameter.NONE)
                return;

            var values = GetValues(ChartDefinition.SecondaryAxis.PrimaryParameter, profile);

            if (values == null)
                return;

            numericParameterData.AddRange(values);

            // Curve
            var curveSeries = new List<Tuple<string, AxisDefinition, Color>>
            {
                new Tuple<string, AxisDefinition, Color>(TubingPressureVariableKey, ChartDefinition.PrimaryAxis, Colors.Blue),
                new Tuple<string, AxisDefinition, Color>(CasingPressureVariableKey, ChartDefinition.PrimaryAxis, Color.FromRgb(87, 154, 255)),
                new Tuple<string, AxisDefinition, Color>(TubingTemperatureVariableKey, TopAxis, Color.FromRgb(248, 106, 6)),
                new Tuple<string, AxisDefinition, Color>(AmbientTemperatureVariableKey, TopAxis, Colors.Orange),
            };

            // Casing pressure and ambient temperature are also added to the primary axis's
            // selection list and marked selected; a null result from Add means nothing is
            // registered or selected.
            if (ChartDefinition.PrimaryAxis.SecondaryParameters != null)
            {
                var parameterCasingPressure = ChartDefinition.FindParameter(CasingPressureVariableKey);
                var casingSelection = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(parameterCasingPressure);
                if (casingSelection != null)
                {
                    RegisterContent(casingSelection);
                    casingSelection.IsSelected = true;
                }

                var ambiantTemperaturetParameter = ChartDefinition.FindParameter(AmbientTemperatureVariableKey);
                var ambiantTemperaturetParameterSelection = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(ambiantTemperaturetParameter);
                if (ambiantTemperaturetParameterSelection != null)
                {
                    RegisterContent(ambiantTemperaturetParameterSelection);
                    ambiantTemperaturetParameterSelection.IsSelected = true;
                }
            }

            // The valve series are added through this handler, while the pressure and temperature
            // curves go straight onto ChartDefinition inside the same using block.
            using (var addSeries = ChartDefinition.AddSeriesHandler)
            {
                // The temperature entries carry TopAxis, which stays null when NeedTopAxis was
                // false at creation; the filter drops them in that case.
                foreach (var item in from item in curveSeries where item.Item2 != null select item)
                {
                    var parameter = ChartDefinition.FindParameter(item.Item1);

                    // An existing series with this parameter's name ends the whole method, not
                    // just this curve, so the valve series and titles are not added on that pass.
                    if (ChartDefinition.Series.Any(seriesDefinition => seriesDefinition.Title == parameter.Name))
                        return;

                    var values1 = new NumericParameterData(parameter);
                    var series = GetValues(parameter, profile);

                    // A curve without values is skipped and the remaining curves are still drawn.
                    if (series == null)
                        continue;

                    values1.AddRange(series);

                    // The first data argument holds the curve values for its own axis; the second
                    // holds the depths shared by every curve.
                    var definition =
                        ChartDefinition.AddSeries(parameter.Name, values1, numericParameterData, SeriesStyleType.Line,
                            SeriesSortOrder.None, item.Item2, ChartDefinition.SecondaryAxis, false, true, true);
                    definition.Title = parameter.Name;
                    definition.LineColor = item.Item3;
                    definition.Tag = GLDTag;
                }

                AddValveParametersAsSeries(profile, addSeries);
            }

            SetChartAndSeriesTitle(profile);
        }

        /// <summary>
        /// Adds valve opening and closing pressures as triangle markers at each valve depth, then
        /// the hidden temperature series and the status lines. Both selection entries are ticked
        /// first. DrawValveStatusLines indexes depths and valve types by the position of each
        /// status, so the subclass must return those lists in the same valve order, with at least
        /// as many types and depths as statuses.
        /// </summary>
        protected void AddValveParametersAsSeries(ResultProfile profile, IAddSeries addSeries)
        {
            var openingParameter = ChartDefinition.FindParameter("ValveOpeningPressure");

            var closingParameter = ChartDefinition.FindParameter("ValveClosingPressure");

            if (ChartDefinition.PrimaryAxis.SecondaryParameters != null)
            {
                var closingSelection = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(closingParameter);
                if (closingSelection != null)
                {
                    RegisterContent(closingSelection);
                    closingSelection.IsSelected = true;
                }

                var openingSelection = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(openingParameter);
                if (openingSelection != null)
                {
                    RegisterContent(openingSelection);
                    openingSelection.IsSelected = true;
                }
            }

            // If either valve series already exists, nothing further is drawn, including the
            // status lines.
            if (ChartDefinition.Series.Any(seriesDefinition => seriesDefinition.Title == closingParameter.Name))
                return;

            if (ChartDefinition.Series.Any(seriesDefinition => seriesDefinition.Title == openingParameter.Name))
                return;

            var valveOpeningPressures = GetValveOpeningPressures().ToList();

            var valveClosingPressures = GetValveClosingPressures().ToList();

            var valveDepths = GetValveDepths().ToList();

            var openCloseStatus = GetValveOpenCloseStatus().ToList();

            var valveOpeningData = new NumericParameterData(openingParameter);
            valveOpeningData.AddRange(valveOpeningPressures);

            var valveClosingData = new NumericParameterData(closingParameter);
            valveClosingData.AddRange(valveClosingPressures);

            var valveDepthData = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);
            valveDepthData.AddRange(valveDepths);

            // Opening pressures are green and closing pressures red; both use valveDepthData for
            // their vertical values.
            var valveOpeningDefinition = addSeries.AddSeries(openingParameter.Name, valveOpeningData, valveDepthData,
                SeriesStyleType.LineMarker, SeriesSortOrder.None, ChartDefinition.PrimaryAxis,
                ChartDefinition.SecondaryAxis, true);

            valveOpeningDefinition.PointStyle = SeriesPointStyle.Triangle;

            valveOpeningDefinition.Title = CoreStrings.ValveOpeningPressure_Label;
            valveOpeningDefinition.TitleIsFixed = true;
            valveOpeningDefinition.LineColor = Colors.Green;
            valveOpeningDefinition.PointSize = 5;

            valveOpeningDefinition.Tag = GLDTag;

            var valveClosingDefinition = addSeries.AddSeries(closingParameter.Name, valveClosingData, valveDepthData,
                SeriesStyleType.LineMarker, SeriesSortOrder.None, ChartDefinition.PrimaryAxis,
                ChartDefinition.SecondaryAxis, true);

            valveClosingDefinition.Title = CoreStrings.ValveClosingPressure_Label;
            valveClosingDefinition.TitleIsFixed = true;

            valveClosingDefinition.PointStyle = SeriesPointStyle.Triangle;
            valveClosingDefinition.LineColor = Colors.Red;
            valveClosingDefinition.PointSize = 5;
            valveClosingDefinition.Tag = GLDTag;

            AddDummyTemperature(addSeries);

            DrawValveStatusLines(profile, addSeries, openCloseStatus, valveDepths, closingParameter);
        }

        /// <summary>
        /// Adds an invisible two-point series on the top temperature axis that spans from the
        /// shallowest to the deepest valve, using two fixed temperature values. It is hidden from
        /// legend and spreadsheet, transparent, and tagged, so the next refresh removes it. Nothing
        /// is added when there are no valves.
        /// </summary>
        private void AddDummyTemperature(IAddSeries addSeries)
        {
            var dummyTemperature = ChartDefinition.FindParameter(TubingTemperatureVariableKey);

            // This object holds the two temperature values; tempData below holds the depths.
            var tvdData = new NumericParameterData(dummyTemperature);
            tvdData.AddRange(new double[] { 33.5, 477.594});

            var tempData = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);

            var valveDepths = GetValveDepths().ToList();
            
            if(valveDepths.Count == 0)
                return;
            
            // Only the extremes are used: valve depths 1200, 3400 and 2500 give the points 1200
            // and 3400.
            tempData.AddRange(new double[]{valveDepths.Min(), valveDepths.Max()});
            
            var valveOpeningDefinition = addSeries.AddSeries("", tvdData, tempData, SeriesStyleType.LineMarker,SeriesSortOrder.None, TopAxis, ChartDefinition.SecondaryAxis, true);

            valveOpeningDefinition.Title = "Dummy";
            valveOpeningDefinition.TitleIsFixed = true;
            valveOpeningDefinition.HideInLegend = true;
            valveOpeningDefinition.IsVisible = false;
            valveOpeningDefinition.HideInSpreadSheet = true;
            valveOpeningDefinition.PointStyle = SeriesPointStyle.Triangle;
            valveOpeningDefinition.LineColor = Colors.Transparent;
            valveOpeningDefinition.PointSize = 5;

            valveOpeningDefinition.Tag = GLDTag;

        }



        /// <summary>
        /// Gives every series the trimmed profile name as its column decoration and builds the
        /// chart title. For example, taskName "Diag", DataSource.TaskName "Well A" and profile "P1"
        /// give "Diag : Well A(P1)". Axis font colours come from the first series on each axis, so
        /// this must run after the series are added.
        /// </summary>
        protected void SetChartAndSeriesTitle(ResultProfile profile)
        {
            foreach(var series in ChartDefinition.Series)
            {
                series.DecoratedColumnTitle = profile.Name.Trim();
            }

            var title = ChartLabel();

            if(!String.IsNullOrEmpty(profile.Name))
                title += $"({profile.Name})";
            
            ChartDefinition.Title = title;

            if(TopAxis != null)
                SetAxisFontColor(TopAxis);

            SetAxisFontColor(ChartDefinition.PrimaryAxis);
            ChartDefinition.SecondaryAxis.IsInverted = true;
        }

        /// <summary>
        /// Only the request that lifts the counter from 0 to 1 queues a RefreshChart; later
        /// requests only raise the count, and the pending pass checks it when it finishes.
        /// </summary>
        protected void BeginRefreshChart()
        {
            if (System.Threading.Interlocked.Increment(ref chartRefreshCount) == 1)
            {
                BeginInvoke(new Action(RefreshChart), DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Without a data source, only the task name is used; otherwise, the two names are joined
        /// with " : ".
        /// </summary>
        protected virtual string ChartLabel()
        {
            return DataSource == null ? taskName : String.Join(" : ", new[] { this.taskName, this.DataSource.TaskName });
        }

        /// <summary>
        /// Runs with chartInitializing set. On the first pass that CanRefreshChart allows, it
        /// creates the chart with BaseParameters plus any missing required parameters, tubing
        /// pressure against depth and an optional temperature top axis. Every pass then clears the
        /// tagged series and redraws them if the profile is valid.
        /// </summary>
        protected void RefreshChart()
        {
            using (SuspendAddSeries())
            {
                if (ChartDefinition == null)
                {
                    string chartLabel = ChartLabel();
                    
                    if (CanRefreshChart == true)
                    {
                        var parameters = BaseParameters.ToList();

                        // Required parameters are appended only when the list does not already
                        // Contain them, so a base parameter equal to one of them is not listed
                        // twice.
                        foreach (var requiredParameter in requiredParameters)
                        {
                            if (!parameters.Contains(requiredParameter))
                                parameters.Add(requiredParameter);
                        }

                        // OnParameterAdded is handed to the chart here as the callback for
                        // parameters the user adds later.
                        ChartDefinition = RegisterContent(new ChartAreaDefinition(chartLabel, parameters,
                            OnParameterAdded, true)
                        { AddRemoveSeriesNotAllowed = true });
                        ChartDefinition.SecondaryAxis.IsInverted = true;

                        ChartDefinition.PrimaryAxis.PrimaryParameter = ChartDefinition.FindParameter(TubingPressureVariableKey);
                        ChartDefinition.SecondaryAxis.PrimaryParameter =
                            ChartDefinition.FindParameter(TVDVariableKey);

                        if (NeedTopAxis)
                        {
                            TopAxis = ChartDefinition.AddAxis("Temperature", ChartDefinition.FindParameter(TubingTemperatureVariableKey), AxisPosition.Top, false);
                            RegisterContent(TopAxis);
                        }
                    }

                    OnPropertyChanged("ChartDefinition");
                }
                
                // Resets the counter to 1 before drawing; requests made before this point are
                // covered by the drawing below, and any made during it push the count above 1.
                System.Threading.Interlocked.Exchange(ref chartRefreshCount, 1);

                if (ChartDefinition == null)
                {
                    // CompareExchange returns the previous count. If it is still 1, it is set to 0
                    // and the pass ends; otherwise one more pass is queued and the counter stays
                    // above 0, so new requests queue nothing extra. Example: two toggles during
                    // drawing take the count from 1 to 3, and the queued pass resets it to 1.
                    if (System.Threading.Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
                        BeginInvoke(new Action(RefreshChart), DispatcherPriority.Background);
                    return;
                }
                
                // Only tagged series are removed, so series added through AddSelectedParameter
                // remain.
                ChartDefinition.ClearSeries(SpecialSeries);
                
                if (!IsCurrentProfileValid)
                {
                    if (System.Threading.Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
                        BeginInvoke(new Action(RefreshChart), DispatcherPriority.Background);
                    return;
                }
                AddSpecialSeries(CurrentProfile);

                if (System.Threading.Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
                {
                    BeginInvoke(new Action(RefreshChart), DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Taken as a list snapshot of the tagged series at the moment it is read.
        /// </summary>
        List<SeriesDefinition> SpecialSeries => ChartDefinition.Series.Where(s => s.Tag != null && (string)s.Tag == GLDTag).ToList();


        /// <summary>
        /// Raises chartInitializing and returns a DisposableToken built around the action that
        /// lowers it again; RefreshChart disposes it at the end of its using block.
        /// </summary>
        IDisposable SuspendAddSeries()
        {
            Action action = delegate
            {
                chartInitializing = false;
            };

            chartInitializing = true;

            return new DisposableToken(action);
        }

        /// <summary>
        /// Called by the chart when a parameter is added; it draws that parameter against the
        /// current profile and refreshes titles, unless a build is in progress or the profile is
        /// invalid.
        /// </summary>
        void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
            if (chartInitializing)
                return;

            if (!IsCurrentProfileValid)
                return;

            AddCurveSeries(chart, parameter, CurrentProfile);

            SetChartAndSeriesTitle(CurrentProfile);
        }

        /// <summary>
        /// Draws one horizontal line per valve at the valve's depth, spanning the minimum to
        /// maximum tubing pressure of the profile. Lines are coloured and labelled by status, and
        /// only the first line of each category is given a legend title. Nothing is drawn when the
        /// option is off or tubing pressure is missing or empty.
        /// </summary>
        private void DrawValveStatusLines(ResultProfile profile, IAddSeries addSeries, List<string> openCloseStatus, List<double> depths, Parameter closingParameter)
        {
            if (!CanDrawValveStatusLines)
                return;

            var valveTypes = GetValveTypes().ToList();

            var isValveClosing = false;

            var isValveOpening = false;

            var isValvePartial = false;

            var isValveUnknown = false;

            var isValveSubmerge = false;

            var tubingPressure = ChartDefinition.FindParameter(TubingPressureVariableKey);

            var tubing = GetValues(tubingPressure, profile);

            if (tubing == null || tubing.Length == 0)
                return;

            // Example: tubing pressures from 150 to 900 and a valve at 2500 give the points (150,
            // 2500) and (900, 2500).
            var minPressure = tubing.Min();

            var maxPressure = tubing.Max();

            for (var i = 0; i < openCloseStatus.Count; i++)
            {
                // The valve type is compared without regard to case, so "dummy" and "Dummy" both
                // match.
                var isDummyValve = (string.Compare(valveTypes[i], "DUMMY",
                                        StringComparison.OrdinalIgnoreCase) ==
                                    0);

                var valveDepthData = new List<double> { depths[i], depths[i] };
                var valveDepthPressures = new List<double> { minPressure, maxPressure };

                // The pressure pair is stored under the closing pressure parameter, although the
                // values come from tubing pressure.
                var valveClosingData = new NumericParameterData(closingParameter);
                valveClosingData.AddRange(valveDepthPressures);

                var valveDepthData1 = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);
                valveDepthData1.AddRange(valveDepthData);

                var valveStatus = isDummyValve ? CoreStrings.ValveDummy_Label : openCloseStatus[i];

                var lineSeries = addSeries.AddStraightLine(valveStatus, valveClosingData, valveDepthData1,
                    SeriesSortOrder.None, ChartDefinition.PrimaryAxis, ChartDefinition.SecondaryAxis, true);
                
                lineSeries.Tag = GLDTag;
                lineSeries.StyleType = SeriesStyleType.Marker;
                lineSeries.TitleIsFixed = true;
                lineSeries.HideInSpreadSheet = true;
                lineSeries.LineThickness = 1;

                // Each flag records whether its category already has a legend entry; the dummy
                // category uses isValveUnknown.
                if (isDummyValve)
                {
                    isValveUnknown = LineInLegend(isValveUnknown, lineSeries, CoreStrings.ValveDummy_Label);
                    lineSeries.LineColor = Colors.Violet;
                }
                else if (NoValveColorCoding)
                {
                    // This branch covers every non-dummy valve, so it can share the isValveClosing
                    // flag with the closed branch without conflict.
                    isValveClosing = LineInLegend(isValveClosing, lineSeries, CoreStrings.Valve_Label);
                    lineSeries.LineColor = Colors.Black;
                }
                else if (openCloseStatus[i] == CoreStrings.ValveClose_Label)
                {
                    isValveClosing = LineInLegend(isValveClosing, lineSeries, CoreStrings.ValveIsClosed_Label);
                    lineSeries.LineColor = Colors.Red;
                }
                else if (openCloseStatus[i] == CoreStrings.ValveSubmerge_Label)
                {
                    isValveSubmerge = LineInLegend(isValveSubmerge, lineSeries, CoreStrings.ValveIsSubmerge_Label);
                    lineSeries.LineColor = Colors.Blue;
                }
                else if(openCloseStatus[i] == CoreStrings.ValveOpen_Label)
                {
                    isValveOpening = LineInLegend(isValveOpening, lineSeries, CoreStrings.ValveIsOpen_Label);
                    lineSeries.LineColor = Colors.Green;
                }
                else
                {
                    // Any status other than the closed, submerged and open labels, including
                    // unexpected text, is drawn as partially open.
                    isValvePartial = LineInLegend(isValvePartial, lineSeries, CoreStrings.ValveIsPartiallyOpen_Label);
                    lineSeries.LineColor = Colors.Black;
                }
            }
        }

        /// <summary>
        /// Sets the title and shows the series in the legend only when lineInLegend is false, and
        /// always returns true. Assigning the result back to the caller's flag therefore gives one
        /// legend entry per category: the first closed valve gets the title, and later closed
        /// valves do not.
        /// </summary>
        protected static Boolean LineInLegend(Boolean lineInLegend, SeriesDefinition s, string title)
        {
            if (!lineInLegend)
            {
                s.Title = title;
                s.HideInLegend = false;
            }

            return true;
        }

        /// <summary>
        /// Colours the axis labels like the first series drawn on that axis: X axes match by XAxis,
        /// all others by YAxis. With no such series, the colour is left unchanged.
        /// </summary>
        private void SetAxisFontColor(AxisDefinition axis)
        {
            var series = ChartDefinition.Series.FirstOrDefault(s => axis.IsXAxis ? s.XAxis == axis : s.YAxis == axis);

            if (series != null)
                axis.Font.FontColor = series.LineColor;
        }

        public Parameter ValveOpeningPressureParameter { get; private set; }

        public Parameter ValveClosingPressureParameter { get; private set; }
        

        /// <summary>
        /// Read only when RefreshChart first creates the chart, so changing it afterwards does not
        /// add or remove the top axis.
        /// </summary>
        protected bool NeedTopAxis { get; set; }

        protected AxisDefinition TopAxis
        {
            get => _topAxis; 
            set => _topAxis = value;
        }

        private AxisDefinition _topAxis;

        /// <summary>
        /// Default implementation: wraps GetValues for the parameter, leaving the data empty when
        /// that returns null.
        /// </summary>
        protected virtual NumericParameterData GetDataForSelectedParameter(ChartAreaDefinition area,
            Parameter parameter, ResultProfile profile)
        {
            var data = new NumericParameterData(parameter);

            var values = GetValues(parameter, profile);

            if (values != null)
                data.AddRange(values);

            return data;
        }

        /// <summary>
        /// The parameter's own values are read from CurrentProfile and the other axis values from
        /// profile; OnParameterAdded passes CurrentProfile, so both come from the same profile.
        /// </summary>
        private void AddCurveSeries(ChartAreaDefinition area, Parameter parameter, ResultProfile profile)
        {
            if (chartInitializing)
                return;

            var data = GetDataForSelectedParameter(area, parameter, CurrentProfile);
            AddSelectedParameter(area, parameter, profile, data);

            SetChartAndSeriesTitle(CurrentProfile);
        }

        /// <summary>
        /// Finds the axis showing the parameter, first by primary parameter and then by secondary
        /// selections, and plots the parameter against the other main axis. Series added here are
        /// not tagged, so refreshes leave them in place.
        /// </summary>
        private void AddSelectedParameter(ChartAreaDefinition area, Parameter parameter, ResultProfile profile, NumericParameterData data)
        {
            var definitions = area.Axes.Where(a => a.PrimaryParameter == parameter).ToList();

            if (definitions.Count == 0)
            {
                definitions.AddRange(
                    area.Axes.Where(
                        axisDefinition =>
                            axisDefinition.SecondaryParameters.Any(itemSelection => itemSelection.Item == parameter)));
            }

            AxisDefinition axisDefinition;

            // No matching axis means nothing is drawn; when several match, the last one is used.
            switch (definitions.Count)
            {
                case 0:
                    return;
                case 1:
                    axisDefinition = definitions.First();
                    break;
                default:
                    axisDefinition = definitions.Last();
                    break;
            }

            if (axisDefinition == null)
                return;

            AxisDefinition yAxis;
            AxisDefinition xAxis;
            NumericParameterData x;
            NumericParameterData y;

            // A horizontal axis is paired with the depth axis, whose values supply the vertical
            // coordinates.
            if (axisDefinition.IsXAxis)
            {
                xAxis = axisDefinition;
                yAxis = area.SecondaryAxis;
                y = data;
                x = new NumericParameterData(yAxis.PrimaryParameter);

                var values = GetValues(yAxis.PrimaryParameter, profile);
                if (values == null)
                    return;

                x.AddRange(values);
            }
            else
            {
                // A vertical axis is paired with the primary axis, whose parameter values (tubing
                // pressure once the chart is built) supply the horizontal coordinates.
                yAxis = axisDefinition;
                xAxis = area.PrimaryAxis;
                x = data;
                y = new NumericParameterData(xAxis.PrimaryParameter);

                var values = GetValues(xAxis.PrimaryParameter, profile);
                if (values == null)
                    return;

                y.AddRange(values);
            }

            ChartDefinition.AddSeries(parameter.Name, y, x, SeriesStyleType.Line, SeriesSortOrder.None, xAxis, yAxis, false, true, true);
        }

        /// <summary>
        /// Draws a black horizontal line titled "Dip" at DeepestInjectionPoint across the tubing
        /// pressure range, shown in the legend and tagged for removal on the next refresh. Nothing
        /// is drawn when CanDrawDipLine is off or tubing pressure is missing or empty.
        /// </summary>
        protected void AddDipLine(ResultProfile profile, IAddSeries addSeries)
        {
            if (!CanDrawDipLine)
                return;

            var tubingPressure = ChartDefinition.FindParameter(TubingPressureVariableKey);

            var tubing = GetValues(tubingPressure, profile);

            if (tubing == null || tubing.Length == 0)
                return;

            var minPressure = tubing.Min();

            var maxPressure = tubing.Max();

            var dipDepthData = new List<double> { DeepestInjectionPoint, DeepestInjectionPoint };
            var dipPressures = new List<double> { minPressure, maxPressure };

            var dipPressure = new NumericParameterData(tubingPressure);
            dipPressure.AddRange(dipPressures);

            var dipDepth = new NumericParameterData(ChartDefinition.SecondaryAxis.PrimaryParameter);
            dipDepth.AddRange(dipDepthData);

            var lineSeries = addSeries.AddStraightLine("Dip", dipPressure, dipDepth, SeriesSortOrder.None,
                ChartDefinition.PrimaryAxis, ChartDefinition.SecondaryAxis, true);

            lineSeries.Tag = GLDTag;
            lineSeries.TitleIsFixed = true;
            lineSeries.LineColor = Colors.Black;
            lineSeries.HideInLegend = false;
            lineSeries.Title = "Dip";
        }
    }
}
