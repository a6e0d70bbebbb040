namespace Velroren.Production.Engineering.Results
{
    /// <summary>How a results view lays out its data: as a grid, or with nodes down (vertical) or across (horizontal).</summary>
    public enum DisplayMode
    {
        Grid,
        Vertical,
        Horizontal
    }
}
