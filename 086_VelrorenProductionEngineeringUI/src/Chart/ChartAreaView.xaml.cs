/*
 * Shows a ChartAreaDefinition taken from the DataContext on a TeeChart control, and when
 * IsSpreadsheetMode is set it flips to a grid that holds the same series values. Once the view is
 * loaded and has a definition, UpdateAllElements builds the area, axes, series and legend a single
 * time. CopyInitialProperties replays each element's properties through the same handler that
 * serves later edits. After that, the definition's InternalElementPropertyChanged, SeriesChanged
 * and PropertyChanged events drive incremental updates, and _isSpreadsheetUpdateNeeded marks when
 * the grid table must be rebuilt before it is shown. Draw events place custom axes and paint
 * shapes, and mouse handlers cover selection, hover highlighting and the cursor readout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.UI.Utility;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.UI.Tree;
using Steema.TeeChart.WPF;
using Steema.TeeChart.WPF.Drawing;
using Steema.TeeChart.WPF.Styles;
using Steema.TeeChart.WPF.Tools;
using HorizAxis = Steema.TeeChart.WPF.HorizAxis;
using VertAxis = Steema.TeeChart.WPF.VertAxis;

namespace Velroren.Production.Engineering.UI.Chart
{
    [ExcludeFromCodeCoverage]
    public partial class ChartAreaView        
    {
        #region Public Properties
        
        public static readonly DependencyProperty UniformCornerRadiusProperty =
            DependencyProperty.Register("UniformCornerRadius", typeof(int), typeof(ChartAreaView), new UIPropertyMetadata(5));

        public int UniformCornerRadius
        {
            get { return (int)GetValue(UniformCornerRadiusProperty); }
            set { SetValue(UniformCornerRadiusProperty, value); }
        }
        
        /// <summary>
        /// Read by SetSelected. While this is false, a line that loses the selection has its pen
        /// width set back to 2; while it is true, that pen is left as it is.
        /// </summary>
        public static readonly DependencyProperty NoSeriesHighlightOnClickProperty =
            DependencyProperty.Register("NoSeriesHighlightOnClick", typeof(bool), typeof(ChartAreaView), new PropertyMetadata(false));
        
        public bool NoSeriesHighlightOnClick
        {
            get { return (bool)GetValue(NoSeriesHighlightOnClickProperty); }
            set { SetValue(NoSeriesHighlightOnClickProperty, value); }
        }

        /// <summary>
        /// Registered with OnIsSpreadsheetModeChanged, so every change of the value starts Flip,
        /// whether it comes from the toggle command, the ellipse click, the definition or
        /// SeriesChanged. WPF does not call the callback when the same value is set again.
        /// </summary>
        public static readonly DependencyProperty IsSpreadsheetModeProperty =
            DependencyProperty.Register("IsSpreadsheetMode", typeof(bool), typeof(ChartAreaView), new PropertyMetadata(false, OnIsSpreadsheetModeChanged));

        /// <summary>
        /// Elements whose properties CopyInitialProperties has already replayed. It is cleared when
        /// the DataContext changes, and RemoveSeries drops a series from it so that adding the
        /// series again replays its properties anew.
        /// </summary>
        private readonly List<ElementDefinition> _intializationCompleteCache = new List<ElementDefinition>();

        public bool IsSpreadsheetMode
        {
            get { return (bool)GetValue(IsSpreadsheetModeProperty); }
            set { SetValue(IsSpreadsheetModeProperty, value); }
        }

        /// <summary>
        /// When true, AddColumn and UpdateSubHeaders leave the grid columns' sub headers unset.
        /// </summary>
        public static readonly DependencyProperty SubHeaderHiddenProperty =
            DependencyProperty.Register("SubHeaderHidden", typeof(bool), typeof(ChartAreaView), new PropertyMetadata(false));

        public bool SubHeaderHidden
        {
            get { return (bool)GetValue(SubHeaderHiddenProperty); }
            set { SetValue(SubHeaderHiddenProperty, value); }
        }

        /// <summary>
        /// Flip hides it for the length of the storyboard. UpdateAllElements and both Completed
        /// handlers make it visible again, and Window_SizeChanged ignores resizes while it is not
        /// Visible.
        /// </summary>
        public static readonly DependencyProperty MenuVisibilityProperty
            = DependencyProperty.Register("MenuVisibility", typeof(Visibility), typeof(ChartAreaView), new PropertyMetadata(Visibility.Visible));

        public Visibility MenuVisibility
        {
            get { return (Visibility)GetValue(MenuVisibilityProperty); }
            set { SetValue(MenuVisibilityProperty, value); }
        }

        /// <summary>
        /// Table behind the spreadsheet, created once in the constructor under the name "Data" and
        /// refilled by UpdateSeriesParameterData. Grid columns bind to its column names, which are
        /// the keys AddColumn builds.
        /// </summary>
        public static readonly DependencyProperty SeriesParameterDataProperty
            = DependencyProperty.Register("SeriesParameterData", typeof(GridDataTable), 
            typeof(ChartAreaView), new UIPropertyMetadata(null));
        
        public GridDataTable SeriesParameterData
        {
            get { return (GridDataTable)GetValue(SeriesParameterDataProperty); }
            private set { SetValue(SeriesParameterDataProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so it starts at 0.0. OnActualHeightPropertyChanged and
        /// Window_SizeChanged move it through SetCurrentValue to the current height of the chart
        /// area or of the back side.
        /// </summary>
        internal static readonly DependencyProperty HeightLimitProperty
            = DependencyProperty.Register("HeightLimit", typeof(double), typeof(ChartAreaView));
        
        internal double HeightLimit
        {
            get { return (double)GetValue(HeightLimitProperty); }
            set { SetValue(HeightLimitProperty, value); }
        }

        /// <summary>
        /// Chooses the separator in the AreaOnMouseMove readout: a line break when true, two spaces
        /// when false.
        /// </summary>
        public static readonly DependencyProperty WrapCursorDisplayTextProperty =
            DependencyProperty.Register("WrapCursorDisplayText", typeof(bool), typeof(ChartAreaView), new PropertyMetadata(false));

        public bool WrapCursorDisplayText
        {
            get { return (bool)GetValue(WrapCursorDisplayTextProperty); }
            set { SetValue(WrapCursorDisplayTextProperty, value); }
        }        

        #endregion

        #region ctor
        /// <summary>
        /// InitializeComponent must come first, because the named elements area and spreadsheet and
        /// the GridSpy, ChartFlip and ChartReverse resources are only reachable after it.
        /// </summary>
        public ChartAreaView()
        {
            InitializeComponent();
            
            var chartCustomDataGridHelper = (ChartCustomDataGridHelper) FindResource("GridSpy");
            
            if (chartCustomDataGridHelper != null)
            {
                // Gives the GridSpy helper resource the grid it works on.
                chartCustomDataGridHelper.SpreadSheetGrid = spreadsheet;
            }

            LaunchEditorCommand = new RelayCommand(OnLaunchEditor);
            DisplayCursorCommand = new RelayCommand(OnDisplayCursor);
            // Only inverts the property; OnIsSpreadsheetModeChanged then runs Flip.
            ToggleChartOrTableCommand = new RelayCommand(o =>
            {
                IsSpreadsheetMode = !IsSpreadsheetMode;
            });
            SeriesParameterData = new GridDataTable("Data");

            // Brush for the Selector tool that SetArea adds, built on this chart with its gradient
            // shown.
            _brushSelected = new ChartBrush(area.Chart);
            _brushSelected.Gradient.Visible = true;
            _flip = (Storyboard)FindResource("ChartFlip");
            _reverse = (Storyboard)FindResource("ChartReverse");

            // Each Completed handler runs when its animation ends. Both restore MenuVisibility,
            // and the reverse one also rebuilds the legend.
            _reverse.Completed += ReverseCompleted;
            _flip.Completed += FlipCompleted;

            // Loaded and DataContextChanged can arrive in either order. Both call
            // UpdateAllElements, which builds the chart only once a definition is present and the
            // view is loaded.
            DataContextChanged += ChartAreaView_DataContextChanged;
            Loaded += ChartAreaView_Loaded;
            MouseDoubleClick += ChartAreaView_MouseDoubleClick;
            MouseDown += ChartAreaView_MouseDown;
            Unloaded += ChartAreaView_Unloaded;

            area.ClickSeries += Area_ClickSeries;
            area.AfterDraw += Area_AfterDraw;
            area.BeforeDraw += Area_BeforeDraw;
            area.MouseMove += AreaOnMouseMove;
            // Resizing changes the axis and header lengths in pixels, so the left axis title and
            // the chart header are wrapped again.
            area.SizeChanged += (sender, args) => FixAxesTitleLength();
        }

        public ICommand LaunchEditorCommand { get; private set; }
        public ICommand DisplayCursorCommand { get; private set; }
        public ICommand ToggleChartOrTableCommand { get; private set; }

        /// <summary>
        /// Converts a screen point to values through series index 0 and its axes. The chart must
        /// hold at least one series, and the result follows that series' axes rather than any
        /// other's.
        /// </summary>
        public void GetAxisXYValue(double coordinateX, double coordinateY, 
            out double valueX, out double valueY)
        {
            valueX = area.Chart.Series[0].ScreenPointToValuePoint(coordinateX, coordinateY).X;
            valueY = area.Chart.Series[0].ScreenPointToValuePoint(coordinateX, coordinateY).Y;
        }

        #endregion
        
        /// <summary>
        /// Finds the enclosing Window on first use, caches it and subscribes Window_SizeChanged at
        /// that moment. While no Window is found, each access searches again, so reading this
        /// property can have the subscription as a side effect.
        /// </summary>
        private Window ParentWindow
        {
            get
            {
                if (_window == null)
                {
                    _window = this.FindAncestor<Window>();

                    if (_window != null)
                    {
                        _window.SizeChanged += Window_SizeChanged;
                    }
                }

                return _window;
            }
        }

        /// <summary>
        /// Static change callback of IsSpreadsheetMode; it forwards to the instance's Flip.
        /// </summary>
        private static void OnIsSpreadsheetModeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (dependencyObject is ChartAreaView)
            {
                var chartView = (ChartAreaView)dependencyObject;
                chartView.Flip();
            }
        }

        /// <summary>
        /// Chart-to-grid and grid-to-chart storyboards from the resources; their Completed events
        /// feed FlipCompleted and ReverseCompleted.
        /// </summary>
        private Storyboard _flip;
        private Storyboard _reverse;
        /// <summary>
        /// Definition currently shown, set in ChartAreaView_DataContextChanged. Most handlers
        /// return early while it is null.
        /// </summary>
        private ChartAreaDefinition _areaDef;
        /// <summary>
        /// Last TeeChart object passed to SetSelected, compared by reference so that repeated
        /// selections can be skipped.
        /// </summary>
        private object _currentSelection;
        private readonly ChartBrush _brushSelected;
        /// <summary>
        /// Dirty flag for the grid. It is set when series or their IsChecked change, and cleared at
        /// the end of UpdateSeriesParameterData.
        /// </summary>
        private bool _isSpreadsheetUpdateNeeded;
        /// <summary>
        /// Descriptor for ActualHeight changes, attached to area and back on Loaded and detached on
        /// Unloaded.
        /// </summary>
        private readonly DependencyPropertyDescriptor _actualHeightProperty = DependencyPropertyDescriptor.FromProperty(FrameworkElement.ActualHeightProperty, typeof(System.Windows.Controls.Grid));
        /// <summary>
        /// Set while SynchSpreadsheetColumnsUnit assigns symbols, so that
        /// Column_ActiveSymbolChanged does not send those assignments back to the axes.
        /// </summary>
        private bool _synchingothercolumns;
        /// <summary>
        /// True once UpdateAllElements has built the chart for the current definition; each
        /// DataContext change resets it to false.
        /// </summary>
        private bool _isAreaInitialized;
        /// <summary>
        /// Pointer size for circle-style series; other series use 3.
        /// </summary>
        private const int POINTSIZE = 6;
        /// <summary>
        /// Cache behind ParentWindow.
        /// </summary>
        private Window _window;
        private IEnumerable<AxisDefinition> Axes
        {
            get
            {
                return _areaDef.Axes;
            }
        }

        #region Private functions
        /// <summary>
        /// Stacks the custom axes outward beside the right axis. An axis' offset is the width
        /// (ticks plus labels plus title) of its nearest visible predecessor, minus that
        /// predecessor's own RelativePosition, so offsets add up. Example: a visible right axis 40
        /// wide gives custom axis 1 the position -40; if axis 1 is 35 wide, axis 2 gets 35 - (-40)
        /// = 75, stored as -75. The right margin becomes the summed widths of the checked custom
        /// axes. Both draw handlers call this while custom axes exist.
        /// </summary>
        private void SetCustomAxesRelativePostion()
        {
            var axisHeight = 0.0;
            var needChartUpdate = false;

            // SetAxes numbers custom axes consecutively from 1, and the First lookup below relies
            // on that to find order i - 1.
            foreach (var axisDef in _areaDef.Axes.Where(axisDef => axisDef.CustomOrder > 0))
            {
                var axis = area.FindAxis(axisDef);
                // An axis definition that FindAxis cannot resolve is skipped and adds nothing to
                // the margin.
                if (axis == null) continue;
                var axisRelativePosition = 0.0;
                // The walk runs from this axis's order down to 1 and stops at the first visible
                // preceding custom axis, falling back to the right axis at step 1.
                for (var i = axisDef.CustomOrder; i > 0; i--)
                {
                    // At step 1 the predecessor is the right axis. If that axis is hidden, the
                    // offset stays 0 and the custom axis sits at the plot edge.
                    if (i == 1)
                    {
                        if (area.Axes.Right.Visible)
                            axisRelativePosition = area.Axes.Right.Ticks.Length
                                + area.Axes.Right.MaxLabelsWidth()
                                + area.Axes.Right.Title.Height;
                    }
                    else
                    {
                        var axisDefine = _areaDef.Axes.First(ad => ad.CustomOrder == i - 1);
                        var axisBefore = area.FindAxis(axisDefine);
                        // A hidden predecessor adds no width, and the walk moves on to the axis
                        // before it.
                        if (!axisBefore.Visible) continue;
                        axisRelativePosition = axisBefore.Ticks.Length
                                + axisBefore.MaxLabelsWidth()
                                + axisBefore.Title.Height;
                        axisRelativePosition -= axisBefore.RelativePosition;
                        break;
                    }
                }
                
                // A position is computed only when the definition leaves RelativePosition at 0 and
                // the axis already has measured labels and a title. The value is also copied to
                // CustomRelativePosition, which SetAxes reads when it recreates the axis.
                if (axisDef.RelativePosition.Equals(0.0) && axis.MaxLabelsWidth() > 0 && axis.Title.Height > 0)
                {
                    if (!axis.RelativePosition.Equals(-axisRelativePosition))
                    {
                        axis.RelativePosition = -axisRelativePosition;
                        axisDef.CustomRelativePosition = -axisRelativePosition;
                        needChartUpdate = true;
                    }
                }

                // Only checked axes claim space in the right margin.
                if (axisDef.IsChecked)
                {
                    axisHeight += axis.Ticks.Length + axis.MaxLabelsWidth() + axis.Title.Height;
                }
            }

            // The margin is rewritten only when its right width differs from the sum or when an
            // axis moved.
            if (!area.Margin.Right.Equals(axisHeight)) needChartUpdate = true;

            if (needChartUpdate)
            {
                area.Margin = new Thickness(0, 0, 0, 0);
                area.Margin = new Thickness(0, 0, axisHeight, 0);
            }
        }

        /// <summary>
        /// Builds the chart from _areaDef once per definition, and only after the view is loaded.
        /// After that it only makes the menu visible, which is all it does when PrepareForExport's
        /// token calls it. Axes come before series because AddSeries gives each new series its axes
        /// through FindAxis; the legend comes last.
        /// </summary>
        private void UpdateAllElements()
        {
            if (IsLoaded && _areaDef != null && !_isAreaInitialized)
            {
                SetArea();

                SetAxes();

                SetSeries();
                
                SetLegend();

                // A fresh chart makes the grid contents stale too. The grid is rebuilt at once
                // only if it is already on show.
                _isSpreadsheetUpdateNeeded = true;

                _isAreaInitialized = true;
                
                if (IsSpreadsheetMode)
                {
                    UpdateSeriesParameterData();
                }
            }

            MenuVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Applies fixed look settings and the interactive tools. Tools are cleared first so that a
        /// rebuild does not stack a second Selector or ColorBand.
        /// </summary>
        private void SetArea()
        {
            area.Aspect.UseGuidelines = true;
            area.Aspect.View3D = false;
            area.Chart.Zoom.History = true;
            area.Chart.ColorPalette = ChartAreaDefinition.ColorPalette;

            area.Panel.Bevel.Inner = BevelStyles.None;            
            area.Panel.Bevel.Outer = BevelStyles.None;
            area.Panel.Transparency = 100;
            
            area.Chart.Walls.Back.Transparency = 100;
            area.Chart.Walls.Back.Pen.Transparency = 0;

            area.Tools.Clear();

            // Read-only areas get no Selector, so nothing in the chart can be picked. Series are
            // not among the selectable parts; they are selected through Area_ClickSeries instead.
            if (!_areaDef.IsReadOnly)
            {
                var selector = new Selector(area.Chart);

                selector.Brush = _brushSelected;
                selector.Pen.Visible = true;
                selector.AllowDrag = false;
                selector.SelectableParts = new object[]
                                              {
                                                  ChartClickedPartStyle.ChartArea,
                                                  ChartClickedPartStyle.ChartFooter,
                                                  ChartClickedPartStyle.ChartHeader,
                                                  ChartClickedPartStyle.ChartLegend,
                                                  ChartClickedPartStyle.ChartTitle,

                                              };
            }
           
            SetColorBand();

            // Each TeeChart object's Tag points to its definition, and SetSelected reads the Tag
            // back to find the element to select.
            area.Tag = _areaDef;
            CopyInitialProperties(_areaDef);

            area.Header.Tag = _areaDef.Header;
            CopyInitialProperties(_areaDef.Header);

            area.Footer.Tag = _areaDef.Footer;
            CopyInitialProperties(_areaDef.Footer);
        }

        /// <summary>
        /// Adds the highlight band. The band is created before the checks, so a NaN bound or a
        /// start above the end (for example 10 to 5) returns with the band left unconfigured. A
        /// valid band follows the primary axis' alignment, with Bottom as the default.
        /// </summary>
        private void SetColorBand()
        {
            var cb = new ColorBand(area.Chart) { Color = Colors.Yellow, DrawBehind = true, Transparency = 50 };
            cb.Pen.Visible = false;

            if (_areaDef.ColorBandStartValue.IsNaN()) return;
            if (_areaDef.ColorBandEndValue.IsNaN()) return;
            if (_areaDef.ColorBandStartValue > _areaDef.ColorBandEndValue) return;
            
            cb.Start = _areaDef.ColorBandStartValue;
            cb.End = _areaDef.ColorBandEndValue;
            cb.Active = _areaDef.ColorBandVisible;

            switch (_areaDef.PrimaryAxis.Alignment)
            {
                case AxisPosition.Bottom:
                    cb.Axis = area.Axes.Bottom;
                    break;
                case AxisPosition.Left:
                    cb.Axis = area.Axes.Left;
                    break;
                case AxisPosition.Right:
                    cb.Axis = area.Axes.Right;
                    break;
                case AxisPosition.Top:
                    cb.Axis = area.Axes.Top;
                    break;
                default:
                    cb.Axis = area.Axes.Bottom;
                    break;
            }
        }

        /// <summary>
        /// Maps every AxisDefinition onto a TeeChart axis. The four standard alignments reuse the
        /// built-in axes. Any other alignment gets a new custom axis on the other side, numbered in
        /// order. Example: definitions Bottom, Left and two others give two custom axes with
        /// CustomOrder 1 and 2.
        /// </summary>
        private void SetAxes()
        {
            var axes = area.Axes;
            if (axes == null)
            {
                return;
            }

            var areaAxes = _areaDef == null ? null : (IEnumerable<AxisDefinition>)_areaDef.Axes;
            if (areaAxes == null)
            {               
                return;
            }

            // Tags are cleared first, so a built-in axis that no definition uses any more stops
            // resolving to an old definition.
            for (int index = 0; index < axes.Count; index++)
            {
                var axis = axes[index];
                axis.Tag = null;
            }

            // Custom axes are rebuilt from scratch on every call, and their numbering starts again
            // at 1.
            axes.Custom.Clear();
            var customAxisOrder = 0;
            foreach (var axisDef in areaAxes)
            {
                Axis axis = null;
                switch (axisDef.Alignment)
                {
                    case AxisPosition.Bottom:
                        axis = axes.Bottom;
                        break;
                    case AxisPosition.Left:
                        axis = axes.Left;
                        break;
                    case AxisPosition.Right:
                        axis = axes.Right;
                        break;
                    case AxisPosition.Top:
                        axis = axes.Top;
                        break;
                }
                // No built-in axis matched, which is how any alignment other than the four
                // standard ones is treated.
                if (axis == null)
                {
                    axis = new Axis(axes.Chart);
                    axes.Custom.Add(axis);
                    customAxisOrder++;
                    axisDef.CustomOrder = customAxisOrder;
                    // Restores the offset that SetCustomAxesRelativePostion stored in
                    // CustomRelativePosition.
                    axis.RelativePosition = axisDef.CustomRelativePosition;                    
                    axis.OtherSide = true;
                }
                axis.PositionUnits = PositionUnits.Percent;
                axis.Tag = axisDef;
                axis.AxisPen.Width = 0.5;
                axis.MinorTicks.Visible = false;
                axis.Title.Visible = true;
                axis.Title.Text = axisDef.Title;
                axis.MaximumOffset = axisDef.MaximumOffset;
                axis.MinimumOffset = axisDef.MinimumOffset;
                CopyInitialProperties(axisDef);
            }
        }

        /// <summary>
        /// Creates, refreshes or removes the chart series for one definition. An invalid definition
        /// is removed, and a valid one that already has a series is only refilled with values. A
        /// new definition becomes a Line that treats NaN as null and leaves those points unpainted.
        /// It then gets its axes, values, hover handlers, property replay and a PropertyChanged
        /// subscription, all of which RemoveSeries undoes.
        /// </summary>
        private void AddSeries(SeriesDefinition seriesDef)
        {
            if (seriesDef == null)
            {
                return;
            }

            if (seriesDef.IsValid)
            {
                var series = area.FindSeries(seriesDef);
                if (series == null)
                {
                    var newSeries = new Line(area.Chart)
                    {
                        TreatNaNAsNull = true,
                        TreatNulls = TreatNullsStyle.DoNotPaint
                    };

                    var pointer = newSeries.Pointer;
                    pointer.Pen.Visible = true;
                    pointer.HorizSize = 3;
                    pointer.VertSize = 3;
                    
                    // Circle style drops the connecting line and enlarges the pointer from 3 to
                    // POINTSIZE.
                    if (seriesDef.StyleType == SeriesStyleType.Circle)
                    {
                        newSeries.LinePen.Visible = false;
                        
                        pointer.Visible = true;
                        pointer.Pen.Visible = false;
                        pointer.Pen.Width = 1;
                        pointer.HorizSize = POINTSIZE;
                        pointer.VertSize = POINTSIZE;
                    }

                    series = newSeries;
                    series.Title = seriesDef.Title;
                    series.Tag = seriesDef;

                    // SetAxes must have run so that the definitions' axes exist in the chart when
                    // they are looked up here.
                    series.CustomHorizAxis = area.FindAxis(seriesDef.XAxis);
                    series.CustomVertAxis = area.FindAxis(seriesDef.YAxis);

                    UpdateSeries(seriesDef);

                    // Keeps valid series in StyleType order after each addition. Example: if the
                    // ordered array places definition A at index 0 while its series sits at index
                    // 2, MoveTo brings it to 0. Indexes past the series count are skipped.
                    if(_areaDef.OrderSeriesByStyle)
                    {
                        var seriesDefsOrdered = _areaDef.Series.Where(item=> item.IsValid).OrderBy(item=>item.StyleType).ToArray();
                        for (int index = 0; index < seriesDefsOrdered.Length; index++)
                        {
                            var def = seriesDefsOrdered[index];
                            var s = area.FindSeries(def);
                            if (s != null && index < area.Series.Count && area.Series.IndexOf(s) != index)
                            {
                                area.Series.MoveTo(s, index);
                            }
                        }
                    }

                    series.MouseEnter += Series_MouseEnter;
                    series.MouseLeave += Series_MouseLeave;
                    CopyInitialProperties(seriesDef);
                    seriesDef.PropertyChanged += SeriesDef_PropertyChanged;
                }
                else
                {
                    UpdateSeries(seriesDef);
                }
            }
            else
            {
                RemoveSeries(seriesDef);
            }
        }

        /// <summary>
        /// Reverse of AddSeries: drops the PropertyChanged subscription, the chart series if there
        /// is one, and the replay-cache entry.
        /// </summary>
        private void RemoveSeries(SeriesDefinition seriesDef)
        {
            if (seriesDef != null)
            {
                seriesDef.PropertyChanged -= SeriesDef_PropertyChanged;
                var series = area.FindSeries(seriesDef);
                if (series != null)
                {
                    area.Series.Remove(series);
                }
                if (this._intializationCompleteCache.Contains(seriesDef))
                {
                    this._intializationCompleteCache.Remove(seriesDef);
                }
            }         
        }

        /// <summary>
        /// Rebuilds every series. The chart is emptied, and definitions are added in StyleType
        /// order so the chart's series order follows style. Straight lines then get their end
        /// points, and titles are rewrapped. With no definition the chart is left empty.
        /// </summary>
        private void SetSeries()
        {
            area.Series.Clear();
            if (_areaDef == null)
            {
                return;
            }

            var seriesDefs = _areaDef.Series;
            // OrderBy is lazy, so sortedList is evaluated again when InitializeStraightLines
            // enumerates it.
            var sortedList = seriesDefs.OrderBy(item=>item.StyleType);
            foreach (var seriesDef in sortedList)
            {
                AddSeries(seriesDef);
            }

            InitializeStraightLines(sortedList);
            
            FixAxesTitleLength();
        }

        /// <summary>
        /// Turns a series flagged as exactly one of horizontal or vertical line into a line across
        /// the other axis' full range. For a horizontal line, CalcMinMax gives the x axis range and
        /// the series' first Y value gives the level: with x from 0 to 100 and a first Y of 250,
        /// points (0, 250) and (100, 250) are appended. Series flagged as both or as neither are
        /// left as they are.
        /// </summary>
        private void InitializeStraightLines(IEnumerable<SeriesDefinition> sortedList)
        {
            var straightLinesToInitialize = sortedList.Where(s => (s.IsHorizontalLine && !s.IsVerticalLine) || (s.IsVerticalLine && !s.IsHorizontalLine));
            foreach (var currentLineSeriesDef in straightLinesToInitialize)
            {
                var currentLineSeries = area.FindSeries(currentLineSeriesDef);
                if (currentLineSeries != null)
                {
                    var xAxis = area.FindAxis(currentLineSeriesDef.XAxis);
                    if (xAxis != null)
                    {
                        var yAxis = area.FindAxis(currentLineSeriesDef.YAxis);
                        if (yAxis != null)
                        {
                            Array fakeXs, fakeYs;
                            double min = 0;
                            double max = 0;
                            if (currentLineSeriesDef.IsHorizontalLine)
                            {
                                xAxis.CalcMinMax(ref min, ref max);
                                fakeXs = new[] {min, max};
                                fakeYs = new[] {currentLineSeries.YValues.Value.First(), currentLineSeries.YValues.Value.First()};
                            }
                            else
                            {
                                //vertical line
                                yAxis.CalcMinMax(ref min, ref max);
                                fakeYs = new[] {min, max};
                                fakeXs = new[] {currentLineSeries.XValues.Value.First(), currentLineSeries.XValues.Value.First()};
                            }
                            // Add appends the two end points to the values already in the series.
                            currentLineSeries.Add(fakeXs, fakeYs);
                            currentLineSeries.Title = currentLineSeriesDef.Title;                           
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Refills a series from its definition. Values are converted into each axis' primary unit,
        /// except on back-pressure axes, whose raw values are used. A failed conversion returns
        /// with the series already cleared, so the series stays empty. X and Y are paired by index,
        /// a missing Y becomes NaN, and pairs with a NaN are dropped unless KeepUndefined is set.
        /// Example: xs 1, 2, 3 with ys 5, NaN keep only (1, 5).
        /// </summary>
        private void UpdateSeries(SeriesDefinition seriesDef)
        {
            var line = area.FindSeries(seriesDef);
            if (line == null)
            {
                return;
            }

            line.Clear();
            Array xs;
            if (seriesDef.XAxis.IsBackPressure)
            {
                xs = seriesDef.XValues.Values.ToArray();
            }
            else if (!seriesDef.XValues.ConvertTo(seriesDef.XAxis.PrimaryParameterUnit, out xs))
            {
                return;
            }
            Array ys;
            if (seriesDef.YAxis.IsBackPressure)
            {
                ys = seriesDef.YValues.Values.ToArray();
            }
            else if (!seriesDef.YValues.ConvertTo(seriesDef.YAxis.PrimaryParameterUnit, out ys))
            {
                return;
            }

            IList<double> filteredXs = new List<double>();
            IList<double> filteredYs = new List<double>();
            for (int i = 0; i < xs.Length; i++)
            {
                // Elements are cast to double, so the converted arrays must hold doubles.
                var x = (double)xs.GetValue(i);
                var y = ys.Length > i ? (double)ys.GetValue(i) : double.NaN;
                if(seriesDef.KeepUndefined || (x.IsNotNaN() && y.IsNotNaN()))
                {
                    filteredXs.Add(x);
                    filteredYs.Add(y);
                }
            }
            xs = filteredXs.ToArray();
            ys = filteredYs.ToArray();

            line.Add(xs, ys);
            // Sorting follows SortOrder. None only clears the X order flag and keeps the input
            // order.
            switch (seriesDef.SortOrder)
            {
                case SeriesSortOrder.XAscending:
                    line.XValues.Order = ValueListOrder.Ascending;
                    line.XValues.Sort();
                    break;
                case SeriesSortOrder.XDescending:
                    line.XValues.Order = ValueListOrder.Descending;
                    line.XValues.Sort();
                    break;
                case SeriesSortOrder.YAscending:
                    line.YValues.Order = ValueListOrder.Ascending;
                    line.YValues.Sort();
                    break;
                case SeriesSortOrder.YDescending:
                    line.YValues.Order = ValueListOrder.Descending;
                    line.YValues.Sort();
                    break;
                case SeriesSortOrder.None:
                    line.XValues.Order = ValueListOrder.None;
                    break;
            }
            ChartExtension.SetMarkStyle(line, seriesDef.HideInLegend, seriesDef.MarkStyle);
        }

        /// <summary>
        /// Sets a Y axis' label angle to 90 when all non-NaN values of its checked series, in the
        /// axis' primary unit, are one value, and to 0 otherwise. Example: 3, 3, 3 gives 90 and 3,
        /// 4 gives 0. With no values at all, hasSameValue stays true, so the angle is 90. The scan
        /// stops at the first series that makes the values differ, and X axes are left alone.
        /// </summary>
        private void UpdateYAxisLabelStyle(AxisDefinition axisDef)
        {
            if (axisDef.IsXAxis)
            {
                return;
            }

            var hasSameValue = true;
            List<double> filteredValues = new List<double>();
            foreach (var seriesDef in axisDef.AssociatedSeries.Where(series=>series.IsChecked))
            {
                Array values;
                seriesDef.YValues.ConvertTo(axisDef.PrimaryParameterUnit, out values);
                // Values accumulate across series, so equality is checked over all checked series
                // together.
                filteredValues.AddRange(values.OfType<double>().Where(value=>!value.IsNaN()));
                if (filteredValues.Any())
                {
                    hasSameValue = filteredValues.Distinct().Count() == 1;
                    if(!hasSameValue) break;
                }
            }
            var axis = area.FindAxis(axisDef);
            if(axis != null)
                axis.Labels.Angle = hasSameValue ? 90 : 0;
        }

        /// <summary>
        /// Styles the legend as a list of series and adds a LegendScrollBar that is shown only when
        /// needed. It runs at build time and again from ReverseCompleted.
        /// </summary>
        private void SetLegend()
        {
            if (_areaDef == null)
            {
                return;
            }
            var legendScrollBar = new LegendScrollBar(area.Chart);
            legendScrollBar.DrawStyle = ScrollBarDrawStyle.WhenNeeded;

            var legend = area.Legend;
            legend.LegendStyle = LegendStyles.Series;
            legend.Gradient = area.Panel.Gradient;
            legend.DividingLines.Visible = false;
            legend.Pen.Color = BrushKey.BackgroundMedium.ToSolidColor();
            legend.Pen.Style = System.Windows.Media.DashStyles.Solid;
            legend.Pen.Visible = true;
            legend.Pen.Width = 1;
            legend.Shadow.Height = 0;
            legend.Shadow.Width = 0;
            legend.Symbol.DefaultPen = true;
            legend.Symbol.Pen.Visible = true;
            legend.Tag = _areaDef.Legend;
            CopyInitialProperties(_areaDef.Legend);
        }
        
        /// <summary>
        /// Moves the selection in the chart and in the definition, and does nothing when the
        /// current object is passed again. A line that loses the selection gets pen width 2 unless
        /// NoSeriesHighlightOnClick is set. The new element is the clicked object's Tag; a
        /// non-TeeChart object or a missing Tag falls back to area.DataContext. The definition's
        /// selected nodes become that element, or none when it is not an ElementDefinition.
        /// </summary>
        private void SetSelected(object selection)
        {
            if (_currentSelection == selection)
            {
                return;
            }

            if (_currentSelection is Steema.TeeChart.WPF.Styles.Series)
            {
                var oldSeries = _currentSelection as Steema.TeeChart.WPF.Styles.Series;
                var line = oldSeries as Line;
                if (line != null)
                {
                    if (NoSeriesHighlightOnClick == false)
                    {
                        line.LinePen.Width = 2;
                    }
                }
            }

            object newSelection = null;
            if (selection != null && selection is TeeBase)
            {
                var teeObject = (TeeBase) selection;
                newSelection = teeObject.Tag;
            }
            
            // The raw object is stored rather than its Tag, so the next call can compare it and
            // reset its pen.
            _currentSelection = selection;
            
            if (newSelection == null)
            {
                newSelection = area.DataContext;
            }
            
            var elementDef = newSelection as ElementDefinition;

            if (_areaDef != null)
            {
                if (elementDef != null)
                {
                    _areaDef.SetSelectedNodes(new INavigatorNode[]{ elementDef });
                }
                else
                {
                    _areaDef.SetSelectedNodes(new INavigatorNode[]{});
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid table and columns from the series, and only while
        /// _isSpreadsheetUpdateNeeded is set. Old columns lose their symbol handler, then the map,
        /// columns and table are emptied. Each series that is not hidden from the grid and whose Y
        /// axis is checked adds an X column and a Y column, tagged with their axis and unit. The
        /// table gets as many rows as the longest data, and shorter data leaves blank cells.
        /// Example: data of 10 and 7 values give 10 rows, with the second column empty in the last
        /// 3.
        /// </summary>
        private void UpdateSeriesParameterData()
        {
            if (_areaDef == null)
            {
                return;
            }

            if (!_isSpreadsheetUpdateNeeded)
            {
                return;
            }

            var seriesDefs = _areaDef.Series;
            var seriesParameterDataCache = new Dictionary<string, IParameterData>();

            var existingGridDataUnitColumns =
                spreadsheet.Columns.OfType<CustomDataGridUnitColumn>().ToArray();

            if (existingGridDataUnitColumns.Any())
            {
                foreach (var existingGridDataUnitColumn in existingGridDataUnitColumns)
                {
                    existingGridDataUnitColumn.ActiveSymbolChanged -=
                                Column_ActiveSymbolChanged;    
                }                                
            }

            columnsSeriesDefination.Clear();
            spreadsheet.Columns.Clear();

            // BeginLoadData and EndLoadData bracket the whole refill, so the table changes in one
            // batch.
            SeriesParameterData.BeginLoadData();
            SeriesParameterData.Clear();
            SeriesParameterData.Columns.Clear();

            if (seriesDefs != null)
            {
                // The cache is keyed by column key, so data shared under one key is written once.
                foreach (var seriesDef in seriesDefs.Where(s => !s.HideInSpreadSheet && s.YAxis.IsChecked))
                {
                    var columnX = AddColumn(seriesDef, seriesDef.XValues, seriesParameterDataCache);
                    if (columnX != null)
                    {
                        columnX.Tag = seriesDef.XAxis;
                        columnX.ActiveSymbol = seriesDef.XAxis.PrimaryParameterUnit;
                    }
                    var columnY = AddColumn(seriesDef, seriesDef.YValues, seriesParameterDataCache);
                    if (columnY != null)
                    {
                        columnY.Tag = seriesDef.YAxis;
                        columnY.ActiveSymbol = seriesDef.YAxis.PrimaryParameterUnit;
                    }
                }

                var maximumLength = 0;
                foreach (var parameterData in seriesParameterDataCache.Values)
                {
                    if (parameterData.Count > maximumLength)
                    {
                        maximumLength = parameterData.Count;
                    }
                }
                for (var i = 0; i < maximumLength; i++)
                {
                    var row = (GridDataRow)SeriesParameterData.NewRow();
                    SeriesParameterData.Rows.Add(row);
                }
                
                foreach (var key in seriesParameterDataCache.Keys)
                {
                    var parameterData = seriesParameterDataCache[key];
                    for (var i = 0; i < parameterData.Count; i++)
                    {
                        var row = SeriesParameterData.Rows[i];
                        // Only double-valued data is copied into the rows; columns of other types
                        // stay empty.
                        if (parameterData.ValueType == typeof(double))
                        {
                            row.SetValue(key, (double)parameterData[i]);
                        }
                    }
                }
            }

            SeriesParameterData.EndLoadData();
            _isSpreadsheetUpdateNeeded = false;

            FixAxesTitleLength();
        }

        /// <summary>
        /// Map from grid column to series, used by UpdateSubHeaders. It is static, so a single map
        /// serves every ChartAreaView.
        /// </summary>
        private static readonly Dictionary<CustomDataGridUnitColumn, SeriesDefinition> columnsSeriesDefination = new Dictionary<CustomDataGridUnitColumn, SeriesDefinition>();

        /// <summary>
        /// Adds a grid column and a table column for one data set and returns the new column. It
        /// returns null when the data has no parameter or when its key already exists. The key
        /// joins series title and parameter name and turns every non-word character into an
        /// underscore: title "Well A" with parameter "Flow Rate" gives "Well_A_Flow_Rate". The
        /// first data registered under a key stays in the cache.
        /// </summary>
        private CustomDataGridUnitColumn AddColumn(SeriesDefinition seriesDef, IParameterData data, Dictionary<string, IParameterData> cache)
        {
            CustomDataGridUnitColumn column = null;
            if (data.Parameter != Parameter.NONE)
            {
                var key = string.Format("{0}_{1}", seriesDef.Title, data.Parameter.Name);
                key = SafeRegex.Replace(key, "[\\W]", "_", RegexOptions.None);
                                
                if (!cache.ContainsKey(key))
                {
                    cache.Add(key, data);
                }
                // An existing key returns null, so the caller leaves that column's tag and unit
                // untouched.
                if (!SeriesParameterData.Columns.Contains(key))
                {
                    column = new CustomDataGridUnitColumn();
                    column.ActiveSymbolChanged += 
                                Column_ActiveSymbolChanged;

                    column.Header = data.Parameter.Name;
                    if (SubHeaderHidden == false)
                    {
                        UpdateSubHeader(column, seriesDef);                        
                    }
                    column.UnitMeasurement = data.Parameter.UnitMeasurement;
                    // One-way binding to the table column of the same key, so the grid shows table
                    // values without writing back.
                    column.Binding = new Binding(key) { Mode = BindingMode.OneWay };
                    
                    spreadsheet.Columns.Add(column);
                    var dataColumn = new DataColumn(key, data.ValueType);
                    dataColumn.Caption = data.Parameter.Name;
                    SeriesParameterData.Columns.Add(dataColumn);
                    columnsSeriesDefination.Add(column, seriesDef);
                }
            }            
            return column;
        }

        /// <summary>
        /// Hides the menu for the length of the animation. Going to the grid first rebuilds the
        /// table when it is stale and switches the cursor readout off; going back only starts the
        /// reverse storyboard.
        /// </summary>
        private void Flip()
        {
            MenuVisibility = Visibility.Hidden;

            if (IsSpreadsheetMode)
            {
                UpdateSeriesParameterData();
                _flip.Begin();
                if (_areaDef != null && _areaDef.ShowCursorPosition)
                {
                    _areaDef.ShowCursorPosition = false;
                }
            }
            else
            {
                _reverse.Begin();
            }
        }

        /// <summary>
        /// Opens the editor unless the area is missing, invalid, read-only or marked
        /// LaunchEditorNotAllowed. When ShowEditorAsModalDialog is set, a modal dialog opens with
        /// the area selected. Otherwise the context view opens on the parent window, or the main
        /// window if there is none, and selects the active element or the area. Zoom is switched
        /// off afterwards.
        /// </summary>
        private void OnLaunchEditor(object parameter)
        {
            if (_areaDef == null || !_areaDef.IsValid || _areaDef.IsReadOnly)
            {
                return;
            }

            if (_areaDef.LaunchEditorNotAllowed)
            {
                return;
            }

            var viewservice = ServiceDirectory.GetService<IViewService>();

            if (_areaDef.ShowEditorAsModalDialog)
            {
                var chartAreaEditorView = new ChartAreaEditorView { DataContext = new ChartAreaEditorViewModel(_areaDef) };
                _areaDef.SetSelectedNodes(new INavigatorNode[]{_areaDef});
                viewservice.ShowDialog(chartAreaEditorView, "Editor");
            }
            else
            {
                var parentWindow = this.FindAncestor<Window>();

                viewservice.ShowActiveContextView(_areaDef, parentWindow ?? Application.Current.MainWindow);
                _areaDef.SetSelectedNodes(new INavigatorNode[]{_areaDef.ActiveElement ?? _areaDef});
            }

            area.Zoom.Active = false;
        }

        /// <summary>
        /// Pushes a unit symbol picked in a grid column to the axes. The column header and the unit
        /// measurement select the parameter. Every axis that has that parameter selected and lists
        /// the symbol in ParameterUnits takes it as PrimaryParameterUnit, unless it already has it.
        /// </summary>
        private void SyncAxisParameterUnit(string key, string unitmeasurement, string newSymbol)
        {
            if (_areaDef == null)
            {
                return;
            }

            var parameter = _areaDef.Parameters.FirstOrDefault(item => item.Name == key && item.UnitMeasurement == unitmeasurement);

            foreach (var axis in _areaDef.Axes)
            {
                var isParamOfInterest = axis.IsSelectedParameter(parameter);
                if (isParamOfInterest && axis.ParameterUnits != null)
                {                    
                    var item = axis.ParameterUnits.FirstOrDefault(text => text == newSymbol);
                    if (item != null && !item.Equals(axis.PrimaryParameterUnit))
                    {
                        axis.PrimaryParameterUnit = item;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the property names shared by all elements and returns true when it did, so the
        /// type-specific switch is skipped. The area setters receive only the value;
        /// CopyInitialProperties selects the element in the definition before it calls in.
        /// </summary>
        private bool HandleElementDefinition(string propertyName, ElementDefinition elementDef)
        {
            if (elementDef != null)
            {
                switch (propertyName)
                {
                    case "IsChecked":
                        area.SetIsVisible(elementDef.IsChecked);
                        return true;
                    case "IsSelected":
                        area.SetIsSelected(elementDef.IsSelected);
                        return true;
                    case "Title":
                        area.SetTitle(elementDef.Title);
                        return true;
                    case "Font":
                        area.SetFontIsBold(elementDef.Font.IsBold);
                        area.SetFontIsItalic(elementDef.Font.IsItalic);
                        area.SetFontIsUnderlined(elementDef.Font.IsUnderlined);
                        area.SetFontColor(elementDef.Font.FontColor);
                        area.SetFontSize(elementDef.Font.FontSize);
                        area.SetFontFamily(elementDef.Font.FontFamily);
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replays an element's properties once per definition by raising the change handler for
        /// each property of interest: FontViewModel properties, and writable ones the element
        /// reports as active. The reflection result is cached per type on first use, so later
        /// instances of a type reuse the list built from the first one. The definition's selection
        /// is switched to the element during the replay and restored afterwards.
        /// </summary>
        private void CopyInitialProperties(ElementDefinition item)
        {
            if (item == null) return;
            if (_intializationCompleteCache.Contains(item)) return;
            _intializationCompleteCache.Add(item);
            var type = item.GetType();
            var isCached = PropertiesOfInterestByType.ContainsKey(type);
            var properties = isCached
                                 ? PropertiesOfInterestByType[type].ToArray()
                                 : type.GetProperties();
            if (!isCached)
            {
                PropertiesOfInterestByType.Add(type, new List<PropertyInfo>());
            }
            // The earlier selection is saved so the temporary selection of item can be undone
            // after the replay.
            var currentSelection = this._areaDef.SelectedNodes; 
            this._areaDef.SetSelectedNodes(new INavigatorNode[] { item });
            foreach (var property in properties)
            {
                if (property.PropertyType == typeof (FontViewModel) || 
                    (property.CanWrite && item.IsActiveElementProperty(property.Name)))
                {
                    if (!isCached)
                    {
                        PropertiesOfInterestByType[type].Add(property);
                    }
                    ChartAreaDefinition_InternalElementPropertyChanged(item, new PropertyChangedEventArgs(property.Name));                    
                }
            }
            this._areaDef.SetSelectedNodes(currentSelection);
        }
        
        /// <summary>
        /// Static cache of property lists per element type, shared by all views and filled by
        /// CopyInitialProperties.
        /// </summary>
        private static readonly Dictionary<Type, List<PropertyInfo>> PropertiesOfInterestByType =
            new Dictionary<Type, List<PropertyInfo>>();

        /// <summary>
        /// Gives every grid column tagged with this axis the axis' unit measurement and the new
        /// symbol. _synchingothercolumns is raised meanwhile, so the resulting ActiveSymbolChanged
        /// events are not sent back to the axes.
        /// </summary>
        private void SynchSpreadsheetColumnsUnit(AxisDefinition axisDefinition, string newSymbol)
        {
            _synchingothercolumns = true;
            var gridDataUnitColumns = spreadsheet.Columns.OfType<CustomDataGridUnitColumn>();
            foreach (var col in gridDataUnitColumns)
            {
                if (col.Tag == axisDefinition)
                {
                    col.UnitMeasurement = axisDefinition.PrimaryParameter.UnitMeasurement;
                    col.ActiveSymbol = newSymbol;
                }
            }
            _synchingothercolumns = false;
        }

        /// <summary>
        /// Wraps an axis title to the axis length in pixels minus 50, measured with the bottom axis
        /// title font whichever axis is passed. Example: an axis from 60 to 460 leaves 400 - 50 =
        /// 350.
        /// </summary>
        private void WrapAxisTitle(Axis axis)
        {
            var fixedTitle = FixedAxisTitle(axis);
            var axisLabelsFontSize = area.Axes.Bottom.Title.Font.Size;
            var axisLabelsFontName = area.Axes.Bottom.Title.Font.Name;

            var maxAvaialbleSize = axis.IEndPos - axis.IStartPos;

            //chart panel LR borders
            maxAvaialbleSize = maxAvaialbleSize - 50;
            axis.Title.Text = Utility.TextWrapper.WrapLine(fixedTitle, maxAvaialbleSize, axisLabelsFontName, axisLabelsFontSize);
        }

        /// <summary>
        /// Removes line breaks from the caption and trims it, so earlier wrapping is undone before
        /// wrapping again or exporting.
        /// </summary>
        private string FixedAxisTitle(Axis axis)
        {
            var fixedTitle = axis.Title.Caption.Replace("\n", "").Replace("\r", "").Replace("\r\n", "").Trim();
            return fixedTitle;
        }

        /// <summary>
        /// Wraps the chart header to the top axis length minus 50, using the header's own font.
        /// </summary>
        private void WrapChartTitle()
        {
            if (_areaDef == null)
            {
                return;
            }

            var fixedTitle = FixedChartTitle();
            var axisLabelsFontSize = area.Chart.Header.Font.Size;
            var axisLabelsFontName = area.Chart.Header.Font.Name;

            var topAxis = area.Axes.Top;
            var maxAvaialbleSize = topAxis.IEndPos - topAxis.IStartPos;

            //chart Header panel LR borders
            maxAvaialbleSize = maxAvaialbleSize - 50; 
            area.Chart.Header.Text = Utility.TextWrapper.WrapLine(fixedTitle, maxAvaialbleSize, axisLabelsFontName, axisLabelsFontSize);
        }

        /// <summary>
        /// Drops every carriage return and every double line feed but keeps single line feeds:
        /// A\r\nB becomes A\nB, while A\r\n\r\nB becomes AB.
        /// </summary>
        private string FixedChartTitle()
        {
            var fixedTitle = _areaDef.Title;
            fixedTitle = fixedTitle.Replace("\r", "").Trim();
            fixedTitle = fixedTitle.Replace("\n\n", "").Trim();
            return fixedTitle;
        }
        #endregion

        #region Event subscribers
        /// <summary>
        /// Mirrors additions and removals in the definition's series collection. When anything
        /// changed, straight lines are extended over all series, titles are rewrapped and the grid
        /// is marked stale. A view that is showing the grid flips back to the chart instead of
        /// rebuilding the grid in place.
        /// </summary>
        private void ChartAreaDefinition_SeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var changed = false;

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                changed = true;
                
                // Items are cast to SeriesDefinition, so the collection must hold only those.
                foreach (SeriesDefinition oldItem in e.OldItems)
                {
                    RemoveSeries(oldItem);
                }
            }
            
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                changed = true;

                foreach (SeriesDefinition newItem in e.NewItems)
                {
                    AddSeries(newItem);
                }
            }

            if (changed == false)
            {
                return;
            }
            
            InitializeStraightLines(_areaDef.Series);
            FixAxesTitleLength();

            _isSpreadsheetUpdateNeeded = true;
            if (IsSpreadsheetMode)
            {
                IsSpreadsheetMode = false;
            }
        }

        /// <summary>
        /// Per-series listener added in AddSeries. A new Title or DecoratedColumnTitle refreshes
        /// that series' sub headers. A new IsChecked marks the grid stale and rebuilds it at once
        /// when the grid is visible.
        /// </summary>
        private void SeriesDef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == (Expressions.GetPropertyName<SeriesDefinition, string>(x => x.Title)) || e.PropertyName == (Expressions.GetPropertyName<SeriesDefinition, string>(x => x.DecoratedColumnTitle)))
            {
                var seriesDef = sender as SeriesDefinition;
                if (seriesDef == null) return;
                UpdateSubHeaders(seriesDef);
            }

            if (e.PropertyName == (Expressions.GetPropertyName<SeriesDefinition, bool>(x => x.IsChecked)))
            {
                _isSpreadsheetUpdateNeeded = true;
                if (IsSpreadsheetMode)
                {
                    UpdateSeriesParameterData();
                }
            }
        }

        /// <summary>
        /// Updates the sub header of every column mapped to this series; ToList takes a snapshot of
        /// the matches before ForEach runs.
        /// </summary>
        private void UpdateSubHeaders(SeriesDefinition seriesDef)
        {
            if (SubHeaderHidden) return;
            columnsSeriesDefination
                .Where(x => x.Value.Equals(seriesDef))
                .ToList()
                .ForEach(x => UpdateSubHeader(x.Key, x.Value));
        }

        /// <summary>
        /// Chooses a column's sub header. An empty series title falls back to SubHeader. When the
        /// legend is checked or the title starts with a space, and the area title is not
        /// DefaultSeriesID, the DecoratedColumnTitle is used, or the trimmed title if that is
        /// empty. Otherwise SubHeader is used. Example: title " Well 1" with no
        /// DecoratedColumnTitle under a non-default area gives "Well 1".
        /// </summary>
        private void UpdateSubHeader(CustomDataGridUnitColumn unitCol, SeriesDefinition seriesDef)
        {
            if (string.IsNullOrEmpty(seriesDef.Title))
            {
                unitCol.SubHeader = seriesDef.SubHeader;    
                return;
            }
            if(_areaDef.Legend.IsChecked || seriesDef.Title[0] == ' ')
            {
                if(_areaDef.Title != ChartAreaDefinition.DefaultSeriesID)
                {
                    string newSubHeader = string.IsNullOrEmpty(seriesDef.DecoratedColumnTitle) ? seriesDef.Title.Trim() : seriesDef.DecoratedColumnTitle;
                    unitCol.SubHeader = newSubHeader;
                    return;
                }              
            }
            unitCol.SubHeader = seriesDef.SubHeader;
        }

        /// <summary>
        /// Single entry point for element changes, both live edits and those replayed by
        /// CopyInitialProperties. Shared properties are handled first, then a switch per sender
        /// type; names that are not listed are ignored.
        /// </summary>
        private void ChartAreaDefinition_InternalElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (HandleElementDefinition(e.PropertyName, sender as ElementDefinition))
            {
                return;
            }

            if (sender is ChartAreaDefinition)
            {
                var chartAreaDefinition = sender as ChartAreaDefinition;
                switch (e.PropertyName)
                {
                    case "ColorBandVisible":
                        area.SetColorBandVisible(chartAreaDefinition.ColorBandVisible);
                        break;
                    case "ColorBandStartValue":
                        area.SetColorBandStartValue(chartAreaDefinition.ColorBandStartValue);
                        break;
                    case "ColorBandEndValue":
                        area.SetColorBandEndValue(chartAreaDefinition.ColorBandEndValue);
                        break;
                    // A new active element refreshes the label angle of every Y axis that has a
                    // primary parameter.
                    case "ActiveElement":
                        chartAreaDefinition.Axes.Where(axis => axis.IsXAxis == false && axis.PrimaryParameter != Parameter.NONE)
                            .ToList().ForEach(UpdateYAxisLabelStyle);
                        break;
                }
            }
            else if (sender is AnnotationDefinition)
            {
                var annotationDefinition = sender as AnnotationDefinition;
                switch (e.PropertyName)
                {
                    case "Position":
                        area.SetPosition(annotationDefinition.Position);
                        break;
                }
            }
            else if (sender is SeriesDefinition)
            {
                var seriesDefinition = sender as SeriesDefinition;
                switch (e.PropertyName)
                {
                    case "PointsLabel":
                        area.SetPointLabels(seriesDefinition.PointLabels);
                        break;
                    case "XAxis":
                    case "YAxis":
                        UpdateSeries(seriesDefinition);
                        break;
                    case "IsLineStairs":
                        area.SetIsLineStairs(seriesDefinition.IsLineStairs);
                        break;
                    case "PointSize":
                        area.SetPointSize(seriesDefinition.PointSize);
                        break;
                    case "IsLineInverted":
                        area.SetIsLineInverted(seriesDefinition.IsLineInverted);
                        break;
                    case "LineColor":
                        area.SetLineColor(seriesDefinition.LineColor);
                        break;
                    case "LineThickness":
                        area.SetLineThickness(seriesDefinition.LineThickness);
                        break;
                    case "PointsVisible":
                        area.SetPointsVisible(seriesDefinition.PointsVisible);
                        break;
                    case "PointStyle":
                        area.SetPointStyle(seriesDefinition.PointStyle);
                        break;
                    case "MarksVisible":
                        area.SetMarksVisible(seriesDefinition.MarksVisible);
                        break;
                    case "MarkValueFormat":
                        area.SetMarkValueFormat(seriesDefinition.MarkValueFormat);
                        break;
                    case "MarkStyle":
                        area.SetMarkStyle(seriesDefinition.MarkStyle);
                        UpdateYAxisLabelStyle(seriesDefinition.YAxis);
                        break;
                    case "HideInLegend":
                        area.SetMarkStyle(seriesDefinition.MarkStyle);
                        break;
                    case "MarkFont":
                        area.SetMarkFontIsBold(seriesDefinition.MarkFont.IsBold);
                        area.SetMarkFontIsItalic(seriesDefinition.MarkFont.IsItalic);
                        area.SetMarkFontIsUnderlined(seriesDefinition.MarkFont.IsUnderlined);
                        area.SetMarkFontColor(seriesDefinition.MarkFont.FontColor);
                        area.SetMarkFontSize(seriesDefinition.MarkFont.FontSize);
                        area.SetMarkFontFamily(seriesDefinition.MarkFont.FontFamily);
                        break;
                }
            }
            else if (sender is AxisDefinition)
            {
                var axisDefinition = sender as AxisDefinition;
                switch (e.PropertyName)
                {
                    // A unit change refills every series on this axis in the new unit, extends
                    // straight lines and rewraps titles. It also moves the grid columns to the new
                    // symbol, applies a manual Min and Max again, and then undoes every zoom step.
                    case "PrimaryParameterUnit":
                        // Lazy query, evaluated once by the loop and again by
                        // InitializeStraightLines.
                        var changesSeries = _areaDef.Series.Where(item => item.XAxis == sender || item.YAxis == sender);
                        foreach (var series in changesSeries)
                        {
                            UpdateSeries(series);
                        }
                        InitializeStraightLines(changesSeries);
                        FixAxesTitleLength();

                        if (axisDefinition.PrimaryParameterUnit != null)
                        {
                            SynchSpreadsheetColumnsUnit(axisDefinition, axisDefinition.PrimaryParameterUnit);
                            if (axisDefinition.IsAutomaticMin == false)
                            {
                                area.SetMin(axisDefinition.Min);
                            }
                            if (axisDefinition.IsAutomaticMax == false)
                            {
                                area.SetMax(axisDefinition.Max);
                            }
                        }
                        // Undoes as many steps as the history held when the loop began.
                        var undoTimes = area.Chart.Zoom.HistorySteps.Count;
                        for (var i = 0; i < undoTimes; i++)
                        {
                            area.Chart.Zoom.Undo();
                        }
                        break;
                    case "IsChecked":
                        area.SetIsVisible(axisDefinition.IsChecked);
                        break;
                    case "RelativePosition":
                        area.SetRelativePosition(axisDefinition.RelativePosition);
                        break;
                    case "StartPosition":
                        area.SetStartPosition(axisDefinition.StartPosition);
                        break;
                    case "EndPosition":
                        area.SetEndPosition(axisDefinition.EndPosition);
                        break;
                    case "IsInverted":
                        area.SetIsInverted(axisDefinition.IsInverted);
                        break;
                    case "IsLogarithmic":
                        area.SetIsLogarithmic(axisDefinition.IsLogarithmic);
                        break;
                    case "TitleAngle":
                        area.SetTitleAngle(axisDefinition.TitleAngle);
                        break;
                    case "IsAutomaticMinMax":
                        area.SetIsAutomaticMinMax(axisDefinition.IsAutomaticMinMax);
                        break;
                    case "IsAutomaticMin":
                        area.SetIsAutomaticMin(axisDefinition.IsAutomaticMin);
                        break;
                    case "IsAutomaticMax":
                        area.SetIsAutomaticMax(axisDefinition.IsAutomaticMax);
                        break;
                    case "Min":
                        area.SetMin(axisDefinition.Min);
                        break;
                    case "Max":
                        area.SetMax(axisDefinition.Max);
                        break;
                    case "MinimumOffset":
                        area.SetMinimumOffset(axisDefinition.MinimumOffset);
                        break;
                    case "MaximumOffset":
                        area.SetMaximumOffset(axisDefinition.MaximumOffset);
                        break;
                    case "Increment":
                        area.SetIncrement(axisDefinition.Increment);
                        break;
                    case "LabelValueFormat":
                        area.SetLabelValueFormat(axisDefinition.LabelValueFormat);
                        break;
                    case "LabelStyle":
                        area.SetLabelStyle(axisDefinition.LabelStyle);
                        break;
                    case "LabelFont":
                        area.SetLabelFontIsBold(axisDefinition.LabelFont.IsBold);
                        area.SetLabelFontIsItalic(axisDefinition.LabelFont.IsItalic);
                        area.SetLabelFontIsUnderlined(axisDefinition.LabelFont.IsUnderlined);
                        area.SetLabelFontColor(axisDefinition.LabelFont.FontColor);
                        area.SetLabelFontSize(axisDefinition.LabelFont.FontSize);
                        area.SetLabelFontFamily(axisDefinition.LabelFont.FontFamily);
                        break;
                    case "GridLinesVisible":
                        area.SetGridLinesVisible(axisDefinition.GridLinesVisible);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps HeightLimit at the chart's height. When the chart area is loaded, visible, taller
        /// than 0 and differs in height from HeightLimit, that height is taken, provided a parent
        /// Window is found. Otherwise, in grid mode with HeightLimit still under 1, the back side's
        /// height is taken. Example: HeightLimit 0 with an area height of 300 gives 300. Reading
        /// ParentWindow may also subscribe Window_SizeChanged.
        /// </summary>
        private void OnActualHeightPropertyChanged(object sender, EventArgs args)
        {
            if (area.IsLoaded &&
                area.Visibility == Visibility.Visible &&
                area.ActualHeight > 0)
            {
                // The pair of comparisons is an inequality test that is false when either side is
                // NaN.
                if ((area.ActualHeight > HeightLimit || area.ActualHeight < HeightLimit)
                    && ParentWindow != null)
                {
                    SetCurrentValue(HeightLimitProperty, area.ActualHeight);
                    return;
                }
            }

            if (IsSpreadsheetMode && HeightLimit < 1 &&
                back.IsLoaded &&
                back.Visibility == Visibility.Visible &&
                back.ActualHeight > 0 && ParentWindow != null)
            {
                SetCurrentValue(HeightLimitProperty, back.ActualHeight);
            }
        }

        /// <summary>
        /// Reacts to a unit picked in a grid column. Senders that are not columns, blank symbols
        /// and changes made by SynchSpreadsheetColumnsUnit are ignored. Otherwise the symbol goes
        /// to the matching axes and to the other columns of this column's axis.
        /// </summary>
        private void Column_ActiveSymbolChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var column = sender as CustomDataGridUnitColumn;
            if (column == null)
            {
                return;
            }

            var newSymbol = e.NewValue as string;
            if (string.IsNullOrWhiteSpace(newSymbol))
            {
                return;
            }

            if (_synchingothercolumns == false)
            {
                // Header holds the parameter name set in AddColumn and is cast to string.
                SyncAxisParameterUnit((string)column.Header, column.UnitMeasurement, newSymbol);

                var axisDefinitionOfUnitCell = column.Tag as AxisDefinition;
                SynchSpreadsheetColumnsUnit(axisDefinitionOfUnitCell, newSymbol);
            }
        }

        /// <summary>
        /// In grid mode, follows window resizes by copying the back side's height into HeightLimit.
        /// Nothing happens outside grid mode, while back is not loaded, not visible or not taller
        /// than 0, when its height already equals HeightLimit, or while the menu is hidden during a
        /// flip.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!IsSpreadsheetMode || !back.IsLoaded || back.Visibility != Visibility.Visible
                || back.ActualHeight <= 0 || (!(back.ActualHeight > HeightLimit) &&
                                                 !(back.ActualHeight < HeightLimit) ||
                                                 MenuVisibility != Visibility.Visible))
            {
                return;
            }

            if (ParentWindow != null)
                SetCurrentValue(HeightLimitProperty, back.ActualHeight);
        }

        /// <summary>
        /// Click handler that runs the same toggle as the command.
        /// </summary>
        private void ViewToggle_Click(object sender, RoutedEventArgs e)
        {
            ToggleChartOrTableCommand.Execute(null);
        }

        /// <summary>
        /// Prepares the chart for image export by replacing the left axis title and the header with
        /// their unwrapped text. The returned token carries two actions: one makes the panel
        /// opaque, the other restores the transparency values read here and calls
        /// UpdateAllElements.
        /// </summary>
        private IDisposable PrepareForExport()
        {
            var currentIsPanelTransparent = area.Chart.Panel.Transparent;
            var currentPanelTransparency = area.Chart.Panel.Transparency;
            var leftAxis = area.Axes.Left;
            leftAxis.Title.Text = FixedAxisTitle(leftAxis);
            area.Chart.Header.Text = FixedChartTitle();
            return new DisposableToken(() =>
                        {
                            area.Chart.Panel.Transparent = false;
                            area.Chart.Panel.Transparency = 0;
                        },
                        () =>
                        {
                            area.Chart.Panel.Transparent = currentIsPanelTransparent;
                            area.Chart.Panel.Transparency = currentPanelTransparency;
                            UpdateAllElements();                            
                        },
                        true);
        }

        /// <summary>
        /// Renders the chart as a bitmap of the given size into a new temporary .bmp file while the
        /// export preparation is in force. Any exception is logged and null is returned.
        /// UpdateAreaDef hands this method to the definition as ExportChartFunction.
        /// </summary>
        private TemporaryFile ExportChart(double width, double height)
        {
            try
            {
                using (PrepareForExport())
                {
                    var bitmapFormat = area.Export.Image.Bitmap;
                    bitmapFormat.Width = width;
                    bitmapFormat.Height = height;
                    var imageFile = new TemporaryFile(".bmp");
                    bitmapFormat.Save(imageFile.FilePath);
                    return imageFile;
                }
            }
            catch (Exception e)
            {
                NuLogger.Error("Chart export failed", e);
            }

            return null;
        }

        /// <summary>
        /// Same toggle as ToggleChartOrTableCommand.
        /// </summary>
        private void Ellipse_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsSpreadsheetMode = !IsSpreadsheetMode;
        }

        /// <summary>
        /// Runs when the grid-to-chart animation ends. It rebuilds the legend, maps the axes again
        /// when the definition sets NeedToResetAxesAfterFlipping, and shows the menu.
        /// </summary>
        private void ReverseCompleted(object sender, EventArgs e)
        {            
            SetLegend();
            if (_areaDef != null && _areaDef.NeedToResetAxesAfterFlipping)
            {
                SetAxes();
            }

            MenuVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs when the chart-to-grid animation ends.
        /// </summary>
        private void FlipCompleted(object sender, EventArgs e)
        {
            MenuVisibility = Visibility.Visible;
            // need to refresh the spreadsheetview row height after layout change
            spreadsheet.Margin = new Thickness(0, 0, 0, 9);
        }

        /// <summary>
        /// Switches to a new definition. Window_SizeChanged is detached first and attached again at
        /// the end so it is not doubled, and handlers on the old definition are removed. A
        /// DataContext that is not a ChartAreaDefinition returns early and keeps _areaDef as it
        /// was. Otherwise the replay cache and build flag are reset and the chart is built if the
        /// view is loaded. Subscriptions and the export function are set up here only when loaded;
        /// otherwise Loaded does it.
        /// </summary>
        private void ChartAreaView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //unsubscribes any previous window subscription
            if (_window != null)
            {
                _window.SizeChanged -= Window_SizeChanged;
            }

            var outAreaDef = e.OldValue as ChartAreaDefinition;
            if (outAreaDef != null)
            {
                if (_areaDef != outAreaDef)
                {
                    outAreaDef.InternalElementPropertyChanged -= ChartAreaDefinition_InternalElementPropertyChanged;
                    outAreaDef.SeriesChanged -= ChartAreaDefinition_SeriesChanged;
                }
            }

            if (!(e.NewValue is ChartAreaDefinition))
            {
                return;                
            }

            var inAreaDef = (ChartAreaDefinition) e.NewValue;
            if (_areaDef != null)
            {
                if (_areaDef != inAreaDef)
                {
                    // A definition that is assigned again keeps its subscriptions; only a
                    // different one is unsubscribed here.
                    ChartAreaDefinitionUnSubscribe();
                }
            }
            _areaDef = inAreaDef;
            //Reinitialization of the DataContext
            _intializationCompleteCache.Clear();
            _isAreaInitialized = false;
            // Legend checkboxes follow the definition and are set even when the build below is
            // deferred to Loaded.
            area.Chart.Legend.CheckBoxes = _areaDef.LegendHasCheckBoxes;

            UpdateAllElements();

            if (IsLoaded)
            {
                UpdateAreaDef();
            }
            if (_window != null)
            {
                _window.SizeChanged += Window_SizeChanged;
            }
        }

        /// <summary>
        /// Completes the setup deferred by DataContextChanged. It builds the chart if that is still
        /// pending, subscribes to the definition and starts height tracking on area and back. It
        /// also re-attaches Window_SizeChanged with a remove-then-add, so repeated loads keep one
        /// subscription.
        /// </summary>
        private void ChartAreaView_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateAllElements();
            
            if (_areaDef != null)
            {
                UpdateAreaDef();
            }

            _actualHeightProperty.AddValueChanged(this.area, OnActualHeightPropertyChanged);
            _actualHeightProperty.AddValueChanged(this.back, OnActualHeightPropertyChanged);

            if (_window != null)
            {
                _window.SizeChanged -= Window_SizeChanged;
                _window.SizeChanged += Window_SizeChanged;
            }
        }

        /// <summary>
        /// Subscribes to the definition and registers ExportChart; both callers make sure _areaDef
        /// is set first.
        /// </summary>
        private void UpdateAreaDef()
        {
            ChartAreaDefinitionSubscribe();

            _areaDef.ExportChartFunction = ExportChart;
        }

        private void ChartAreaDefinitionUnSubscribe()
        {
            _areaDef.InternalElementPropertyChanged -= ChartAreaDefinition_InternalElementPropertyChanged;
            _areaDef.SeriesChanged -= ChartAreaDefinition_SeriesChanged;
            _areaDef.PropertyChanged -= _areaDef_OnPropertyChanged;       
        }

        /// <summary>
        /// Unsubscribes before subscribing, so calling it from both Loaded and DataContextChanged
        /// leaves one subscription per event.
        /// </summary>
        private void ChartAreaDefinitionSubscribe()
        {
            ChartAreaDefinitionUnSubscribe();
            _areaDef.InternalElementPropertyChanged += ChartAreaDefinition_InternalElementPropertyChanged;
            _areaDef.SeriesChanged += ChartAreaDefinition_SeriesChanged;
            _areaDef.PropertyChanged += _areaDef_OnPropertyChanged;            
        }

        /// <summary>
        /// Lets the definition request view actions by property name. IsSpreadSheetMode toggles
        /// between chart and grid, and EditChartMode launches the editor through the same guards as
        /// a double click.
        /// </summary>
        private void _areaDef_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsSpreadSheetMode":
                    ToggleChartOrTableCommand.Execute(null);
                    break;

                case "EditChartMode":
                    LaunchEditorCommand.Execute(null);
                    break;
            }
        }

        /// <summary>
        /// Detaches height tracking, definition events and window resizing. _areaDef and
        /// _isAreaInitialized are kept, so a later Loaded subscribes again without rebuilding the
        /// chart.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"), 
         SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void ChartAreaView_Unloaded(object sender, RoutedEventArgs e)
        {
            _actualHeightProperty.RemoveValueChanged(this.area, OnActualHeightPropertyChanged);
            _actualHeightProperty.RemoveValueChanged(this.back, OnActualHeightPropertyChanged);

            if (_areaDef != null)
            {
                ChartAreaDefinitionUnSubscribe();
            }

            if (_window != null)
            {
                _window.SizeChanged -= Window_SizeChanged;
            }
        }

        /// <summary>
        /// Opens the editor only for double clicks inside the plot rectangle; axes, titles and
        /// legend outside it do nothing.
        /// </summary>
        private void ChartAreaView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var chartRect = area.Chart.ChartRect;
            var mousePosition = e.GetPosition(area);
            if (chartRect.Contains(mousePosition))
            {
                LaunchEditorCommand.Execute(null);
            }
        }

        /// <summary>
        /// Forwards the Selector tool's current selection to SetSelected. Read-only areas, which
        /// SetArea gives no Selector, are ignored.
        /// </summary>
        private void ChartAreaView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_areaDef == null || _areaDef.IsReadOnly)
            {
                return;
            }

            var selector = (Selector)area.FindTool(typeof(Selector));
            if (selector != null)
            {
                SetSelected(selector.Selection);
            }
        }

        /// <summary>
        /// Selects the clicked series and marks the mouse event handled.
        /// </summary>
        private void Area_ClickSeries(object sender, Steema.TeeChart.WPF.Styles.Series series, int valueIndex, MouseEventArgs e)
        {
            if (_areaDef == null)
            {
                return;
            }

            SetSelected(series);

            e.Handled = true;
        }

        /// <summary>
        /// Draws the shapes that are not flagged BeforeDraw over the finished chart, then
        /// repositions the custom axes.
        /// </summary>
        private void Area_AfterDraw(object sender, Graphics3D g)
        {
            if (_areaDef == null)
            {
                return;
            }
            var shapeDraw = new ShapeDraw(area);
            foreach (var shapeDefinition in _areaDef.ShapeDefinitions.Where(s=>!s.BeforeDraw))
            {
                shapeDraw.Draw(g, shapeDefinition, area);
            }

            if (area.Axes.Custom.Count > 0)
            {
                SetCustomAxesRelativePostion();
            }
        }

        /// <summary>
        /// Draws the shapes flagged BeforeDraw at the start of drawing, then repositions the custom
        /// axes.
        /// </summary>
        private void Area_BeforeDraw(object sender, Graphics3D g)
        {
            if (_areaDef == null)
            {
                return;
            }
            var shapeDraw = new ShapeDraw(area);
            foreach (var shapeDefinition in _areaDef.ShapeDefinitions.Where(s => s.BeforeDraw))
            {
                shapeDraw.Draw(g, shapeDefinition, area);
            }

            if (area.Axes.Custom.Count > 0)
            {
                SetCustomAxesRelativePostion();
            }
        }

        /// <summary>
        /// Shows the values under the mouse while the definition's ShowCursorPosition is set.
        /// Values come from the bottom and left axes, whatever axes the series use. The text
        /// changes only while the point lies within both axis ranges. Each value is written with
        /// two decimals, left-aligned in 10 characters: a title Time with value 12.5 gives "Time:
        /// 12.50     ".
        /// </summary>
        private void AreaOnMouseMove(object sender, MouseEventArgs e)
        {
            var teeAreaChart = sender as TChart;
            if (teeAreaChart == null)
            {
                return;
            }
            if (_areaDef == null || !_areaDef.ShowCursorPosition)
            {
                return;
            }

            var position = e.GetPosition(teeAreaChart);
            var axisX = teeAreaChart.Axes.Bottom;
            var axisY = teeAreaChart.Axes.Left;
            var valueX = axisX.CalcPosPoint(position.X);
            var valueY = axisY.CalcPosPoint(position.Y);
            if (position.X >= axisX.IStartPos && position.X <= axisX.IEndPos
             && position.Y >= axisY.IStartPos && position.Y <= axisY.IEndPos)
            {
                var xText = FixedAxisTitle(axisX);
                var yText = FixedAxisTitle(axisY);
                cursorDisplay.Text = WrapCursorDisplayText ? 
                    string.Format("{0}: {1,-10:F2}\n{2}: {3,-10:F2}", xText, valueX, yText, valueY) :
                    string.Format("{0}: {1,-10:F2}  {2}: {3,-10:F2}", xText, valueX, yText, valueY);
            }
            
        }

        /// <summary>
        /// Only the left axis title and the chart header are wrapped; other axis titles keep their
        /// text.
        /// </summary>
        private void FixAxesTitleLength()
        {
            var leftAxis = area.Axes.Left;
            WrapAxisTitle(leftAxis);
            WrapChartTitle();
        }
        
        private void OnDisplayCursor(object parameter)
        {           
        }

        /// <summary>
        /// Highlights the hovered line unless exactly two axes are visible. All lines fade to pen
        /// transparency 90, their axis pens and grids to 90 and their axis fonts to 50. The hovered
        /// line and its axes then return to 0 and its grids are shown. Because the hovered line is
        /// handled last, an axis it shares with a faded line ends up fully opaque.
        /// </summary>
        private void Series_MouseEnter(object sender, EventArgs e)
        {
            var currentLine = sender as Line;
            if (currentLine == null) return;

            var visiblesAxes = 0;
            for (var i=0; i<currentLine.Chart.Axes.Count; i++)
            {
                if (currentLine.Chart.Axes[i].Visible)
                    visiblesAxes++;
            }

            // With exactly two visible axes the chart is left as it is and no fading happens.
            if (visiblesAxes == 2)
                return;

            for (var i=0; i<area.Series.Count; i++)
            {
                var otherLine = area.Series[i] as Line;
                if (otherLine != null)
                {
                    otherLine.LinePen.Transparency = 90;

                    otherLine.GetHorizAxis.AxisPen.Transparency = 90;
                    otherLine.GetHorizAxis.Grid.Transparency = 90;
                    otherLine.GetHorizAxis.Labels.Font.Brush.Transparency = 50;
                    otherLine.GetHorizAxis.Title.Font.Brush.Transparency = 50;

                    otherLine.GetVertAxis.AxisPen.Transparency = 90;
                    otherLine.GetVertAxis.Grid.Transparency = 90;
                    otherLine.GetVertAxis.Labels.Font.Brush.Transparency = 50;
                    otherLine.GetVertAxis.Title.Font.Brush.Transparency = 50;
                }
            }

            currentLine.LinePen.Transparency = 0;

            currentLine.GetHorizAxis.AxisPen.Transparency = 0;
            currentLine.GetHorizAxis.Grid.Transparency = 0;
            currentLine.GetHorizAxis.Labels.Font.Brush.Transparency = 0;
            currentLine.GetHorizAxis.Title.Font.Brush.Transparency = 0;

            currentLine.GetVertAxis.AxisPen.Transparency = 0;
            currentLine.GetVertAxis.Grid.Transparency = 0;
            currentLine.GetVertAxis.Labels.Font.Brush.Transparency = 0;
            currentLine.GetVertAxis.Title.Font.Brush.Transparency = 0;

            currentLine.GetHorizAxis.Grid.Visible = true;
            currentLine.GetVertAxis.Grid.Visible = true;
        }

        /// <summary>
        /// Undoes the hover highlight. Every line and its axes return to transparency 0, and the
        /// hovered line's grids are hidden again on axes that sit on the other side, such as the
        /// custom axes from SetAxes.
        /// </summary>
        private void Series_MouseLeave(object sender, EventArgs e)
        {
            var currentLine = sender as Line;
            if (currentLine == null) return;

            var visiblesAxes = 0;
            for (var i=0; i<currentLine.Chart.Axes.Count; i++)
            {
                if (currentLine.Chart.Axes[i].Visible)
                    visiblesAxes++;
            }

            // Mirrors the check in Series_MouseEnter, so a chart that was never faded is not
            // touched here.
            if (visiblesAxes == 2)
                return;

            for (var i=0; i<area.Series.Count; i++)
            {
                var otherLine = area.Series[i] as Line;
                if (otherLine != null)
                {
                    otherLine.LinePen.Transparency = 0;

                    otherLine.GetHorizAxis.AxisPen.Transparency = 0;
                    otherLine.GetHorizAxis.Grid.Transparency = 0;
                    otherLine.GetHorizAxis.Labels.Font.Brush.Transparency = 0;
                    otherLine.GetHorizAxis.Title.Font.Brush.Transparency = 0;

                    otherLine.GetVertAxis.AxisPen.Transparency = 0;
                    otherLine.GetVertAxis.Grid.Transparency = 0;
                    otherLine.GetVertAxis.Labels.Font.Brush.Transparency = 0;
                    otherLine.GetVertAxis.Title.Font.Brush.Transparency = 0;
                }
            }

            if(currentLine.GetHorizAxis.OtherSide)
                currentLine.GetHorizAxis.Grid.Visible = false;

            if(currentLine.GetVertAxis.OtherSide)
                currentLine.GetVertAxis.Grid.Visible = false;                 
        }
        #endregion
    }
}
