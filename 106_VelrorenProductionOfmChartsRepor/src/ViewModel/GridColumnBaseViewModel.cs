/*
 * Adapts an OfmGridColumnBase model into a bindable grid column view model that derived column
 * types complete with their own Name, VariableName and Key. Some properties read and write the
 * model directly and raise their own change notifications. Others go through the base class's
 * GetValue/SetValue store. Several setters also raise PropertySettings when the new value differs
 * from the one that setter tests against, so listeners can watch one name for those setting
 * changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using OfmColorExtensions = Velroren.Production.Ofm.Common.Extensions.OfmColorExtensions;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
  public abstract class GridColumnBaseViewModel : OfmViewModelBase
  {
    /// <summary>
    /// Property name that several setters raise in addition to their own name; the test differs per
    /// setter, e.g. ShowSummaries raises it only when set to false.
    /// </summary>
    public const string PropertySettings = "PropertySettings";

    /// <summary>
    /// Every instance gets a fresh GUID as its Id, so two view models wrapping the same model still
    /// have different Ids; IsEnabled starts as true.
    /// </summary>
    protected GridColumnBaseViewModel(OfmGridColumnBase ofmModel) : base(ofmModel, false)
    {
      Model = ofmModel;
      IsEnabled = true;

      Id = Guid.NewGuid().ToString();
    }

    internal OfmGridColumnBase Model { get; set; }

    public string Id { get; }
    public abstract string Name { get; }
    public abstract string VariableName { get; }
    public abstract string Key { get; }

    /// <summary>
    /// Returns early when the value is unchanged so no notifications fire; BackgroundBrush is also
    /// notified because its getter returns null whenever IsDefaultColor is true.
    /// </summary>
    public bool IsDefaultColor
    {
      get { return Model.IsDefaultColor; }
      set
      {
        if(Model.IsDefaultColor == value)
          return;
        Model.IsDefaultColor = value;

        OnPropertyChanged("IsDefaultColor");
        OnPropertyChanged("BackgroundBrush");
        if(!value)
          OnPropertyChanged(PropertySettings);
      }
    }

    public string FixedLocation
    {
      get { return GetValue<string>("FixedLocation"); }
      set { SetValue(value, "FixedLocation"); }
    }

    public ListSortDirection SortDirection
    {
      get { return GetValue<ListSortDirection>("SortDirection"); }
      set { SetValue(value, "SortDirection"); }
    }

    public bool IsSorted
    {
      get { return GetValue<bool>("IsSorted"); }
      set { SetValue(value, "IsSorted"); }
    }

    public bool IsGroupBy
    {
      get { return GetValue<bool>("IsGroupBy"); }
      set { SetValue(value, "IsGroupBy"); }
    }

    public KeyType KeyType
    {
      get { return Model.KeyType; }
      set { Model.KeyType = value; }
    }

    public Model.ValueType ValueType
    {
      get { return GetValue<Model.ValueType>("ValueType"); }
      set { SetValue(value, "ValueType"); }
    }

    /// <summary>
    /// The model is written and Alignment notified on every set; PropertySettings follows only for
    /// values other than "Right", so setting "Left" raises both notifications and setting "Right"
    /// raises only Alignment.
    /// </summary>
    public string Alignment
    {
      get { return Model.Alignment; }
      set
      {
        Model.Alignment = value;
        OnPropertyChanged("Alignment");
        if ("Right" != value)
          OnPropertyChanged(PropertySettings);
      }
    }

    public string LabelAlignment
    {
      get { return Model.LabelAlignment; }
      set
      {
        Model.LabelAlignment = value;
        OnPropertyChanged("LabelAlignment");
        if ("Center" != value)
          OnPropertyChanged(PropertySettings);
      }
    }

    public string LabelText
    {
      get { return Model.LabelText; }
      set
      {
        Model.LabelText = value;
        OnPropertyChanged("LabelText");
      }
    }

    /// <summary>
    /// Read-only value that is always Stretch.
    /// </summary>
    public HorizontalAlignment StretchAlignment
    {
      get { return HorizontalAlignment.Stretch; }
    }

    public bool ShowSummaries
    {
      get { return Model.ShowSummaries; }
      set
      {
        Model.ShowSummaries = value;
        OnPropertyChanged("ShowSummaries");
        if(!value)
          OnPropertyChanged(PropertySettings);
      }
    }

    public bool IsEnabled { get; set; }

    /// <summary>
    /// The getter converts the model's OfmColor with ToColor; the setter builds a new OfmColor from
    /// the A, R, G and B channels. PropertySettings is raised only when the new color differs from
    /// the model's DefaultBackgroundColor.
    /// </summary>
    public Color BackgroundColor
    {
      get { return Model.BackgroundColor.ToColor(); }
      set
      {
        Model.BackgroundColor = new OfmColor(value.A, value.R, value.G, value.B);
        OnPropertyChanged("BackgroundBrush");
        if (Model.DefaultBackgroundColor.ToColor() != value)
          OnPropertyChanged(PropertySettings);
      }
    }

    /// <summary>
    /// Cached brush returned by BackgroundBrush until the background color changes.
    /// </summary>
    private SolidColorBrush backgroundBrushBackingField;

    public SolidColorBrush BackgroundBrush
    {
      get
      {
        if (IsDefaultColor)
          return null;
        
        // A new brush is built when none is cached (a null-conditional Color never equals a Color)
        // or when the cached color differs. Freezing makes the brush immutable, so WPF can share
        // it across threads and skip change tracking.
        if (backgroundBrushBackingField?.Color != BackgroundColor)
        {
          backgroundBrushBackingField = new SolidColorBrush(BackgroundColor);
          backgroundBrushBackingField.Freeze();  
        }
        return backgroundBrushBackingField;
      }
    }

    public double ColorValueThreshold
    {
      get { return GetValue<double>("ColorValueThreshold"); }
      set { SetValue(value, "ColorValueThreshold"); }
    }

    public bool ColorValueThresholdEnabled
    {
      get { return GetValue<bool>("ColorValueThresholdEnabled"); }
      set { SetValue(value, "ColorValueThresholdEnabled"); }
    }

    /// <summary>
    /// No notification under its own name is raised here; PropertySettings is raised for any value
    /// except the empty string.
    /// </summary>
    public String ComparisonOperator
    {
      get { return Model.ComparisonOperator; }
      set
      {
        Model.ComparisonOperator = value;
        if ("" != value)
          OnPropertyChanged(PropertySettings);
      }
    }

    public String ComparisonValue
    {
      get { return Model.ComparisonValue; }
      set
      {
        Model.ComparisonValue = value;
        if ("" != value)
          OnPropertyChanged(PropertySettings);
      }
    }

    private int indexBackingField;
    public int Index
    {
      get { return indexBackingField; }
      set { indexBackingField = value; }
    }
    /// <summary>
    /// Derived from ValueType, so it follows whatever SetValue stored under "ValueType"; derived
    /// columns may override it.
    /// </summary>
    public virtual bool IsDateType
    {
      get
      {
        return ValueType == Velroren.Production.Ofm.Charts.Report.Model.ValueType.Date;
      }
    }
  }
}
