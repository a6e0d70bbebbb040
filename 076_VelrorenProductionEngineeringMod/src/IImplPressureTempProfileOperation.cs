namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PressureTempProfileOperation    /// </summary>    
public partial interface IImplPressureTempProfileOperation :
         IImplSingleBranchOperation,
         System.IEquatable<IImplSingleBranchOperation>,
         System.IEquatable<IImplPressureTempProfileOperation>
 {
        
        /// <summary>
        /// The DefaultProfilePlotOption property.
        /// </summary>
        [DefaultValue(DefaultProfilePlot.Default)]
        DefaultProfilePlot DefaultProfilePlotOption
        {
            // Defaults to the enum's Default member.
            get;
            set;
        }

        /// <summary>
        /// The FlowRateType property.
        /// </summary>
        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType FlowRateType
        {
            // Defaults to LiquidFlowRate; the liquid, gas and mass rates are three separate
            // NaN-defaulted properties.
            get;
            set;
        }

        /// <summary>
        /// The GasFlowRate property.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate"),
        DefaultValue(double.NaN)]
        double GasFlowRate
        {
            get;
            set;
        }

        /// <summary>
        /// The InletPressure property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double InletPressure
        {
            // Inlet and outlet pressure both default to NaN, so an unset pressure can be told
            // apart from a real zero.
            get;
            set;
        }

        /// <summary>
        /// The LiquidFlowRate property.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_Flowrate"),
        DefaultValue(double.NaN)]
        double LiquidFlowRate
        {
            get;
            set;
        }

        /// <summary>
        /// The MassFlowRate property.
        /// </summary>
        [UnitMeasurementAttribute("Mass_Flowrate"),
        DefaultValue(double.NaN)]
        double MassFlowRate
        {
            get;
            set;
        }

        /// <summary>
        /// The OutletPressure property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double OutletPressure
        {
            get;
            set;
        }
}
}
