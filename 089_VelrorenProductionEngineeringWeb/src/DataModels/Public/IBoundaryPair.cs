namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// A boundary condition of a simulation: the boundary node, its operation, and the pressure,
    /// temperature, rate and ratio values given for it.
    /// </summary>
    public interface IBoundaryPair
    {
        IStrictOption<string> Id { get; set; }
        IStrictOption<string> Type { get; set; }
        IStrictOption<IOperationClient> Operation { get; set; }
        IStrictOption<IBoundaryNodeClient> BoundaryNode { get; set; }
        IStrictOption<bool> UsePQCurve { get; set; }
        IStrictOption<string> UseGasRatio { get; set; }
        IStrictOption<string> UseWaterRatio { get; set; }
        IStrictOption<bool> IsSurfaceCondition { get; set; }
        IStrictOption<double> Temperature { get; set; }
        IStrictOption<double> Pressure { get; set; }
        IStrictOption<double> GasFlowRate { get; set; }
        IStrictOption<double> LiquidFlowRate { get; set; }
        IStrictOption<double> MassFlowRate { get; set; }
        IStrictOption<double> GOR { get; set; }
        IStrictOption<double> OGR { get; set; }
        IStrictOption<double> LGR { get; set; }
        IStrictOption<double> Watercut { get; set; }
        IStrictOption<double> WGR { get; set; }
        IStrictOption<string> FlowRateType { get; set; }
        IStrictOption<bool> IsBottomCompletion { get; set; }
        IStrictOption<string> CompletionName { get; set; }
    }
}
