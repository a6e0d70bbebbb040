/*
 * Code-behind for a dimensions panel. Four Visibility dependency properties let a host hide
 * individual dimension options. CategoriesItemsSource pushes one category list into both
 * ColorByCombo and ShapeByCombo. A preview handler blocks lost keyboard focus unless focus moves
 * to a TextBox. The Loaded handler saves the process-wide data-binding trace level and lowers it
 * to Critical, and the Unloaded handler writes the saved level back.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
  /// <summary>
  /// Interaction logic for DimenionsView.xaml
  /// </summary>
  public partial class DimensionsView
  {
    #region Public Properties

    /// <summary>
    /// Each of the four visibility properties defaults to Visible, so an option shows unless a host
    /// sets it to Hidden or Collapsed.
    /// </summary>
    public static readonly DependencyProperty ColorByVariableVisibilityProperty =
      DependencyProperty.Register("ColorByVariableVisibility", typeof (Visibility), typeof (DimensionsView),
        new PropertyMetadata(Visibility.Visible));

    public static readonly DependencyProperty ColorByEntityVisibilityProperty =
      DependencyProperty.Register("ColorByEntityVisibility", typeof(Visibility), typeof(DimensionsView),
        new PropertyMetadata(Visibility.Visible));

    public static readonly DependencyProperty SizeByVariableVisibilityProperty =
      DependencyProperty.Register("SizeByVariableVisibility", typeof (Visibility), typeof (DimensionsView),
        new PropertyMetadata(Visibility.Visible));

    public static readonly DependencyProperty ShapeByEntityVisibilityProperty =
      DependencyProperty.Register("ShapeByEntityVisibility", typeof(Visibility), typeof(DimensionsView),
        new PropertyMetadata(Visibility.Visible));

    public Visibility ColorByVariableVisibility
    {
      get { return (Visibility) GetValue(ColorByVariableVisibilityProperty); }
      set { SetValue(ColorByVariableVisibilityProperty, value); }
    }

    public Visibility SizeByVariableVisibility
    {
      get { return (Visibility) GetValue(SizeByVariableVisibilityProperty); }
      set { SetValue(SizeByVariableVisibilityProperty, value); }
    }

    public Visibility ColorByEntityVisibility
    {
      get { return (Visibility) GetValue(ColorByEntityVisibilityProperty); }
      set { SetValue(ColorByEntityVisibilityProperty, value); }
    }

    public Visibility ShapeByEntityVisibility
    {
      get { return (Visibility) GetValue(ShapeByEntityVisibilityProperty); }
      set { SetValue(ShapeByEntityVisibilityProperty, value); }
    }

    /// <summary>
    /// Changes flow one way: the callback copies the new list into the combos' ItemsSource and
    /// never reads it back.
    /// </summary>
    public static readonly DependencyProperty CategoriesItemsSourceProperty = DependencyProperty.Register("CategoriesItemsSource", typeof(IEnumerable<object>), typeof(DimensionsView), new PropertyMetadata(null, ItemsSourceChanged));

    private static void ItemsSourceChanged(DependencyObject dep, DependencyPropertyChangedEventArgs e)
    {
      // The callback receives any DependencyObject, and for anything other than a DimensionsView
      // it does nothing.
      var view = dep as DimensionsView;
      if (view != null)
      {
        // Both combos get the same sequence instance, so setting the property to null clears both.
        view.ColorByCombo.ItemsSource = e.NewValue as IEnumerable<object>;
        view.ShapeByCombo.ItemsSource = e.NewValue as IEnumerable<object>;
      }
    }
    public IEnumerable<object> CategoriesItemsSource
    {
      get { return (IEnumerable<object>)GetValue(CategoriesItemsSourceProperty); }
      set { SetValue(CategoriesItemsSourceProperty, value); }
    }

    #endregion

    #region Ctor

    public DimensionsView()
    {
      InitializeComponent();
    }

    #endregion

    #region FilterableComboBox Event Handlers

    // Gobble the selected tab index, which for some reason uses the TabControl index to set the combobox index.
    private void DimensionsViewOnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      // This is an exact type match, so focus moving to a subclass of TextBox is still blocked,
      // and so is a null new focus.
      if ((e.NewFocus != null) && (e.NewFocus.GetType() == typeof (TextBox)))
      {
        // Don't gobble text against the textbox so number enter and text types are passable.
        return;
      }

      // Marking the preview event handled cancels the focus change, so the current element keeps
      // keyboard focus.
      e.Handled = true;
    }

    #endregion

    #region Wpf control overrides

    /// <summary>
    /// Holds the trace level read on Loaded so that Unloaded can restore it.
    /// </summary>
    private SourceLevels _lastSourcesLevel;

    // for reasons we've not yet determined, disabled filterable combobox need to be hushed about sourcelevels.
    private void DimensionsViewOnLoaded(object sender, RoutedEventArgs e)
    {
      // The trace switch is process-wide, so while this view is loaded, binding trace output below
      // Critical is suppressed for every binding in the application, not only for this view's
      // bindings.
      _lastSourcesLevel = PresentationTraceSources.DataBindingSource.Switch.Level;
      PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Critical;
    }

    private void DimensionsViewOnUnloaded(object sender, RoutedEventArgs e)
    {
      // finish up by restoring source-level to normal.
      PresentationTraceSources.DataBindingSource.Switch.Level = _lastSourcesLevel;
    }
    
    #endregion
  }
}
