namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplJonesCompletionModel : IImplCompletionModel, System.IEquatable<IImplJonesCompletionModel>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!JonesCompletionModel.GasCoefficientA". <para/>
        /// Get or set the value of the property GasCoefficientA. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_A" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GasCoefficientA { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!JonesCompletionModel.GasCoefficientB". <para/>
        /// Get or set the value of the property GasCoefficientB. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_B" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GasCoefficientB { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!JonesCompletionModel.IsGasModel". <para/>
        /// Get or set the value of the property IsGasModel. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool IsGasModel { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!JonesCompletionModel.LiquidCoefficientA". <para/>
        /// Get or set the value of the property LiquidCoefficientA. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Liquid_Coeff_A" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double LiquidCoefficientA { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!JonesCompletionModel.LiquidCoefficientB". <para/>
        /// Get or set the value of the property LiquidCoefficientB. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Liquid_Coeff_B" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double LiquidCoefficientB { get; set; }
    }
}
