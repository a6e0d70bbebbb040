
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that stands for several map layers of one map service.
    /// </summary>
    public interface IKinLayer
    {

    }
}
