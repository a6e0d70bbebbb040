namespace Velroren.Production.Gis.ArcGisWpf.Data
{
    /// <summary>
    /// The licensed functions of the map control that a licence check is asked about.
    /// </summary>
    public class LicensedFunctions
    {
    }
}
