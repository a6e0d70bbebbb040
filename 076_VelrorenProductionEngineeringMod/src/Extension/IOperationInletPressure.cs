namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
    /// <summary>
    /// This value can be set, so it can be used to define the network from outside.
    /// </summary>
    public interface IOperationInletPressure
    {
        /// <summary>
        ///  Gets/Sets the header pressure at network inlet. This parameter is an exposed PIPESIM node attribute that can be used for defining the network 
        /// </summary>
        double InletPressure { get; set; }
    }
}
