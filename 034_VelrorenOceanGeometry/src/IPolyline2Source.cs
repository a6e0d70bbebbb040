namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPolyline2.
    /// Inheritors can either compute the IPolyline2 instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPolyline2Source : IPoint2SetSource
    {
        /// <summary>
        /// The IPolyline2 instance to be accessed.
        /// </summary>
        IPolyline2 Polyline { get; }
    }
}
