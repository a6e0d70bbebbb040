namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplInjector : IImplEquipment, System.IEquatable<IImplInjector>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.AssociatedBlackOilFluid". <para/>
        /// Get or set the value of the property AssociatedBlackOilFluid. <para/>
        ///
        /// </summary>
        IImplBlackOilFluid AssociatedBlackOilFluid { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.AssociatedCompositionalFluid". <para/>
        /// Get or set the value of the property AssociatedCompositionalFluid. <para/>
        ///
        /// </summary>
        IImplCompositionalFluid AssociatedCompositionalFluid { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.AssociatedMFLFluid". <para/>
        /// Get or set the value of the property AssociatedMFLFluid. <para/>
        ///
        /// </summary>
        IImplMFLFluid AssociatedMFLFluid { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.FlowrateType". <para/>
        /// Get or set the value of the property FlowrateType. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( FlowRateType.LiquidFlowRate )]
        FlowRateType FlowrateType { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.Fluids".
        /// <para />
        /// Retrieve the collection of domain objects participating in the reference <b>Fluids</b>.
        /// <para />
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Fluids { get; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.GasFlowRate". <para/>
        /// Get or set the value of the property GasFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GasFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.GLR". <para/>
        /// Get or set the value of the property GLR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GLR { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.GOR". <para/>
        /// Get or set the value of the property GOR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GOR { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.GWR". <para/>
        /// Get or set the value of the property GWR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double GWR { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.InjectedFluid". <para/>
        /// Get or set the value of the property InjectedFluid. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( FluidType.liquid )]
        FluidType InjectedFluid { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.LGR". <para/>
        /// Get or set the value of the property LGR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double LGR { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.LiquidFlowRate". <para/>
        /// Get or set the value of the property LiquidFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double LiquidFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.MassFlowRate". <para/>
        /// Get or set the value of the property MassFlowRate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mass_Flowrate" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double MassFlowRate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.OGR". <para/>
        /// Get or set the value of the property OGR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double OGR { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.OverridesInitialized". <para/>
        /// Get or set the value of the property OverridesInitialized. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool OverridesInitialized { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.Temperature". <para/>
        /// Get or set the value of the property Temperature. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Temperature { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.UseFluidOverrides". <para/>
        /// Get or set the value of the property UseFluidOverrides. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool UseFluidOverrides { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.UseGasRatio". <para/>
        /// Get or set the value of the property UseGasRatio. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( GasOilRatioType.GLR )]
        GasOilRatioType UseGasRatio { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.UseWaterRatio". <para/>
        /// Get or set the value of the property UseWaterRatio. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( GasWaterRatioType.WaterCut )]
        GasWaterRatioType UseWaterRatio { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.WaterCut". <para/>
        /// Get or set the value of the property WaterCut. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double WaterCut { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!Injector.WGR". <para/>
        /// Get or set the value of the property WGR. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double WGR { get; set; }
    }
}
