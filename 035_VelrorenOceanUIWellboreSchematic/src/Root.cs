namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// The top of the wellbore that the first item of each string docks to. It has no length and
    /// draws nothing; its bottom hotspot takes any tubular that every string allows at the root.
    /// </summary>
    public class Root : BaseTubularItem
    {
        public Root()
        {
            TubularType = TubularType.Root;
            IsSelectable = false;
            IsDraggable = false;
            IsLabelVisible = false;
            Length = 0;
        }

        /// <summary>The largest OD of the items docked at the root.</summary>
        public double MaxAttached { get; set; }

        protected override System.Windows.Media.Drawing CalculateDrawing()
        {
            return null;
        }

        protected override bool CanShowTopHotSpot()
        {
            return false;
        }

        protected override bool CanCreateHotSpot(BaseWellboreItem dragItem)
        {
            return dragItem is BaseTubularItem;
        }
    }
}
