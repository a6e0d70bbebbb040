namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPolyline2Set.
    /// Inheritors can either compute the IPolyline2Set instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPolyline2SetSource
    {
        /// <summary>
        /// The IPolyline2Set instance to be accessed.
        /// </summary>
        IPolyline2Set Polyline { get; }
    }
}
