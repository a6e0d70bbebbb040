namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPoint2Set.
    /// Inheritors can either compute the IPoint2Set instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPoint2SetSource
    {
        /// <summary>
        /// The IPoint2Set instance to be accessed.
        /// </summary>
        IPoint2Set Points { get; }
    }
}
