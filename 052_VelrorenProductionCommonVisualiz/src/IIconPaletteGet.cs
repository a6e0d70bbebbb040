namespace Velroren.Production.Common.Visualization.Drawing
{
    /// <summary>
    /// Gives the view object of an icon registered in the palette, or null for an unknown index.
    /// </summary>
    public interface IIconPaletteGet
    {
        IViewObject Get(int id);
    }
}
