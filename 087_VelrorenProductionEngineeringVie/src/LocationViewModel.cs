using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// The location of a piece of equipment as its editor shows it; the validation system's
    /// errors on the location's properties are its errors.
    /// </summary>
    public class LocationViewModel : DomainObjectPropertyBagViewModel<EquipmentLocation>
    {
        public LocationViewModel(EquipmentLocation location)
            : base(location)
        {
        }

        /// <summary>Has the view read the location's errors again (after a validation run).</summary>
        public void RefreshValidation()
        {
            foreach (var property in typeof(EquipmentLocation).GetProperties())
                OnPropertyChanged(property.Name);
        }
    }
}
