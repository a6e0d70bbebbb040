using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Provider of <see cref="ITiledLayerDefinition"/>.
  /// </summary>
  internal abstract class TiledLayerDefinitionProvider<T> : ITiledLayerDefinitionProvider
  {
    private IImmutableList<TiledLayerDefinition> _layers;

    #region ITiledLayerDefinitionProvider implementation

    /// <summary>
    /// Gets the number of all deifned layers
    /// </summary>
    public int LayerCount
    {
      get
      {
        // Throws until CreateLayers has been called, because the list is null until then.
        return _layers.Count;
      }
    }
    /// <summary>
    ///  Gets definition of a layer by its index
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public TiledLayerDefinition GetLayer(int layer)
    {
      return _layers[layer];
    }

    #endregion
    /// <summary>
    ///  Factory method creating appropriate layer description
    /// </summary>
    /// <param name="layerInfo">Layer information serialized from service response</param>
    /// <returns>New <see cref="TiledLayerDefinition"/> instance</returns>
    protected internal abstract TiledLayerDefinition CreateLayer(T layerInfo);

    /// <summary>
    /// Replaces the whole layer list each time it is called, so the list is never changed in place.
    /// </summary>
    protected internal void CreateLayers(IEnumerable<T> layerDescriptions)
    {
      _layers = layerDescriptions
        .Select(CreateLayer)
        .ToImmutableList();
    }
  }
}
