namespace Velroren.Production.Gis.ToolBar
{
    /// <summary>
    /// The tool bar part of a map control.
    /// </summary>
    public interface IToolBarPart : IMapParts, IToolBar, IToolBarAction
    {
    }
}
