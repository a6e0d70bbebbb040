namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A curve line type choice, with its width and name.
    /// </summary>
    public class LineStyle
    {
        public LineStyle(int width, eLineStyle style, string name)
        {
            Width = width;
            Style = style;
            Name = name;
        }

        public int Width { get; private set; }

        public eLineStyle Style { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
