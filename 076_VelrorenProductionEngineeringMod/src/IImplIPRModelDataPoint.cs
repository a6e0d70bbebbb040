namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplIPRModelDataPoint : IImplModelItem, System.IEquatable<IImplIPRModelDataPoint>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IPRModelDataPoint.BottomHoleFlowingPressure". <para/>
        /// Get or set the value of the property BottomHoleFlowingPressure. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double BottomHoleFlowingPressure { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IPRModelDataPoint.CompletionModel". <para/>
        /// Get or set the value of the property CompletionModel. <para/>
        ///
        /// </summary>
        IImplMultiPointIPRModel CompletionModel { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IPRModelDataPoint.GasFlowRate". <para/>
        /// Get or set the value of the property GasFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GasFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IPRModelDataPoint.OilFlowRate". <para/>
        /// Get or set the value of the property OilFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double OilFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!IPRModelDataPoint.WaterFlowRate". <para/>
        /// Get or set the value of the property WaterFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double WaterFlowRate { get; set; }
    }
}
