/*
 * Models one plotted chart series, plus filled shapes drawn onto a TeeChart surface.
 * SeriesDefinition binds two IParameterData value lists to two AxisDefinition objects inside a
 * ChartAreaDefinition, holds line, point and mark styling, and raises property-change
 * notifications for each setting. It subscribes to its area, the area's legend, both axes, its
 * mark font, the settings service and itself, so that changes in those sources are re-raised as
 * color, title, font or mark changes here. ShapeDraw looks up a drawing routine by a shape's
 * runtime type and maps the shape's stored coordinates to pixels through the matching TeeChart
 * axis.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Units;
using System.Collections.Generic;
using Steema.TeeChart.WPF;
using Steema.TeeChart.WPF.Drawing;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// A list of values for one parameter that also reports its element type, its Parameter,
    /// optional bounds and a sequence of doubles; ConvertTo tries to produce an array for a given
    /// argument and reports whether it succeeded.
    /// </summary>
    public interface IParameterData : System.Collections.IList
    {
        System.Type ValueType { get; }

        Parameter Parameter { get; }

        bool ConvertTo(object argument, out System.Array values);

        /// <summary>
        /// Min and Max are nullable; MaxValueIsANumber rejects a null Max, both infinities and NaN
        /// before Max is used.
        /// </summary>
        double? Min { get; }
        double? Max { get; }

        IEnumerable<double> Values { get; }
    }

    /// <summary>
    /// Only three members change behavior in this file: Line enables IsLineSupported, Circle forces
    /// the Circle point style, and Point makes LineThickness read as zero.
    /// </summary>
    public enum SeriesStyleType
    {
        Line,
        Circle,
        Point,
        Dash,
        Default,
        Dot,
        LineAndPoints,
        LineGraph,
        LineMarker,
        Lines,
        Marker,
        Markers,
        None,
        Scatter,
        ScatterWithLines,
        Smooth,
        SmoothDashed,
        Spline,
        StepLine,
        XYPlot,
        XYScatter,
        XYScatterPolyline,
    }

    /// <summary>
    /// SortByX shares the value of XAscending.
    /// </summary>
    public enum SeriesSortOrder
    {
        None,
        XAscending,
        XDescending,
        YAscending,
        YDescending,
        ParameterXAscending,
        X,
        SortByX = XAscending,
    }

    /// <summary>
    /// One plotted series, built only from inside this assembly; its mark font and legend item are
    /// registered as content, and all of its listeners are registered as subscriptions.
    /// </summary>
    public class SeriesDefinition : ElementDefinition
    {
        #region Constructor and Fields
        public bool UseLineColorForPointColor { get; set; } = true;
        /// <summary>
        /// Serves as the starting thickness and as the fallback when LineThickness is set to NaN or
        /// to a value below 1.
        /// </summary>
        private static readonly double DefaultThickness = 2;
        public static double[] LineThicknesses { get; private set; }

        readonly ChartAreaDefinition _area;
        /// <summary>
        /// _label keeps the base label unchanged while Title may gain a parameter suffix; GetLabel,
        /// IsTitleMatch and the title rebuild all start from it.
        /// </summary>
        private readonly string _label; // local copy of '_title'
        readonly AxisDefinition _axisX;
        readonly AxisDefinition _axisY;
        private SeriesStyleType _styleType;
        private bool _isLineStairs;
        private bool _isLineInverted;
        private double _lineThickness = DefaultThickness;
        private bool _pointsVisible = true;
        private bool _marksVisible;
        /// <summary>
        /// Initial mark format; ReadSettings replaces it with UnitsHelper.DecimalFormat whenever a
        /// settings service is present.
        /// </summary>
        private string _markValueFormat = "#,##0.###";
        /// <summary>
        /// PointColor is a public field, so assigning it raises no property-change notification.
        /// </summary>
        public System.Windows.Media.Color PointColor = Colors.Blue;
        private SeriesMarkStyle _markStyle;
        /// <summary>
        /// Starts as None; for a Circle style type the PointStyle getter reports Circle regardless
        /// of this value.
        /// </summary>
        private SeriesPointStyle _pointStyle = SeriesPointStyle.None;
        private readonly SeriesSortOrder _sortOrder;
        private readonly IParameterData _valuesX;
        private readonly IParameterData _valuesY;
        private readonly FontViewModel _markFont;
        private double _pointSize = 3;

        public string SubHeader { get; set; } = string.Empty;

        /// <summary>
        /// When true, the title update leaves Title unchanged and only refreshes DisplayName.
        /// </summary>
        public bool TitleIsFixed { get; set; }

        public bool KeepUndefined { get; set; }

        /// <summary>
        /// Allows a series to be hidden in any spreadsheets. This is useful for Real Time charts, where the same spreadsheets is used by all
        /// series and the parameter for each series will update on a periodic basis. This allows us to not
        /// write series to the spreadsheet that aren't visible on the chart or that contain parameters that
        /// the user no longer wants to see the spreadsheet for an older version of a plot style that has since
        /// been updated.
        /// </summary>
        public bool HideInSpreadSheet { get; set; }

        public string DecoratedColumnTitle { get; set; }

        static SeriesDefinition()
        {
            var thicknesses = new List<double>();
            // Yields the ten values 1, 2, …, 10; the double counter is exact for these small whole
            // numbers.
            for (double thickness = 1; thickness <= 10; thickness++)
                thicknesses.Add(thickness);
            LineThicknesses = thicknesses.ToArray();
        }

        /// <summary>
        /// Order matters here: _area and both axes are assigned before
        /// UpdateTitleWithParameterIfNecessary, which reads _area, its Legend and YAxis. The axis
        /// passed first goes to the base class together with the label.
        /// </summary>
        internal SeriesDefinition(ChartAreaDefinition area, AxisDefinition axis, string label,
            SeriesStyleType styleType,
            AxisDefinition axisX, IParameterData valuesX,
            AxisDefinition axisY, IParameterData valuesY,
            SeriesSortOrder sortOrder) : base(axis, label)
        {
            _label = label;
            _area = area;
            // The area and its legend are watched because their settings decide the line color and
            // whether the title carries a parameter suffix.
            RegisterSubscription(new NotifyPropertyChangedSubscription(_area, Area_PropertyChanged, false));
            RegisterSubscription(new NotifyPropertyChangedSubscription(_area.Legend, Legend_PropertyChanged, false));

            _axisX = axisX;
            // Both axes share one handler, which re-raises LineColor on font changes and rebuilds
            // the title on parameter or check changes.
            RegisterSubscription(new NotifyPropertyChangedSubscription(_axisX, Axis_PropertyChanged, false));
            _axisY = axisY;
            RegisterSubscription(new NotifyPropertyChangedSubscription(_axisY, Axis_PropertyChanged, false));

            _styleType = styleType;
            _sortOrder = sortOrder;
            _valuesX = valuesX;
            _valuesY = valuesY;
            _markFont = RegisterContent(new FontViewModel());
            RegisterSubscription(new NotifyPropertyChangedSubscription(_markFont, MarkFont_PropertyChanged, false));

            // If no settings service is registered, MarkValueFormat keeps its field default and no
            // settings subscription is made.
            var service = Model.Infrastructure.Basics.ServiceDirectory.GetService<Model.Infrastructure.ISettingsService>();
            if (service != null)
            {
                ReadSettings(service);

                RegisterSubscription(
                    new SettingsChangedSubscription(service, Service_SettingsChanged, false));
            }

            // Because _pointStyle starts as None, this stores Circle, so the series keeps circle
            // points even if StyleType is later changed away from Circle.
            if(styleType==SeriesStyleType.Circle)
                PointStyle = SeriesPointStyle.Circle;

            // Runs before LegendItem is created, so the legend item starts out with the finished
            // title.
            UpdateTitleWithParameterIfNecessary();

            LegendItem = RegisterContent(new LegendItemDefinition(this));
            // The self-subscription re-announces changes to Title, DecoratedColumnTitle, IsChecked
            // or IsSelected as a MarkStyle change.
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, SeriesDefination_PropertyChanged, false));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines the orientation of the axis aligned with the X-axis.
        /// </summary>
        public AxisDefinition XAxis
        {
            get { return _axisX; }
        }

        /// <summary>
        /// Determines the orientation of the axis aligned with the Y-axis.
        /// </summary>
        public AxisDefinition YAxis
        {
            get { return _axisY; }
        }

        /// <summary>
        /// Determines the style of the plotted values (a line, circles, points, dashes).
        /// </summary>
        public SeriesStyleType StyleType
        {
            get { return _styleType; }
            set
            {
                // Unlike the other setters, this one notifies even when the value is unchanged;
                // LineThickness, PointStyle and IsLineSupported read StyleType but raise no
                // notification of their own.
                _styleType = value;
                OnPropertyChanged(nameof(this.StyleType));
            }
        }

        /// <summary>
        /// Determines if it is a line series with 90° corners.
        /// </summary>
        public bool IsLineStairs
        {
            get { return _isLineStairs; }
            set
            {
                if ((_isLineStairs != value))
                {
                    _isLineStairs = value;
                    OnPropertyChanged(nameof(this.IsLineStairs));
                }
            }
        }
        /// <summary>
        /// True only for the Line style; other line-like styles such as Lines or StepLine return
        /// false.
        /// </summary>
        public bool IsLineSupported => StyleType == SeriesStyleType.Line;

        public bool IsLineInverted
        {
            get { return _isLineInverted; }
            set
            {
                if ((_isLineInverted != value))
                {
                    _isLineInverted = value;
                    OnPropertyChanged(nameof(this.IsLineInverted));
                }
            }
        }

        /// <summary>
        /// Thickness of the line in case of a line series.
        /// </summary>
        public double LineThickness
        {
            // Point series report zero without touching the stored value, so switching to another
            // style brings the stored thickness back.
            get { return (StyleType == SeriesStyleType.Point) ? 0 : _lineThickness; }
            set
            {
                if (!(_lineThickness.Equals(value)))
                {
                    // Example: setting 0.5 or NaN stores 2, the default, and setting 3 stores 3.
                    // The change check compares the raw input, so setting 0.5 again stores 2 and
                    // notifies again.
                    if ((double.IsNaN(value) || value < 1))
                        _lineThickness = DefaultThickness;
                    else
                        _lineThickness = value;
                    OnPropertyChanged(nameof(this.LineThickness));
                }
            }
        }
        /// <summary>
        /// Determines if the points of a series are shown.
        /// </summary>
        public bool PointsVisible
        {
            get { return _pointsVisible; }
            set
            {
                if (_pointsVisible != value)
                {
                    _pointsVisible = value;
                    OnPropertyChanged(nameof(this.PointsVisible));
                }
            }
        }

        /// <summary>
        /// Determines if the marks of a series are shown.
        /// </summary>
        public bool MarksVisible
        {
            get { return _marksVisible; }
            set
            {
                if (_marksVisible != value)
                {
                    _marksVisible = value;
                    OnPropertyChanged(nameof(this.MarksVisible));
                }
            }
        }

        /// <summary>
        /// Determines how marks are shown.
        /// </summary>
        public SeriesMarkStyle MarkStyle
        {
            get { return _markStyle; }
            set
            {
                if (_markStyle != value)
                {
                    _markStyle = value;
                    OnPropertyChanged(nameof(this.MarkStyle));
                }
            }
        }

        /// <summary>
        /// Format string of the marks.
        /// </summary>
        public string MarkValueFormat
        {
            get { return _markValueFormat; }
            set
            {
                if (_markValueFormat != value)
                {
                    _markValueFormat = value;
                    OnPropertyChanged(nameof(this.MarkValueFormat));
                }
            }
        }

        /// <summary>
        /// Determines if data are sorted by X or Y values before visualization.
        /// </summary>
        public SeriesSortOrder SortOrder
        {
            get { return _sortOrder; }
        }

        /// <summary>
        /// Access the values aligned with the X-Axis.
        /// </summary>
        public IParameterData XValues
        {
            get { return _valuesX; }
        }

        /// <summary>
        /// Access the values aligned with the Y-Axis.
        /// </summary>
        public IParameterData YValues
        {
            get { return _valuesY; }
        }

        /// <summary>
        /// Settings of the mark font.
        /// </summary>
        public FontViewModel MarkFont
        {
            get { return _markFont; }
        }

        /// <summary>
        /// Determines if the series can define his color.
        /// </summary>
        public bool CanChangeLineColor => _area != null && (_area.SeriesColorBy == SeriesColorBy.XAxesData || _area.SeriesColorBy == SeriesColorBy.YAxesData);

        /// <summary>
        /// Determines if the Line color is fixed, i.e. cannot be changed in Config processing mode.
        /// </summary>
        public bool LineColorIsFixed { get; set; }

        /// <summary>
        /// The fixed color of the series line,
        /// which may be overridden by the color of the axis.
        /// </summary>
        public System.Windows.Media.Color LineColor
        {
            get
            {
                // With XAxesData or YAxesData the color comes from that axis's font color and
                // _lineColor is ignored; any other mode, or no area, returns the stored color.
                if(_area != null)
                {
                    switch (_area.SeriesColorBy)
                    {
                        case SeriesColorBy.XAxesData:
                            return XAxis.Font.FontColor;
                        case SeriesColorBy.YAxesData:
                            return YAxis.Font.FontColor;
                    }
                }
                return _lineColor;
            }
            set
            {
                // While an axis color is in effect, a new value is still stored and announced, but
                // the getter keeps returning the axis color.
                if(_lineColor != value)
                {
                    _lineColor = value;
                    OnPropertyChanged(nameof(this.LineColor));
                }
            }
        }
        private System.Windows.Media.Color _lineColor;

        /// <summary>
        /// Determines the shape of the points.
        /// </summary>
        public SeriesPointStyle PointStyle
        {
            get
            {
                // A Circle style always reports Circle, so setting another point style on a Circle
                // series stores it and notifies without changing what the getter returns.
                if (StyleType == SeriesStyleType.Circle)
                    return SeriesPointStyle.Circle;
                else
                    return _pointStyle;
            }
            set
            {
                if (_pointStyle != value)
                {
                    _pointStyle = value;
                    OnPropertyChanged(nameof(this.PointStyle));
                }
            }
        }

        /// <summary>
        /// Determines the size of the points.
        /// </summary>
        public double PointSize
        {
            get { return _pointSize; }
            set
            {
                // Compared with DataHelper.AlmostEqual, so a size that is almost the same is
                // neither stored nor announced.
                if (!DataHelper.AlmostEqual(_pointSize, value))
                {
                    _pointSize = value;
                    OnPropertyChanged(nameof(this.PointSize));
                }
            }
        }

        /// <summary>
        /// Created at the end of the constructor and handed to the legend through ContentLeft.
        /// </summary>
        internal LegendItemDefinition LegendItem { get; private set; }

        public override object ContentLeft
        {
            get { return LegendItem; }
        }

        /// <summary>
        /// Unchecking a series also hides it in the legend and checking it shows it again;
        /// IsChecked is announced first, which the self-subscription turns into a MarkStyle
        /// notification, and HideInLegend follows.
        /// </summary>
        public override bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                if (this._isChecked != value)
                {
                    this._isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                    HideInLegend = !value;
                }
            }
        }

        /// <summary>
        /// Determines if the series is a Horizontal Line
        /// </summary>
        public bool IsHorizontalLine { get; set; } = false;

        /// <summary>
        /// Determines if the series is a Vertical Line
        /// </summary>
        public bool IsVerticalLine { get; set; } = false;

        /// <summary>
        /// Empty object for external use
        /// </summary>
        public object Tag { get; set; }


        /// <summary>
        /// value determines if the item should be hidden in the legend or not.
        /// </summary>
        public bool HideInLegend
        {
            get { return _hideInLegend; }
            set
            {
                if (_hideInLegend != value)
                {
                    _hideInLegend = value;
                    OnPropertyChanged(nameof(this.HideInLegend));
                }
            }
        }
        private bool _hideInLegend;

        /// <summary>
        /// Assigning a new list notifies; adding to or removing from the current list in place
        /// raises nothing.
        /// </summary>
        private List<string> _pointLabels = new List<string>();
        public List<string> PointLabels
        {
            get => this._pointLabels;
            set
            {
                this._pointLabels = value;
                this.OnPropertyChanged(() => this.PointLabels);
            }
        }

        /// <summary>
        /// Example: a Max of null, positive or negative infinity, or NaN gives false, and a Max of
        /// 12.5 gives true; a series with no Y values gives false.
        /// </summary>
        public bool MaxValueIsANumber()
        {
            if (this.YValues == null)
                return false;

            return this.YValues.Max.HasValue && this.YValues.Max?.CompareTo(double.PositiveInfinity) != 0 && this.YValues.Max?.CompareTo(double.NegativeInfinity) != 0 && !double.IsNaN(this.YValues.Max.Value);
        }

        /// <summary>
        /// Reads Max.Value directly, so callers must first make sure Max has a value, for example
        /// with MaxValueIsANumber.
        /// </summary>
        public double GetMaximumYValue()
        {
            return this.YValues.Max.Value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Allows chart exporters to access the label of a series
        /// whenever its Title is modified.
        /// </summary>
        public string GetLabel()
        {
            return this._label;
        }

        /// <summary>
        /// Matches either the plain label or the suffixed form built by the title update, so the
        /// label Pressure also matches the title Pressure [P1] when the Y parameter is named P1;
        /// YValues must be set.
        /// </summary>
        internal bool IsTitleMatch(string label)
        {
            return Title == label || Title == string.Format("{0} [{1}]", label, this.YValues.Parameter.Name);
        }

        /// <summary>
        /// Valid only when both axes and both value lists are present, each axis has the matching
        /// parameter selected, and there are at least as many X values as Y values. Example: 10 X
        /// and 8 Y values pass; 8 X and 10 Y values fail.
        /// </summary>
        protected override bool OnValidate()
        {
            if (this.XAxis == null || this.YAxis == null)
                return false;

            if ((this.XValues == null) || (this.YValues == null))
                return false;

            if (!this.XAxis.IsSelectedParameter(this.XValues.Parameter) ||
                !this.YAxis.IsSelectedParameter(this.YValues.Parameter))
            {
                return false;
            }

            return !(this.XValues.Count < this.YValues.Count);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Decides the title in this order: a fixed title is kept; otherwise a custom action on the
        /// area decides; otherwise the Y parameter name is appended in brackets only if the area
        /// has several Y axes or the Y axis has selected secondary parameters, and the legend
        /// allows it, the area is editable and the series is valid. DisplayName is refreshed in
        /// every case.
        /// </summary>
        private void UpdateTitleWithParameterIfNecessary()
        {
            if (TitleIsFixed == false)
            {
                if (_area.CustomSeriesTitleAction != null)
                {
                    _area.CustomSeriesTitleAction(this);
                }
                else
                {
                    bool addParameter = (_area.HasMultipleYAxis || this.YAxis != null && this.YAxis.SecondaryParameters.SelectedItems.Any()) &&
                                        _area.Legend.ShowAxisParameterIfNeeded == true &&
                                        _area.IsReadOnly == false &&
                                        IsValid;

                    // Title is rebuilt from _label on each call, so the bracketed suffix never
                    // piles up over repeated updates.
                    Title = (addParameter) ? _label + " [" + this.YValues.Parameter.Name + "]" : _label;
                }
            }

            // DisplayName puts the localized chart-series text and a colon in front of the current
            // title.
            DisplayName = CoreStrings.Chart_Series + @": " + Title;
        }

        /// <summary>
        /// No value is read from the service; a non-null service only triggers copying the shared
        /// decimal format into MarkValueFormat.
        /// </summary>
        private void ReadSettings(Model.Infrastructure.ISettingsService service)
        {
            if (service != null)
            {
                MarkValueFormat = UnitsHelper.DecimalFormat;
            }
        }

        /// <summary>
        /// Font changes can alter the axis color that LineColor returns; changes to secondary
        /// parameters or to the checked state can alter whether the title carries a parameter
        /// suffix.
        /// </summary>
        private void Axis_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(AxisDefinition.Font):
                    OnPropertyChanged(nameof(LineColor));
                    break;
                case nameof(AxisDefinition.SecondaryParameters):
                case nameof(ElementDefinition.IsChecked):
                    UpdateTitleWithParameterIfNecessary();
                    break;
            }
        }

        /// <summary>
        /// SeriesColorBy drives both LineColor and CanChangeLineColor, so both are re-raised.
        /// </summary>
        private void Area_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ChartAreaDefinition.SeriesColorBy):
                    OnPropertyChanged(nameof(LineColor));
                    OnPropertyChanged(nameof(CanChangeLineColor));
                    break;
                case nameof(ChartAreaDefinition.HasMultipleYAxis):
                    UpdateTitleWithParameterIfNecessary();
                    break;
            }
        }

        private void Legend_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case nameof(LegendDefinition.ShowAxisParameterIfNeeded):
                    UpdateTitleWithParameterIfNecessary();
                    break;
            }
        }

        /// <summary>
        /// Any change inside the font is surfaced as a change of the MarkFont property as a whole.
        /// </summary>
        private void MarkFont_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(this.MarkFont));
        }

        private void Service_SettingsChanged(object sender, ValueChangedEventArgs e)
        {
            // The sender is cast with as, so a sender of another type reaches ReadSettings as null
            // and the format stays as it is.
            this.ReadSettings(sender as ISettingsService );
        }

        /// <summary>
        /// Listeners bound to MarkStyle refresh whenever the title, column title, checked state or
        /// selection changes, even though MarkStyle itself keeps its value.
        /// </summary>
        private void SeriesDefination_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == ViewModel.GetPropertyName(() => this.Title)
                || e.PropertyName == ViewModel.GetPropertyName(() => this.DecoratedColumnTitle)
                || e.PropertyName == ViewModel.GetPropertyName(() => this.IsChecked)
                || e.PropertyName == ViewModel.GetPropertyName(() => this.IsSelected))
            {
                this.OnPropertyChanged(() => MarkStyle);
            }
        }

        #endregion
    }

    /// <summary>
    /// Only XAxesData and YAxesData are read in this file, by LineColor and CanChangeLineColor.
    /// </summary>
    public enum SeriesColorBy
    {
        SeriesData,
        XAxesData,
        YAxesData,
        ColorDefinition,
        LineColor,
        SeriesDefinition,
        SeriesIndex,
    }

    /// <summary>
    /// The first thirteen members carry explicit values 0 to 12; later members continue from 13 in
    /// declaration order.
    /// </summary>
    public enum SeriesPointStyle
    {
        Sphere = 0,
        Hexagon = 1,
        Rectangle = 2,
        DownTriangle = 3,
        Triangle = 4,
        HollowSphere = 5,
        HollowHexagon = 6,
        HollowRectangle = 7,
        HollowDownTriangle = 8,
        HollowTriangle = 9,
        Circle = 10,
        HollowCircle = 11,
        None = 12,
        Cross,
        Diamond,
        Ellipse,
        Filled_Triangle_Left,
        Plus,
        Scatter,
        X,
        // Named by callers of another version; no value of this model sets them.
        Square,
    }

    /// <summary>
    /// Value, the first member, is the mark style every series starts with, because _markStyle has
    /// no initializer.
    /// </summary>
    public enum SeriesMarkStyle
    {
        Value,
        Percent,
        Label,
        LabelPercent,
        LabelValue,
        Legend,
        PercentTotal,
        LabelPercentTotal,
        XValue,
        XY,
        SeriesTitle,
        PointIndex,
        PercentRelative,
        PolyLines,
        SolidCircle,
        Star,
        // Named by callers of another version; no value of this model sets them.
        Diamond,
        Star4,
    }
}

namespace Velroren.Production.Engineering.UI.Chart.Shapes
{
    /// <summary>
    /// Paints ShapeDefinition objects onto a TeeChart graphics surface by choosing a routine from
    /// the shape's runtime type.
    /// </summary>
    public class ShapeDraw
    {
        TChart TChart { get; set; }
        public ShapeDraw(TChart tchart)
        {
            this.TChart = tchart;
        }

        /// <summary>
        /// Dispatch goes through funcMappings by exact runtime type; only RectDefinition and
        /// PolygonDefinition are registered there.
        /// </summary>
        public void Draw(Graphics3D g, ShapeDefinition shapeDef, TChart tchart)
        {
            Action<Graphics3D, ShapeDefinition, TChart> action;
            funcMappings.TryGetValue(shapeDef.GetType(), out action);
            action(g, shapeDef, tchart);
        }


        /// <summary>
        /// Maps each supported shape type to its static drawing routine; a new shape type needs its
        /// own entry here.
        /// </summary>
        static Dictionary<Type, Action<Graphics3D, ShapeDefinition, TChart>> funcMappings = new Dictionary<System.Type, Action<Graphics3D, ShapeDefinition, TChart>>()
            {
                {typeof(RectDefinition), DrawFilledRect},
                {typeof(PolygonDefinition), DrawFilledPolygon}
            };

        /// <summary>
        /// Skips a rectangle that has any NaN bound, turns each bound into a pixel on the matching
        /// axis, orders and clamps each pair to the axis pixel range, then fills it with the
        /// shape's brush and outlines it with its pen.
        /// </summary>
        private static void DrawFilledRect(Graphics3D g, ShapeDefinition sahpeDef, TChart tchart)
        {
            if (!(sahpeDef is RectDefinition rectDefn))
                return;

            if (DataHelper.IsNaN(rectDefn.MinX) || DataHelper.IsNaN(rectDefn.MaxX) || DataHelper.IsNaN(rectDefn.MinY) || DataHelper.IsNaN(rectDefn.MaxY))
                return;

            var x = GetAxis(rectDefn.AxisX, tchart);
            var y = GetAxis(rectDefn.AxisY, tchart);
            var minX = x.CalcPosValue(rectDefn.MinX);
            var maxX = x.CalcPosValue(rectDefn.MaxX);
            var minY = y.CalcPosValue(rectDefn.MinY);
            var maxY = y.CalcPosValue(rectDefn.MaxY);
            // Pixel order can run opposite to value order, so each pair is first swapped into
            // ascending order. Example: Y values 10 and 50 at pixels 300 and 100 become minY 100
            // and maxY 300 before clamping.
            CheckPointWithinAxisRange(ref minX, ref maxX, x);
            CheckPointWithinAxisRange(ref minY, ref maxY, y);

            // Any edge still at a negative pixel after clamping, or a span left reversed by
            // clamping, skips the drawing.
            if (minX < 0 || maxX < 0 || minY < 0 || maxY < 0 || minX > maxX || minY > maxY)
                return;

            var brush = new ChartBrush(tchart.Chart, rectDefn.FillColor);
            // Rectangles default to a transparency of 50.
            brush.Transparency = rectDefn.Transparency;
            g.Brush = brush;
            g.Pen = new ChartPen(tchart.Chart, rectDefn.LineColor);
            g.Rectangle(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Turns each vertex into pixels on the matching axes, in list order, and fills the
        /// resulting polygon with the shape's brush and pen.
        /// </summary>
        private static void DrawFilledPolygon(Graphics3D g, ShapeDefinition sahpeDef, TChart tchart)
        {
            if (!(sahpeDef is PolygonDefinition polygonDefn))
                return;

            var x = GetAxis(polygonDefn.AxisX, tchart);
            var y = GetAxis(polygonDefn.AxisY, tchart);
            var brush = new ChartBrush(tchart.Chart, polygonDefn.FillColor);
            brush.Transparency = polygonDefn.Transparency;
            g.Brush = brush;
            g.Pen = new ChartPen(tchart.Chart, polygonDefn.LineColor);

            List<Point> p = new List<Point>();
            for (int i = 0; i < polygonDefn.XValues.Count; i++)
            {
                var pixelX = x.CalcPosValue(polygonDefn.XValues[i]);
                var pixelY = y.CalcPosValue(polygonDefn.YValues[i]);
                p.Add(new Point(pixelX, pixelY));
            }

            g.Polygon(p.ToArray());
        }

        /// <summary>
        /// Puts the smaller of the two values in dMin and the larger in dMax; for example, 40 and
        /// 15 become 15 and 40.
        /// </summary>
        static void SwapMinMax(ref double dMin, ref double dMax)
        {
            double temp = dMin;
            double edMax = dMax;

            dMin = Math.Min(temp, edMax);
            dMax = Math.Max(temp, edMax);
        }

        /// <summary>
        /// After ordering, raises dMin to the axis start pixel and lowers dMax to the end pixel.
        /// Example: for an axis spanning pixels 50 to 400, the pair 420 and 500 becomes 420 and
        /// 400, a reversed span the caller then skips.
        /// </summary>
        static void CheckPointWithinAxisRange(ref double dMin, ref double dMax, Axis ax)
        {
            SwapMinMax(ref dMin, ref dMax);

            if (dMin < ax.IStartPos)
                dMin = ax.IStartPos;
            if (dMax > ax.IEndPos)
                dMax = ax.IEndPos;
        }

        /// <summary>
        /// Picks the TeeChart axis that matches the definition's alignment; Custom, UnSpecified,
        /// None, SecondRightAxis and any other value fall back to the bottom axis.
        /// </summary>
        private static Axis GetAxis(AxisDefinition a, TChart tchart)
        {
            switch (a.Alignment)
            {
                case AxisPosition.Bottom:
                    return tchart.Axes.Bottom;

                case AxisPosition.Left:
                    return tchart.Axes.Left;

                case AxisPosition.Right:
                    return tchart.Axes.Right;

                case AxisPosition.Top:
                    return tchart.Axes.Top;

                default:
                    return tchart.Axes.Bottom;
            }
        }

    }

    /// <summary>
    /// Base for shapes drawn on a chart, each tied to one X and one Y axis definition that are set
    /// once at construction.
    /// </summary>
    public abstract class ShapeDefinition
    {
        public ShapeDefinition(AxisDefinition x, AxisDefinition y)
        {
            this.AxisX = x;
            this.AxisY = y;
        }

        public AxisDefinition AxisX { get; private set; }
        public AxisDefinition AxisY { get; private set; }

        public bool BeforeDraw { get; set; }


    }

    /// <summary>
    /// All four bounds are converted to parameter units when the rectangle is built and cannot be
    /// changed afterwards, so ShapeDraw always reads converted values.
    /// </summary>
    public class RectDefinition : ShapeDefinition
    {
        public int Transparency { get; set; } = 50;
        public RectDefinition(AxisDefinition x, AxisDefinition y, double minX, double minY, double maxX, double maxY, Color lineColor, Color fill) : base(x, y)
        {
            this.MinX = x.ConvertToParameterUnit(minX, false);
            this.MaxX = x.ConvertToParameterUnit(maxX, false);
            this.MinY = y.ConvertToParameterUnit(minY, false);
            this.MaxY = y.ConvertToParameterUnit(maxY, false);
            this.LineColor = lineColor;
            this.FillColor = fill;
        }

        public Color LineColor { get; set; }
        public Color FillColor { get; set; }

        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }
    }

    public class PolygonDefinition : ShapeDefinition
    {
        /// <summary>
        /// Polygons default to a transparency of 1, while rectangles default to 50.
        /// </summary>
        public int Transparency { get; set; } = 1;
        public List<double> XValues { get; } = new List<double>();
        public List<double> YValues { get; } = new List<double>();

        /// <summary>
        /// Walks the length of xValues and converts each X and Y pair to parameter units, so
        /// yValues needs at least as many entries as xValues.
        /// </summary>
        public PolygonDefinition(AxisDefinition x, AxisDefinition y, double[] xValues, double[] yValues, Color lineColor, Color fill) : base(x, y)
        {
            for (int i = 0; i < xValues.Length; i++)
            {
                XValues.Add(x.ConvertToParameterUnit(xValues[i], false));
                YValues.Add(y.ConvertToParameterUnit(yValues[i], false));
            }
            this.LineColor = lineColor;
            this.FillColor = fill;
        }

        public Color LineColor { get; set; }
        public Color FillColor { get; set; }
    }
}
