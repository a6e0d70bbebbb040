/*
 * Carries the data for a paste: the view type the items came from, their durable ids and the
 * target point. All three are set once in the constructor, and the id array is stored as passed,
 * not copied.
 */
using System.Windows;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class PasteArgs
    {
        public PasteArgs(ViewType sourceViewType, Infrastructure.Data.DurableId[] itemIds, Point targetLocation)
        {
            this.SourceViewType = sourceViewType;
            this.ItemIds = itemIds;
            this.TargetLocation = targetLocation;
        }

        public Infrastructure.Data.DurableId[] ItemIds { get; private set; }
        public ViewType SourceViewType { get; private set; }
        public Point TargetLocation { get; private set; }
    }
}
