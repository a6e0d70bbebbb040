namespace Velroren.Production.Gis.ArcGisWpf.Symbol
{
    /// <summary>
    /// A font glyph symbol: the map symbol that draws the glyph and whether it scales with the map.
    /// </summary>
    public class CustomFontSymbol : ESRI.ArcGIS.Client.Symbols.Symbol
    {
        public ESRI.ArcGIS.Client.Symbols.Symbol Symbol { get; set; }

        public bool Scalable { get; set; }
    }
}
