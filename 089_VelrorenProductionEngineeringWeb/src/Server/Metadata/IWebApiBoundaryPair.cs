/*
 * Describes the server-side boundary pair type with one IWebApiProperty descriptor per field,
 * covering conditions, flow rates, ratios and operating settings.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBoundaryPair.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiBoundaryPair : IWebApiType
    {
        IWebApiProperty Operation { get; }
    
        IWebApiProperty UsePQCurve { get; }
    
        IWebApiProperty UseGasRatio { get; }
    
        IWebApiProperty UseWaterRatio { get; }
    
        IWebApiProperty IsSurfaceCondition { get; }
    
        /// <summary>
        /// BoundaryNode sits beside a separate IWebApiBoundaryNode type in this namespace; its
        /// ValueType tells whether the field refers to another model.
        /// </summary>
        IWebApiProperty BoundaryNode { get; }
    
        IWebApiProperty Temperature { get; }
    
        IWebApiProperty Pressure { get; }
    
        /// <summary>
        /// The gas, liquid and mass flow rates are distinct descriptors; each gets its unit from
        /// its own Unit option, which may be empty.
        /// </summary>
        IWebApiProperty GasFlowRate { get; }
    
        IWebApiProperty LiquidFlowRate { get; }
    
        IWebApiProperty MassFlowRate { get; }
    
        IWebApiProperty GOR { get; }
    
        IWebApiProperty OGR { get; }
    
        IWebApiProperty GLR { get; }
    
        IWebApiProperty LGR { get; }
    
        IWebApiProperty WaterCut { get; }
    
        IWebApiProperty GWR { get; }
    
        IWebApiProperty WGR { get; }
    
        IWebApiProperty FlowRateType { get; }
    
        IWebApiProperty CompletionName { get; }
    
        IWebApiProperty IsBottomCompletion { get; }
    
        IWebApiProperty CasingHeadPressure { get; }
    
        IWebApiProperty LiquidLevel { get; }
    
        IWebApiProperty InjectionRate { get; }
    
        IWebApiProperty ESPOperatingFrequency { get; }
    
        IWebApiProperty PCPOperatingSpeed { get; }
    
        IWebApiProperty BeanSize { get; }
    
        IWebApiProperty WellStreamNode { get; }
    
        IWebApiProperty FlowDirectionType { get; }
    
        /// <summary>
        /// Name and IsActive are also declared on the borehole, boundary node and black oil fluid
        /// types, each as that type's own descriptor.
        /// </summary>
        IWebApiProperty Name { get; }
    
        IWebApiProperty IsActive { get; }
    
    }
}
