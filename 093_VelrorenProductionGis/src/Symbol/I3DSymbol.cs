namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// An interface your symbol must implement if it can be drawn in 3D.
    /// </summary>
    public interface I3DSymbol
    {
        /// <summary>
        /// Draw the symbol in 3D?
        /// </summary>
        bool Display3D { get; set;}
    }
}
