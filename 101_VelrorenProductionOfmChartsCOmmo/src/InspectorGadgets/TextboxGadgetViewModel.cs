/*
 * Inspector gadget for a picked chart text box that reports CanEdit. AddCustomItemsCore builds a
 * "Style" group with a Text item and font items, then subscribes to the box's PropertyChanged so
 * Content changes made elsewhere update the Text item. _isLocalSet is raised during that update so
 * the item's Save delegate does not write the text back into the box. Closing and Dispose remove
 * the subscription.
 */
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
  public class TextBoxGadgetViewModel : AnalysisPropertyGadgetViewModel
  {
    private BasicValueItem<string> TextProperty { get; set; }

    private ChartTextViewModel _chartTextViewModel;
    /// <summary>
    /// True only while the change handler copies Content into TextProperty.
    /// </summary>
    private bool _isLocalSet;

    /// <summary>
    /// The setter moves the PropertyChanged subscription to the new box; assigning null only
    /// unsubscribes.
    /// </summary>
    private ChartTextViewModel ChartTextViewModel
    {
      get
      {
        return _chartTextViewModel;
      }
      set
      {
        if (_chartTextViewModel != null)
        {
          _chartTextViewModel.PropertyChanged -= ChartTextViewModel_PropertyChanged;
        }
        _chartTextViewModel = value;
        if (_chartTextViewModel != null)
        {
          _chartTextViewModel.PropertyChanged += ChartTextViewModel_PropertyChanged;
        }
      }
    }

    /// <summary>
    /// Unsubscribes through the field directly and leaves the field set before calling the base
    /// Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (_chartTextViewModel != null)
      {
        _chartTextViewModel.PropertyChanged -= ChartTextViewModel_PropertyChanged;
      }
      base.Dispose(disposing);
    }

    private void ChartTextViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (TextProperty != null && ChartTextViewModel != null)
      {
        switch (e.PropertyName)
        {
          case "Content":
            _isLocalSet = true;
            TextProperty.PropertyValue = ChartTextViewModel.Content;
            _isLocalSet = false;
            break;
        }
      }
    }

    protected override void Closing()
    {
      ChartTextViewModel = null;
      TextProperty = null;
    }

    public static bool IsApplicable(PickInfo pickInfo)
    {
      // A null pickInfo yields false through the null-conditional operator.
      return pickInfo?.PickedObject is ChartTextViewModel vm && vm.CanEdit;
    }

    protected override bool IsApplicableCoreExt(PickInfo pickInfo)
    {
      return IsApplicable(pickInfo);
    }

    protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
    {
      // If the picked object is not a text box, nothing is added and any earlier subscription
      // stays as it was.
      if (pickInfo.PickedObject is ChartTextViewModel chartTextViewModel)
      {
        var styleGroup = new GroupItem("Style", "TextBoxStyle");

        TextProperty = new BasicValueItem<string>("Text", chartTextViewModel.Content)
        {
          Save = t =>
          {
            if (!_isLocalSet)
            {
              chartTextViewModel.Content = t ?? string.Empty;
            }
          }
        };
        styleGroup.Properties.Add(TextProperty);

        // Sizes from 2 to 48 are passed, but the "Font Size" item is skipped, so the size is not
        // editable here.
        foreach (var fontItem in PropertyHelper.CreateFontItems(chartTextViewModel.Font, true, 2, 48))
        {
          if (fontItem.PropertyName == "Font Size")
          {
            continue;
          }

          styleGroup.Properties.Add(fontItem);
        }

        allItems.Add(styleGroup);
        // Subscribes last, after TextProperty is set, replacing any box from an earlier pick.
        ChartTextViewModel = chartTextViewModel;
      }
    }
  }
}
