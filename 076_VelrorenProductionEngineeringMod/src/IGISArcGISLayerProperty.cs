/*
 * Holds URL, Username and Password for an ArcGIS layer as read-write strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISArcGISLayerProperty
    {
        string Password { get; set; }

        string URL { get; set; }

        string Username { get; set; }
    }
}
