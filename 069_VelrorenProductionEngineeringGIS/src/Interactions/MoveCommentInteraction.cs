/*
 * Moves a dragged comment by writing the same final model position to both its schematic and its
 * physical location through the presentation service. Each call passes the drag's finishedMarker
 * to both setters.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class MoveCommentInteraction : Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy
    {
        private readonly IVisualDictionary visualDictionary;
        private readonly IPresentationService presentationService;

        public MoveCommentInteraction(IVisualDictionary visualDictionary, IPresentationService presentationService)
        {
            this.visualDictionary = visualDictionary;
            this.presentationService = presentationService;
        }

        public void SetPosition(Id id, Coordinates2D<ModelCT> finalPosition, System.IDisposable finishedMarker)
        {
            // A visual id with no durable id is ignored, so the drag ends without changing the
            // model.
            if (!visualDictionary.TryGetDurableId(id, out var durableId))
            {
                return;
            }

            presentationService.SetSchematicNodeLocation(
                    durableId,
                    new GeographicPoint(finalPosition.X, finalPosition.Y),
                    finishedMarker);

            // Unlike MoveNodeInteraction, both locations are updated. With a final position of
            // (10, 20), schematic and physical locations both become GeographicPoint(10, 20).
            presentationService.SetPhysicalNodeLocation(
                    durableId,
                    new GeographicPoint(finalPosition.X, finalPosition.Y),
                    finishedMarker);
        }
    }
}
