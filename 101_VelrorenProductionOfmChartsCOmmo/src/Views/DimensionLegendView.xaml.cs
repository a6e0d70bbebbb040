/*
 * Code-behind for a legend view that loads its markup and declares an IsDirty attached property,
 * false by default, that any element can carry and that runs a change callback when its value
 * changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
  /// <summary>
  /// Interaction logic for DimensionLegendView.xaml
  /// </summary>
  public partial class DimensionLegendView
  {
    #region Constructors

    public DimensionLegendView()
    {
      InitializeComponent();
    }

    #endregion

    #region Attached Properties

    /// <summary>
    /// Registered as attached, so IsDirty can be set on any DependencyObject, not only on this
    /// view.
    /// </summary>
    public static readonly DependencyProperty IsDirtyProperty = DependencyProperty.RegisterAttached(
       "IsDirty",
       typeof(bool),
       typeof(DimensionLegendView),
       new FrameworkPropertyMetadata(false, OnIsDirtyChanged));

    /// <summary>
    /// WPF finds this pair of accessors by the Get and Set naming pattern when IsDirty is used as
    /// an attached property in XAML.
    /// </summary>
    public static bool GetIsDirty(DependencyObject d)
    {
      return (bool)d.GetValue(IsDirtyProperty);
    }

    public static void SetIsDirty(DependencyObject d, bool value)
    {
      d.SetValue(IsDirtyProperty, value);
    }

    private static void OnIsDirtyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var oldValue = (bool)e.OldValue;
      var newValue = (bool)d.GetValue(IsDirtyProperty);
    }

    #endregion
  }
}
