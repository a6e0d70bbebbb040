// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: the colour helper the
// charts use to lighten and darken a colour.
using System;
using System.Windows.Media;

namespace Infragistics
{
    public static class ColorUtil
    {
        /// <summary>
        /// The colour moved toward white by the given fraction (0 to 1), or toward black by a
        /// negative fraction (0 to -1); alpha is kept.
        /// </summary>
        public static Color GetLightened(this Color color, double interpolation)
        {
            var amount = Math.Max(-1, Math.Min(1, interpolation));
            var target = amount >= 0 ? 255 : 0;
            amount = Math.Abs(amount);
            Func<byte, byte> move = c => (byte)Math.Round(c + (target - c) * amount);
            return Color.FromArgb(color.A, move(color.R), move(color.G), move(color.B));
        }
    }
}
