// Written for this build: the chart plug-ins put this item between groups of legend entries, but
// no part of the first commit holds it.
namespace Velroren.Production.Ofm.DockLegend.Controls
{
    /// <summary>
    /// A line between groups of legend entries, of the given thickness (0 for a gap only).
    /// </summary>
    public class LegendDivider
    {
        public LegendDivider(double thickness)
        {
            Thickness = thickness;
        }

        public double Thickness { get; }
    }
}
