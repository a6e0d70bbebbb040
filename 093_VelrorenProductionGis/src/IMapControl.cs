namespace Velroren.Production.Gis
{
    /// <summary>
    /// A whole map control: the map with its parts, layers, sets and actions.
    /// </summary>
    public interface IMapControl : IMap, IMapAction, IMapAnimation, IMapBackground, IMapBookmarks, IMapContainer,
        IMapContextMenu, IMapGraphics, IMapLayers, IMapLicense, IMapParts, IMapSets, IOverviewMap,
        IOverviewMapBackground, IStatusBar, IToc, IToolBar, IToolBarAction, ILayout
    {
    }
}
