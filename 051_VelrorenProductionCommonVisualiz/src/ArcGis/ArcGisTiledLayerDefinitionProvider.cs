using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// The ArcGIS-specific implementation of TiledLayerDefinitionProvider
    /// </summary>
    internal sealed class ArcGisTiledLayerDefinitionProvider : TiledLayerDefinitionProvider<IArcGisMapServiceTileInfoLevelOfDetail>
    {
        /// <summary>
        /// Shared by every layer definition built from this provider.
        /// </summary>
        private readonly ArcGisInfo _serverInfo;

        /// <summary>
        /// Initializes the tiled map service with information about the server.
        /// </summary>
        /// <param name="info">Server information."/></param>
        /// <param name="layers">collection of Layers</param>
        public ArcGisTiledLayerDefinitionProvider(ArcGisInfo info, IEnumerable<IArcGisMapServiceTileInfoLevelOfDetail> layers)
        {
            _serverInfo = info;
            CreateLayers(layers);
        }

        /// <summary>
        /// Called by the base class once per level of detail.
        /// </summary>
        protected internal override TiledLayerDefinition CreateLayer(IArcGisMapServiceTileInfoLevelOfDetail layerInfo)
        {
            return new ArcGisLayerDefinitionFactory(_serverInfo, layerInfo).CreateLayerDefinition();
        }
    }
}
