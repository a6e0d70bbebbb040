namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Represents a point of an IPR curve.
    /// </summary>
    public interface IIprPoint {
        /// <summary>
        /// Pressure and rate of one IPR curve point; Index gives its order.
        /// </summary>
        double Pressure { get; }
        double Rate { get; }
        int Index { get; }
    }
}
