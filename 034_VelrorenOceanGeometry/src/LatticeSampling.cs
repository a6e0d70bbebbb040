namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Sampling modes that set how lattice values are taken around an input location.
    /// </summary>
    public enum LatticeSampling
    {
        /// <summary>
        /// The point values corresponds with the input location
        /// </summary>
        Reference,
        /// <summary>
        /// Two samples in each direction.
        /// </summary>
        TwoByTwo,
        Coarse,
        Fine
    }
}
