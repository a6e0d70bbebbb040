/*
 * Declares the contract for a tubing or casing section of a well string: its depth, borehole size,
 * cement and annulus material, thermal and density properties, grade and section kind. It also
 * links up to the owning IImplWellString and down to IImplPositionedTubingSection entries. Numeric
 * properties declare NaN as their default and carry a UnitMeasurement tag naming their measure,
 * and sections compare with one another through IEquatable.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Tubing Section (Tubing or Casing)
    /// </summary>
    public interface IImplTubingSection : IImplPipeBase, System.IEquatable<IImplTubingSection>
    {
        /// <summary>
        /// AnnulusMaterialDensity and CementDensity share the Drilling_Density measure, whereas
        /// Density below uses the plain Density measure.
        /// </summary>
        [UnitMeasurement("Drilling_Density")]
        [DefaultValue(double.NaN)]
        double AnnulusMaterialDensity { get; set; }
        
        [DefaultValue(StandardDomain.AnnulusMaterialType.Cement)]
        AnnulusMaterialType AnnulusMaterialType { get; set; }
        
        [UnitMeasurement("Inside_Diameter")]
        [DefaultValue(double.NaN)]
        double BoreholeDiameter { get; set; }
        
        [UnitMeasurement("Drilling_Density")]
        [DefaultValue(double.NaN)]
        double CementDensity { get; set; }
        
        [UnitMeasurement("Thermal_Conductivity")]
        [DefaultValue(double.NaN)]
        double CementThermalConductivity { get; set; }
        
        [UnitMeasurement("Measured_Depth")]
        [DefaultValue(double.NaN)]
        double CementTop { get; set; }
        
        [UnitMeasurement("Density")]
        [DefaultValue(double.NaN)]
        double Density { get; set; }
        
        [UnitMeasurement("Thermal_Conductivity")]
        [DefaultValue(double.NaN)]
        double FluidThermalConductivity { get; set; }
        
        [DefaultValue("")]
        string Grade { get; set; }
        
        [DefaultValue(false)]
        bool IsFlowPresentInside { get; set; }
        
        /// <summary>
        /// Get-only, so positioned sections are added or removed through the collection itself
        /// rather than by assigning a new one.
        /// </summary>
        IDomainObjectCollection<IImplPositionedTubingSection> PositionedTubingSections { get; }
        
        [DefaultValue(SectionType.Tubing)]
        SectionType SectionType { get; set; }
        
        [UnitMeasurement("Thermal_Conductivity")]
        [DefaultValue(double.NaN)]
        double ThermalConductivity { get; set; }
        
        [UnitMeasurement("Measured_Depth")]
        [DefaultValue(double.NaN)]
        double TopMeasuredDepth { get; set; }
        
        /// <summary>
        /// Back reference to the well string that holds this section.
        /// </summary>
        IImplWellString WellString { get; set; }

    }
}
