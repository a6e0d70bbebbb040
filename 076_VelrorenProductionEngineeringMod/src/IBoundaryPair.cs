/*
 * Declares the condition set for one boundary: the node and well stream Source, pressure,
 * temperature, flow rate values with a FlowRateType and direction, ratio values with gas and water
 * ratio selectors, bean size, casing head pressure, liquid level, and ESP frequency and PCP speed
 * settings.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBoundaryPair
    {
	    double BeanSize {get;set;}
	    NamedItem BoundaryNode {get;set;}
	    double CasingHeadPressure {get;set;}
	    string CompletionName {get;set;}
	    double ESPOperatingFrequency {get;set;}
	    FlowDirectionType FlowDirectionType {get;set;}
	    FlowRateType FlowRateType {get;set;}
	    double GasFlowRate {get;set;}
	    double GLR {get;set;}
	    double GOR {get;set;}
	    double GWR {get;set;}
	    double InjectionRate {get;set;}
	    bool IsBottomCompletion {get;set;}
	    bool IsSurfaceCondition{get;set;}
	    /// <summary>
	    /// LastChanged is a settable DateTime stamp rather than one the interface fills itself.
	    /// </summary>
	    DateTime LastChanged {get;set;}
	    double LGR {get;set;}
	    double LiquidFlowRate {get;set;}
	    double LiquidLevel {get;set;}
	    double MassFlowRate { get; set;}
	    double OGR {get;set;}
	    Operation Operation {get;set;}
	    double PCPOperatingSpeed {get;set;}
	    double Pressure {get;set;}
	    double Temperature {get;set;}
	    GasOilRatioType UseGasRatio {get;set;}
	    bool UsePQCurve{get;set;}
	    GasWaterRatioType UseWaterRatio {get;set;}
	    double WaterCut {get;set;}
	    Source WellStreamNode {get;set;}
	    double WGR {get;set;}

    }
}
