namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Represents an instance the has a non-memory dependent Delete operation.
    /// </summary>
    /// <remarks>
    /// This is useful to avoid pulling all of the data over from the
    /// native application.
    /// </remarks>
    internal interface IRemoveByName
    {
        /// <summary>
        /// Unlike IAdd, this is not generic, and the item is identified only by its name.
        /// </summary>
        void Remove(string itemName);
    }
}
