namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    /// <summary>An entry of the unit catalog: a unit or a measurement.</summary>
    public interface IUnitCatalogItem
    {
    }
}
