/*
 * Moves a dragged node by writing its final model position to one of its two locations. The
 * physical location is used when the settings model's cluster option is checked, otherwise the
 * schematic one. The visual id is first resolved to a durable id, and nodes without one are left
 * unchanged.
 */
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class MoveNodeInteraction : Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy
    {
        private readonly IPresentationService presentationService;
        private readonly ISettingsModel settingsModel;
        private readonly IVisualDictionary visualDictionary;

        /// <summary>
        /// Resolves the presentation service from ServiceDirectory once, at construction; the
        /// three-argument overload lets callers supply it explicitly instead.
        /// </summary>
        public MoveNodeInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary)
            : this(settingsModel, visualDictionary, ServiceDirectory.GetService<IPresentationService>())
        {
        }

        public MoveNodeInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary, IPresentationService presentationService)
        {
            this.visualDictionary = visualDictionary;
            this.presentationService = presentationService;
            this.settingsModel = settingsModel;
        }

        public void SetPosition(Id id, Coordinates2D<ModelCT> finalPosition, System.IDisposable finishedMarker)
        {
            if (!this.visualDictionary.TryGetDurableId(id, out var durableId))
            {
                return;
            }

            // The setting is read on every call, so toggling it between drags changes which
            // location the next move writes. The other location is not touched here and keeps its
            // previous value.
            if (this.settingsModel.IsClusterChecked)
            {
                this.presentationService.SetPhysicalNodeLocation(durableId, new GeographicPoint(finalPosition.X, finalPosition.Y), finishedMarker);
            }
            else
            {
                this.presentationService.SetSchematicNodeLocation(durableId, new GeographicPoint(finalPosition.X, finalPosition.Y), finishedMarker);
            }
        }
    }
}
