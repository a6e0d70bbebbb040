namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that keeps its own visibility beside the map layer's Visible flag.
    /// </summary>
    public interface ICustomVisibleLayer
    {
        bool Visibility { get; set; }
    }
}
