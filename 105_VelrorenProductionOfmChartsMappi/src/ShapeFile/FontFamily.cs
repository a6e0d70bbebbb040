/*
 * Sets the font family from the second token with underscores turned into spaces, so "My_Font"
 * becomes "My Font"; a blank name reverts to the default family.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class FontFamily:ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            string fontName = parts[1].Replace("_", " ");
            if (string.IsNullOrWhiteSpace(fontName))
            {
                fontName = "Segoe UI";
            }
            context.CurrentFontFamily = fontName;
        }
    }
}
