namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplHeatExchanger : IImplEquipment, System.IEquatable<IImplHeatExchanger>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.DischargePressure". <para/>
        /// Get or set the value of the property DischargePressure. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double DischargePressure { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.DischargeTemperature". <para/>
        /// Get or set the value of the property DischargeTemperature. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double DischargeTemperature { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.Duty". <para/>
        /// Get or set the value of the property Duty. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Duty" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Duty { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.PressureDrop". <para/>
        /// Get or set the value of the property PressureDrop. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Differential_Pressure" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double PressureDrop { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.PressureSpec". <para/>
        /// Get or set the value of the property PressureSpec. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( HeatExchangerPressureSpec.dischargePressure )]
        HeatExchangerPressureSpec PressureSpec { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.TemperatureDifferential". <para/>
        /// Get or set the value of the property TemperatureDifferential. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Differential_Temperature" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double TemperatureDifferential { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HeatExchanger.TemperatureSpec". <para/>
        /// Get or set the value of the property TemperatureSpec. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( EquipmentTemperatureSpec.deltaTemperature )]
        EquipmentTemperatureSpec TemperatureSpec { get; set; }
    }
}
