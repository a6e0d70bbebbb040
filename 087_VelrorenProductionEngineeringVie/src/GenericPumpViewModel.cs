/*
 * Wraps a GenericPump in the shared pump view model base, supplies a 16-size pump icon, and
 * creates a GenericPumpCatalogViewModel for the same model. That catalog view model is registered
 * as content and exposed read-only.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Catalog;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views
{
    public class GenericPumpViewModel : BasePumpViewModel<GenericPump>
    {
        private readonly GenericPumpCatalogViewModel _genericPumpCatalogViewModel;

        public GenericPumpViewModel(GenericPump model) : base(model)
        {
            _genericPumpCatalogViewModel = RegisterContent(new GenericPumpCatalogViewModel(model));
        }

        public override ImageSource Image => ImageKey.Pump.ToImageSource(ImageSizes.Size16);

        public GenericPumpCatalogViewModel GenericPumpCatalogViewModel => _genericPumpCatalogViewModel;
    }
}
