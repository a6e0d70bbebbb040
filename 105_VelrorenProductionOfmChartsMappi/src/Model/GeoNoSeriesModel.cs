// Written for this build: the first commit uses this placeholder layer model but no part holds it.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// A layer whose kind is not chosen yet (GeoLayer.None): a new map and each added layer start
    /// with one.
    /// </summary>
    public class GeoNoSeriesModel : GeoSeriesModel
    {
        public override GeoLayer Layer => GeoLayer.None;
    }
}
