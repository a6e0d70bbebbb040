namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplHydraulicFractureCompletionModel : IImplCompletionModel, System.IEquatable<IImplHydraulicFractureCompletionModel>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.FractureHalfLength". <para/>
        /// Get or set the value of the property FractureHalfLength. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Interval_Length" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double FractureHalfLength { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.FracturePermeability". <para/>
        /// Get or set the value of the property FracturePermeability. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Permeability" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double FracturePermeability { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.FractureWidth". <para/>
        /// Get or set the value of the property FractureWidth. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Penetration_Depth" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double FractureWidth { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.IsGasModel". <para/>
        /// Get or set the value of the property IsGasModel. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool IsGasModel { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.Porosity". <para/>
        /// Get or set the value of the property Porosity. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Porosity" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Porosity { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.ReservoirPermeability". <para/>
        /// Get or set the value of the property ReservoirPermeability. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Permeability" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double ReservoirPermeability { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.ReservoirRadius". <para/>
        /// Get or set the value of the property ReservoirRadius. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Reservoir_Distance" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double ReservoirRadius { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.ReservoirThickness". <para/>
        /// Get or set the value of the property ReservoirThickness. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Reservoir_Distance" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double ReservoirThickness { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.Time". <para/>
        /// Get or set the value of the property Time. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Time" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Time { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.TotalCompressibility". <para/>
        /// Get or set the value of the property TotalCompressibility. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Compressibility" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double TotalCompressibility { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.UseTransientModel". <para/>
        /// Get or set the value of the property UseTransientModel. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool UseTransientModel { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.UseVogelBelowBubblepoint". <para/>
        /// Get or set the value of the property UseVogelBelowBubblepoint. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool UseVogelBelowBubblepoint { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!HydraulicFractureCompletionModel.UseVogelWaterCutCorrection". <para/>
        /// Get or set the value of the property UseVogelWaterCutCorrection. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool UseVogelWaterCutCorrection { get; set; }
    }
}
