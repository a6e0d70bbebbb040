using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// The base of the tubing items of the wellbore schematic (dual string, concentric and tail
    /// pipe tubing): a tubing drawn for a well head, which creates its tubing section on a well
    /// string when dropped.
    /// </summary>
    public abstract class BaseTubingWellboreItemView : Tubing, ICreateWellStringItem
    {
        /// <summary>The well head whose borehole the tubing is drawn in.</summary>
        public WellHead WellHead { get; set; }

        public bool IsInTailPipe { get; set; }

        /// <summary>Whether this item draws the tail pipe below the tubing.</summary>
        public bool IsTailPipeSection { get; set; }

        /// <summary>Whether the well head's tubing string has a tail pipe.</summary>
        protected bool HasTailPipe => WellHead?.DefaultBorehole?.TubingWellString?.FirstTailPipe != null;

        public abstract ModelItem CreateWellStringItem(WellString wellString);

        public abstract bool CanCreateItem(WellString wellString);
    }
}
