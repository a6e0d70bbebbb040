using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Primitives
{
  /// <summary>
  /// A range of color specification elements
  /// </summary>
  public class ColorContentItem : ValueContentItem, IDisposable
  {
    #region public SelectedColor

    /// <summary>
    /// Identifies the <see cref="SelectedColor"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedColorProperty =
      DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorContentItem),
      new PropertyMetadata(OnSelectedColorChanged));

    /// <summary>
    /// Gets or sets the selected color as a color.
    /// </summary>
    /// <value>
    /// The selected color.
    /// </value>
    public Color SelectedColor
    {
      get => (Color)this.GetValue(SelectedColorProperty);
      set => this.SetValue(SelectedColorProperty, value);
    }

    #endregion // public SelectedColor

    #region public ColorPickerViewModels Property

    /// <summary>
    /// Identifies the <see cref="ColorPickerViewModels"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ColorPickerViewModelsProperty =
      DependencyProperty.Register("ColorPickerViewModels", typeof(ObservableCollection<ColorPickerViewModel>),
      typeof(ColorContentItem), new UIPropertyMetadata());

    /// <summary>
    /// Gets or color picker infos.
    /// </summary>
    public ObservableCollection<ColorPickerViewModel> ColorPickerViewModels
    {
      get => (ObservableCollection<ColorPickerViewModel>)this.GetValue(ColorPickerViewModelsProperty);
      private set => this.SetValue(ColorPickerViewModelsProperty, value);
    }

    #endregion public ColorPickerViewModels Property

    #region Private Methods

    /// <summary>
    /// Creates a new instance of the <see cref="ColorContentItem"/> class.
    /// </summary>
    public ColorContentItem()
    {
      // The collection always starts with one view model, and OnSelectedColorChanged relies on
      // index 0 existing.
      this.ColorPickerViewModels = new ObservableCollection<ColorPickerViewModel>();
      this.ColorPickerViewModels.Add(new ColorPickerViewModel());
    }

    /// <summary>
    /// Invoked when the <see cref="SelectedColor"/> property has changed.
    /// </summary>
    /// <param name="d">The object whose <see cref="SelectedColor"/> property has changed.</param>
    /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> containing
    /// the event data.</param>
    private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is ColorContentItem item)
      {
        // Only the first view model follows SelectedColor. The callback runs only on a change, so
        // the initial default is never pushed.
        item.ColorPickerViewModels[0].SelectedColor = (Color)e.NewValue;
      }
    }

    #endregion // Private Methods

    #region IDisposable Implementation

    /// <summary>
    /// Disposes the color picker view models.
    /// </summary>
    public void Dispose()
    {
      if (this.ColorPickerViewModels != null)
      {
        // Each view model is disposed, but the collection still holds them afterwards.
        foreach (var colorPickerInfo in this.ColorPickerViewModels)
        {
          colorPickerInfo.Dispose();
        }
      }
    }

    #endregion // IDisposable Implementation
  }
}
