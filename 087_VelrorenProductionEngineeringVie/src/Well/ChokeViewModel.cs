using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Screen model for a choke and its downhole location.
    /// </summary>
    public class ChokeViewModel : DownholeItemViewModel<Choke>
    {
        public ChokeViewModel(Choke choke)
            : base(choke)
        {
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Choke.ToImageSource(ImageSizes.Image16);
            }
        }
    }
}
