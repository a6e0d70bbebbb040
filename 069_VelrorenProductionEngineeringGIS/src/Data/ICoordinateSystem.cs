/*
 * Describes a coordinate system by numeric code, id, description and WKT text, with checks on code
 * and geodetic type.
 */
namespace Velroren.Production.Engineering.GISNetwork.Data
{
    public interface ICoordinateSystem
    {
        int Code { get; set; }

        object Custom { get; set; }

        string Description { get; set; }

        string Id { get; set; }

        string Wkt { get; set; }

        bool HasValidCode();

        bool IsGeodetic();

        string ToOceanCrsId();
    }
}
