namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a writable visual element.
    /// </summary>
    public interface IVisual : IReadOnlyVisual
    {
        /// <summary>
        /// Deletes the visual element.
        /// </summary>
        void Delete();
    }
}
