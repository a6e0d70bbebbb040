namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// View model of the well schematic's view; the view gives it the adapter of its canvas.
    /// </summary>
    public class WellboreSchematicViewModel
    {
        /// <summary>The adapter that draws into the view's canvas; null until a view attaches one.</summary>
        public StingrayWellboreAdapter WellboreAdapter { get; set; }
    }
}
