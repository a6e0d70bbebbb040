using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Screen model of a piece of well equipment and its downhole location; the choke, packer and
    /// injection point editors differ only in their image.
    /// </summary>
    public abstract class DownholeItemViewModel<T> : DomainObjectPropertyBagViewModel<T> where T : Equipment
    {
        protected DownholeItemViewModel(T equipment)
            : base(equipment)
        {
            // LocationViewModel stays null when the item has no DownholeLocation (a surface choke).
            var downholeLocation = equipment.Location as DownholeLocation;
            if (downholeLocation != null)
            {
                this.LocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(downholeLocation, equipment));
            }

            this.RegisterSubscription(new DomainObjectChangedSubscription(equipment, this.DataSource_Changed));
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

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
