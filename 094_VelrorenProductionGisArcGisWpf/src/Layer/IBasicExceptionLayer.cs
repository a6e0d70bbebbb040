
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer that reports loading exceptions.
    /// </summary>
    public interface IBasicExceptionLayer
    {

    }
}
