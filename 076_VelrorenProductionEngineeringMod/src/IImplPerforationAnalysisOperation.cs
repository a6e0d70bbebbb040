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
    /// The interface that provides access properties of PerforationAnalysisOperation    /// </summary>    
public partial interface IImplPerforationAnalysisOperation :
         IImplSingleBranchOperation,
         System.IEquatable<IImplSingleBranchOperation>,
         System.IEquatable<IImplPerforationAnalysisOperation>
 {
        
        /// <summary>
        /// The AnalysisDate property.
        /// </summary>
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime AnalysisDate
        {
            // The default is DateTime.MinValue, written as a string that DefaultValueAttribute
            // parses, so an unset analysis date reads as year 1 rather than null.
            get;
            set;
        }

        /// <summary>
        /// The AssociatedPerforation property.
        /// </summary>
        IImplFluidLink AssociatedPerforation
        {
            // The type is the base IImplFluidLink, not IImplPerforation, so any fluid link can be
            // assigned; callers that need perforation members must test the actual type.
            get;
            set;
        }

        /// <summary>
        /// The BoreholeFluidDensity property of PerforationAnalysisOperation.
        /// </summary>
        [UnitMeasurementAttribute("Drilling_Density"),
        DefaultValue(double.NaN)]
        double BoreholeFluidDensity
        {
            // "Drilling_Density" is a separate unit key from the "Density" used by BulkDensity, so
            // the two values can convert with different units.
            get;
            set;
        }

        /// <summary>
        /// The BoreholeFluidType property.
        /// </summary>
        [DefaultValue(BoreholeFluidType.Mud)]
        BoreholeFluidType BoreholeFluidType
        {
            get;
            set;
        }

        /// <summary>
        /// The BulkDensity property of PerforationAnalysisOperation.
        /// </summary>
        [UnitMeasurementAttribute("Density"),
        DefaultValue(double.NaN)]
        double BulkDensity
        {
            get;
            set;
        }

        /// <summary>
        /// The CalculateVerticalStress property of PerforationAnalysisOperation.
        /// </summary>
        [DefaultValue(false)]
        bool CalculateVerticalStress
        {
            // Defaults to false; VerticalStress and VerticalStressGradient are separate inputs
            // that both start as NaN.
            get;
            set;
        }

        /// <summary>
        /// The Country property.
        /// </summary>
        [DefaultValue("")]
        string Country
        {
            // The string properties default to the empty string, so an unset value reads as ""
            // rather than null.
            get;
            set;
        }

        /// <summary>
        /// The DamagedZoneThickness property of PerforationAnalysisOperation.
        /// </summary>
        [UnitMeasurementAttribute("Length"),
        DefaultValue(double.NaN)]
        double DamagedZoneThickness
        {
            get;
            set;
        }

        /// <summary>
        /// The FieldName property.
        /// </summary>
        [DefaultValue("")]
        string FieldName
        {
            get;
            set;
        }

        /// <summary>
        /// The FlowingBHP property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double FlowingBHP
        {
            // NaN is the declared default; an unset pressure is NaN, and every comparison with NaN
            // returns false.
            get;
            set;
        }

        /// <summary>
        /// The FormationFluidType property.
        /// </summary>
        [DefaultValue(FormationFluidType.Oil)]
        FormationFluidType FormationFluidType
        {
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
        /// The GeneratedBy property.
        /// </summary>
        [DefaultValue("")]
        string GeneratedBy
        {
            get;
            set;
        }

        /// <summary>
        /// The GeneratedFor property.
        /// </summary>
        [DefaultValue("")]
        string GeneratedFor
        {
            get;
            set;
        }

        /// <summary>
        /// The Guns property of the PerforationAnalysisOperation.
        /// Contained PerforationGun items.
        /// </summary>
        IDomainObjectCollection<IImplPerforationGun> Guns
        {
            // Get-only: the collection is owned by the operation and cannot be replaced, only its
            // contents changed. Each gun's Operation property points back to its operation.
            get;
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
        /// The PerforationDepth property of PerforationAnalysisOperation.
        /// </summary>
        [UnitMeasurementAttribute("Measured_Depth"),
        DefaultValue(double.NaN)]
        double PerforationDepth
        {
            get;
            set;
        }

        /// <summary>
        /// The PerforationFlowRateType property.
        /// </summary>
        [DefaultValue(PerforationFlowRateType.LiquidFlowRate)]
        PerforationFlowRateType PerforationFlowRateType
        {
            // Defaults to LiquidFlowRate; LiquidFlowRate and GasFlowRate are separate properties,
            // and both start as NaN.
            get;
            set;
        }

        /// <summary>
        /// The PerforationName property.
        /// </summary>
        [DefaultValue("")]
        string PerforationName
        {
            get;
            set;
        }

        /// <summary>
        /// The PorePressure property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double PorePressure
        {
            get;
            set;
        }

        /// <summary>
        /// The Porosity property.
        /// </summary>
        [UnitMeasurementAttribute("Porosity"),
        DefaultValue(double.NaN)]
        double Porosity
        {
            // NaN is the declared default; the "Porosity" unit key fixes the scale in which the
            // stored number is read.
            get;
            set;
        }

        /// <summary>
        /// The PositionedTubingSections property of the PerforationAnalysisOperation.
        /// Contained PositionedTubingSection items.
        /// </summary>
        IDomainObjectCollection<IImplPositionedTubingSection> PositionedTubingSections
        {
            // Get-only collection owned by the operation; each section's Operation property refers
            // back to it.
            get;
        }

        /// <summary>
        /// The RockStrength property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double RockStrength
        {
            get;
            set;
        }

        /// <summary>
        /// The RockType property.
        /// </summary>
        [DefaultValue(RockType.Sandstone)]
        RockType RockType
        {
            get;
            set;
        }

        /// <summary>
        /// The UseFlowrate property.
        /// </summary>
        [DefaultValue(false)]
        bool UseFlowrate
        {
            // Defaults to false; LiquidFlowRate and GasFlowRate still default to NaN whatever this
            // flag holds.
            get;
            set;
        }

        /// <summary>
        /// The VerticalStress property.
        /// </summary>
        [UnitMeasurementAttribute("Pressure"),
        DefaultValue(double.NaN)]
        double VerticalStress
        {
            get;
            set;
        }

        /// <summary>
        /// The VerticalStressGradient property of PerforationAnalysisOperation.
        /// </summary>
        [UnitMeasurementAttribute("Pressure_Gradient"),
        DefaultValue(double.NaN)]
        double VerticalStressGradient
        {
            // "Pressure_Gradient" is its own unit key, apart from the "Pressure" key on
            // VerticalStress, so the two convert independently.
            get;
            set;
        }

        /// <summary>
        /// The WellName property.
        /// </summary>
        [DefaultValue("")]
        string WellName
        {
            get;
            set;
        }
}
}
