namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
    /// <summary>
    /// The outlet pressure can be written as well as read, for network definition.
    /// </summary>
    public interface IOperationOutletPressure
    {
        /// <summary>
        /// .Obtains/Sets the header pressure at network outlet.
        /// !This parameter is an exposed PIPESIM node attribute that can be used for defining the network
        /// </summary>
        double OutletPressure { get; set; }
    }
}
