namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPoint3Set.
    /// Inheritors can either compute the IPoint3Set instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPoint3SetSource
    {
        /// <summary>
        /// The IPoint3Set instance to be accessed.
        /// </summary>
        IPoint3Set Points { get; }
    }
}
