/*
 * An observable list of colors with an optional name and a second color list, from which
 * GradientColors builds faded variants. Each read of GradientColors reruns ComputeGradientColors,
 * which clears, refills and returns one reused collection, so a caller holding an earlier result
 * sees it change.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Primitives
{
    public class ColorCategory : ObservableCollection<Color>
    {
        /// <summary>
        /// Source colors for the gradient rows; the list's own colors only need to be present, not
        /// used.
        /// </summary>
        private ColorCategory _gradientCategory = null;
        private ObservableCollection<ColorCategory> _Gradients;

        public ColorCategory(string name = null, ColorCategory gradientCategory = null)
        {
            this.Name = name;
            _gradientCategory = gradientCategory;
        }

        public string Name { get; private set; }

        public ObservableCollection<ColorCategory> GradientColors
        {
            get { return ComputeGradientColors(); }
        }

        /// <summary>
        /// Scales only the alpha channel and keeps RGB. At alpha 255, rate 0.2 gives 51 and rate
        /// 0.45 gives 114.75, which the byte cast truncates to 114.
        /// </summary>
        static Color Lighten(Color inColor, double inAmount)
        {
            return Color.FromArgb((byte)System.Math.Min(255, inColor.A * inAmount),
                inColor.R, inColor.G, inColor.B);
        }

        /// <summary>
        /// Builds five rows: four copies of the gradient source at rates 0.2, 0.45, 0.7 and 0.9,
        /// then the source itself.
        /// </summary>
        private ObservableCollection<ColorCategory> ComputeGradientColors()
        {
            if (_Gradients != null)
                _Gradients.Clear();

            if (_gradientCategory != null && this.Count > 0 && _gradientCategory.Count > 0)
            {
                if (_Gradients == null)
                {
                    _Gradients = new ObservableCollection<ColorCategory>();
                }

                var rates = new[] { 0.2, 0.45, 0.7, 0.9 };
                var colors = _gradientCategory.ToArray();
                foreach (var rate in rates)
                {
                    ColorCategory currentGradientColorCategory = new ColorCategory();
                    foreach (var color in colors)
                    {
                        currentGradientColorCategory.Add(Lighten(color, rate));
                    }
                    _Gradients.Add(currentGradientColorCategory);
                }
                _Gradients.Add(_gradientCategory);

                return _Gradients;
            }

            // Returns null when this list or the gradient source is empty or missing; a collection
            // built earlier has already been cleared.
            return null;
        }
    }
}
