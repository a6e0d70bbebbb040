/*
 * Builds the inspector's property groups for a chart's area style, its title and its subtitle, and
 * wires each editor item's Save delegate to write back into the graph view model or into the first
 * title or subtitle text box. CreateTitleGroup and CreateSubTitleGroup also subscribe to
 * PropertyChanged on the box they found, so Content changes made elsewhere are pushed into the
 * matching Text item. A per-title flag is raised during that push so the item's Save delegate does
 * not write the same text back into the box. Closing drops both Text items, and after that the
 * change handlers do nothing. Derived gadgets choose which of the Create methods to call.
 */
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
  public abstract class ChartAreaGadgetViewModel : AnalysisPropertyGadgetViewModel
  {
    /// <summary>
    /// Text item of the title group, kept so the change handler can update it; it is null until
    /// CreateTitleGroup finds a title box, and again after Closing.
    /// </summary>
    private CalculatedTextItem TitleProperty { get; set; }

    private CalculatedTextItem SubTitleProperty { get; set; }

    private ChartTextViewModel _chartTitleViewModel;
    /// <summary>
    /// The setter moves the PropertyChanged subscription from the old box to the new one, so only
    /// the most recently found title box feeds the Text item; assigning null only unsubscribes.
    /// </summary>
    private ChartTextViewModel ChartTitleViewModel
    {
      get
      {
        return _chartTitleViewModel;
      }
      set
      {
        if (_chartTitleViewModel != null)
        {
          _chartTitleViewModel.PropertyChanged -= ChartTitleViewModel_PropertyChanged;
        }
        _chartTitleViewModel = value;
        if (_chartTitleViewModel != null)
        {
          _chartTitleViewModel.PropertyChanged += ChartTitleViewModel_PropertyChanged;
        }
      }
    }

    private ChartTextViewModel _chartSubTitleViewModel;
    /// <summary>
    /// Same subscription handover as the title, but for the subtitle box and its handler.
    /// </summary>
    private ChartTextViewModel ChartSubTitleViewModel
    {
      get
      {
        return _chartSubTitleViewModel;
      }
      set
      {
        if (_chartSubTitleViewModel != null)
        {
          _chartSubTitleViewModel.PropertyChanged -= ChartSubTitleViewModel_PropertyChanged;
        }
        _chartSubTitleViewModel = value;
        if (_chartSubTitleViewModel != null)
        {
          _chartSubTitleViewModel.PropertyChanged += ChartSubTitleViewModel_PropertyChanged;
        }
      }
    }

    /// <summary>
    /// The choices offered by both the title and the subtitle alignment selectors.
    /// </summary>
    public System.Collections.Generic.List<string> AlignmentList = new System.Collections.Generic.List<string>
    {
      "Left", "Center", "Right"
    };

    /// <summary>
    /// Builds an open "Style" group; every Save delegate reads vm when it runs, not when the group
    /// is built.
    /// </summary>
    protected GroupItem CreateStyleGroup(GraphViewModelBase vm)
    {
      var styleGroup = new GroupItem("Style", "ChartAreaStyle")
      {
        IsOpen = true
      };

      // The background item gets the current color as both of its color arguments, plus the
      // default flag, and saves the color and the flag through separate delegates.
      styleGroup.Properties.Add(new CompoundColorValueItem("Chart Background Color", vm.ChartBackground, vm.ChartBackground, vm.IsDefaultChartBackground)
      {
        SaveCustomValue = c => vm.ChartBackground = c,
        SaveDefaultFlag = b => vm.IsDefaultChartBackground = b
      });

      styleGroup.Properties.Add(new ColorValueItem("Chart Fill Color", vm.Frame.FillColor.Color)
      {
        Save = c => vm.Frame.FillColor = new SolidColorBrush(c)
      });

      // The margin is read once only for the initial values; each Save writes through
      // vm.ChartMargin again, so it changes whatever object that property returns at save time.
      var margin = vm.ChartMargin;

      // Each of the four margin editors is given the range 0 to 30.
      styleGroup.Properties.Add(new ValueItemWithRange<double>("Left Margin %", margin.Left, 0, 30, true)
      {
        Save = d => vm.ChartMargin.Left = d
      });

      styleGroup.Properties.Add(new ValueItemWithRange<double>("Right Margin %", margin.Right, 0, 30, true)
      {
        Save = d => vm.ChartMargin.Right = d
      });

      styleGroup.Properties.Add(new ValueItemWithRange<double>("Top Margin %", margin.Top, 0, 30, true)
      {
        Save = d => vm.ChartMargin.Top = d
      });

      styleGroup.Properties.Add(new ValueItemWithRange<double>("Bottom Margin %", margin.Bottom, 0, 30, true)
      {
        Save = d => vm.ChartMargin.Bottom = d
      });
      return styleGroup;
    }

    protected GroupItem CreateTitleGroup(GraphViewModelBase vm)
    {
      var chartTitleGroup = new GroupItem("Chart Title", "ChartTitle");

      // Only the first entry of the collection is used; if there is none, or it is not a
      // ChartTextViewModel, the group is returned empty and the title subscription is cleared.
      var titleBox = vm.ChartTitleCollectionViewModel.FirstOrDefault() as ChartTextViewModel;
      if (titleBox != null)
      {
        TitleProperty = new CalculatedTextItem("Text", titleBox.Content)
        {
          Save = t =>
          {
            // Skips the write while the change handler is copying the box's own content into this
            // item.
            if (!isTitleLocalSet)
            {
              // A null text is stored as an empty string.
              titleBox.Content = t ?? string.Empty;
            }
          }
        };
        chartTitleGroup.Properties.Add(TitleProperty);

        var isVisibleItem = PropertyHelper.CreateYesNoList("Show Title", titleBox.IsVisible);
        isVisibleItem.Save = s => titleBox.IsVisible = ValueConverters.ToBoolean(s);
        chartTitleGroup.Properties.Add(isVisibleItem);

        var alignmentItem = new ValueItemWithTriSelectionList("Alignment", titleBox.Alignment, AlignmentList)
        {
          Save = s => titleBox.Alignment = s
        };
        chartTitleGroup.Properties.Add(alignmentItem);

        // Font items are created for sizes from 2 to 48, but the "Font Size" item is dropped, so
        // the title's size cannot be edited in this group.
        foreach (var fontItem in PropertyHelper.CreateFontItems(titleBox.Font, true, 2, 48))
        {
          if (fontItem.PropertyName == "Font Size")
          {
            continue;
          }

          chartTitleGroup.Properties.Add(fontItem);
        }
      }
      // Assigned after TitleProperty exists, so the first change event already passes the
      // handler's null check.
      ChartTitleViewModel = titleBox;

      return chartTitleGroup;
    }

    protected GroupItem CreateSubTitleGroup(GraphViewModelBase vm)
    {
      var chartSubtitleGroup = new GroupItem("Chart Subtitle", "ChartSubtitle");

      // Built in the same way as the title group, with its own flag, item and subscription.
      var subtitleBox = vm.ChartSubTitleCollectionViewModel.FirstOrDefault() as ChartTextViewModel;
      if (subtitleBox != null)
      {
        SubTitleProperty = new CalculatedTextItem("Text", subtitleBox.Content)
        {
          Save = t =>
          {
            if (!isSubTitleLocalSet)
            {
              subtitleBox.Content = t ?? string.Empty;
            }
          }
        };
        chartSubtitleGroup.Properties.Add(SubTitleProperty);

        var isVisibleItem = PropertyHelper.CreateYesNoList("Show SubTitle", subtitleBox.IsVisible);
        isVisibleItem.Save = s => subtitleBox.IsVisible = ValueConverters.ToBoolean(s);
        chartSubtitleGroup.Properties.Add(isVisibleItem);

        var alignmentItem = new ValueItemWithTriSelectionList("Alignment", subtitleBox.Alignment, AlignmentList)
        {
          Save = s => subtitleBox.Alignment = s
        };
        chartSubtitleGroup.Properties.Add(alignmentItem);

        foreach (var fontItem in PropertyHelper.CreateFontItems(subtitleBox.Font, true, 2, 48))
        {
          if (fontItem.PropertyName == "Font Size")
          {
            continue;
          }

          chartSubtitleGroup.Properties.Add(fontItem);
        }
      }
      ChartSubTitleViewModel = subtitleBox;

      return chartSubtitleGroup;
    }

    /// <summary>
    /// True only while ChartTitleViewModel_PropertyChanged is copying Content into TitleProperty.
    /// </summary>
    private bool isTitleLocalSet;

    private void ChartTitleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Does nothing once Closing has cleared TitleProperty, even though the subscription is still
      // in place.
      if (TitleProperty != null && ChartTitleViewModel != null)
      {
        switch (e.PropertyName)
        {
          case "Content":
            // Example: another editor sets the title's Content to "Q1"; the flag is raised, the
            // Text item shows "Q1", and if its Save runs meanwhile it writes nothing; then the
            // flag is cleared.
            isTitleLocalSet = true;
            TitleProperty.PropertyValue = ChartTitleViewModel.Content;
            isTitleLocalSet = false;
            break;
        }
      }
    }

    private bool isSubTitleLocalSet;
    private void ChartSubTitleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (SubTitleProperty != null && ChartSubTitleViewModel != null)
      {
        switch (e.PropertyName)
        {
          case "Content":
            isSubTitleLocalSet = true;
            SubTitleProperty.PropertyValue = ChartSubTitleViewModel.Content;
            isSubTitleLocalSet = false;
            break;
        }
      }
    }

    /// <summary>
    /// Clears only the Text items; the box subscriptions stay in place but no longer have any
    /// effect.
    /// </summary>
    protected override void Closing()
    {
      TitleProperty = null;
      SubTitleProperty = null;
    }
  }
}
