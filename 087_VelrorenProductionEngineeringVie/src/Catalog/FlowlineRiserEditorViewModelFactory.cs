/*
 * Creates FlowlineEditorModel editors for pipeline catalog entries; a null ID becomes -1, and the
 * editor constructor throws when no entry has that ID.
 */
using Velroren.Production.Engineering.Catalogs;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal class FlowlineRiserEditorViewModelFactory : CatalogEditorViewModelFactory<Pipeline>
    {
        [NotNull]
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new FlowlineEditorModel(ServiceDirectory.GetService<ICatalogDataService>(), catalogId ?? -1);
        }
    }

}
