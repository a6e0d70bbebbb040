using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Screen model for a packer and its downhole location.
    /// </summary>
    public class PackerViewModel : DownholeItemViewModel<Packer>
    {
        public PackerViewModel(Packer packer)
            : base(packer)
        {
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Packer.ToImageSource(ImageSizes.Image16);
            }
        }
    }
}
