using System.Collections;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// The layer that draws the labels of a labelable set layer.
    /// </summary>
    public interface ILabelGraphicLayer : IBasicLayer
    {
        object LabelRenderer { get; set; }

        bool LabelDisplayed { get; set; }

        void AddGraphics(IList graphicsList);

        void UpdateLabel(string id);
    }
}
