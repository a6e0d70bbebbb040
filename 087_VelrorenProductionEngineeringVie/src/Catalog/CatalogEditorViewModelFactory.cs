using Velroren.Production.Engineering.Catalogs;

namespace Velroren.Production.Engineering.Views.Catalog
{
  /// <summary>
  /// A factory for generating an editor view model.
  /// </summary>
  /// <typeparam name="TCatalogEntity">The typ of catalog entity.</typeparam>
  internal abstract class CatalogEditorViewModelFactory<TCatalogEntity>
    where TCatalogEntity : class, ICatalogEntity
  {
    /// <summary>
    /// Creates an editor view model for editing an existing entity.
    /// </summary>
    /// <param name="catalogId">The catalog id of the entity to be editted. Equal to null for a new entity.</param>
    /// <returns>The editor view model.</returns>
    public abstract CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId);

    /// <summary>
    /// Optional method for creating an editor view model for a catalog instance not retrieved from the depot.
    /// </summary>
    /// <param name="catalogEntity">The catalog entity.</param>
    /// <returns>The editor view model.</returns>
    public virtual CatalogEditorViewModelBase CreateEditorViewModel(TCatalogEntity catalogEntity) => null;
  }
}
