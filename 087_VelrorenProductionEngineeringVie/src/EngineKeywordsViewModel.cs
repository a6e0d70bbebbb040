/*
 * Wraps an EngineKeywords object in a property-bag view model and, when it has a downhole
 * location, adds a registered location child view model exposed as LocationViewModel.
 */
using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views
{
    public class EngineKeywordsViewModel : DomainObjectPropertyBagViewModel<EngineKeywords>
    {
        public EngineKeywordsViewModel(EngineKeywords model) : base(model)
        {
            // If the model isn't Equipment or its location isn't a DownholeLocation, loc is null
            // and LocationViewModel stays null.
            var loc = ((model as Equipment)?.Location as DownholeLocation);

            if (loc != null)
            {
                LocationViewModel = RegisterContent(new DownholeEquipmentLocationViewModel(loc, model));
            }
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public override ImageSource Image => ImageKey.EngineKeywordsSurface.ToImageSource(ImageSizes.Size16);
    }
}
