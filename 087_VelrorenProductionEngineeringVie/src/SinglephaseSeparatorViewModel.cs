/*
 * Exposes a single-phase separator for editing. It offers three fluid types to choose from and,
 * only when the separator sits at a downhole location, a view model for that location. It also
 * subscribes to changes of the separator and re-raises each changed property name, so bindings on
 * this view model refresh when the model changes elsewhere.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class SinglephaseSeparatorViewModel : DomainObjectPropertyBagViewModel<SinglephaseSeparator>
    {
        public SinglephaseSeparatorViewModel(SinglephaseSeparator model) : base(model)
        {
            this.GetFluidTypes();

            // For any other location type LocationViewModel stays null.
            DownholeLocation locationDownhole = model.Location as DownholeLocation;
            if (locationDownhole != null)
            {
                this.LocationViewModel = RegisterContent(new DownholeEquipmentLocationViewModel(locationDownhole, model));
            }

            if (this.DataSource != null)
            {
                RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));
            }
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Separator.ToImageSource(ImageSizes.Size16);
            }
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public ObservableCollection<FluidType> FluidTypes { get; private set; }

        /// <summary>
        /// Creates the list once and refills it on each call, so repeated calls never duplicate
        /// entries; the order is gas, liquid, mix.
        /// </summary>
        private void GetFluidTypes()
        {
            if (this.FluidTypes == null)
            {
                this.FluidTypes = new System.Collections.ObjectModel.ObservableCollection<FluidType>();
            }
            this.FluidTypes.Clear();
            this.FluidTypes.Add(FluidType.gas);
            this.FluidTypes.Add(FluidType.liquid);
            this.FluidTypes.Add(FluidType.Mix);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (this.DataSource != null)
            {
                // Names are forwarded unchanged, so only bindings to properties with the same
                // names on this view model react.
                foreach (var propertyName in e.PropertyNames)
                {
                    this.OnPropertyChanged(propertyName);
                }
            }
        }
    }
}
