/*
 * Catalog cable entity that adds optional VoltageDrop and MaxAmp values to the shared
 * ICatalogEntity members.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public interface ICable : ICatalogEntity, System.ICloneable
    {
        double? VoltageDrop { get; }
        double? MaxAmp { get; }
    }
}
