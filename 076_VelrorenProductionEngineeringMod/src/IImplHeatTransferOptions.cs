namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplHeatTransferOptions : IImplModelItem, System.IEquatable<IImplHeatTransferOptions>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatTransferOptions.BurialMethod". <para/>
        /// Get or set the value of the property BurialMethod. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( PipeBurialMethod.Method1983 )]
        PipeBurialMethod BurialMethod { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatTransferOptions.EnableHydrateSubcoolCalc". <para/>
        /// Get or set the value of the property EnableHydrateSubcoolCalc. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool EnableHydrateSubcoolCalc { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatTransferOptions.FilmMethod". <para/>
        /// Get or set the value of the property FilmMethod. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( FilmCoeffMethod.Kaminsky )]
        FilmCoeffMethod FilmMethod { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatTransferOptions.IsActive". <para/>
        /// Get or set the value of the property IsActive. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool IsActive { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatTransferOptions.UValueMultiplier". <para/>
        /// Get or set the value of the property UValueMultiplier. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double UValueMultiplier { get; set; }
    }
}
