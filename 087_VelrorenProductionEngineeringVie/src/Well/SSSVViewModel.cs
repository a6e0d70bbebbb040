/*
 * Wraps an SSSV domain object as a property-bag view model with a fixed 16-pixel icon. It adds a
 * location child view model when the valve sits at a downhole location, and re-raises the model's
 * property-change notifications so bound views refresh.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    public class SSSVViewModel : DomainObjectPropertyBagViewModel<SSSV>
    {
        public SSSVViewModel(SSSV model)
            : base(model)
        {
            // For any other kind of location, LocationViewModel stays null, so bindings to it must
            // tolerate null.
            DownholeLocation downholeLocation = model.Location as DownholeLocation;
            if(downholeLocation != null)
            {
                this.LocationViewModel = this.RegisterContent<DownholeEquipmentLocationViewModel>(new DownholeEquipmentLocationViewModel(downholeLocation, model));
            }
            this.RegisterSubscription(new DomainObjectChangedSubscription(model, this.DataSource_Changed));
        }

        public DownholeEquipmentLocationViewModel LocationViewModel {get;private set;}

        public override ImageSource Image
        {
            get
            {
                return ImageKey.SSSV.ToImageSource(ImageSizes.Image16);
            }
        }

        /// <summary>
        /// Each property name the model reports is forwarded under the same name, so a view
        /// property refreshes only if its name matches the model's.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach(string item in e.PropertyNames)
            {
                this.OnPropertyChanged(item);
            }
        }
    }
}
