/*
 * Declares a perforation analysis. Report fields name the country, field, well, perforation, date
 * and who it was generated by and for. Rock and stress values cover rock type and strength, bulk
 * density, porosity, pore pressure and vertical stress with its gradient. Borehole and formation
 * fluids, and flow inputs with their rate type and flowing BHP, sit alongside. Guns and positioned
 * tubing sections are child collections, and AssociatedPerforation links to a FluidLink.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPerforationAnalysisOperation
    {
        #region Fields
        [ModelProperty()]
        DateTime AnalysisDate { get; set; }
        
        /// <summary>
        /// The link is marked ModelAssociationWithNuTrace, the same attribute used for the
        /// calibration back-references on IMultiPhaseFlowCorrelation.
        /// </summary>
        [ModelAssociationWithNuTrace()]
        FluidLink AssociatedPerforation { get; set; }
        
        [ModelProperty()]
        double BoreholeFluidDensity { get; set; }
        
        [ModelProperty()]
        BoreholeFluidType BoreholeFluidType { get; set; }
        
        [ModelProperty()]
        double BulkDensity { get; set; }
        
        /// <summary>
        /// VerticalStress and VerticalStressGradient are both stored whatever this flag holds.
        /// </summary>
        [ModelProperty()]
        bool CalculateVerticalStress { get; set; }
        
        [ModelProperty()]
        string Country { get; set; }
        
        [ModelProperty()]
        double DamagedZoneThickness { get; set; }
        
        [ModelProperty()]
        string FieldName { get; set; }
        
        [ModelProperty()]
        double FlowingBHP { get; set; }
        
        [ModelProperty()]
        FormationFluidType FormationFluidType { get; set; }
        
        [ModelProperty()]
        double GasFlowRate { get; set; }
        
        [ModelProperty()]
        string GeneratedBy { get; set; }
        
        [ModelProperty()]
        string GeneratedFor { get; set; }
        
        /// <summary>
        /// Each IPerforationGun carries an Operation association back to an analysis of this type.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<PerforationGun> Guns { get; }
        
        [ModelProperty()]
        double LiquidFlowRate { get; set; }
        
        [ModelProperty()]
        double PerforationDepth { get; set; }
        
        [ModelProperty()]
        PerforationFlowRateType PerforationFlowRateType { get; set; }
        
        [ModelProperty()]
        string PerforationName { get; set; }
        
        [ModelProperty()]
        double PorePressure { get; set; }
        
        [ModelProperty()]
        double Porosity { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<PositionedTubingSection> PositionedTubingSections { get; }
        
        [ModelProperty()]
        double RockStrength { get; set; }
        
        [ModelProperty()]
        RockType RockType { get; set; }
        
        /// <summary>
        /// Works with PerforationFlowRateType; the gas and liquid rates keep their values when the
        /// flag is false.
        /// </summary>
        [ModelProperty()]
        bool UseFlowrate { get; set; }
        
        [ModelProperty()]
        double VerticalStress { get; set; }
        
        [ModelProperty()]
        double VerticalStressGradient { get; set; }
        
        [ModelProperty()]
        string WellName { get; set; }
        #endregion
    }
}
