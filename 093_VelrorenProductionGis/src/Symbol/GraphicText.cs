/*
 * Holds a display string paired with a text symbol; both start with defaults, a new TextSymbol and
 * a placeholder string, and the setters store values unchecked.
 */
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Symbol
{
    public class GraphicText : IGraphicText
    {
        private ITextSymbol _symbol = new TextSymbol();
        private string _text = "No text";

        public ITextSymbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }
}
