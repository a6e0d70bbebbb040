/*
 * Supplies a color picker with three color groups and the color the user has picked. A static
 * constructor fills the palette, standard and recent categories once, and every instance lists
 * those same three objects in ColorCategories, so all pickers share one recent-colors list.
 * Setting SelectedColor to a new value moves that value to the front of the recent list, keeping
 * the list short, and then raises the change notification.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using System.Collections.ObjectModel;
    using System.Windows.Media;
    using System.Reflection;
    using Velroren.Production.Engineering.Common;

    [Obfuscation(ApplyToMembers = false, Feature = "renaming", StripAfterObfuscation = true, Exclude = true)]
    public class ColorPickerViewModel : ViewModel
    {
        #region Static Members

        /// <summary>
        /// The gradient category has no name and is reached only as the second constructor argument
        /// of _PaletteColors; it is not added to ColorCategories itself.
        /// </summary>
        private static ColorCategory _PaletteGradientColors;
        private static ColorCategory _PaletteColors;
        private static ColorCategory _StandardColors;

        /// <summary>
        /// Shared by all instances and filled only by the SelectedColor setter, newest first.
        /// </summary>
        private static ColorCategory _RecentColors;

        /// <summary>
        /// Runs once before the type is first used, so the categories are built a single time and
        /// later changes to them are seen by every instance.
        /// </summary>
        static ColorPickerViewModel()
        {
            _PaletteGradientColors = new ColorCategory(null, null);
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF808080"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF0D0D0D"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF1E1C11"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF10253F"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF254061"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF632523"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF4F6228"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF403152"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF215968"));
            _PaletteGradientColors.Add(Utilities.GetColorFromHex("FF984807"));

            _PaletteColors = new ColorCategory(CoreStrings.ColorPicker_PaletteColors, _PaletteGradientColors);
            _PaletteColors.Add(Utilities.GetColorFromHex("FFFFFFFF"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF000000"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FFEEECE1"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF1F497D"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF4F81BD"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FFC0504D"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF9BBB59"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF8064A2"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FF4BACC6"));
            _PaletteColors.Add(Utilities.GetColorFromHex("FFF79646"));

            _StandardColors = new ColorCategory(CoreStrings.ColorPicker_StandardColors, null);
            _StandardColors.Add(Utilities.GetColorFromHex("FFC00000"));
            _StandardColors.Add(Utilities.GetColorFromHex("FFFF0000"));
            _StandardColors.Add(Utilities.GetColorFromHex("FFFFC000"));
            _StandardColors.Add(Utilities.GetColorFromHex("FFFFFF00"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF92D050"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF00B050"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF00B0F0"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF0070C0"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF002060"));
            _StandardColors.Add(Utilities.GetColorFromHex("FF7030A0"));

            _RecentColors = new ColorCategory(CoreStrings.ColorPicker_RecentColors, null);
        }

        #endregion

        #region Public Region

        /// <summary>
        /// Adds the shared categories in display order: palette, standard, recent.
        /// </summary>
        public ColorPickerViewModel()
        {
            this.ColorCategories = new ObservableCollection<ColorCategory>();
            this.ColorCategories.Add(_PaletteColors);
            this.ColorCategories.Add(_StandardColors);
            this.ColorCategories.Add(_RecentColors);
        }

        /// <summary>
        /// Always empty, so the picker shows no title.
        /// </summary>
        public override string Title
        {
            get { return string.Empty; }
        }

        public ObservableCollection<ColorCategory> ColorCategories { get; private set; }

        private Color _SelectedColor;
        public Color SelectedColor
        {
            get { return _SelectedColor; }
            set
            {
                // Setting the current color again leaves the recent list alone and raises no
                // notification.
                if (_SelectedColor != value)
                {
                    _SelectedColor = value;

                    // Trims before inserting: with ten entries the one at index 9 is dropped, so
                    // after the insert the list holds ten again. If the value was already present
                    // higher up, its removal below leaves nine after the insert.
                    if (_RecentColors.Count > 9)
                    {
                        _RecentColors.RemoveAt(9);
                    }
                    // Removing an existing copy keeps each color in the list once, so picking a
                    // listed color moves it to index 0.
                    if (_RecentColors.Contains(value))
                    {
                        _RecentColors.Remove(value);
                    }
                    _RecentColors.Insert(0, value);

                    OnPropertyChanged("SelectedColor");
                }
            }
        }
        #endregion
    }
}
