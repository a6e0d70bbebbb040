namespace Velroren.Production.Gis.ArcGisWpf
{
    /// <summary>
    /// The overview map control placed in the map control's corner.
    /// </summary>
    public class OverviewMap24 : ESRI.ArcGIS.Client.Toolkit.OverviewMap
    {
    }
}
