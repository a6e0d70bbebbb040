using System.Collections.Generic;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A graphics layer whose graphics can be selected and unselected.
    /// </summary>
    public interface ISelectableGraphicLayer : IBasicLayer
    {
        void SelectGraphics(List<Graphic> graphics, bool reverse);

        void UnSelectGraphics();

        void UnSelectGraphics(List<Graphic> graphics);

        Graphic ActiveGraphic { get; set; }

        List<Graphic> GetSelectedGraphics();
    }
}
