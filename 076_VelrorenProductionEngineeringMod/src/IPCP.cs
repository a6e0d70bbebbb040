/*
 * Declares the settings of a PCP: catalog data by association, casing, rod and pump diameters,
 * base and operating speeds, nominal and operating rates, power settings, head, speed, slip and
 * flow rate factors, coefficients A and B, gas separator and recombination flags, and manufacturer
 * and model strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPCP
    {
        #region Fields
        [ModelProperty()]
        double BaseSpeed { get; set; }
        
        [ModelProperty()]
        double CasingID { get; set; }
        
        /// <summary>
        /// PCPCatalogData holds the PerformanceCurve points as CurveData children.
        /// </summary>
        [ModelAssociation()]
        PCPCatalogData CatalogData { get; set; }
        
        [ModelProperty()]
        double CoefficientA { get; set; }
        
        [ModelProperty()]
        double CoefficientB { get; set; }
        
        [ModelProperty()]
        double Diameter { get; set; }
        
        [ModelProperty()]
        double FlowrateFactor { get; set; }
        
        /// <summary>
        /// Stored apart from HasGasSeparator, so the efficiency keeps its value when the flag is
        /// false.
        /// </summary>
        [ModelProperty()]
        double GasSeparatorEfficiency { get; set; }
        
        [ModelProperty()]
        bool HasGasSeparator { get; set; }
        
        [ModelProperty()]
        double HeadFactor { get; set; }
        
        [ModelProperty()]
        bool IsTopDrive { get; set; }
        
        [ModelProperty()]
        string Manufacturer { get; set; }
        
        /// <summary>
        /// A string property named Model, so inside an implementing class the simple name Model
        /// finds this property before the Model type, and the type must be qualified.
        /// </summary>
        [ModelProperty()]
        string Model { get; set; }
        
        [ModelProperty()]
        double NominalFlowRate { get; set; }
        
        [ModelProperty()]
        double OperatingProductionRate { get; set; }
        
        [ModelProperty()]
        double OperatingSpeed { get; set; }
        
        /// <summary>
        /// Works beside UsePower, PowerCorrection and PowerFactor; all four are stored
        /// independently.
        /// </summary>
        [ModelProperty()]
        double Power { get; set; }
        
        [ModelProperty()]
        bool PowerCorrection { get; set; }
        
        [ModelProperty()]
        double PowerFactor { get; set; }
        
        [ModelProperty()]
        bool RecombineGas { get; set; }
        
        [ModelProperty()]
        double RodDiameter { get; set; }
        
        [ModelProperty()]
        double SlipFactor { get; set; }
        
        [ModelProperty()]
        double SpeedFactor { get; set; }
        
        [ModelProperty()]
        bool UsePower { get; set; }
        
        [ModelProperty()]
        bool UseViscosityCorrection { get; set; }
        #endregion
    }
}
