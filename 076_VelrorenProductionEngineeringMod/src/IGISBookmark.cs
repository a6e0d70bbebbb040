/*
 * A bookmarked extent stored as Minx, Miny, Maxx and Maxy, with a Crs string and a Model link.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISBookmark
    {
        string Crs { get; set; }

        double Maxx { get; set; }

        double Maxy { get; set; }

        double Minx { get; set; }

        double Miny { get; set; }

        Model Model { get; set; }
    }
}
