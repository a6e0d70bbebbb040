
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A set layer whose symbols can scale with the map resolution.
    /// </summary>
    public interface IScalableSetLayer
    {
        bool ScaledSymbol { get; set; }
    }
}
