/*
 * Holds a legend entry's text and font size, both fixed after construction because their setters
 * are private.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.DockLegend.Testing.Support
{
    [ExcludeFromCodeCoverage]
    public class TestObject
    {
        public string Text { get; private set; }
        public double FontSize { get; private set; }

        public TestObject(string text, double fontSize)
        {
            Text = text;
            FontSize = fontSize;
        }
    }
}
