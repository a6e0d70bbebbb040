using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Screen model for a downhole choke and its downhole location.
    /// </summary>
    public class ChokeViewModel : DomainObjectPropertyBagViewModel<Choke>
    {
        public ChokeViewModel(Choke choke)
            : base(choke)
        {
            // LocationViewModel stays null when the item has no DownholeLocation.
            var downholeLocation = choke.Location as DownholeLocation;
            if (downholeLocation != null)
            {
                this.LocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(downholeLocation, choke));
            }

            this.RegisterSubscription(new DomainObjectChangedSubscription(choke, this.DataSource_Changed));
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Choke.ToImageSource(ImageSizes.Image16);
            }
        }

        /// <summary>
        /// Forwards each changed model property name, so view properties that share model names
        /// refresh.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (string item in e.PropertyNames)
            {
                this.OnPropertyChanged(item);
            }
        }
    }
}
