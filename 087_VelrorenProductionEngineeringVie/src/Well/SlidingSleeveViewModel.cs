/*
 * Presents a SlidingSleeve domain object to the UI and exposes its open state as IsActiveUI. It
 * attaches a location child view model for downhole placements, and forwards the model's change
 * notifications so bound views refresh.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Windows.Media;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    public class SlidingSleeveViewModel : DomainObjectPropertyBagViewModel<SlidingSleeve>
    {
        public SlidingSleeveViewModel(SlidingSleeve equipment)
            : base(equipment)
        {
            DownholeLocation downholeLocation = equipment.Location as DownholeLocation;
            if(downholeLocation != null)
            {
                this.LocationViewModel = this.RegisterContent<DownholeEquipmentLocationViewModel>(new DownholeEquipmentLocationViewModel(downholeLocation, equipment));
            }
            
            this.RegisterSubscription(new DomainObjectChangedSubscription(equipment, DataSource_Changed));
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.SlidingSleeve.ToImageSource(ImageSizes.Image16);
            }
        }
        /// <summary>
        /// Reads and writes the model's IsOpen flag. The setter writes through SetValue by property
        /// name, then raises a notification named IsOpen.
        /// </summary>
        public bool IsActiveUI
        {
            get
            {
                return DataSource.IsOpen;
            }
            set
            {
                this.SetValue(nameof(this.DataSource.IsOpen), value);
                this.OnPropertyChanged("IsOpen");
            }
        }
        /// <summary>
        /// This is get-only, so only the constructor can assign it, and it stays null unless the
        /// equipment's location is a DownholeLocation.
        /// </summary>
        public DownholeEquipmentLocationViewModel LocationViewModel
        {
            get;
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach(string item in e.PropertyNames)
            {
                this.OnPropertyChanged(item);
                // IsActiveUI derives from IsOpen and has no model property of its own name, so it
                // is re-raised alongside each changed name.
                this.OnPropertyChanged(() => this.IsActiveUI);
            }
        }
    }
}
