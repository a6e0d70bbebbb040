using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The source model is used to describe the feed stream of a flowmodel. Its primary function
    /// is to provide flow and fluid information that serves as an input to the flow model in
    /// the various simulation modes. For certain flow models it can serve the role as a boundary,
    /// for example, the SourceModel serves as an infinite pressure source for the SinglePhasePipeModel.
    /// A source model is necessary once every flow path starting at a SumModel reaches a flow element that
    /// cannot be simulated - for example SinglePhasePipeModel.
    /// </summary>
    public interface IImplSource : IImplEquipment, System.IEquatable<IImplSource>
    {
        /// <summary>
        /// The black oil fluid associated to this source.
        /// </summary>
        IImplBlackOilFluid AssociatedBlackOilFluid { get; set; }

        /// <summary>
        /// The compositional fluid associated to this source.
        /// </summary>
        IImplCompositionalFluid AssociatedCompositionalFluid { get; set; }

        /// <summary>
        /// The MFL fluid associated to this source.
        /// </summary>
        IImplMFLFluid AssociatedMFLFluid { get; set; }

        /// <summary>
        /// Gas flowrate of the fluid.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double GasFlowRate { get; set; }

        /// <summary>
        /// Overall gas to liquid ratio.
        /// </summary>
        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [DefaultValue(double.NaN)]
        double GLR { get; set; }
        
        /// <summary>
        /// Overall gas to oil ratio.
        /// </summary>
        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [DefaultValue(double.NaN)]
        double GOR { get; set; }

        /// <summary>
        /// Overall gas to water ratio.
        /// </summary>
        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [DefaultValue(double.NaN)]
        double GWR { get; set; }

        /// <summary>
        /// Overall liquid to gas ratio.
        /// </summary>
        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        [DefaultValue(double.NaN)]
        double LGR { get; set; }       

        /// <summary>
        /// Liquid flowrate of the fluid at the specified pressure and temperature.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(double.NaN)]
        double LiquidFlowRate { get; set; }

        /// <summary>
        /// Mass flowrate of the fluid.
        /// </summary>
        [UnitMeasurement("Mass_Flowrate")]
        [DefaultValue(double.NaN)]
        double MassFlowRate { get; set; }

        /// <summary>
        /// Overall oil to gas ratio.
        /// </summary>
        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        [DefaultValue(double.NaN)]
        double OGR { get; set; }

        /// <summary>
        /// Property OverridesInitialized
        /// </summary>
        [DefaultValue(false)]
        bool OverridesInitialized { get; set; }

        /// <summary>
        /// The well head to which this source is associated
        /// </summary>
        IImplWellHead Parent { get; set; }

        /// <summary>
        /// The PQ curve associated to this source.
        /// </summary>
        IImplPQCurve PQCurve { get; set; }

        /// <summary>
        /// Inlet pressure
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double Pressure { get; set; }   

        /// <summary>
        /// Property <c>SelectedRateType</c>
        /// </summary>
        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType SelectedRateType { get; set; }

        /// <summary>
        /// Inlet temperature
        /// </summary>
        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double Temperature { get; set; }

        /// <summary>
        /// Property UseFluidOverrides
        /// </summary>
        [DefaultValue(false)]
        bool UseFluidOverrides { get; set; }
        
        /// <summary>
        /// Use <c>GOR</c>, <c>LGR</c> or <c>OGR</c>
        /// </summary>
        [DefaultValue(GasOilRatioType.GLR)]
        GasOilRatioType UseGasRatio { get; set; }
        
        /// <summary>
        /// Property UsePQCurve
        /// </summary>
        [DefaultValue(false)]
        bool UsePQCurve { get; set; }

        /// <summary>
        /// Use <c>WGR</c> or <c>Water Cut</c>
        /// </summary>
        [DefaultValue(GasWaterRatioType.WaterCut)]
        GasWaterRatioType UseWaterRatio { get; set; }
        
        /// <summary>
        /// Water cut of the fluid at the specified pressure and temperature.
        /// </summary>
        [UnitMeasurement("Water_Cut")]
        [DefaultValue(double.NaN)]
        double WaterCut { get; set; }

        /// <summary>
        /// Overall water to gas ratio.
        /// </summary>
        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        [DefaultValue(double.NaN)]
        double WGR { get; set; }

        /// <summary>
        /// The fluids associated to this source.
        /// </summary>
        IDomainObjectCollection<IImplFluid> Fluids { get; }
    }

}
