/*
 * Models one chart area: its selectable parameters, one axis per position, the plotted series, a
 * cache of data sets keyed by series label, extra shapes, and a header, footer and legend. The
 * AddSeries overloads find or create the axes for the data and register the parameters. They clean
 * the values in place, register the series and then report it through
 * OnNotifyInternalSeriesCollectionChanged, which gives it a palette colour and raises
 * SeriesChanged. Property changes from axes, series, header, footer, legend and the area itself
 * all flow into ElementDefinition_PropertyChanged. That handler prunes invalid series, tracks
 * HasMultipleYAxis and moves ActiveElement. Same-scale mode gives visible Y axes that share a unit
 * one common range, and DelayAddSeries batches additions into a single SeriesChanged raised when
 * it is disposed.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.UI.Tree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Chart
{
  /// <summary>
  /// Legend, header, footer, axes and series are all created through RegisterContent, so the area
  /// owns them through the ElementDefinition base.
  /// </summary>
  public class ChartAreaDefinition : ElementDefinition
  {
    /// <summary>
    /// Passed to every AxisDefinition this area creates; when it is null, IsReadOnly computes true
    /// unless UpdateReadOnlyAction overrides it.
    /// </summary>
    private readonly Action<ChartAreaDefinition, Parameter> _parameterSelectionChangedAction;
    /// <summary>
    /// Series label to the data sets cached for that label; AddSeries(label, data, ...) keeps at
    /// most one entry per parameter in each list by removing the old entry before adding the new
    /// one.
    /// </summary>
    private readonly Dictionary<string, List<IParameterData>> _data = new Dictionary<string, List<IParameterData>>();
    private readonly List<Shapes.ShapeDefinition> _shapeDefinition = new List<Shapes.ShapeDefinition>();
    /// <summary>
    /// Both collections are built as ThreadSafeCollection on ViewModel.CurrentDispatcher and then
    /// handled through their ObservableCollection base.
    /// </summary>
    private readonly ObservableCollection<SeriesDefinition> _series;
    private readonly ObservableCollection<AxisDefinition> _axes;
    /// <summary>
    /// Kept sorted by AddParameters and free of duplicates when filled through it; Parameter.NONE
    /// is included by default.
    /// </summary>
    private readonly List<Parameter> _parameters;
    public bool OrderSeriesByStyle { get; set; } = true;
    public virtual Thickness CursorMargin { get; } = new Thickness(20);
    public virtual double CursorFontSize { get; } = 12;

    /// <summary>
    /// No parameters and no selection callback, so the area computes as read-only unless
    /// UpdateReadOnlyAction is set later.
    /// </summary>
    public ChartAreaDefinition()
      : this(string.Empty)
    {
    }

    public ChartAreaDefinition(string label)
      : this(label, null, null)
    {
    }

    /// <summary>
    /// Order matters here: parameters and the default axes must exist before the subscriptions and
    /// the read-only checks further down run.
    /// </summary>
    public ChartAreaDefinition(
      string label,
      IEnumerable<Parameter> parameters,
      Action<ChartAreaDefinition, Parameter> parameterSelectionChangedAction,
      bool addNoneParameter = true)
      : base(null, CoreStrings.Chart)
    {
      CanShowLegend = true;
      // Both services are looked up once and handed to every AxisDefinition created by SetAxis and
      // SetOrReplaceAxis.
      this._settingsService = ServiceDirectory.GetService<ISettingsService>();
      this._unitSettingsService = ServiceDirectory.GetService<IUnitServiceSettings>();
      this._axes = (ObservableCollection<AxisDefinition>) new ThreadSafeCollection<AxisDefinition>(ViewModel.CurrentDispatcher);
      this._series = (ObservableCollection<SeriesDefinition>) new ThreadSafeCollection<SeriesDefinition>(ViewModel.CurrentDispatcher);
      this._parameters = new List<Parameter>();
      this._parameterSelectionChangedAction = parameterSelectionChangedAction;
      // AddParameters ignores null, so the shorter constructors end up with only Parameter.NONE.
      this.AddParameters(parameters);
      // NONE gives the parameter list a "no parameter" choice; IsReadOnly ignores it, but
      // OnValidate still counts it.
      if (addNoneParameter)
        this.AddParameters((IEnumerable<Parameter>) new Parameter[1]
        {
          Parameter.NONE
        });
      // With this true, the core AddSeries also adds each Y data parameter to Parameters and not
      // only the X parameter.
      this.AddYParameters = true;
      // Creates one axis per AxisPosition except UnSpecified, each starting on Parameter.NONE;
      // Bottom becomes PrimaryAxis and Left SecondaryAxis, and all other positions get their grid
      // lines hidden.
      foreach (AxisPosition enumValue in Enum.GetValues(typeof (AxisPosition)))
      {
        if (enumValue != AxisPosition.UnSpecified)
        {
          AxisDefinition axisDefinition = this.AddAxis(string.Empty, Parameter.NONE, enumValue);
          switch (enumValue)
          {
            case AxisPosition.Bottom:
              this.PrimaryAxis = axisDefinition;
              break;
            case AxisPosition.Left:
              this.SecondaryAxis = axisDefinition;
              break;
            default:
              axisDefinition.GridLinesVisible = false;
              break;
          }
        }
      }
      // Series added to or removed from the collection are subscribed to or unsubscribed from by
      // Series_CollectionChanged.
      this.RegisterSubscription((ISubscription) new CollectionChangedSubscription(this._series, new NotifyCollectionChangedEventHandler(this.Series_CollectionChanged)));
      // Reading Header, Footer and Legend here creates them lazily, so all three exist from
      // construction on.
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) this.Header, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) this.Footer, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) this.Legend, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) this, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      // Unit setting changes only re-raise the colour band properties; nothing is registered when
      // the service is not available.
      IUnitServiceSettings serviceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
      if (serviceSettings != null)
        this.RegisterSubscription((ISubscription) new UnitSettingsChangedSubscription(serviceSettings, new EventHandler<UnitSettingsEventArgs>(this.UnitSettingsChanged)));
      // Title is stored in Header.Title, so the label becomes the header text.
      this.Title = label;
      // UpdateReadOnlyAction cannot have been set yet, so this outcome depends only on the
      // non-NONE parameters and the selection callback.
      if (this.IsReadOnly)
      {
        this.SeriesColorBy = SeriesColorBy.YAxesData;
        this.Header.IsChecked = false;
      }
      // Both commands flip an auto-property that does not notify by itself, so the change is
      // raised by name right after.
      this.IsSpreadSheetModeCommand = (ICommand) new RelayCommand((Action<object>) (o =>
      {
        this.IsSpreadSheetMode = !this.IsSpreadSheetMode;
        this.OnPropertyChanged(nameof (IsSpreadSheetMode));
      }));
      this.EditChartCommand = (ICommand) new RelayCommand((Action<object>) (o =>
      {
        this.EditChartMode = !this.EditChartMode;
        this.OnPropertyChanged(nameof (EditChartMode));
      }));
    }

    public bool CanShowPlotBar { get; set; }

    public bool CanShowLegend { get; set; }

    public bool AddYParameters { get; set; }

    public bool CanSupportCustomYOnPlotBar { get; set; }

    /// <summary>
    /// IsValid here comes from OnValidate, which only asks for a non-empty Parameters list; the
    /// editor menu also needs a writable area and LaunchEditorNotAllowed to be false.
    /// </summary>
    public virtual bool CanShowEditMenu
    {
      get
      {
        if (!this.IsValid || this.IsReadOnly)
          return false;
        return !this.LaunchEditorNotAllowed;
      }
    }

    public string EditMenuLabel => CoreStrings.Edit;

    public Action<SeriesDefinition> CustomSeriesTitleAction { get; set; }

    public virtual bool ShowEditorAsModalDialog => false;

    public virtual bool IsEditorReadOnly => false;

    public virtual string EditorTitle => CoreStrings.Caption_ChartEdit;

    public virtual string SpreadSheetAutomationId => "spreadsheet";

    public virtual bool NeedToResetAxesAfterFlipping => false;

    public ICommand IsSpreadSheetModeCommand { get; set; }

    public ICommand EditChartCommand { get; set; }

    public bool IsSpreadSheetMode { get; set; }

    public bool EditChartMode { get; set; }

    private bool _showCursorPosition = false;
    public bool ShowCursorPosition
    {
      get => _showCursorPosition;
      set
      {
        _showCursorPosition = value;
        OnPropertyChanged(() => ShowCursorPosition);
      }
    }

    public virtual bool IsMenuVisibleOnSpreadSheet => false;

    /// <summary>
    /// Label used by the AddSeries overloads that take no label, including the one on
    /// DelayAddSeries.
    /// </summary>
    public static string DefaultSeriesID { get; } = "B27B17A8-C15A-407C-8780-D0B02823883F";

    /// <summary>
    /// Read once when the type is first used: it comes from the application resource when a WPF
    /// Application exists, where FindResource throws if the key is missing, and otherwise falls
    /// back to three colours.
    /// </summary>
    public static Color[] ColorPalette { get; } = Application.Current != null ? (Color[]) Application.Current.FindResource((object) "ChartColorPalette") : new Color[3]
    {
      Colors.Blue,
      Colors.Orange,
      Colors.Green
    };

    /// <summary>
    /// Ten point styles; OnNotifyInternalSeriesCollectionChanged moves to the next one each time
    /// the colour palette has been fully cycled.
    /// </summary>
    private static readonly SeriesPointStyle[] linePointStylePalette = new SeriesPointStyle[10]
    {
      SeriesPointStyle.Sphere,
      SeriesPointStyle.Triangle,
      SeriesPointStyle.Rectangle,
      SeriesPointStyle.DownTriangle,
      SeriesPointStyle.Hexagon,
      SeriesPointStyle.HollowSphere,
      SeriesPointStyle.HollowTriangle,
      SeriesPointStyle.HollowRectangle,
      SeriesPointStyle.HollowDownTriangle,
      SeriesPointStyle.HollowHexagon
    };
    private readonly ISettingsService _settingsService;
    private readonly IUnitServiceSettings _unitSettingsService;
    private bool toggleToGridHidden;
    private SeriesColorBy _seriesColorBy;
    private ElementDefinition _activeElement;
    private LegendDefinition _legend;
    private HeaderDefinition _header;
    private FooterDefinition _footer;
    private Brush _background;
    private bool _isBusy;
    private bool _colorBandVisible;
    private double _colorBandStartValue;
    private double _colorBandEndValue;
    private double _axesRelativePosition;
    private bool _isSameScale;

    /// <summary>
    /// This setter and the other change-guarded setters below raise PropertyChanged only when the
    /// value actually differs.
    /// </summary>
    public Brush Background
    {
      get => this._background;
      set
      {
        if (object.Equals((object) this._background, (object) value))
          return;
        this._background = value;
        this.OnPropertyChanged(nameof (Background));
      }
    }

    public bool IsBusy
    {
      get => this._isBusy;
      set
      {
        if (this._isBusy == value)
          return;
        this._isBusy = value;
        this.OnPropertyChanged(nameof (IsBusy));
      }
    }

    /// <summary>
    /// Becomes true once something subscribes to SeriesChanged; it does not depend on the series or
    /// axes present.
    /// </summary>
    public bool IsInitialized => this.SeriesChanged != null;

    /// <summary>
    /// When set, its result replaces the built-in read-only rule completely.
    /// </summary>
    public Func<bool> UpdateReadOnlyAction { get; set; }

    /// <summary>
    /// Built-in rule: read-only when there is no parameter besides NONE or no selection callback;
    /// for example, parameters {NONE, Pressure} with a callback give false, and parameters {NONE}
    /// give true.
    /// </summary>
    public sealed override bool IsReadOnly
    {
      get
      {
        if (this.UpdateReadOnlyAction != null)
          return this.UpdateReadOnlyAction();
        return this._parameters == null || this._parameters.Count((Func<Parameter, bool>) (x => x != Parameter.NONE)) < 1 || this._parameterSelectionChangedAction == null;
      }
    }

    /// <summary>
    /// Shapes are only stored and listed through ShapeDefinitions; nothing else in this class reads
    /// them.
    /// </summary>
    public void AddShape(ShapeDefinition shape) => this._shapeDefinition.Add(shape);

    public void ClearShapes() => this._shapeDefinition.Clear();

    public IEnumerable<ShapeDefinition> ShapeDefinitions => (IEnumerable<ShapeDefinition>) this._shapeDefinition;

    /// <summary>
    /// Both axes are assigned only in the constructor and stay the Bottom and Left axes even when
    /// their parameters change.
    /// </summary>
    public AxisDefinition PrimaryAxis { get; }

    public AxisDefinition SecondaryAxis { get; }

    /// <summary>
    /// Defaults to every axis, including axes still on Parameter.NONE; derived classes may narrow
    /// it.
    /// </summary>
    public virtual IEnumerable<AxisDefinition> VisibleAxes => this.Axes;

    public IEnumerable<AxisDefinition> Axes => (IEnumerable<AxisDefinition>) this._axes;

    /// <summary>
    /// Pushes the value to every axis without raising PropertyChanged; differences within
    /// DataHelper.AlmostEqual are ignored.
    /// </summary>
    public double AxesRelativePosition
    {
      get => this._axesRelativePosition;
      set
      {
        if (DataHelper.AlmostEqual(this._axesRelativePosition, value))
          return;
        this._axesRelativePosition = value;
        foreach (AxisDefinition axis in this.Axes)
          axis.RelativePosition = value;
      }
    }

    public IEnumerable<SeriesDefinition> Series => (IEnumerable<SeriesDefinition>) this._series;

    /// <summary>
    /// Raised only by NotifyAddRemoveSeries, always with the Replace action and with non-null new
    /// and old item lists.
    /// </summary>
    public event EventHandler<NotifyCollectionChangedEventArgs> SeriesChanged;

    public SeriesColorBy SeriesColorBy
    {
      get => this._seriesColorBy;
      set
      {
        if (this._seriesColorBy == value)
          return;
        this._seriesColorBy = value;
        this.OnPropertyChanged(nameof (SeriesColorBy));
      }
    }

    /// <summary>
    /// Exposes the internal list directly; items added through this collection are not sorted and
    /// raise no "Parameters" change, unlike items added through AddParameters.
    /// </summary>
    public ICollection<Parameter> Parameters => (ICollection<Parameter>) this._parameters;

    public IEnumerable<Parameter> ValidParameters => this._parameters.Where<Parameter>((Func<Parameter, bool>) (p => !p.HideFromSelection));

    public ElementDefinition ActiveElement
    {
      get => this._activeElement;
      set
      {
        if (this._activeElement == value)
          return;
        this._activeElement = value;
        this.OnPropertyChanged(nameof (ActiveElement));
      }
    }

    /// <summary>
    /// Each part is created on first read and registered as content; the constructor reads all
    /// three while subscribing.
    /// </summary>
    public LegendDefinition Legend => this._legend ?? (this._legend = this.RegisterContent<LegendDefinition>(new LegendDefinition(this)));

    public HeaderDefinition Header => this._header ?? (this._header = this.RegisterContent<HeaderDefinition>(new HeaderDefinition(this)));

    public FooterDefinition Footer => this._footer ?? (this._footer = this.RegisterContent<FooterDefinition>(new FooterDefinition(this)));

    public bool LaunchEditorNotAllowed { get; set; }

    public bool AddRemoveSeriesNotAllowed { get; set; }

    public override sealed string Title
    {
      get => this.Header.Title;
      set => this.Header.Title = value;
    }

    /// <summary>
    /// Lazy sequence: for each axis it yields the primary parameter, even when that is NONE,
    /// followed by that axis's selected secondary parameters other than NONE.
    /// </summary>
    public IEnumerable<Parameter> ActiveParameters
    {
      get
      {
        foreach (AxisDefinition axis in this.Axes)
        {
          Parameter axisParameter = axis.PrimaryParameter;
          yield return axisParameter;
          foreach (Parameter parameter in axis.SecondaryParameters.SelectedItems.Where<Parameter>((Func<Parameter, bool>) (x => x != Parameter.NONE)))
            yield return parameter;
        }
      }
    }

    /// <summary>
    /// The colour band values are raised again by UnitSettingsChanged so that bound views can
    /// convert them to the new units.
    /// </summary>
    public bool ColorBandVisible
    {
      get => this._colorBandVisible;
      set
      {
        if (this._colorBandVisible == value)
          return;
        this._colorBandVisible = value;
        this.OnPropertyChanged(nameof (ColorBandVisible));
      }
    }

    public double ColorBandStartValue
    {
      get => this._colorBandStartValue;
      set
      {
        if (DataHelper.AlmostEqual(this._colorBandStartValue, value))
          return;
        this._colorBandStartValue = value;
        this.OnPropertyChanged(nameof (ColorBandStartValue));
      }
    }

    public double ColorBandEndValue
    {
      get => this._colorBandEndValue;
      set
      {
        if (DataHelper.AlmostEqual(this._colorBandEndValue, value))
          return;
        this._colorBandEndValue = value;
        this.OnPropertyChanged(nameof (ColorBandEndValue));
      }
    }

    public Func<double, double, TemporaryFile> ExportChartFunction { get; set; }

    /// <summary>
    /// Returns null when no export function has been supplied.
    /// </summary>
    public TemporaryFile ExportChartToFile(double width, double height) => this.ExportChartFunction?.Invoke(width, height);

    /// <summary>
    /// Returns the first parameter whose non-null EngineKey equals engineKey, or Parameter.NONE
    /// when none does; parameters without a key never match.
    /// </summary>
    public Parameter FindParameter(string engineKey) => this.Parameters.Where<Parameter>((Func<Parameter, bool>) (x =>
    {
      if (x.EngineKey != null)
        return x.EngineKey == engineKey;
      return false;
    })).DefaultIfEmpty<Parameter>(Parameter.NONE).First<Parameter>();

    /// <summary>
    /// Returns null for a blank key or a label with no cached data; otherwise returns the first
    /// data set cached under the label whose Parameter equals parameter.
    /// </summary>
    public IParameterData GetData(string key, Parameter parameter)
    {
      if (string.IsNullOrWhiteSpace(key))
        return (IParameterData) null;
      if (!this._data.ContainsKey(key))
        return (IParameterData) null;
      List<IParameterData> parameterDataList = this._data[key];
      foreach (IParameterData parameterData in parameterDataList)
      {
        if (parameterData.Parameter == parameter)
          return parameterData;
      }
      return parameterDataList.SingleOrDefault<IParameterData>((Func<IParameterData, bool>) (item => parameter == item.Parameter));
    }

    /// <summary>
    /// Looks for an X axis already selecting dataX's parameter and a Y axis already selecting
    /// dataY's parameter, and creates each missing one through AddXAxis or AddYAxis; both data
    /// arguments are dereferenced before any check.
    /// </summary>
    public SeriesDefinition AddSeries(
      string label,
      IParameterData dataX,
      IParameterData dataY,
      SeriesStyleType styleType = SeriesStyleType.Line,
      SeriesSortOrder sortOrder = SeriesSortOrder.None,
      AxisPosition axisPositionX = AxisPosition.UnSpecified,
      AxisPosition axisPositionY = AxisPosition.UnSpecified,
      bool resetAutoMinMax = true,
      bool NotifyChanged = true)
    {
      AxisDefinition axisDefinition1 = this.Axes.FirstOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (item => item.IsXAxis && item.IsSelectedParameter(dataX.Parameter))) ?? this.AddXAxis(dataX.Parameter, axisPositionX);
      AxisDefinition axisDefinition2 = this.Axes.FirstOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (item => !item.IsXAxis && item.IsSelectedParameter(dataY.Parameter))) ?? this.AddYAxis(dataY.Parameter, axisPositionY);
      return this.AddSeries(label, dataX, dataY, styleType, sortOrder, axisDefinition1, axisDefinition2, true, resetAutoMinMax, NotifyChanged);
    }

    /// <summary>
    /// Uses DefaultSeriesID as the label and lets both axes be chosen automatically.
    /// </summary>
    public SeriesDefinition AddSeries(
      IParameterData dataX,
      IParameterData dataY,
      SeriesStyleType styleType = SeriesStyleType.Line,
      SeriesSortOrder sortOrder = SeriesSortOrder.None)
    {
      return this.AddSeries(ChartAreaDefinition.DefaultSeriesID, dataX, dataY, styleType, sortOrder, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, true);
    }

    /// <summary>
    /// Caches data under label and builds the series that become possible against the PrimaryAxis
    /// data for the same label. New series are added with NotifyChanged false and reported together
    /// in one notification at the end. The result is empty when the label is blank, data is null,
    /// or no X data for PrimaryAxis's parameter is cached yet; the data stays cached in that case.
    /// </summary>
    public IEnumerable<SeriesDefinition> AddSeries(
      string label,
      IParameterData data,
      bool pointsVisible = true,
      SeriesStyleType styleType = SeriesStyleType.Line,
      SeriesSortOrder sortOrder = SeriesSortOrder.None,
      bool resetAxis = true,
      Action<SeriesDefinition> seriesAddedAction = null)
    {
      List<SeriesDefinition> source = new List<SeriesDefinition>();
      if (string.IsNullOrWhiteSpace(label) || data == null || this.PrimaryAxis == null)
        return (IEnumerable<SeriesDefinition>) source;
      // Replaces any cached set for the same parameter, so sending a newer data set for that
      // parameter under the same label swaps the entry.
      if (!this._data.ContainsKey(label))
        this._data.Add(label, new List<IParameterData>());
      IParameterData data1 = this.GetData(label, data.Parameter);
      if (data1 != null)
        this._data[label].Remove(data1);
      this._data[label].Add(data);
      IParameterData dataX = this.GetData(label, this.PrimaryAxis.PrimaryParameter);
      if (dataX == null)
        return (IEnumerable<SeriesDefinition>) source;
      // A no-op default lets the loops below call the action without null checks.
      if (seriesAddedAction == null)
        seriesAddedAction = (Action<SeriesDefinition>) (definition => { });
      // The incoming data is the X data while the primary axis is switching parameters, so a
      // series is built for each Y axis with a parameter whose data is already cached under this
      // label.
      if (data == dataX && this.PrimaryAxis.IsParameterChanging)
      {
        IEnumerable<AxisDefinition> source1 = this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (item => !item.IsXAxis && item.PrimaryParameter != Parameter.NONE));
        foreach (AxisDefinition axisDefinition1 in source1)
        {
          IParameterData data2 = this.GetData(label, axisDefinition1.PrimaryParameter);
          if (data2 != null)
          {
            IEnumerable<SeriesDefinition> associatedSeries = axisDefinition1.AssociatedSeries;
            SeriesDefinition seriesDefinition = (SeriesDefinition) null;
            // Only when no existing series on this axis matches the label, parameters and validity
            // is a new one added.
            if (associatedSeries != null)
              seriesDefinition = associatedSeries.FirstOrDefault<SeriesDefinition>((Func<SeriesDefinition, bool>) (item => item.IsTitleMatch(label) && item.XValues != null && item.XValues.Parameter == dataX.Parameter && item.YValues != null && item.YValues.Parameter == data.Parameter && item.IsValid));
            if (seriesDefinition == null)
            {
              SeriesDefinition series = this.AddSeries(label, dataX, data2, styleType, sortOrder, this.PrimaryAxis, axisDefinition1, pointsVisible, resetAxis, false);
              source.Add(series);
              seriesAddedAction(series);
            }
          }
        }
      }
      else
      {
        // Otherwise the data is Y data: every Y axis selecting its parameter gets a series against
        // the cached X data.
        IEnumerable<AxisDefinition> source2 = this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (item => !item.IsXAxis && item.PrimaryParameter != Parameter.NONE && item.IsSelectedParameter(data.Parameter)));
        foreach (AxisDefinition axisDefinition2 in source2)
        {
          IEnumerable<SeriesDefinition> associatedSeries = axisDefinition2.AssociatedSeries;
          SeriesDefinition seriesDefinition = (SeriesDefinition) null;
          if (associatedSeries != null)
            seriesDefinition = associatedSeries.FirstOrDefault<SeriesDefinition>((Func<SeriesDefinition, bool>) (item => item.IsTitleMatch(label) && item.XValues != null && item.XValues.Parameter == dataX.Parameter && item.YValues != null && item.YValues.Parameter == data.Parameter && item.IsValid));
          if (seriesDefinition == null)
          {
            SeriesDefinition series = this.AddSeries(label, dataX, data, styleType, sortOrder, this.PrimaryAxis, axisDefinition2, pointsVisible, resetAxis, false);
            source.Add(series);
            seriesAddedAction(series);
          }
          else if (data.Count != seriesDefinition.YValues.Count)
          {
            this.RemoveSeries(seriesDefinition);
            SeriesDefinition series = this.AddSeries(label, dataX, data, styleType, sortOrder, this.PrimaryAxis, axisDefinition2, pointsVisible, resetAxis, false);
            source.Add(series);
            seriesAddedAction(series);
          }
        }
      }
      // A single notification covers the whole batch and also assigns the palette colours to the
      // new series.
      if (source.Count > 0)
        this.OnNotifyInternalSeriesCollectionChanged((IList) null, (IList) source);
      return (IEnumerable<SeriesDefinition>) source;
    }

    /// <summary>
    /// SetAxis reuses the axis already at this position or creates it; Y axes get a 90-degree
    /// title, and automatic min/max is switched on only when SetAxis reports the parameter as
    /// selected and resetAutoMinMax is true.
    /// </summary>
    public AxisDefinition AddAxis(
      string label,
      Parameter parameter,
      AxisPosition position,
      bool resetAutoMinMax = true)
    {
      AxisDefinition axisDef;
      bool waitForDataChanged = this.SetAxis(position, label, parameter, out axisDef);
      if (axisDef != null)
      {
        if (!axisDef.IsXAxis)
          axisDef.TitleAngle = 90.0;
        if (waitForDataChanged & resetAutoMinMax)
          axisDef.IsAutomaticMinMax = true;
      }
      return axisDef;
    }

    /// <summary>
    /// Takes a snapshot before clearing so that the notification and content unregistration still
    /// see the removed series; the data cache is left as it is.
    /// </summary>
    public void ClearAllSeries()
    {
      if (!this._series.Any<SeriesDefinition>())
        return;
      SeriesDefinition[] array = this._series.ToArray<SeriesDefinition>();
      this._series.Clear();
      this.OnNotifyInternalSeriesCollectionChanged((IList) array, (IList) null);
      this.UnregisterContentCollection<SeriesDefinition>((IEnumerable<SeriesDefinition>) array);
    }

    /// <summary>
    /// Removes the given series together with their cached X and Y data, in one notification; does
    /// nothing when the area has no series.
    /// </summary>
    public void ClearSeries(IEnumerable<SeriesDefinition> toClear)
    {
      if (!this._series.Any<SeriesDefinition>())
        return;
      this.RemoveInvalidSeries(toClear.ToArray<SeriesDefinition>(), true, true);
    }

    /// <summary>
    /// Clears the series and invalidates each axis; cached data is dropped only when isClearData is
    /// true.
    /// </summary>
    public void Invalidate(bool isClearData = false)
    {
      this.ClearAllSeries();
      foreach (AxisDefinition axis in this.Axes)
        axis.Invalidate();
      if (!isClearData)
        return;
      this._data.Clear();
    }

    /// <summary>
    /// Clears the series and optionally the cache, reloads each axis's parameter values, reapplies
    /// same scale (only when IsSameScale is on), and then matches series visibility to each Y axis.
    /// </summary>
    public void Refresh(bool isClearData = false)
    {
      this.ClearAllSeries();
      if (isClearData)
        this._data.Clear();
      foreach (AxisDefinition axis in this.Axes)
        axis.RefreshParameterValues();
      this.SameScale();
      foreach (AxisDefinition axisDefinition in this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (a => a.IsYAxis)))
        this.UpdateSeriesVisibility(axisDefinition);
    }

    /// <summary>
    /// Removes every series whose title matches, along with its cached data; nothing is raised when
    /// there is no match.
    /// </summary>
    public void RemoveSeries(string label)
    {
      SeriesDefinition[] seriesToBeRemoved = this.Series.Where<SeriesDefinition>((Func<SeriesDefinition, bool>) (item => item.IsTitleMatch(label))).ToArray<SeriesDefinition>();
      if (seriesToBeRemoved.Length == 0)
        return;
      this.RemoveInvalidSeries(seriesToBeRemoved, true, true);
    }

    public void RemoveSeries(SeriesDefinition series) => this.RemoveInvalidSeries(new SeriesDefinition[1]
    {
      series
    }, true, true);

    /// <summary>
    /// Changes only the first series whose title matches; returns false when there is none.
    /// </summary>
    public bool ShowHideSeries(string label, bool visible)
    {
      SeriesDefinition seriesDefinition = this.Series.FirstOrDefault<SeriesDefinition>((Func<SeriesDefinition, bool>) (item => item.IsTitleMatch(label)));
      if (seriesDefinition == null)
        return false;
      seriesDefinition.IsChecked = visible;
      return true;
    }

    public bool ContainsSeries(string label) => this.GetSeries(label).Any<SeriesDefinition>();

    public IEnumerable<SeriesDefinition> GetSeries(string label) => this.Series.Where<SeriesDefinition>((Func<SeriesDefinition, bool>) (item => item.IsTitleMatch(label)));

    /// <summary>
    /// Forwarded from ElementDefinition_PropertyChanged, and only while ActiveElement is set.
    /// </summary>
    internal event EventHandler<PropertyChangedEventArgs> InternalElementPropertyChanged;

    /// <summary>
    /// Recomputed whenever an axis raises IsActive: true when more than one non-X axis is active.
    /// </summary>
    internal bool HasMultipleYAxis { get; private set; }

    /// <summary>
    /// When both flags are set, both data sets are taken out of the label's cache; with a single
    /// flag, data is removed only when X and Y are different objects, so a series plotted against
    /// itself keeps its shared data. Every passed series is unregistered, removed and reported in
    /// one notification.
    /// </summary>
    internal void RemoveInvalidSeries(
      SeriesDefinition[] seriesToBeRemoved,
      bool removeXValues,
      bool removeYValues)
    {
      foreach (SeriesDefinition series in seriesToBeRemoved)
      {
        if (series.Title != null && this._data.ContainsKey(series.Title))
        {
          if (removeXValues & removeYValues || series.XValues != series.YValues)
          {
            if (removeXValues)
              this._data[series.Title].Remove(series.XValues);
            if (removeYValues)
              this._data[series.Title].Remove(series.YValues);
          }
        }
        this.UnregisterContent<SeriesDefinition>(series);
        this._series.Remove(series);
      }
      this.OnNotifyInternalSeriesCollectionChanged((IList) seriesToBeRemoved, (IList) null);
    }

    /// <summary>
    /// Valid as soon as any parameter exists, and Parameter.NONE counts, so an area built with the
    /// default constructor is valid.
    /// </summary>
    protected override bool OnValidate() => this.Parameters != null && this.Parameters.Count > 0;

    /// <summary>
    /// Returns false for the listed property names and true for any other.
    /// </summary>
    protected override bool IsActiveElementTrigger(string property)
    {
      switch (property)
      {
        case "ActiveElement":
        case "DisplayName":
        case "Parameters":
        case "Series":
        case "Regions":
        case "Axes":
        case "IsBusy":
        case "PrimaryAxis":
        case "SecondaryAxis":
          return false;
        default:
          return true;
      }
    }

    /// <summary>
    /// Marks every axis that has a parameter to skip its own min/max calculation before the
    /// same-scale code sets ranges itself.
    /// </summary>
    private void Suspend()
    {
      foreach (AxisDefinition axis in this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (a => a.PrimaryParameter != Parameter.NONE)))
        axis.SkipMinMaxCalculation = true;
    }

    /// <summary>
    /// Passed to SuspendPropertyChangedUpdate by SameScale and UpdateSeriesVisibility.
    /// </summary>
    private void ResumeSameScale()
    {
      foreach (AxisDefinition validAxis in this.ValidAxes)
        validAxis.ResumeCalculationSameScale();
    }

    /// <summary>
    /// Passed to SuspendPropertyChangedUpdate by ResetSameScale.
    /// </summary>
    private void ResumeCalculation()
    {
      foreach (AxisDefinition validAxis in this.ValidAxes)
        validAxis.ResumeCalculation();
    }

    private IEnumerable<AxisDefinition> ValidAxes => this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (a => a.PrimaryParameter != Parameter.NONE));

    /// <summary>
    /// Y axes that can take part in same scale: checked, not X, not Custom-aligned, and with a
    /// parameter.
    /// </summary>
    private IEnumerable<AxisDefinition> ValidYAxes => this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (a => a.IsChecked & !a.IsXAxis && a.Alignment != AxisPosition.Custom && a.PrimaryParameter != Parameter.NONE));

    /// <summary>
    /// True only when at least two such axes exist and all of them share one unit; for example, two
    /// axes in "bar" give true, "bar" with "psi" gives false, and a single axis gives false.
    /// </summary>
    public bool CanHaveSameScale
    {
      get
      {
        List<AxisDefinition> list = this.ValidYAxes.ToList<AxisDefinition>();
        bool canHaveSameScale = list.Count > 1 && list.Select<AxisDefinition, string>((Func<AxisDefinition, string>) (a => a.PrimaryParameterUnit)).Distinct<string>().Count<string>() == 1;
        return canHaveSameScale;
      }
    }

    /// <summary>
    /// Entry point for axis changes. A unit change on a Y axis turns same scale off. A change to
    /// IsChecked syncs that axis's series and also turns same scale off. A parameter change resyncs
    /// the series visibility of every Y axis and reapplies same scale when it is enabled and still
    /// possible.
    /// </summary>
    public void AxisChanged(AxisDefinition axis, string changedProperty)
    {
      // Raised first because any of these axis changes can alter the set of valid Y axes or their
      // units.
      this.OnPropertyChanged((Expression<Func<object>>) (() => this.CanHaveSameScale));
      bool parametersChanged = changedProperty == Expressions.GetPropertyName((Expression<Func<object>>) (() => axis.PrimaryParameter)) || changedProperty == Expressions.GetPropertyName((Expression<Func<object>>) (() => axis.SecondaryParameters));
      bool checkedChanged = changedProperty == Expressions.GetPropertyName((Expression<Func<object>>) (() => axis.IsChecked));
      bool unitChanged = changedProperty == Expressions.GetPropertyName((Expression<Func<object>>) (() => axis.PrimaryParameterUnit));
      if (unitChanged && axis.IsYAxis && this.IsSameScale)
        this.IsSameScale = false;
      if (checkedChanged)
      {
        this.UpdateSeriesVisibility(axis);
        if (!this.IsSameScale)
          return;
        this.IsSameScale = false;
      }
      else
      {
        if (parametersChanged)
        {
          foreach (AxisDefinition yAxis in this.Axes.Where<AxisDefinition>((Func<AxisDefinition, bool>) (a => a.IsYAxis)))
            this.UpdateSeriesVisibility(yAxis);
        }
        // A unit-only change on a non-Y axis, or any other property, ends here after the
        // CanHaveSameScale notification.
        if (!parametersChanged || !this.CanHaveSameScale || !this._isSameScale)
          return;
        this.SameScale();
      }
    }

    /// <summary>
    /// Every series drawn on this axis, as X or as Y, takes the axis's IsChecked value, with
    /// property-change updates suspended while this happens.
    /// </summary>
    private void UpdateSeriesVisibility(AxisDefinition axis)
    {
      List<SeriesDefinition> list = this.Series.Where<SeriesDefinition>((Func<SeriesDefinition, bool>) (s => s.YAxis.Equals((object) axis) || s.XAxis.Equals((object) axis))).ToList<SeriesDefinition>();
      using (this.SuspendPropertyChangedUpdate(new Action(this.ResumeSameScale)))
      {
        foreach (SeriesDefinition seriesDefinition in list)
          seriesDefinition.IsChecked = axis.IsChecked;
      }
    }

    /// <summary>
    /// Groups the valid Y axes by unit and gives each group of two or more one shared range built
    /// from the lowest series minimum and the highest series maximum. For example, axes in "bar"
    /// spanning 0..100 and -5..80 both become -5..100. Axes without series data add nothing, and a
    /// group with no minimum or no maximum is left as it is.
    /// </summary>
    public void SameScale()
    {
      if (!this.IsSameScale)
        return;
      this.Suspend();
      using (this.SuspendPropertyChangedUpdate(new Action(this.ResumeSameScale)))
      {
        Dictionary<string, HashSet<AxisDefinition>> dictionary = new Dictionary<string, HashSet<AxisDefinition>>();
        foreach (AxisDefinition validYAxis in this.ValidYAxes)
        {
          string primaryParameterUnit = validYAxis.PrimaryParameterUnit;
          if (!dictionary.ContainsKey(primaryParameterUnit))
            dictionary[primaryParameterUnit] = new HashSet<AxisDefinition>();
          dictionary[primaryParameterUnit].Add(validYAxis);
        }
        foreach (KeyValuePair<string, HashSet<AxisDefinition>> keyValuePair in dictionary.Where<KeyValuePair<string, HashSet<AxisDefinition>>>((Func<KeyValuePair<string, HashSet<AxisDefinition>>, bool>) (k => k.Value.Count > 1)))
        {
          HashSet<AxisDefinition> value = keyValuePair.Value;
          List<double> minimums = value.Select<AxisDefinition, double?>((Func<AxisDefinition, double?>) (a => a.CalcMinFromSeries())).Where<double?>((Func<double?, bool>) (d => d.HasValue)).Select<double?, double>((Func<double?, double>) (d => d.Value)).ToList<double>();
          List<double> maximums = value.Select<AxisDefinition, double?>((Func<AxisDefinition, double?>) (a => a.CalculateMaxFromSeries())).Where<double?>((Func<double?, bool>) (d => d.HasValue)).Select<double?, double>((Func<double?, double>) (d => d.Value)).ToList<double>();
          if (maximums.Any<double>() && minimums.Any<double>())
          {
            foreach (AxisDefinition axis in value)
            {
              double minimum = minimums.Min();
              double maximum = maximums.Max();
              axis.SetMinMax(minimum, maximum);
            }
          }
        }
      }
    }

    /// <summary>
    /// Suspends calculation, has each valid Y axis undo its shared range, and resumes calculation
    /// on all axes that have a parameter.
    /// </summary>
    public void ResetSameScale()
    {
      this.Suspend();
      using (this.SuspendPropertyChangedUpdate(new Action(this.ResumeCalculation)))
      {
        foreach (AxisDefinition validYAxis in this.ValidYAxes)
          validYAxis.ResetSameScale();
      }
    }

    /// <summary>
    /// Changes the data in place: any value equal to -1E+31 becomes NaN. When Min and Max are
    /// almost equal, every other value is set to Max; for example, Min and Max both 5 set every
    /// remaining entry to 5. Empty data is left as it is.
    /// </summary>
    private static void MassageDataForChartCapabilities(IParameterData data)
    {
      if (data.Count <= 0)
        return;
      double min = data.Min.HasValue ? data.Min.Value : double.NaN;
      double max = data.Max.HasValue ? data.Max.Value : double.NaN;
      bool flag = DataHelper.AlmostEqual(min, max);
      for (int index = 0; index < data.Count; ++index)
      {
        if (data[index].Equals((object) -1E+31))
          ((IList) data)[index] = (object) double.NaN;
        else if (flag)
          ((IList) data)[index] = (object) max;
      }
    }

    /// <summary>
    /// Returns a new batcher on each read; additions made through it are reported in one
    /// SeriesChanged when it is disposed, and they skip the palette assignment in
    /// OnNotifyInternalSeriesCollectionChanged.
    /// </summary>
    public IAddSeries AddSeriesHandler => new DelayAddSeries(this);

    /// <summary>
    /// The setter has no equality guard: every assignment applies either SameScale or
    /// ResetSameScale and raises the change.
    /// </summary>
    public bool IsSameScale
    {
      get => this._isSameScale;
      set
      {
        this._isSameScale = value;
        if (this._isSameScale)
          this.SameScale();
        else
          this.ResetSameScale();
        this.OnPropertyChanged((Expression<Func<object>>) (() => this.IsSameScale));
      }
    }

    public bool LegendHasCheckBoxes { get; set; }

    /// <summary>
    /// Also copies the value to ToggleToGridHiddenInMenu, which can be set separately afterwards.
    /// </summary>
    public bool ToggleToGridHidden
    {
      get => this.toggleToGridHidden;
      set
      {
        this.toggleToGridHidden = value;
        this.ToggleToGridHiddenInMenu = value;
        this.OnPropertyChanged((Expression<Func<object>>) (() => this.ToggleToGridHidden));
      }
    }

    public bool ToggleToGridHiddenInMenu { get; set; }

    public static SeriesPointStyle[] LinePointStylePalette => linePointStylePalette;

    /// <summary>
    /// Builds a dashed series without points or legend entry, marked as either a horizontal or a
    /// vertical line. No notification is raised here; its only caller is DelayAddSeries, which
    /// reports the line on Dispose.
    /// </summary>
    private SeriesDefinition AddStraightLine(
      string label,
      IParameterData dataX,
      IParameterData dataY,
      SeriesSortOrder sortOrder,
      AxisDefinition axisX,
      AxisDefinition axisY,
      bool isHorizontal)
    {
      AxisDefinition axisX1 = (AxisDefinition) null;
      AxisDefinition axis_y = (AxisDefinition) null;
      if (dataX != null)
      {
        this.AddParameters((IEnumerable<Parameter>) new Parameter[1]
        {
          dataX.Parameter
        });
        axisX1 = this.AddAxis(dataX.Parameter.Name, dataX.Parameter, axisX.Alignment);
      }
      if (dataY != null)
      {
        if (this.AddYParameters)
          this.AddParameters((IEnumerable<Parameter>) new Parameter[1]
          {
            dataY.Parameter
          });
        axis_y = this.AddAxis(dataY.Parameter.Name, dataY.Parameter, axisY.Alignment);
      }
      ChartAreaDefinition.MassageDataForChartCapabilities(dataX);
      ChartAreaDefinition.MassageDataForChartCapabilities(dataY);
      SeriesDefinition seriesDefinition = this.RegisterContent<SeriesDefinition>(new SeriesDefinition(this, axis_y, label, SeriesStyleType.Dash, axisX1, dataX, axis_y, dataY, sortOrder));
      seriesDefinition.PointStyle = SeriesPointStyle.None;
      seriesDefinition.PointsVisible = false;
      seriesDefinition.HideInLegend = true;
      seriesDefinition.IsHorizontalLine = isHorizontal;
      seriesDefinition.IsVerticalLine = !seriesDefinition.IsHorizontalLine;
      this._series.Add(seriesDefinition);
      return seriesDefinition;
    }

    /// <summary>
    /// Core add: X parameters are always registered and Y parameters only when AddYParameters is
    /// true. Axes are taken at the alignments of axisX and axisY with the data parameters, and the
    /// values are cleaned in place. The series is registered, hidden when axisY has a parameter but
    /// is unchecked, appended, and reported unless NotifyChanged is false. axisX and axisY are
    /// dereferenced even when their data is null.
    /// </summary>
    public SeriesDefinition AddSeries(
      string label,
      IParameterData dataX,
      IParameterData dataY,
      SeriesStyleType styleType,
      SeriesSortOrder sortOrder,
      AxisDefinition axisX,
      AxisDefinition axisY,
      bool pointsVisible = true,
      bool resetAutoMinMax = true,
      bool NotifyChanged = true)
    {
      AxisDefinition axisX1 = (AxisDefinition) null;
      AxisDefinition axis_y = (AxisDefinition) null;
      if (dataX != null)
      {
        this.AddParameters((IEnumerable<Parameter>) new Parameter[1]
        {
          dataX.Parameter
        });
        axisX1 = this.AddAxis(dataX.Parameter.Name, dataX.Parameter, axisX.Alignment, resetAutoMinMax);
      }
      if (dataY != null)
      {
        if (this.AddYParameters)
          this.AddParameters((IEnumerable<Parameter>) new Parameter[1]
          {
            dataY.Parameter
          });
        axis_y = this.AddAxis(dataY.Parameter.Name, dataY.Parameter, axisY.Alignment, resetAutoMinMax);
      }
      ChartAreaDefinition.MassageDataForChartCapabilities(dataX);
      ChartAreaDefinition.MassageDataForChartCapabilities(dataY);
      SeriesDefinition seriesDefinition = this.RegisterContent<SeriesDefinition>(new SeriesDefinition(this, axis_y, label, styleType, axisX1, dataX, axis_y, dataY, sortOrder));
      seriesDefinition.PointsVisible = pointsVisible;
      if (!axisY.IsChecked && axisY.PrimaryParameter != Parameter.NONE)
        seriesDefinition.IsChecked = false;
      this._series.Add(seriesDefinition);
      if (NotifyChanged)
        this.OnNotifyInternalSeriesCollectionChanged((IList) null, (IList) new SeriesDefinition[1]
        {
          seriesDefinition
        });
      return seriesDefinition;
    }

    /// <summary>
    /// Unlike AddAxis, the axis at this position takes the new parameter whenever it differs, and
    /// automatic min/max is always switched on.
    /// </summary>
    private AxisDefinition AddOrReplaceAxis(
      string label,
      Parameter parameter,
      AxisPosition position)
    {
      AxisDefinition axisDefinition = this.SetOrReplaceAxis(position, label, parameter);
      if (axisDefinition != null)
      {
        if (!axisDefinition.IsXAxis)
          axisDefinition.TitleAngle = 90.0;
        axisDefinition.IsAutomaticMinMax = true;
      }
      return axisDefinition;
    }

    /// <summary>
    /// An explicit position replaces whatever that axis shows. Otherwise the Bottom axis is tried
    /// first, and the Top axis is returned when Bottom is already busy with another parameter.
    /// </summary>
    private AxisDefinition AddXAxis(
      Parameter parameter,
      AxisPosition positionX = AxisPosition.UnSpecified)
    {
      if (positionX != AxisPosition.UnSpecified)
        return this.AddOrReplaceAxis(parameter.Name, parameter, positionX);
      AxisDefinition axis = this.AddAxis(parameter.Name, parameter, AxisPosition.Bottom);
      if (axis.IsSelectedParameter(parameter))
        return axis;
      AxisDefinition axisDefinition = this.AddAxis(parameter.Name, parameter, AxisPosition.Top);
      axisDefinition.IsSelectedParameter(parameter);
      return axisDefinition;
    }

    /// <summary>
    /// Same fallback as AddXAxis, trying Left, then Right, then Custom; the Custom axis is returned
    /// whatever it selects.
    /// </summary>
    private AxisDefinition AddYAxis(
      Parameter parameter,
      AxisPosition positionY = AxisPosition.UnSpecified)
    {
      if (positionY != AxisPosition.UnSpecified)
        return this.AddOrReplaceAxis(parameter.Name, parameter, positionY);
      AxisDefinition axis = this.AddAxis(parameter.Name, parameter, AxisPosition.Left);
      if (axis.IsSelectedParameter(parameter))
        return axis;
      AxisDefinition axisDefinition1 = this.AddAxis(parameter.Name, parameter, AxisPosition.Right);
      if (axisDefinition1.IsSelectedParameter(parameter))
        return axisDefinition1;
      AxisDefinition axisDefinition2 = this.AddAxis(parameter.Name, parameter, AxisPosition.Custom);
      axisDefinition2.IsSelectedParameter(parameter);
      return axisDefinition2;
    }

    /// <summary>
    /// Assumes at most one axis per alignment, since SingleOrDefault throws when two match.
    /// Subscriptions for the axis are dropped before a new one is registered, and title and
    /// parameter change only when the parameter differs.
    /// </summary>
    private AxisDefinition SetOrReplaceAxis(
      AxisPosition axisAlignment,
      string title,
      Parameter parameter)
    {
      AxisDefinition axisDefinition = this.Axes.SingleOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (ax => ax.Alignment == axisAlignment));
      if (axisDefinition == null)
      {
        axisDefinition = this.RegisterContent<AxisDefinition>(new AxisDefinition(this, this._settingsService, this._unitSettingsService, axisAlignment, this._parameterSelectionChangedAction));
        this._axes.Add(axisDefinition);
      }
      this.UnregisterSubscriptions((object) axisDefinition);
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) axisDefinition, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      if (axisDefinition.PrimaryParameter != parameter)
      {
        axisDefinition.Title = title;
        axisDefinition.PrimaryParameter = parameter;
      }
      return axisDefinition;
    }

    /// <summary>
    /// Finds or creates the axis at this alignment; only an inactive axis takes the title and
    /// parameter. An active axis returns whether it selects the parameter; an inactive one is
    /// removed from the selected navigator nodes and returns false.
    /// </summary>
    private bool SetAxis(
      AxisPosition axisAlignment,
      string title,
      Parameter parameter,
      out AxisDefinition axisDef)
    {
      axisDef = this.Axes.SingleOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (ax => ax.Alignment == axisAlignment));
      if (axisDef == null)
      {
        axisDef = this.RegisterContent<AxisDefinition>(new AxisDefinition(this, this._settingsService, this._unitSettingsService, axisAlignment, this._parameterSelectionChangedAction));
        this._axes.Add(axisDef);
      }
      this.UnregisterSubscriptions((object) axisDef);
      this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) axisDef, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
      if (!axisDef.IsActive)
      {
        axisDef.Title = title;
        axisDef.PrimaryParameter = parameter;
      }
      if (axisDef.IsActive)
        return axisDef.IsSelectedParameter(parameter);
      AxisDefinition closure = axisDef;
      this.SetSelectedNodes(this.SelectedNodes.Where<INavigatorNode>((Func<INavigatorNode, bool>) (i => i != closure)).ToArray<INavigatorNode>());
      return false;
    }

    /// <summary>
    /// Adds only parameters not already present; because the filter is checked against the growing
    /// list, a parameter repeated in the input is added once. The list is sorted and "Parameters"
    /// is raised only when something was added.
    /// </summary>
    private void AddParameters(IEnumerable<Parameter> parameters)
    {
      if (parameters == null)
        return;
      bool flag = false;
      foreach (Parameter parameter in parameters.Where<Parameter>((Func<Parameter, bool>) (parameter => !this._parameters.Contains(parameter))))
      {
        flag = true;
        this._parameters.Add(parameter);
      }
      if (!flag)
        return;
      this._parameters.Sort();
      this.OnPropertyChanged("Parameters");
    }

    /// <summary>
    /// Drops every series that is no longer valid, such as after an axis parameter change, without
    /// touching the data cache, and reports them in one notification.
    /// </summary>
    private void RemoveInvalidSeries()
    {
      List<SeriesDefinition> list = this._series.Where<SeriesDefinition>((Func<SeriesDefinition, bool>) (series => !series.IsValid)).ToList<SeriesDefinition>();
      if (!list.Any<SeriesDefinition>())
        return;
      foreach (SeriesDefinition series in list)
      {
        this.UnregisterContent<SeriesDefinition>(series);
        this._series.Remove(series);
      }
      this.OnNotifyInternalSeriesCollectionChanged((IList) list, (IList) null);
    }

    /// <summary>
    /// Null lists become empty arrays, so SeriesChanged listeners always receive both lists.
    /// </summary>
    private void NotifyAddRemoveSeries(IList removed, IList added)
    {
      this.SeriesChanged?.Invoke((object) this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, added ?? (IList) new SeriesDefinition[0], removed ?? (IList) new SeriesDefinition[0]));
      this.OnPropertyChanged("Series");
    }

    /// <summary>
    /// Marks each added series active. A valid Circle series is drawn blue with circle points. Any
    /// other valid series takes its colour from its index among the valid non-Circle series, unless
    /// its colour is fixed. With the 3-colour fallback palette, index 4 takes palette[1], or
    /// palette[2] when the series at index 3 already has palette[1], and gets point style
    /// floor(4/3)=1, Triangle.
    /// </summary>
    private void OnNotifyInternalSeriesCollectionChanged(IList removed, IList added)
    {
      if (added != null)
      {
        List<SeriesDefinition> list = this.Series.Where<SeriesDefinition>((Func<SeriesDefinition, bool>) (item =>
        {
          if (item.IsValid)
            return item.StyleType != SeriesStyleType.Circle;
          return false;
        })).ToList<SeriesDefinition>();
        foreach (SeriesDefinition newItem in (IEnumerable) added)
        {
          newItem.IsActive = true;
          if (newItem.IsValid)
          {
            if (newItem.StyleType == SeriesStyleType.Circle)
            {
              newItem.LineColor = Colors.Blue;
              newItem.PointStyle = SeriesPointStyle.Circle;
            }
            else
            {
              int index = list.IndexOf(newItem);
              if (index > -1 && !newItem.LineColorIsFixed)
              {
                Color color1 = ChartAreaDefinition.ColorPalette[index % ChartAreaDefinition.ColorPalette.Length];
                if (index > 0)
                {
                  Color lineColor = list.ElementAt<SeriesDefinition>(index - 1).LineColor;
                  if (lineColor == color1)
                    color1 = ChartAreaDefinition.ColorPalette[(index + 1) % ChartAreaDefinition.ColorPalette.Length];
                }
                newItem.LineColor = color1;
                newItem.PointStyle = ChartAreaDefinition.LinePointStylePalette[(int) Math.Floor((double) index / (double) ChartAreaDefinition.ColorPalette.Length) % ChartAreaDefinition.LinePointStylePalette.Length];
              }
            }
          }
        }
      }
      this.NotifyAddRemoveSeries(removed, added);
    }

    /// <summary>
    /// Keeps one property-change subscription per series as items enter or leave the collection.
    /// </summary>
    private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null)
      {
        foreach (object oldItem in (IEnumerable) e.OldItems)
          this.UnregisterSubscriptions(oldItem);
      }
      if (e.NewItems == null)
        return;
      foreach (object newItem in (IEnumerable) e.NewItems)
        this.RegisterSubscription((ISubscription) new NotifyPropertyChangedSubscription((INotifyPropertyChanged) newItem, new PropertyChangedEventHandler(this.ElementDefinition_PropertyChanged)));
    }

    /// <summary>
    /// Handles changes from axes, series, header, footer, legend and the area itself; senders that
    /// are not an ElementDefinition are ignored. An axis parameter change prunes invalid series,
    /// and an axis IsActive change recomputes HasMultipleYAxis. The sender becomes ActiveElement
    /// when the property counts for it, and the event is forwarded only while an active element is
    /// set.
    /// </summary>
    private void ElementDefinition_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (!(sender is ElementDefinition elementDefinition))
        return;
      if (elementDefinition is AxisDefinition)
      {
        switch (e.PropertyName)
        {
          case "SecondaryParameters":
          case "PrimaryParameter":
            this.RemoveInvalidSeries();
            break;
          case "IsActive":
            this.HasMultipleYAxis = this.Axes.Count<AxisDefinition>((Func<AxisDefinition, bool>) (item => !item.IsXAxis && item.IsActive)) > 1;
            this.OnPropertyChanged("HasMultipleYAxis");
            break;
        }
      }
      if (elementDefinition.IsActiveElementProperty(e.PropertyName) && this.ActiveElement != elementDefinition)
        this.ActiveElement = elementDefinition;
      if (this.ActiveElement == null)
        return;
      EventHandler<PropertyChangedEventArgs> propertyChanged = this.InternalElementPropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged(sender, e);
    }

    /// <summary>
    /// Only re-raises the colour band properties so that their displayed values follow the new unit
    /// settings.
    /// </summary>
    private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
    {
      this.OnPropertyChanged(nameof (ColorBandStartValue));
      this.OnPropertyChanged(nameof (ColorBandEndValue));
      this.OnPropertyChanged(nameof (ColorBandVisible));
    }

    /// <summary>
    /// Collects the series added through it; every add passes NotifyChanged false, and Dispose
    /// raises one SeriesChanged with all of them.
    /// </summary>
    private class DelayAddSeries : IAddSeries, IDisposable
    {
      private readonly ChartAreaDefinition _areaDef;
      private readonly List<SeriesDefinition> addedSeries = new List<SeriesDefinition>();

      public DelayAddSeries(ChartAreaDefinition areaDef) => this._areaDef = areaDef;

      /// <summary>
      /// Adds against the given axes' alignments and records the series for the Dispose
      /// notification.
      /// </summary>
      public SeriesDefinition AddSeries(
        string label,
        IParameterData dataX,
        IParameterData dataY,
        SeriesStyleType styleType,
        SeriesSortOrder sortOrder,
        AxisDefinition axisX,
        AxisDefinition axisY,
        bool pointsVisible = true)
      {
        SeriesDefinition seriesDefinition = this._areaDef.AddSeries(label, dataX, dataY, styleType, sortOrder, axisX, axisY, pointsVisible, true, false);
        this.addedSeries.Add(seriesDefinition);
        return seriesDefinition;
      }

      /// <summary>
      /// Same automatic axis choice and DefaultSeriesID label as the matching area overload, but
      /// without an immediate notification.
      /// </summary>
      public SeriesDefinition AddSeries(
        IParameterData dataX,
        IParameterData dataY,
        SeriesStyleType styleType = SeriesStyleType.Line,
        SeriesSortOrder sortOrder = SeriesSortOrder.None)
      {
        SeriesDefinition seriesDefinition = this._areaDef.AddSeries(ChartAreaDefinition.DefaultSeriesID, dataX, dataY, styleType, sortOrder, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true, false);
        this.addedSeries.Add(seriesDefinition);
        return seriesDefinition;
      }

      /// <summary>
      /// Finds or creates the X and Y axes the same way as the area's position-based AddSeries,
      /// then adds the series without notifying.
      /// </summary>
      public SeriesDefinition AddSeries(
        string label,
        IParameterData dataX,
        IParameterData dataY,
        SeriesStyleType styleType = SeriesStyleType.Line,
        SeriesSortOrder sortOrder = SeriesSortOrder.None,
        AxisPosition axisPositionX = AxisPosition.UnSpecified,
        AxisPosition axisPositionY = AxisPosition.UnSpecified,
        bool resetAutoMinMax = true)
      {
        AxisDefinition axisDefinition1 = this._areaDef.Axes.FirstOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (item => item.IsXAxis && item.IsSelectedParameter(dataX.Parameter))) ?? this._areaDef.AddXAxis(dataX.Parameter, axisPositionX);
        AxisDefinition axisDefinition2 = this._areaDef.Axes.FirstOrDefault<AxisDefinition>((Func<AxisDefinition, bool>) (item => !item.IsXAxis && item.IsSelectedParameter(dataY.Parameter))) ?? this._areaDef.AddYAxis(dataY.Parameter, axisPositionY);
        return this._areaDef.AddSeries(label, dataX, dataY, styleType, sortOrder, axisDefinition1, axisDefinition2, true, resetAutoMinMax, false);
      }

      /// <summary>
      /// Straight lines are added only through this batcher, so they are reported only when it is
      /// disposed.
      /// </summary>
      public SeriesDefinition AddStraightLine(
        string label,
        IParameterData dataX,
        IParameterData dataY,
        SeriesSortOrder sortOrder,
        AxisDefinition axisX,
        AxisDefinition axisY,
        bool isHorizontal)
      {
        SeriesDefinition longLine = this._areaDef.AddStraightLine(label, dataX, dataY, sortOrder, axisX, axisY, isHorizontal);
        this.addedSeries.Add(longLine);
        return longLine;
      }

      /// <summary>
      /// Calls NotifyAddRemoveSeries directly with the collected series; each call raises
      /// SeriesChanged again with the same list.
      /// </summary>
      public void Dispose() => this._areaDef.NotifyAddRemoveSeries((IList) null, (IList) this.addedSeries);
    }
  }
}
