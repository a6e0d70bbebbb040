/*
 * Base for tile responses, exposing the tile request each one answers.
 */
namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileResponse
    {
        TileRequest Request { get; }
    }
}
