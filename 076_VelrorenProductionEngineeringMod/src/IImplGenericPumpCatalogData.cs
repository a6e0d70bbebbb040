namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGenericPumpCatalogData : IImplBaseCatalogPumpData, System.IEquatable<IImplGenericPumpCatalogData>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.BaseStages". <para/>
        /// Get or set the value of the property BaseStages. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int BaseStages { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.DesignProductionRate". <para/>
        /// Get or set the value of the property DesignProductionRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double DesignProductionRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.GasSeparatorEfficiency". <para/>
        /// Get or set the value of the property GasSeparatorEfficiency. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Efficiency" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GasSeparatorEfficiency { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.HasGasSeparator". <para/>
        /// Get or set the value of the property HasGasSeparator. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool HasGasSeparator { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.HeadFactor". <para/>
        /// Get or set the value of the property HeadFactor. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double HeadFactor { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.MaxFlowRate". <para/>
        /// Get or set the value of the property MaxFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double MaxFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.MinFlowRate". <para/>
        /// Get or set the value of the property MinFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double MinFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.NumberStages". <para/>
        /// Get or set the value of the property NumberStages. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int NumberStages { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.PerformanceCurve". <para/>
        /// Get the collection of domain objects participating in the composition PerformanceCurve. <para/>
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCurveData> PerformanceCurve { get; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GenericPumpCatalogData.UseViscosityCorrection". <para/>
        /// Get or set the value of the property UseViscosityCorrection. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool UseViscosityCorrection { get; set; }
    }
}
