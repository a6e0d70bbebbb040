using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// One row of a geothermal survey table (a flowline's, a riser's or a borehole's): the
    /// survey point's properties.
    /// </summary>
    public class GeothermalSurveyViewModel : DomainObjectPropertyBagViewModel<GeothermalSurvey>
    {
        public GeothermalSurveyViewModel(GeothermalSurvey geothermalSurvey)
            : base(geothermalSurvey)
        {
        }
    }
}
