using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// Placement of a chart box expressed as fractions of its host.
    /// </summary>
    public interface IChartBox
    {
        double PercentageX { get; set; }
        double PercentageX2 { get; set; }
        double PercentageY { get; set; }
        double PercentageY2 { get; set; }
        double Ratio { get; set; }
        OfmFont Font { get; }
        bool IsVisible { get; set; }
        string Alignment { get; set; }
    }
}
