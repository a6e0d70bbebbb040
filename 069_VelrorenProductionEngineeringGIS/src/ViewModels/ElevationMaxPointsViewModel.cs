/*
 * Exposes a GISElevationSettings object through the shared property-bag base.
 * UpdateElevationSettings forwards later settings objects to UpdateDomainObject, the same path the
 * interval view model uses.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{

    public class ElevationMaxPointsViewModel : DomainObjectPropertyBagViewModel<GISElevationSettings>
    {
        public ElevationMaxPointsViewModel(GISElevationSettings gisElevationSettings)
            : base(gisElevationSettings)
        {
        }

        public void UpdateElevationSettings(GISElevationSettings gisElevationSettings)
        {
            UpdateDomainObject(gisElevationSettings);
        }

    }
}
