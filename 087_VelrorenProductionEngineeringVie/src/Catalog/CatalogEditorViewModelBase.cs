/*
 * Abstract base for catalog editor view models, adding only an entity ID.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
  using Velroren.Production.Engineering.Common;

  public abstract class CatalogEditorViewModelBase : ViewModel
  {
    protected CatalogEditorViewModelBase()
    {
    }

    /// <summary>
    /// Read after the editor dialog returns true, so the list can reselect the saved entity.
    /// </summary>
    public abstract int EntityId { get; }
  }
}
