namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Represents an instance the has a non-memory dependent Creation operation.
    /// </summary>
    /// <remarks>
    /// This is useful to avoid pulling all of the data over from the native application.
    /// </remarks>
    internal interface IAdd<T>
    {
        /// <summary>
        /// T is invariant here, unlike the covariant read-only collections.
        /// </summary>
        void Add(T item);
    }
}
