using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A set layer that has a label layer.
    /// </summary>
    public interface ILabelableSetLayer : IBasicLayer
    {
        ILabelGraphicLayer LabelLayer { get; set; }

        bool LabelDisplayed { get; set; }

        bool IsMapTipVisible();

        bool SetMapTipVisibility(bool show);
    }
}
