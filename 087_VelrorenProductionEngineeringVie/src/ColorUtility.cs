using System.Windows.Media;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// Converts the colours the model stores as ARGB integers (as System.Drawing.Color.ToArgb gives
    /// them) to and from WPF colours.
    /// </summary>
    public static class ColorUtility
    {
        /// <summary>The stored colour; a stored 0 (no colour) gives the fallback.</summary>
        public static Color IntToColor(int argb, Color fallback)
        {
            if (argb == 0)
                return fallback;
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public static int ColorToInt(Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }
    }
}
