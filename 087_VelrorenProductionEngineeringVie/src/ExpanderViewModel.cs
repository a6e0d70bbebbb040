/*
 * Reuses the pump view model for an expander model, changing only its icon to the 16-pixel
 * expander image.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class ExpanderViewModel : BasePumpViewModel<Expander>
    {
        public ExpanderViewModel(Expander model)
            : base(model)
        {
        }

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.Expander.ToImageSource(ImageSizes.Size16); }
        }
    }
}
