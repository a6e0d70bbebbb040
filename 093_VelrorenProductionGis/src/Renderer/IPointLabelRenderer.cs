/*
 * Combines the label, symbol, single-field and no-data contracts with change notification, and
 * adds a preferred point placement.
 */
namespace Velroren.Production.Gis.Renderer
{
    using Data;
    using System.ComponentModel;

    public interface IPointLabelRenderer : IBasicLabelRenderer, IBasicRenderer, ILabelProperties, IRendererField, ILabelRendererField, INotifyPropertyChanged
    {
        PointPlacement PointPlacementPriority
        {
            get;
            set;
        }
    }
}
