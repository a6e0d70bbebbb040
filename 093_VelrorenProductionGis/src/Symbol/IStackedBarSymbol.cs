namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// A chart symbol drawn as stacked bars.
    /// </summary>
    public interface IStackedBarSymbol : IChartSymbol
    {
    }
}
