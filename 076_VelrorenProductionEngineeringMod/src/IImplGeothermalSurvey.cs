namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGeothermalSurvey : IImplModelItem, System.IEquatable<IImplGeothermalSurvey>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.CurrentVelocity". <para/>
        /// Get or set the value of the property CurrentVelocity. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Flow_Velocity" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double CurrentVelocity { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.Density". <para/>
        /// Get or set the value of the property Density. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Density { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.HorizontalDistance". <para/>
        /// Get or set the value of the property HorizontalDistance. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Distance" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double HorizontalDistance { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.MeasuredDistance". <para/>
        /// Get or set the value of the property MeasuredDistance. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Distance" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double MeasuredDistance { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.SpecificHeatCapacity". <para/>
        /// Get or set the value of the property SpecificHeatCapacity. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double SpecificHeatCapacity { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.Temperature". <para/>
        /// Get or set the value of the property Temperature. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Temperature { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.ThermalConductivity". <para/>
        /// Get or set the value of the property ThermalConductivity. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double ThermalConductivity { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeothermalSurvey.UCoeff". <para/>
        /// Get or set the value of the property UCoeff. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Transfer_Coefficient" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double UCoeff { get; set; }
    }
}
