namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplIntegerOption : IImplOption, System.IEquatable<IImplIntegerOption>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IntegerOption.Value". <para/>
        /// Get or set the value of the property Value. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Value { get; set; }
    }
}
