/*
 * Gives the color picker three categories: palette, standard and recent. They are built once in
 * the static constructor and shared by every instance. Only the palette is linked to a gradient
 * category, so only it yields shade rows through GradientColors. Setting SelectedColor puts the
 * color at the front of the shared recent list, which holds at most ten colors, and raises change
 * notification through the ViewModel base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;
namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Primitives
{
    public class ColorPickerViewModel:ViewModel
    {
        /// <summary>
        /// These fields are static, so the recent list and any change to a category are seen by all
        /// open pickers.
        /// </summary>
        private static ColorCategory _RecentColors;
        private static ColorCategory _PaletteColors;
        private static ColorCategory _StandardColors;
        private static ColorCategory _PaletteGradientColors;

        static ColorPickerViewModel()
        {
            // Base colors for the palette's shade rows; ColorCategory scales their alpha to make
            // the other rows.
            _PaletteGradientColors = new ColorCategory();
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF808080"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF0D0D0D"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF1E1C11"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF10253F"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF254061"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF632523"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF4F6228"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF403152"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF215968"));
            _PaletteGradientColors.Add(MapUtilities.GetColorFromHex("FF984807"));

            _PaletteColors = new ColorCategory(Resources.ColorPicker_PaletteColors, _PaletteGradientColors);
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FFFFFFFF"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF000000"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FFEEECE1"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF1F497D"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF4F81BD"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FFC0504D"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF9BBB59"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF8064A2"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FF4BACC6"));
            _PaletteColors.Add(MapUtilities.GetColorFromHex("FFF79646"));
            
            // No gradient category is passed, so GradientColors returns null for the standard
            // colors.
            _StandardColors = new ColorCategory(Resources.ColorPicker_StandardColors);
            _StandardColors.Add(MapUtilities.GetColorFromHex("FFC00000"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FFFF0000"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FFFFC000"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FFFFFF00"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF92D050"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF00B050"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF00B0F0"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF0070C0"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF002060"));
            _StandardColors.Add(MapUtilities.GetColorFromHex("FF7030A0"));

            // Starts empty and is filled only through SelectedColor.
            _RecentColors = new ColorCategory(Resources.ColorPicker_RecentColors);
        }

        /// <summary>
        /// Each instance gets its own outer collection, but it holds the same shared category
        /// objects in a fixed order: palette, standard, recent.
        /// </summary>
        public ColorPickerViewModel()
        {
            ColorCategories = new ObservableCollection<ColorCategory>();
            ColorCategories.Add(_PaletteColors);
            ColorCategories.Add(_StandardColors);
            ColorCategories.Add(_RecentColors);
        }

        public override string Title
        {
            get { return string.Empty; }
        }

        public ObservableCollection<ColorCategory> ColorCategories { get; private set; }

        Color _SelectedColor;
        public Color SelectedColor
        {
            get { return _SelectedColor; }
            set
            {   
                // Choosing the color that is already selected does nothing, so the recent list
                // keeps its order and no notification is raised.
                if (_SelectedColor != value)
                {
                    _SelectedColor = value;
                    // Trimming before the insert caps the list at ten: with ten colors, index 9 is
                    // dropped, leaving nine, and the insert brings it back to ten.
                    if (_RecentColors.Count > 9)
                        _RecentColors.RemoveAt(9);
                    // A color already in the list moves to the front instead of appearing twice.
                    if (_RecentColors.Contains(value))
                        _RecentColors.Remove(value);
                    _RecentColors.Insert(0, value);
                    OnPropertyChanged("SelectedColor");
                }
            }
        }
    }
}
