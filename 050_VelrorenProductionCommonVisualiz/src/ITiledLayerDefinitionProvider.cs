/*
 * Exposes how many tiled layers exist and returns the definition for a layer number.
 */
namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITiledLayerDefinitionProvider
    {
        int LayerCount { get; }
        TiledLayerDefinition GetLayer(int layer);
    }
}
