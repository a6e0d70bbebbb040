namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PipeHeatTransfer    /// </summary>    
public partial interface IImplPipeHeatTransfer :
         IImplModelItem,
         System.IEquatable<IImplModelItem>,
         System.IEquatable<IImplPipeHeatTransfer>
 {
        
        /// <summary>
        /// The CoatingProperties property of the PipeHeatTransfer.
        /// Contained CoatingHeatTransfer items.
        /// </summary>
        IDomainObjectCollection<IImplCoatingHeatTransfer> CoatingProperties
        {
            // Get-only collection owned by the heat-transfer object; its coating items are changed
            // only through the collection.
            get;
        }

        /// <summary>
        /// The GroundConductivity property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Thermal_Conductivity"),
        DefaultValue(double.NaN)]
        double GroundConductivity
        {
            get;
            set;
        }

        /// <summary>
        /// The IncludeInsideFilmCoeff property of PipeHeatTransfer.
        /// </summary>
        [DefaultValue(false)]
        bool IncludeInsideFilmCoeff
        {
            get;
            set;
        }

        /// <summary>
        /// The IsUCalculated property of PipeHeatTransfer.
        /// </summary>
        [DefaultValue(false)]
        bool IsUCalculated
        {
            // Defaults to false; all three user U coefficients start as NaN whatever this flag
            // holds.
            get;
            set;
        }

        /// <summary>
        /// The PipeBurialDepth property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double PipeBurialDepth
        {
            // Burial depth uses the "Inside_Diameter" unit key, not a depth key, so it converts
            // like a pipe diameter.
            get;
            set;
        }

        /// <summary>
        /// The PipeConductivity property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Thermal_Conductivity"),
        DefaultValue(double.NaN)]
        double PipeConductivity
        {
            get;
            set;
        }

        /// <summary>
        /// The SurroundingFluidVelocity property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Flow_Velocity"),
        DefaultValue(double.NaN)]
        double SurroundingFluidVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// The Survey property.
        /// </summary>
        IImplGeothermalSurvey Survey
        {
            // Reference to a geothermal survey, settable separately from UseThermalSurvey; no
            // default attribute is declared.
            get;
            set;
        }

        /// <summary>
        /// The UCoeffUser property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Heat_Transfer_Coefficient"),
        DefaultValue(double.NaN)]
        double UCoeffUser
        {
            // The general, air and water U values are three separate NaN-defaulted properties,
            // each paired with its own surrounding-type property.
            get;
            set;
        }

        /// <summary>
        /// The UCoeffUserAir property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Heat_Transfer_Coefficient"),
        DefaultValue(double.NaN)]
        double UCoeffUserAir
        {
            get;
            set;
        }

        /// <summary>
        /// The UCoeffUserWater property of PipeHeatTransfer.
        /// </summary>
        [UnitMeasurementAttribute("Heat_Transfer_Coefficient"),
        DefaultValue(double.NaN)]
        double UCoeffUserWater
        {
            get;
            set;
        }

        /// <summary>
        /// The UseThermalSurvey property of PipeHeatTransfer.
        /// </summary>
        [DefaultValue(false)]
        bool UseThermalSurvey
        {
            get;
            set;
        }

        /// <summary>
        /// The UType property.
        /// </summary>
        [DefaultValue(PipeSurrounding.Insulated)]
        PipeSurrounding UType
        {
            // UType, UTypeAir and UTypeWater all default to Insulated and are set separately.
            get;
            set;
        }

        /// <summary>
        /// The UTypeAir property.
        /// </summary>
        [DefaultValue(PipeSurrounding.Insulated)]
        PipeSurrounding UTypeAir
        {
            get;
            set;
        }

        /// <summary>
        /// The UTypeWater property.
        /// </summary>
        [DefaultValue(PipeSurrounding.Insulated)]
        PipeSurrounding UTypeWater
        {
            get;
            set;
        }
}
}
