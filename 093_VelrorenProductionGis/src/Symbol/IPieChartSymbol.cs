namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// A chart symbol drawn as a pie.
    /// </summary>
    public interface IPieChartSymbol : IChartSymbol
    {
    }
}
