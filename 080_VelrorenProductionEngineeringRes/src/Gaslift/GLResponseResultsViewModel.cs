/*
 * Presents a gas-lift response task as a set of cases, each one a group of result rows, and plots
 * the selected cases as liquid rate and injection depth against gas injection rate. The
 * constructor loads results synchronously through the provider's static RetrieveResults. When
 * results exist, it fills AllCases and SelectedCases and subscribes to selection changes. Every
 * selection change rebuilds SelectedRows and asks for a chart refresh; refreshes are coalesced
 * through chartRefreshCount and run on the dispatcher at background priority. The chart is created
 * on the first refresh, and each later refresh clears and redraws only the series this class
 * tagged.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Windows.Media;using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;using Velroren.Production.Engineering.UI.Chart;using Velroren.Production.Engineering.UI.Primitives;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.Gaslift;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GLResponseResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        private string _title;
        protected const String GLRTag = "GasliftResponseSeries";
        protected const String CHPVariableKey = "Pressure";
        protected const String QinjVariableKey = "Gas injection rate";
        protected const String DipVariableKey = "Deepest injection point";
        protected const String QliqVariableKey = "Liquid production rate";
        protected const String MinValveDPVariableKey = "Minimum valve injection DP";

        /// <summary>
        /// FindParameter later looks parameters up by these keys, so every key used in RefreshChart
        /// and AddSpecialSeries must appear in this list.
        /// </summary>
        protected virtual IEnumerable<Parameter> requiredParameters
        {
            get { return new Parameter[]
            {
                new Parameter(CHPVariableKey, CHPVariableKey, CHPVariableKey,false),
                new Parameter(QinjVariableKey, "Gas_Flowrate", QinjVariableKey,false),
                new Parameter(QliqVariableKey, "Liquid_Flowrate", QliqVariableKey,false),
                new Parameter(DipVariableKey, "Elevation", DipVariableKey, false),
                new Parameter(MinValveDPVariableKey, CHPVariableKey, MinValveDPVariableKey,false)
            }; }
        }
    
        public GLResponseResultsViewModel(TaskExecution task, GLResponseResultsProvider resultProvider, String taskName, string title)
            : base(task)
        {
            // Results are fetched on the calling thread. A null result leaves AllCases null,
            // SelectedCases empty and no subscription registered.
            var dataResults = GLResponseResultsProvider.RetrieveResults(task);
            ResultsReadyAction(dataResults);
            _title = title;
        }

        /// <summary>
        /// Refresh counter: 0 means idle, 1 means a refresh is scheduled or running, and any higher
        /// value means more requests arrived during that refresh.
        /// </summary>
        private int chartRefreshCount = 0;

        public ObservableCollection<GLResponseResults> AllCases { get; set; }


        public ChartAreaDefinition ChartDefinition { get; protected set; }



        private AxisDefinition SecondYAxis;

        private Dictionary<String, GLResponseResults> _glrResults;
        private void ResultsReadyAction(Dictionary<String, GLResponseResults> glDesignResults)
        {
            if (glDesignResults == null)
            {
                return;
            }

            // Assigning SelectedCases through its setter also schedules the first chart refresh,
            // so the chart first appears with every case selected. The subscription is attached to
            // this collection instance, so adds and removes on it drive SelectedCasesChanged.
            _glrResults = glDesignResults;
            AllCases = new ObservableCollection<GLResponseResults>(_glrResults.Values);
            SelectedCases = new ObservableCollection<GLResponseResults>(_glrResults.Values);
            RegisterSubscription(new CollectionChangedSubscription(SelectedCases, SelectedCasesChanged, false));
            UpdateSelectedRows();
        }

        private List<SeriesDefinition> SpecialSeries
        {
            get
            {
                // Only series tagged with GLRTag count as this view's own, so clearing them leaves
                // any other series on the chart untouched.
                return ChartDefinition.Series.Where(s => s.Tag != null && (string)s.Tag == GLRTag).ToList();
            }
        }

        private bool IsCurrentProfileValid
        {
            get { return this._glrResults != null; }
        }

        public override string Title
        {
            get { return _title; }
        }

        public ObservableCollection<GlrResults> SelectedRows { get; set; }

        private ObservableCollection<GLResponseResults> selectedCases = new ObservableCollection<GLResponseResults>();

        public ObservableCollection<GLResponseResults> SelectedCases
        {
            get { return selectedCases; }
            set
            {
                selectedCases = value;
                BeginRefreshChart();
                OnPropertyChanged(() => SelectedCases);
            }
        }


        protected void BeginRefreshChart()
        {
            // Only the request that moves the counter from 0 to 1 schedules work. Later requests
            // just raise the count, which tells the running refresh to run again.
            if (Interlocked.Increment(ref chartRefreshCount) == 1)
                BeginInvoke(RefreshChart, DispatcherPriority.Background);
        }


        private string ChartLabel()
        {
            return DataSource == null ? "" : DataSource.TaskName;
        }

        /// <summary>
        /// Incrementally refreshes the chart.
        /// </summary>
        private void RefreshChart()
        {
            // The chart is built on the first refresh only. Duplicates in requiredParameters are
            // dropped using Parameter's own equality through Contains.
            if (ChartDefinition == null)
            {
                // Create the chart and put its area and legend to the content list
                string title = ChartLabel();


                List<Parameter> parameterList = new List<Parameter>();
                foreach (var rp in requiredParameters)
                {
                    if (!parameterList.Contains(rp))
                        parameterList.Add(rp);
                }

                ChartDefinition = RegisterContent(new ChartAreaDefinition(title, parameterList, OnParameterAdded, true));
                ChartDefinition.AddRemoveSeriesNotAllowed = true; // Don't allow adding and removing series from this chart if we want to guarantee that no parameter duplicates get in

                //default setting
                ChartDefinition.PrimaryAxis.PrimaryParameter =
                    ChartDefinition.FindParameter(QinjVariableKey);
                // The X axis shows gas injection rate and the secondary axis shows liquid rate. A
                // third axis for injection depth is added at the top position and inverted.
                ChartDefinition.SecondaryAxis.PrimaryParameter = ChartDefinition.FindParameter(QliqVariableKey);

                SecondYAxis = ChartDefinition.AddAxis("Gas injection depth",
                    ChartDefinition.FindParameter(DipVariableKey), AxisPosition.Top, false);
                SecondYAxis.IsInverted = true;
                RegisterContent(SecondYAxis);

                OnPropertyChanged("ChartDefinition");
            }

            // Mark the chart as up to date
            Interlocked.Exchange(ref chartRefreshCount, 1);

            if (ChartDefinition == null)
            {
                return;
            }

            // Remove all co-ordinates from the chart
            ChartDefinition.ClearSeries(SpecialSeries);

            // Without loaded results, the chart stays empty after its tagged series are cleared.
            if (!IsCurrentProfileValid)
            {
                return;
            }

            AddAllCurves();


            // If the counter is still 1, it returns to 0 and the refresh ends. Any other value
            // means BeginRefreshChart ran during this pass, so another pass is queued. That pass
            // resets the counter to 1 at its start, so three requests during one pass cause only
            // one more pass.
            if (Interlocked.CompareExchange(ref chartRefreshCount, 0, 1) != 1)
            {
                // At some point, somebody has attempted to refresh the chart while it was being refreshed.  That means we now need to refresh it again.
                BeginInvoke(RefreshChart, DispatcherPriority.Background);
            }
        }

        private void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
        }


        private void AddAllCurves()
        {
            // With one case, liquid rate and depth get fixed blue and red X markers. With several,
            // each case uses one colour for both curves. Because remainder advances by two per
            // case, cases take palette positions 0, 2, 4 and so on, and the depth marker comes
            // from the following position. Since remainder is incremented before the call,
            // secondaryParameters is true for every case in this path.
            int remainder = 0;
            var primaryColour = Colors.Black;
            var primaryPointSymbol = SeriesPointStyle.Filled_Triangle_Left;
            var secondaryPointSymbol = SeriesPointStyle.Filled_Triangle_Left;
            if (SelectedCases.Count == 1)
            {
                AddSpecialSeries(SelectedCases.First(), false, Colors.Blue, Colors.Red, SeriesPointStyle.X, SeriesPointStyle.X);
            }
            else
            {
                // Add data to chart
                foreach (var temp in SelectedCases)
                {
                    primaryColour = GetNextColor(remainder, primaryColour);
                    primaryPointSymbol = GetNextSymbol(remainder, primaryPointSymbol);
                    secondaryPointSymbol = GetNextSymbol(++remainder, primaryPointSymbol);
                    // Start adding new data
                    AddSpecialSeries(temp, remainder > 0, primaryColour, primaryColour, primaryPointSymbol, secondaryPointSymbol);
                    remainder++;
                }
            }
        }

        private Color GetNextColor(int index, Color previousColor)
        {
            // The index wraps around the palette, and when the pick equals the previous colour it
            // moves one step further. For example, with a palette of 8 entries, index 10 picks
            // entry 2, or entry 3 if entry 2 matches the previous colour.
            Color color = ChartAreaDefinition.ColorPalette[index % ChartAreaDefinition.ColorPalette.Length];
            if (index > 0 && previousColor == color)
                color = ChartAreaDefinition.ColorPalette[(index + 1) % ChartAreaDefinition.ColorPalette.Length];
            return color;
        }

        private SeriesPointStyle GetNextSymbol(int index, SeriesPointStyle previousColor)
        {
            // Marker styles follow the same wrap-and-skip rule as GetNextColor.
            var result= ChartAreaDefinition.LinePointStylePalette[index % ChartAreaDefinition.LinePointStylePalette.Length];
            if (index > 0 && previousColor == result)
                result= ChartAreaDefinition.LinePointStylePalette[(index + 1) % ChartAreaDefinition.LinePointStylePalette.Length];
            return result;
        }

        private void AddSpecialSeries(GLResponseResults tempResult, bool secondaryParameters, Color c1, Color c2, SeriesPointStyle sp1, SeriesPointStyle sp2)
        {
            // Every curve of the case shares these X values, and a case without injection rates
            // draws nothing.
            var pdXVariable = new NumericParameterData(ChartDefinition.PrimaryAxis.PrimaryParameter);
            var xResult = tempResult.QinjResults;
            if(xResult==null)
                return;
            pdXVariable.AddRange(xResult);

            var toPlot = new List<Tuple<String,AxisDefinition,Color,SeriesPointStyle,List<double>>>
            {
                     new Tuple<String,AxisDefinition,Color,SeriesPointStyle,List<double>>(QliqVariableKey, ChartDefinition.SecondaryAxis,c1,sp1,tempResult.QliqResults),
                    new Tuple<String,AxisDefinition,Color, SeriesPointStyle,List<double>>(DipVariableKey,SecondYAxis,c2,sp2,tempResult.DipResults),
                };


            using (var addSeriesHandler = ChartDefinition.AddSeriesHandler)
            {
                // Entries whose axis is null are skipped.
                foreach (var item in toPlot.Where(item => item.Item2 != null))
                {
                    Parameter yParam = ChartDefinition.FindParameter(item.Item1);

                    // In the multi-case path, the Y parameter is also added to the X axis's
                    // secondary parameter selection and marked as selected.
                    if (ChartDefinition.PrimaryAxis.SecondaryParameters != null && secondaryParameters)
                    {
                        SelectionItem<Parameter> si = ChartDefinition.PrimaryAxis.SecondaryParameters.Add(yParam);
                        if (si != null)
                        {
                            RegisterContent(si);
                            si.IsSelected = true;
                        }
                    }

                    // If a series is titled exactly with the bare parameter name, the method ends
                    // here, so the remaining curves of this case are not added either. Series
                    // created below carry the case label in their titles.
                    if (ChartDefinition.Series.Any(seriesDefinition => seriesDefinition.Title == yParam.Name))
                        return;

                    var pdYVariable = new NumericParameterData(yParam);
                    var resultList = item.Item5;
                    if (resultList != null)
                    {
                        pdYVariable.AddRange(resultList);
                        // The title pairs the parameter name with the case label; for a case
                        // labelled L, the liquid curve is titled "Liquid production rate : L".
                        string title = string.Format("{0} : {1}", yParam.Name, tempResult.Label);
                        var seriesDef = addSeriesHandler.AddSeries(title, pdXVariable, pdYVariable, SeriesStyleType.XYPlot, SeriesSortOrder.X, ChartDefinition.PrimaryAxis, item.Item2, false);
                        seriesDef.Title = title;
                        seriesDef.TitleIsFixed = true;
                        seriesDef.LineColor = item.Item3;
                        seriesDef.PointSize = 3;
                        seriesDef.PointStyle = item.Item4;
                        seriesDef.PointsVisible = true;
                        // This tag is what lets the next refresh find and remove the series.
                        seriesDef.Tag = GLRTag;
                    }
                }
            }
        }


        private void SelectedCasesChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // SelectedRows is rebuilt before the property change is raised, so bound views read
            // the new rows.
            UpdateSelectedRows();
            OnPropertyChanged(() => SelectedRows);
            BeginRefreshChart();
        }

        private void UpdateSelectedRows()
        {
            var results = new List<GlrResults>();
            foreach (var s in SelectedCases)
            {
                // Rows are flattened into one list, case by case, in selection order.
                results.AddRange(s.GlrResults);
            }

            SelectedRows = new ObservableCollection<GlrResults>(results);
        }
    }
}
