/*
 * Converts WPF and System.Drawing colours to Open Inventor colour types by dividing each 0–255
 * channel byte by 255, and drops alpha. The style-based variant reads the colour for a style key
 * and tags the resulting node with that key.
 */
using OIV.Inventor;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Utilities
{
    internal static class ColorUtility
    {
        internal static SoBaseColor ToSoBaseColor(this System.Windows.Media.Color color)
        {
            var soColor = new SoBaseColor();
            // For example, R 255, G 128, B 0 becomes 1.0, about 0.502 and 0.0.
            soColor.rgb.SetValue(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f);

            return soColor;
        }

        internal static SoBaseColor ToSoBaseColor(this System.Drawing.Color color)
        {
            var soColor = new SoBaseColor();
            soColor.rgb.SetValue(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f);

            return soColor;
        }

        internal static SbColor ToSbColor(this System.Drawing.Color color)
        {
            return new SbColor(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f);
        }

        internal static SoBaseColor ToSoBaseColorByCanvasStyle(this CanvasStyle canvasStyle, CanvasStyle.StyleKey styleKey)
        {
            var color = ToSoBaseColor(canvasStyle.GetStyle<System.Drawing.Color>(styleKey));
            // Stores "ColorProperty" and the style key name as user data, so the node records
            // which style key produced it.
            color.SetUserData("ColorProperty", styleKey.ToString(), "");
            return color;
        }

        /// <summary>
        /// Yields the same 0–1 channel values as ToSbColor, but as an SbVec3f.
        /// </summary>
        internal static SbVec3f GetOivColor(System.Drawing.Color rgbValue)
        {
            return new SbVec3f(
                ConvertColorByteToFloat(rgbValue.R),
                ConvertColorByteToFloat(rgbValue.G),
                ConvertColorByteToFloat(rgbValue.B));
        }

        private static float ConvertColorByteToFloat(byte color)
        {
            return System.Convert.ToSingle(color) / 255.0f;
        }
    }
}
