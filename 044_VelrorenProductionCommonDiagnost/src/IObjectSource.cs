namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>
    /// Represents an object that references a source object.
    /// </summary>
    public interface IObjectSource<out T>
    {
        /// <summary>
        /// Gets the original source object.
        /// </summary>
        /// <returns>The source object.</returns>
        T GetSourcedObject();
    }
}
