namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// Defines methods for DurableId (DurableId) resolver.
    /// </summary>
    public interface IDurableIdResolver
    {
        /// <summary>
        /// Whether or not this source (partition) knows how to resolve this droid.
        /// It may not implement the object model class, but returns true if the droid
        /// appears to be well formed and could be provided by this source or partition.
        /// </summary>
        /// <param name="droid">The droid to check</param>
        /// <returns>True if the source could provide the object, false otherwise.</returns>
        bool CanResolve(DurableId droid);

        /// <summary>
        /// Resolve the DurableId, creating the referenced object if possible. If figuring out
        /// the referenced object requires actually querying the data source, then that object 
        /// will be created and returned, otherwise, this method will use the droid's identifier
        /// to do type extraction only.
        /// </summary>
        /// <param name="droid">The droid to resolve.</param>
        /// <returns>The implementation object which it points to.</returns>
        object Resolve(DurableId droid);
    }
}
