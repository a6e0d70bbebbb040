using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Screen model for a downhole injection point and its downhole location.
    /// </summary>
    public class InjectionPointViewModel : DownholeItemViewModel<Injector>
    {
        public InjectionPointViewModel(Injector injector)
            : base(injector)
        {
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Injector.ToImageSource(ImageSizes.Image16);
            }
        }
    }
}
