namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPolyline3Set.
    /// Inheritors can either compute the IPolyline3Set instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPolyline3SetSource
    {
        /// <summary>
        /// The IPolyline3Set instance to be accessed.
        /// </summary>
        IPolyline3Set Polyline { get; }
    }
}
