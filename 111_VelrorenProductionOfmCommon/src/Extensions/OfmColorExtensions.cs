/*
 * Converts between the WPF Color and the API's color types in both directions. Each channel going
 * into WPF passes through ToByte, so out-of-range ints cannot throw.
 */
using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Common.Extensions
{
    public static class OfmColorExtensions
    {
        public static Color ToColor(this RgbaColor rgb)
        {
            return Color.FromArgb(ToByte(rgb.A), ToByte(rgb.R), ToByte(rgb.G), ToByte(rgb.B));
        }

        public static Color ToColor(this OfmColor ofmColor)
        {
            if (ofmColor == null)
            {
                // A null OfmColor comes out as opaque gray, rebuilt channel by channel from
                // Colors.Gray.
                return Color.FromArgb(ToByte(Colors.Gray.A), ToByte(Colors.Gray.R), ToByte(Colors.Gray.G), ToByte(Colors.Gray.B));
            }

            return Color.FromArgb(ToByte(ofmColor.A), ToByte(ofmColor.R), ToByte(ofmColor.G), ToByte(ofmColor.B));
        }

        public static Color ToColor(this Velroren.Production.Ofm.Api.Color color)
        {
            if (color == null)
            {
                return Colors.Black;
            }
            // FromRgb sets alpha to 255, so this source type always comes out fully opaque; null
            // gives black.
            return Color.FromRgb(ToByte(color.R), ToByte(color.G), ToByte(color.B));
        }

        public static RgbaColor ToRgbaColor(this Color color)
        {
            return new RgbaColor(color.R, color.G, color.B, color.A);
        }

        public static OfmColor ToOfmColor(this Color color)
        {
            return new OfmColor(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Any int outside 0..255 becomes 0 rather than being clamped: 300 gives 0, not 255, and -1
        /// also gives 0.
        /// </summary>
        private static byte ToByte(int v)
        {
            if (v >= 0 && v <= 255)
            {
                return Convert.ToByte(v);
            }

            return Convert.ToByte(0);
        }
    }
}
