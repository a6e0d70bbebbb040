using System;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using IConnection = Velroren.Production.Common.Visualization.Model.IConnection;
using VisualFlowDirection = Velroren.Production.Common.Visualization.Model.FlowDirection;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Shows the flow direction of the latest results on the map's flowlines while the model's
    /// flow-direction option is on; every new result entry draws them again.
    /// </summary>
    internal class FlowDirectionDisplayManager : IFlowDirectionDisplayManager
    {
        private const string ShowFlowDirectionsOption = "topic://ResultsFlowDirections";
        private readonly IVisualDictionary visualDictionary;
        private readonly Network network;
        private readonly IResultFlowDirectionsCache flowDirections;
        private readonly IDisposable subscription;

        public FlowDirectionDisplayManager(IObservable<ProfileResultEntry> data, IVisualDictionary visualDictionary, Network network, IResultFlowDirectionsCache flowDirections)
        {
            this.visualDictionary = visualDictionary;
            this.network = network;
            this.flowDirections = flowDirections;
            subscription = data.Subscribe(entry => Update());
        }

        private void Update()
        {
            var show = network.Model.GetBoolOption(ShowFlowDirectionsOption) ?? false;
            var factory = new VisualLineCheckoutFactory();
            using (var transaction = visualDictionary.CreateVisualTransaction())
            {
                foreach (var flowline in network.Equipment.OfType<Flowline>())
                {
                    IConnection line;
                    if (transaction.TryCheckout(flowline.DurableId, factory, out line))
                    {
                        line.FlowDirection = show ? ToVisual(flowDirections.GetFlowDirection(flowline.DurableId)) : VisualFlowDirection.Undefined;
                    }
                }
            }
        }

        private static VisualFlowDirection ToVisual(Model.StandardDomain.FlowDirection direction)
        {
            switch (direction)
            {
                case Model.StandardDomain.FlowDirection.forward:
                    return VisualFlowDirection.Forward;
                case Model.StandardDomain.FlowDirection.backward:
                    return VisualFlowDirection.Backward;
                default:
                    return VisualFlowDirection.Undefined;
            }
        }

        public void Dispose()
        {
            subscription.Dispose();
        }
    }
}
