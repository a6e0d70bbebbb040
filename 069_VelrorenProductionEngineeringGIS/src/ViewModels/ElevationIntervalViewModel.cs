/*
 * Wraps a GISElevationSettings object for the elevation interval view through the property-bag
 * base; UpdateElevationSettings passes a later settings object on to the base class's
 * UpdateDomainObject.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    public class ElevationIntervalViewModel : DomainObjectPropertyBagViewModel<GISElevationSettings>
    {
        public ElevationIntervalViewModel(GISElevationSettings domainObject)
           : base(domainObject)
        {
        }

        public void UpdateElevationSettings(GISElevationSettings gisElevationSettings)
        {
            UpdateDomainObject(gisElevationSettings);
        }
    }
}
