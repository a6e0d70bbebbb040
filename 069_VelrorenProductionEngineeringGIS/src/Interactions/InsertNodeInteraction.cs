/*
 * Creates a network item where the user clicks. The mouse's model X and Y become a
 * GeographicPoint, the presentation service creates the item in the given network with the
 * injected factory, and the returned durable id becomes the state service's input context paired
 * with this strategy.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class InsertNodeInteraction : Velroren.Production.Common.Visualization.Integration.IInsertNodeStrategy
    {
        private readonly IPresentationService presentationService;
        private readonly ICreateNetworkItem itemFactory;
        private readonly Network network;
        private readonly IStateService stateService;
        private readonly System.Action preCreateAction;

        public InsertNodeInteraction(Network network, IPresentationService presentationService, ICreateNetworkItem itemFactory, IStateService stateService, System.Action preCreateAction)
        {
            this.network = network;
            this.presentationService = presentationService;
            this.itemFactory = itemFactory;
            this.stateService = stateService;
            this.preCreateAction = preCreateAction;
        }

        public bool Execute(IMouseEventInfo info)
        {
            // The optional callback runs before Create, so whatever it prepares is in place when
            // the item is made; a null callback is skipped.
            preCreateAction?.Invoke();

            var durableId = presentationService.Create(network, itemFactory, new GeographicPoint(info.ModelPosition.X, info.ModelPosition.Y), true);

            stateService.SetInputContext(durableId, this);
            // Reports the click as handled whenever Create returns; this method has no path that
            // returns false.
            return true;
        }
    }
}
