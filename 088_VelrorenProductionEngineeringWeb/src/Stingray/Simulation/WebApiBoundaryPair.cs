/*
 * Holds one boundary condition as a plain data object implementing IBoundaryPairExtension, so it
 * can go into the BoundaryConditions sequence of the simulation input parameters. Every property
 * has a public getter and setter, with no logic or validation, so each value is whatever the
 * caller assigns. Until set, numbers are 0, references are null, flags are false and LastChanged
 * is DateTime.MinValue.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public class WebApiBoundaryPair : IBoundaryPairExtension
    {
        public double BeanSize { get; set; }
        
        public NamedItem BoundaryNode { get; set; }
        
        public double CasingHeadPressure { get; set; }
        
        public string CompletionName { get; set; }
        
        public double ESPOperatingFrequency { get; set; }
        
        /// <summary>
        /// Enum-typed settings such as this one and FlowRateType start at the enum's zero value
        /// unless assigned.
        /// </summary>
        public FlowDirectionType FlowDirectionType { get; set; }
        
        public FlowRateType FlowRateType { get; set; }
        
        public double GasFlowRate { get; set; }
        
        public double GLR { get; set; }
        
        public double GOR { get; set; }
        
        public double GWR { get; set; }
        
        public double InjectionRate { get; set; }
        
        public bool IsBottomCompletion { get; set; }
        
        public bool IsSurfaceCondition { get; set; }
        
        public DateTime LastChanged { get; set; }
        
        public double LGR { get; set; }
        
        public double LiquidFlowRate { get; set; }
        
        public double LiquidLevel { get; set; }
        
        public double MassFlowRate { get; set; }
        
        public double OGR { get; set; }
        
        /// <summary>
        /// Operation and WellStreamNode are references that remain null when not set.
        /// </summary>
        public Operation Operation { get; set; }
        
        public double PCPOperatingSpeed { get; set; }
        
        public double Pressure { get; set; }
        
        public double Temperature { get; set; }
        
        public GasOilRatioType UseGasRatio { get; set; }
        
        public bool UsePQCurve { get; set; }
        
        public GasWaterRatioType UseWaterRatio { get; set; }
        
        public double WaterCut { get; set; }
        
        public Source WellStreamNode { get; set; }
        
        public double WGR { get; set; }
        /// <summary>
        /// IsActive is false on a freshly constructed pair and stays false unless the caller sets
        /// it.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
