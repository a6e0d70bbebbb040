namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Item that can be dragged
    /// </summary>
    public interface IDragItem
    {
        /// <summary>
        /// Gets or sets a value indicating whether the item is being dragged.
        /// </summary>
        bool IsDragging { get; set; }
    }
}
