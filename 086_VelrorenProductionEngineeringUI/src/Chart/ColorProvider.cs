using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <remarks>
    /// Class to provide colors from predefined palette, keeping list of already used colors
    /// </remarks>
    public class ColorProvider
    {
        /// <summary>
        /// Blue color - for comparison
        /// </summary>
        public static readonly Color BlueColor = Utilities.GetColorFromHex("#061EF8");

        /// <summary>
        /// Gray color - for comparison
        /// </summary>
        public static readonly Color GrayColor = Utilities.GetColorFromHex("#828282");

        private Color _previousColor;
        private int colorIndex; 
        private readonly HashSet<Color> _usedColors = new HashSet<Color>();
        private HashSet<Color> _forbiddenColors;

        /// <summary>
        /// The forbidden colors are copied into a new set. Assigning them through the property also
        /// adds them to the used set, so GetNextColor skips them.
        /// </summary>
        public ColorProvider(Color startingColor, IEnumerable<Color> forbiddenColors)
        {
            _previousColor = startingColor;
            ForbiddenColors = new HashSet<Color>(forbiddenColors);
        }

        /// <summary>
        /// Gets or sets collection of forbidden colors, which will be forcefully added to list of already used colors
        /// </summary>
        public HashSet<Color> ForbiddenColors
        {
            get { return _forbiddenColors; }
            set
            {
                _forbiddenColors = value;
                foreach (var item in _forbiddenColors)
                {
                    _usedColors.Add(item);
                }
            }
        }

        /// <summary>
        /// Clearing has to come before ForbiddenColors is assigned, because the setter adds the
        /// forbidden colors to the used set. In the reverse order they would be wiped out.
        /// </summary>
        public void Reset(Color startingColor, IEnumerable<Color> forbiddenColors)
        {
            _previousColor = startingColor;
            _usedColors.Clear();
            ForbiddenColors = new HashSet<Color>(forbiddenColors);
            colorIndex = 0;
        }

        /// <summary>
        /// Gets next color from predefined palette
        /// If all colors were already used the list of used colors is reset to the forbidden colors
        /// </summary>
        public Color GetNextColor()
        {
            // Once the used set is as large as the palette, a new round starts that holds only the
            // forbidden colors.
            if (_usedColors.Count >= ChartAreaDefinition.ColorPalette.Length)
            {
                InitializeUsedColors();
            }

            // The index wraps with modulo, so the search carries on from where the previous pick
            // stopped.
            var nextColor = ChartAreaDefinition.ColorPalette[colorIndex % ChartAreaDefinition.ColorPalette.Length];
            while (_usedColors.Contains(nextColor))
            {
                colorIndex++;
                nextColor = ChartAreaDefinition.ColorPalette[colorIndex % ChartAreaDefinition.ColorPalette.Length];
            }

            // Step past the chosen entry so the next call starts searching after it.
            colorIndex++;
            _previousColor = nextColor;
            _usedColors.Add(nextColor);

            return nextColor;
        }

        /// <summary>
        /// Initialize list of already used color with list of forbidden colors
        /// </summary>
        private void InitializeUsedColors()
        {
            _usedColors.Clear();

            foreach (var item in ForbiddenColors)
            {
                _usedColors.Add(item);
            }
        }
    }
}
