/*
 * Declares a pipe's heat transfer settings: coating children, ground and pipe conductivity, burial
 * depth, surrounding fluid velocity, and a geothermal survey association used with
 * UseThermalSurvey. User U values and surrounding types come in three forms, general, air and
 * water, with IsUCalculated as a flag beside them. IncludeInsideFilmCoeff is marked Obsolete, so
 * any use of it raises an obsolete-member warning at build time.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPipeHeatTransfer
    {
        #region Fields
        /// <summary>
        /// Get-only, so coating layers are added to or removed from the existing collection.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<CoatingHeatTransfer> CoatingProperties { get; }
        
        [ModelProperty()]
        double GroundConductivity { get; set; }
        
        /// <summary>
        /// Obsolete  property / attribute. Use <see cref="HeatTransfer.PipeHeatTransferCalculationMethod"/> to
        /// decide whether you should run with or without air temperature.
        /// </summary>
        [Obsolete()]
        [ModelProperty()]
        bool IncludeInsideFilmCoeff { get; set; }
        
        /// <summary>
        /// The three user U values keep their stored values whatever this flag holds.
        /// </summary>
        [ModelProperty()]
        bool IsUCalculated { get; set; }
        
        [ModelProperty()]
        double PipeBurialDepth { get; set; }
        
        [ModelProperty()]
        double PipeConductivity { get; set; }
        
        [ModelProperty()]
        double SurroundingFluidVelocity { get; set; }
        
        /// <summary>
        /// A single survey reference, read alongside UseThermalSurvey.
        /// </summary>
        [ModelAssociation()]
        GeothermalSurvey Survey { get; set; }
        
        [ModelProperty()]
        double UCoeffUser { get; set; }
        
        [ModelProperty()]
        double UCoeffUserAir { get; set; }
        
        [ModelProperty()]
        double UCoeffUserWater { get; set; }
        
        [ModelProperty()]
        bool UseThermalSurvey { get; set; }
        
        /// <summary>
        /// UType, UTypeAir and UTypeWater pair with UCoeffUser, UCoeffUserAir and UCoeffUserWater
        /// in the same order.
        /// </summary>
        [ModelProperty()]
        PipeSurrounding UType { get; set; }
        
        [ModelProperty()]
        PipeSurrounding UTypeAir { get; set; }
        
        [ModelProperty()]
        PipeSurrounding UTypeWater { get; set; }
        #endregion
    }
}
