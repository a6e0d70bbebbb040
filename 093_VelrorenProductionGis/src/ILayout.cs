namespace Velroren.Production.Gis
{
    /// <summary>
    /// Map Layout
    /// </summary>
    public interface ILayout
    {
        /// <summary>
        /// Gets or sets a value indicating if the layout is visible in the map
        /// </summary>
        bool Visible { get; set; }
    }
}
