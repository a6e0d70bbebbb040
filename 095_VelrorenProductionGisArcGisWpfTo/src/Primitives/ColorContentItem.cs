/*
 * Exposes a color as a WPF dependency property and copies each change into one color picker view
 * model that templates can bind to. The constructor creates that view model, and the change
 * callback writes the new color into it at index 0.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Primitives
{
    public class ColorContentItem : ValueContentItem
    {
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
        /// <summary>
        /// The callback runs only when the value actually changes, so setting the same color again
        /// leaves the view model untouched.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorContentItem), new PropertyMetadata(new PropertyChangedCallback(OnSelectedColorChanged)));

        public ObservableCollection<ColorPickerViewModel> ColorPickerViewModels
        {
            get { return (ObservableCollection<ColorPickerViewModel>)GetValue(ColorPickerViewModelsProperty); }
            private set { SetValue(ColorPickerViewModelsProperty, value); }
        }
        public static readonly DependencyProperty ColorPickerViewModelsProperty =
            DependencyProperty.Register("ColorPickerViewModels", typeof(ObservableCollection<ColorPickerViewModel>),
                typeof(ColorContentItem), new UIPropertyMetadata());

        /// <summary>
        /// Each instance builds its own collection here, because a collection set as the metadata
        /// default would be shared by all instances.
        /// </summary>
        public ColorContentItem()
        {
            ColorPickerViewModels = new ObservableCollection<ColorPickerViewModel>();
            ColorPickerViewModels.Add(new ColorPickerViewModel());
        }
        static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorContentItem)
            {
                ColorContentItem item = (ColorContentItem)d;
                // Index 0 is the view model added in the constructor.
                item.ColorPickerViewModels[0].SelectedColor = (Color)e.NewValue;
            }
        }
    }
}
