namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGravelPack : IImplModelItem, System.IEquatable<IImplGravelPack>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GravelPack.GravelCasingId". <para/>
        /// Get or set the value of the property GravelCasingId. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inside_Diameter" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GravelCasingId { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GravelPack.GravelPermeability". <para/>
        /// Get or set the value of the property GravelPermeability. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Permeability" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GravelPermeability { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GravelPack.GravelScreenSize". <para/>
        /// Get or set the value of the property GravelScreenSize. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Screen_Mesh_Size" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GravelScreenSize { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GravelPack.GravelTunnelLength". <para/>
        /// Get or set the value of the property GravelTunnelLength. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inside_Diameter" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GravelTunnelLength { get; set; }
    }
}
