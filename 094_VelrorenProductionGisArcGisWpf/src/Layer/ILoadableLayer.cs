
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that loads its data in steps and can stop loading.
    /// </summary>
    public interface ILoadableLayer
    {
        void CancelLoad();
    }
}
