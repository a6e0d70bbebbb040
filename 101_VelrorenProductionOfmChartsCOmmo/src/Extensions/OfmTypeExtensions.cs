// Written for this build: the first commit's charts (098, 102, 105) call these colour extensions of
// the chart common library, but no part holds them. Only the members that they call.
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Extensions
{
    public static class OfmTypeExtensions
    {
        /// <summary>The colour with another alpha (0 transparent, 255 opaque).</summary>
        public static Color ToAlpha(this Color color, byte alpha)
        {
            return Color.FromArgb(alpha, color.R, color.G, color.B);
        }

        /// <summary>The colour as one 32-bit ARGB pixel value (alpha in the top byte).</summary>
        public static int ToColorInt(this Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }
    }
}
