namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// Defines a interface for all objects that needs to be identifiable
    /// </summary>
    public interface INuIdentifiable
    {
        /// <summary>
        /// The Durable ID
        /// </summary>
        DurableId DurableId { get; }
    }
}
