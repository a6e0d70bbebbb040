namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that can _produce_ a IPolyline3.
    /// Inheritors can either compute the IPolyline3 instance upon evaluation, or
    /// they can simply return a computed property already known.
    /// </summary>
    public interface IPolyline3Source : IPoint3SetSource
    {
        /// <summary>
        /// The IPolyline3 instance to be accessed.
        /// </summary>
        IPolyline3 Polyline { get; }
    }
}
