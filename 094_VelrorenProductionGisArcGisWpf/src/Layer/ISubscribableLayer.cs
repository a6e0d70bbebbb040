
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that follows the events of its set.
    /// </summary>
    public interface ISubscribableLayer
    {

    }
}
