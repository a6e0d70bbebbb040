using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that builds its own legend.
    /// </summary>
    public interface ILegendLayer
    {
        LegendItemCollection Legend { get; }
    }
}
