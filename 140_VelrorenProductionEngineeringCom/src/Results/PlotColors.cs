/*
 * Supplies three shared plot colors. Color.FromRgb always sets alpha to 255, so each color is
 * fully opaque; they are read-only static fields.
 */
using System.Windows.Media;

namespace Velroren.Production.Engineering.Results
{
    public class PlotColors
    {
        /// <summary> 
        ///     Grey 
        /// </summary> 
        public static readonly Color Grey = Color.FromRgb(192, 192, 192);

        /// <summary> 
        ///     Blue 
        /// </summary> 
        public static readonly Color Blue = Color.FromRgb(0, 0, 255);

        /// <summary> 
        ///     Green 
        /// </summary> 
        public static readonly Color Green = Color.FromRgb(0, 128, 0);
    }
}
