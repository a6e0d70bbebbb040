/*
 * Combines label settings, a symbol and a field list with a preferred point placement, without
 * change notification.
 */
using System.Windows;

namespace Velroren.Production.Gis.Renderer
{
    using Data;
    public interface IPointStackedLabelRenderer : IBasicLabelRenderer, IBasicRenderer, ILabelProperties, IRendererFields
    {
        PointPlacement PointPlacementPriority
        {
            get;
            set;
        }
    }
}
