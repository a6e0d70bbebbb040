/*
 * Abstract view model that wraps an OfmGraph for a chart and exposes its titles, text, images,
 * tables, frame, margins, background and data-request options as bindable properties that raise
 * change notifications. Most data-option setters write the value back to Model, replace
 * DataOptions with a new AnalysisDataOptions built from this instance, and then call the abstract
 * RebuildSeriesData (FullRebuild for the elapsed-time option), leaving the series work to
 * subclasses. The legend view model is observed so that legend changes trigger legend regeneration
 * or a series rebuild. ChartMargin writes its values through to the graph model so that code
 * reading the model sees the same layout.
 */
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Infragistics.Windows.DockManager;
using Velroren.Production.Ofm.Api.PlugIn;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Printing;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
  /// <summary>
  /// Subclasses supply the four abstract members below. This base calls them from property setters
  /// and legend events, so they can run whenever an option or legend setting changes.
  /// </summary>
  public abstract class GraphViewModelBase : OfmViewModelBase, IAnalysisDataOptions, ILegendable, ITitleContent, ISupportsEditMode
  {
    /// <summary>
    /// Protected backing fields let subclasses assign collections without raising PropertyChanged,
    /// as the constructor does for the title collections. Use the matching property setters when
    /// bindings must refresh.
    /// </summary>
    protected ChartTextCollectionViewModel ChartTextCollectionBackingField;
    protected CalculatedVariableTextCollectionViewModel CalculatedVariableTextCollectionBackingField;
    protected ChartImageCollectionViewModel ChartImageCollectionBackingField;
    protected ChartTableCollectionViewModel ChartTableCollectionBackingField;
        protected ChartTextCollectionViewModel ChartTitleCollectionBackingField;
        protected ChartTextCollectionViewModel ChartSubTitleCollectionBackingField;
    private bool _isInEditMode;
    private bool _canDrawLasso;
    private LegendViewModel legendViewModeBackingField;
    private string selectedTextBackingField;
    private bool _isVisibleToolTip;
    private FrameViewModel _frame;
    private AnalysisThickness _chartMargin;
    public OfmGraph Model { get; set; }
    public abstract void GenerateLegend();
    public abstract WidgetModel CreateWidgetModel(string entityName);
    public abstract void RebuildSeriesData();
    public abstract void FullRebuild();
    /// <summary>
    /// Frame, margin and the first DataOptions are built before the margin migration below runs.
    /// The text, calculated-variable, image and table collections are left null by this
    /// constructor.
    /// </summary>
    protected GraphViewModelBase(OfmGraph ofmGraph) : base(ofmGraph)
    {
      Model = ofmGraph;

      _frame = new FrameViewModel(ofmGraph.Frame);
      _chartMargin = new AnalysisThickness(ofmGraph);
      DataOptions = new AnalysisDataOptions(this);

      //we need to scale our analyses
      //V13-V16 margins were used as pixels, this must be changed to %.
      if ((!Model.Updated && MathUtility.IsEqual(Model.TopChartMargin, 10)) || MathUtility.IsEqual(Model.TopChartMargin, 0))
      {
        Model.Updated = true;
        Model.TopChartMargin = .5;
      }

            // Title and subtitle collections wrap the model's TitleBoxList and SubTitleBoxList, so
            // edits made through them act on those lists.
            ChartTitleCollectionBackingField = new ChartTextCollectionViewModel(Model.TitleBoxList);
            ChartSubTitleCollectionBackingField = new ChartTextCollectionViewModel(Model.SubTitleBoxList);
    }

    /// <summary>
    /// The limit and three-point handlers are no-ops by default. Subclasses that show interactive
    /// series override the ones they need.
    /// </summary>
    public virtual void HorizontalSeriesOnLimitChanged(object sender, RoutedEventArgs e)
    { }
    public virtual void HorizontalSeriesOnLimitCompleted(object sender, RoutedEventArgs e)
    { }
    public virtual void VerticalSeriesOnLimitChanged(object sender, RoutedEventArgs e)
    { }
    public virtual void VerticalSeriesOnLimitCompleted(object sender, RoutedEventArgs e)
    { }
    public virtual void ThreePointSeriesOnPointsChanged(object sender, RoutedEventArgs e)
    { }
    public virtual void ThreePointSeriesOnPointsCompleted(object sender, RoutedEventArgs e)
    { }
    /// <summary>
    /// Default no-op. lassoChanged defaults to false for callers that are not reacting to a lasso
    /// edit.
    /// </summary>
    public virtual void RebuildSeriesDataForCurrentEntity(bool resetWorkingParameters, bool lassoChanged = false) { }

    public Analysis AssociatedAnalysis { get; set; }

    public ICurveContainer LassoContainer { get; set; }

    /// <summary>
    /// Send a key event to a DockControl in order to provide a delete key binding.
    /// </summary>
    /// <param name="parameter">A DockControl</param>
    public void RemoveSelectedDockControl(object parameter)
    {
      // Any parameter other than a ContentPane is ignored. The pane must also have a presentation
      // source, that is, it must be connected to a visual tree, or no event is raised. The Delete
      // KeyDown is raised with timestamp 0 directly on the pane, so Delete handling already
      // attached to the pane runs as if the key had been pressed.
      var dockControl = parameter as ContentPane;
      if (dockControl == null) return;
      const Key key = Key.Delete;

      var routedEvent = Keyboard.KeyDownEvent;
      var presentationSource = PresentationSource.FromVisual(dockControl);
      if (presentationSource != null)
      {
        dockControl.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, presentationSource, 0, key)
        {
          RoutedEvent = routedEvent
        });
      }
    }

    /// <summary>
    /// Command availability checks only the parameter's type. A pane with no presentation source
    /// still reports true, yet RemoveSelectedDockControl then does nothing.
    /// </summary>
    public bool CanRemoveSelectedDockControl(object parameter) => parameter is ContentPane;
    public bool IsInEditMode
    {
      get
      {
        return _isInEditMode;
      }
      set
      {
        // The equality check suppresses redundant notifications. CanDrawLasso and SelectedText, by
        // contrast, notify on every assignment, even when the value is unchanged.
        if (_isInEditMode != value)
        {
          _isInEditMode = value;
          OnPropertyChanged("IsInEditMode");
        }
      }
    }

    public bool CanDrawLasso
    {
      get
      {
        return _canDrawLasso;
      }
      set
      {
        _canDrawLasso = value;
        OnPropertyChanged("CanDrawLasso");
      }
    }
    #region LEGEND

    public LegendViewModel LegendViewModel
    {
      get
      {
        return legendViewModeBackingField;
      }
      set
      {
        // The old legend is unsubscribed before being replaced, so it stops driving rebuilds on
        // this graph. Null is accepted and leaves no subscription.
        if (legendViewModeBackingField != null)
        {
          legendViewModeBackingField.PropertyChanged -= LegendViewModeBackingFieldOnPropertyChanged;
        }

        legendViewModeBackingField = value;

        if (legendViewModeBackingField != null)
        {
          legendViewModeBackingField.PropertyChanged += LegendViewModeBackingFieldOnPropertyChanged;
        }

        OnPropertyChanged("LegendViewModel");
      }
    }

    /// <summary>
    /// Legend changes are routed by property name. Only the three names below have any effect;
    /// other legend properties are ignored here.
    /// </summary>
    private void LegendViewModeBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "IsLegendVisible")
      {
        // InitializeLegend regenerates only when the legend is now visible. The two notifications
        // follow so that views bound through this view model re-read visibility after any
        // regeneration.
        InitializeLegend();
        OnPropertyChanged("IsLegendVisible");
        OnPropertyChanged("IsLegendVisibleAndHasData");
      }

      if (e.PropertyName == "ShowFullTitle")
      {
        // regenerate the series to cause the data point legend items to change.
        RebuildSeriesData();
      }

      if (e.PropertyName == "VariableTitleType")
      {
        GenerateLegend();
      }
    }

    /// <summary>
    /// Requires LegendViewModel to be non-null, because its IsLegendVisible is read without a
    /// check. Overrides can add setup but should keep the visibility gate if hidden legends must
    /// not regenerate.
    /// </summary>
    protected virtual void InitializeLegend()
    {
      if (LegendViewModel.IsLegendVisible)
      {
        GenerateLegend();
      }
    }

    /// <summary>
    /// Disposes the legend and each of the legend's 
    /// entries if applicable.
    /// </summary>
    protected void DisposeLegend()
    {
      if (LegendViewModel != null)
      {
        // Items that are not ILegendItem are skipped rather than disposed. The tree is cleared
        // after the loop so that disposal sees every item. Does nothing when no legend is set.
        foreach (var item in LegendViewModel.LegendTree.LegendItems)
        {
          (item as ILegendItem)?.Dispose();
        }

        LegendViewModel.LegendTree.Clear();
      }
    }

    #endregion LEGEND

    public string SelectedText
    {
      get
      {
        return selectedTextBackingField;
      }
      set
      {
        selectedTextBackingField = value;
        OnPropertyChanged("SelectedText");
      }
    }

    public bool IsVisibleToolTip
    {
      get
      {
        return _isVisibleToolTip;
      }
      set
      {
        if (_isVisibleToolTip == value)
        {
          return;
        }

        _isVisibleToolTip = value;
        OnPropertyChanged("IsVisibleToolTip");
      }
    }

    /// <summary>
    /// Casts the base class's OfmModel. A model of another type throws InvalidCastException on
    /// first use, and a null model yields null.
    /// </summary>
    private OfmGraph OfmGraph => (OfmGraph)OfmModel;

    public ChartTextCollectionViewModel ChartTextCollectionViewModel
    {
      get
      {
        return ChartTextCollectionBackingField;
      }
      set
      {
        ChartTextCollectionBackingField = value;
        OnPropertyChanged("ChartTextCollectionViewModel");
      }
    }
    public ChartTextCollectionViewModel ChartTitleCollectionViewModel
    {
      get
      {
        return ChartTitleCollectionBackingField;
      }
      set
      {
        ChartTitleCollectionBackingField = value;
        OnPropertyChanged("ChartTitleCollectionViewModel");
      }
    }
    public ChartTextCollectionViewModel ChartSubTitleCollectionViewModel
    {
      get
      {
        return ChartSubTitleCollectionBackingField;
      }
      set
      {
        ChartSubTitleCollectionBackingField = value;
        OnPropertyChanged("ChartSubTitleCollectionViewModel");
      }
    }
    public CalculatedVariableTextCollectionViewModel CalculatedVariableTextCollectionViewModel
    {
      get
      {
        return CalculatedVariableTextCollectionBackingField;
      }
      set
      {
        CalculatedVariableTextCollectionBackingField = value;
        OnPropertyChanged("CalculatedVariableTextCollectionViewModel");
      }
    }

    public ChartImageCollectionViewModel ChartImageCollectionViewModel
    {
      get
      {
        return ChartImageCollectionBackingField;
      }
      set
      {
        ChartImageCollectionBackingField = value;
        OnPropertyChanged("ChartImageCollectionViewModel");
      }
    }

    public ChartTableCollectionViewModel ChartTableCollectionViewModel
    {
      get
      {
        return ChartTableCollectionBackingField;
      }
      set
      {
        ChartTableCollectionBackingField = value;
        OnPropertyChanged("ChartTableCollectionViewModel");
      }
    }

    public FrameViewModel Frame
    {
      get
      {
        return _frame;
      }
      set
      {
        _frame = value;
        OnPropertyChanged("Frame");
      }
    }

    public AnalysisThickness ChartMargin
    {
      get { return _chartMargin; }
      set
      {
        // When the graph model exists, the margin properties of value are read below, so callers
        // must not pass a null thickness in that case.
        _chartMargin = value;
        OnPropertyChanged("ChartMargin");

        //update OfmGraph layout properties to keep it in sync, since reports use the OfmModel
        if (OfmGraph != null)
        {
          OfmGraph.LeftChartMargin = value.Left;
          OfmGraph.TopChartMargin = value.Top;
          OfmGraph.RightChartMargin = value.Right;
          OfmGraph.BottomChartMargin = value.Bottom;
          // TitleHeight and SubTitleHeight are stored as the model's TitleMargin and
          // SubTitleMargin.
          OfmGraph.TitleMargin = value.TitleHeight;
          OfmGraph.SubTitleMargin = value.SubTitleHeight;
        }
      }
    }
    /// <summary>
    /// Both obsolete title properties read and write straight through to the graph model, with no
    /// view-model copy.
    /// </summary>
    [Obsolete("Use ChartTitleCollectionViewModel, this is only used to deserialize old versions")]
    public OfmTextBox ChartTitle
    {
      get { return OfmGraph.ChartTitle; }
      set
      {
        OfmGraph.ChartTitle = value;
        OnPropertyChanged("ChartTitle");
      }
    }

    [Obsolete("Use ChartSubTitleCollectionViewModel, this is only used to deserialize old versions")]
    public OfmTextBox ChartSubTitle
    {
      get { return OfmGraph.ChartSubTitle; }
      set
      {
        OfmGraph.ChartSubTitle = value;
        OnPropertyChanged("ChartSubTitle");
      }
    }

    public Color ChartBackground
    {
      // The model holds an OfmColor. The getter converts it to a WPF Color, and the setter
      // rebuilds an OfmColor from the alpha, red, green and blue components.
      get { return OfmGraph.ChartBackground.ToColor(); }
      set
      {
        OfmGraph.ChartBackground = new OfmColor(value.A, value.R, value.G, value.B);
        OnPropertyChanged("ChartBackground");
      }
    }

    public bool IsDefaultChartBackground
    {
      get { return OfmGraph.IsDefaultChartBackground; }
      set
      {
        OfmGraph.IsDefaultChartBackground = value;
        OnPropertyChanged("IsDefaultChartBackground");
        // ChartBackground is also notified, so bindings re-query the background when the default
        // flag flips.
        OnPropertyChanged("ChartBackground");
      }
    }

    public DateRangeOptions DateRangeOption
    {
      // The model stores each option as text. The getter parses it with ParseEnum and passes All
      // as the fallback value. The other enum options follow the same pattern with their own
      // fallbacks.
      get { return Model.DateRangeOption.ParseEnum(DateRangeOptions.All); }
      set
      {
        // The model is written before DataOptions is rebuilt and before RebuildSeriesData runs, so
        // the new snapshot and the rebuild are both made after the model holds the new value. This
        // holds for each option setter below.
        Model.DateRangeOption = value.ToString();
        OnPropertyChanged("DateRangeOption");
        DataOptions = new AnalysisDataOptions(this);
        RebuildSeriesData();
      }
    }

    public GroupByOptions GroupByOption
    {
      get { return Model.GroupByOption.ParseEnum(GroupByOptions.None); }
      set
      {
        Model.GroupByOption = value.ToString();
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("GroupByOption");
        RebuildSeriesData();
      }
    }

    public AggregateOptions AggregateOption
    {
      get { return Model.AggregateOption.ParseEnum(AggregateOptions.Sum); }
      set
      {
        Model.AggregateOption = value.ToString();
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("AggregateOption");
        RebuildSeriesData();
      }
    }

    public NormalizationOptions NormalizationOption
    {
      get { return Model.NormalizationOption.ParseEnum(NormalizationOptions.None); }
      set
      {
        Model.NormalizationOption = value.ToString();
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("NormalizationOption");
        RebuildSeriesData();
      }
    }

    public FillOptions FillOption
    {
      get { return Model.FillOption.ParseEnum(FillOptions.None); }
      set
      {
        Model.FillOption = value.ToString();
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("FillOption");
        RebuildSeriesData();
      }
    }

    public ElapsedOptions ElapsedTime
    {
      get { return Model.ElapsedTime.ParseEnum(ElapsedOptions.Date); }
      set
      {
        Model.ElapsedTime = value.ToString();
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("ElapsedTime");
        // Unlike the other options, a change of elapsed-time mode calls FullRebuild rather than
        // RebuildSeriesData.
        FullRebuild();
      }
    }

    public int ScanMonths
    {
      get
      {
        return Model.ScanMonths;
      }
      set
      {
        // Stored as given. No range check is applied here, so zero or negative month counts reach
        // the model and the rebuild unchanged.
        Model.ScanMonths = value;
        DataOptions = new AnalysisDataOptions(this);
        OnPropertyChanged("ScanMonths");
        RebuildSeriesData();
      }
    }

    public bool ForceSporadic
    {
      get
      {
        return Model.ForceSporadic;
      }
      set
      {
        Model.ForceSporadic = value;
        OnPropertyChanged("ForceSporadic");
        DataOptions = new AnalysisDataOptions(this);
        RebuildSeriesData();
      }
    }

    public string ElapsedTimeVariableName
    {
      get
      {
        return Model.ElapsedTimeVariableName;
      }
      set
      {
        Model.ElapsedTimeVariableName = value;
        OnPropertyChanged("ElapsedTimeVariableName");
        DataOptions = new AnalysisDataOptions(this);
        RebuildSeriesData();
      }
    }

    public bool AreOptionsValid
    {
      get
      {
        return Model.AreOptionsValid;
      }
      set
      {
        Model.AreOptionsValid = value;
        OnPropertyChanged("AreOptionsValid");
        // Only the DataOptions snapshot is refreshed. No rebuild is triggered, so the series keep
        // their current data until another option changes.
        DataOptions = new AnalysisDataOptions(this);
      }
    }


    /// <summary>
    /// Holds the previous data request options.
    /// </summary>
    public AnalysisDataOptions DataOptions { get; set; }

  }

}
