/*
 * Declares a line series' brushes, uniform marker radius and highlight, selection and interaction
 * flags; only the three brushes can be set.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
    public interface IOfmLineSeries
    {
        double UniformRadiusSize { get; }
        Brush MarkerBorderBrush { get; set; }
        Brush Brush { get; set; }
        SolidColorBrush MarkerBrush { get; set; }
        bool IsHighlighted { get; }
        bool IsSelected { get; }
        bool IsInteractionActivated { get; }
    }
}
