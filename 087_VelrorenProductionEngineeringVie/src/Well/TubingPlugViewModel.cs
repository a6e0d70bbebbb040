/*
 * Presents a tubing plug in a property-bag view, adding a location sub-view when the plug sits at
 * a downhole location. A domain change subscription relays every changed property name as a
 * property change and, when the plug's activity or well string changes, asks the location view to
 * revalidate.
 */
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
namespace Velroren.Production.Engineering.Views.Well
{
    public class TubingPlugViewModel : DomainObjectPropertyBagViewModel<TubingPlug>
    {
        #region Constructors
        public TubingPlugViewModel(TubingPlug model)
            : base(model)
        {
            //installed location
            if (model.Location is DownholeLocation location)
            {
                // Any other location type leaves LocationViewModel null, which the change handler
                // allows for.
                LocationViewModel= RegisterContent(new DownholeEquipmentLocationViewModel(location, model));
            }
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
        }
        #endregion

        #region Attributes
        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }
        public override ImageSource Image => ImageKey.TubingPlug.ToImageSource();
        #endregion

        #region Methods
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (var propertyName in e.PropertyNames)
            {
                // Names are relayed unchanged, so bound properties on this view model must share
                // names with the model.
                OnPropertyChanged(propertyName);
            }
            // Only IsActive or WellString changes trigger location revalidation; other changes are
            // just relayed.
            if(e.PropertyNames.Contains(nameof(TubingPlug.IsActive)) || 
                e.PropertyNames.Contains(nameof(TubingPlug.WellString)))
            {
                LocationViewModel?.RefreshValidation();
            }
        }
        #endregion
    }
}
