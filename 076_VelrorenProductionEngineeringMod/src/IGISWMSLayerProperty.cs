/*
 * WMS layer settings: URL, server version, a Layers string, a CRS string and a MapServiceFormat.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISWMSLayerProperty
    {
        string CRS { get; set; }

        MapServiceFormat Format { get; set; }

        string Layers { get; set; }

        string ServerVersion { get; set; }

        string URL { get; set; }
    }
}
