/*
 * Maps an annotation's visual id to the durable id of the equipment it annotates, then forwards
 * collapse or offset changes to that equipment's GIS item view in the presentation service. Both
 * public methods resolve the id through the visual dictionary first and do nothing when no
 * equipment is found.
 */
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class AnnotationInteraction : IAnnotationStrategy, IMovableStrategy
    {
        private readonly ISettingsModel _settingsModel;
        private readonly IVisualDictionary _visualDictionary;
        private readonly IPresentationService _presentationService;

        public AnnotationInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary, IPresentationService presentationService)
        {
            _settingsModel = settingsModel;
            _visualDictionary = visualDictionary;
            _presentationService = presentationService;
        }

        public void Toggle(Id id, bool collapse)
        {
            // An annotation with no backing equipment is ignored and nothing is written.
            var durableId = GetBackedDurableId(id);
            if (durableId == null)
                return;

            // All four numeric arguments are positive infinity here, so the collapse flag is the
            // only input this call carries.
            _presentationService.AddOrUpdateGISItemView(durableId, double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity, collapse);
        }

        public void UpdateOffset(Id id, Coordinates2D<ModelCT> offset)
        {
            var durableId = GetBackedDurableId(id);
            if (durableId == null)
                return;

            // Offset X and Y go in the third and fourth numeric positions; the first two are
            // positive infinity, as in Toggle.
            _presentationService.AddOrUpdateGISItemView(durableId, double.PositiveInfinity, double.PositiveInfinity, offset.X, offset.Y);
        }

        private DurableId GetBackedDurableId(Id annotationId)
        {
            // The out value is returned only when the lookup succeeds; otherwise null tells both
            // callers to stop.
            if (_visualDictionary.TryGetEquipmentDurableIdByAnnotationId(annotationId,out var backedDurableId))
                return backedDurableId;
                
            return null;
        }
    }
}
