/*
 * Declares the properties of a flow-correlation setting: a double SwapAngle, three string-typed
 * correlation names for vertical, horizontal and single-phase flow, a Network link, Name and
 * IsActive.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Unlike the ESP, valve and flowline interfaces, Network here is declared with only a name and
    /// typeof(IWebApiNetwork), without the false, false, ForeignType.Child and target-name
    /// arguments, and there are no WellString or Location members. IsActive keeps its third false
    /// argument.
    /// </summary>
    public interface IWebApiFlowCorrelation : IWebApiType
    {
        // SUMMARY:
        //     SwapAngle
        [WebApiPropertyMetadata("SwapAngle", typeof(double))]
        IWebApiProperty SwapAngle { get; }

        // SUMMARY:
        //     VerticalFlowCorrelation
        [WebApiPropertyMetadata("VerticalFlowCorrelation", typeof(string))]
        IWebApiProperty VerticalFlowCorrelation { get; }

        // SUMMARY:
        //     HorizontalFlowCorrelation
        [WebApiPropertyMetadata("HorizontalFlowCorrelation", typeof(string))]
        IWebApiProperty HorizontalFlowCorrelation { get; }

        // SUMMARY:
        //     SinglePhaseFlowCorrelation
        [WebApiPropertyMetadata("SinglePhaseFlowCorrelation", typeof(string))]
        IWebApiProperty SinglePhaseFlowCorrelation { get; }

        // SUMMARY:
        //     Network
        [WebApiPropertyMetadata("Network", typeof(IWebApiNetwork))]
        IWebApiProperty Network { get; }

        // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     IsActive
        [WebApiPropertyMetadata("IsActive", typeof(bool), false)]
        IWebApiProperty IsActive { get; }
    }
}
