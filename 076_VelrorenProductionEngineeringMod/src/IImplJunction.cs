namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplJunction : IImplEquipment, System.IEquatable<IImplJunction>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Junction.SimpleSource". <para/>
        /// Get or set the value of the property SimpleSource. <para/>
        ///
        /// </summary>
        IImplSource SimpleSource { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Junction.TreatAsSource". <para/>
        /// Get or set the value of the property TreatAsSource. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool TreatAsSource { get; set; }
    }
}
