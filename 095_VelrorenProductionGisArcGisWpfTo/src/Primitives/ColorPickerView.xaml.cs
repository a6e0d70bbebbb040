/*
 * Hosts the color picker view and defines ColorCategory, a named list of colors that can build
 * rows of shades from a second, linked category. Each read of GradientColors rebuilds those rows:
 * it scales the alpha of every linked color by four fixed factors, then adds the linked category
 * itself.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.ObjectModel;
namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Primitives
{
    /// <summary>
    /// Interaction logic for ColorPickerView.xaml
    /// </summary>
    public partial class ColorPickerView : System.Windows.Controls.UserControl
    {
        public ColorPickerView()
        {
            InitializeComponent();
        }
    }

    public class ColorCategory : ObservableCollection<Color>
    {
        public ColorCategory(string name = null, ColorCategory gradientCategory = null)
        {
            Name = name;
            _gradientCategory = gradientCategory;
        }

        public string Name { get; private set; }

        ColorCategory _gradientCategory;

        /// <summary>
        /// Created on the first read that builds rows and reused after that, so each read clears
        /// and refills the same collection that earlier readers still hold.
        /// </summary>
        ObservableCollection<ColorCategory> _Gradients;
        public ObservableCollection<ColorCategory> GradientColors
        {
            get
            {
                return ComputeGradientColors();
            }
        }

        /// <summary>
        /// Only the alpha channel changes: it is multiplied by inAmount and capped at 255, so alpha
        /// 255 at 0.2 becomes 51.
        /// </summary>
        private static Color Lighten(Color inColor, double inAmount)
        {
            return Color.FromArgb((byte)Math.Min(255, inColor.A * inAmount), inColor.R, inColor.G, inColor.B);
        }

        private ObservableCollection<ColorCategory> ComputeGradientColors()
        {
            if (_Gradients != null)
                _Gradients.Clear();

            // Rows are built only when this category and the linked one both hold colors;
            // otherwise the result is null, and an existing cache is left empty.
            if (_gradientCategory != null && Count > 0 && _gradientCategory.Count > 0)
            {
                if (_Gradients == null)
                    _Gradients = new ObservableCollection<ColorCategory>();

                var gradientslugs = new double[] { .2, .45, .7, .9 };
                var themeArray = _gradientCategory.ToArray();
                foreach (var gradientslug in gradientslugs)
                {
                    var scale = (double)gradientslug;
                    var category = new ColorCategory();
                    foreach (var col in themeArray)
                        category.Add(Lighten(col, scale));

                    _Gradients.Add(category);
                }
                // Four scaled rows plus the linked category give five rows, from most to least
                // transparent.
                _Gradients.Add(_gradientCategory);

                return _Gradients;
            }
            return null;
        }
    }
}
