using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;
using System.Linq.Expressions;
using Velroren.Production.Ofm.Common;



namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Property bag for the Grid element of the <see cref="GeoMap"/>.
    /// </summary>
    public class GeoGridSeriesModel : GeoAreaSeriesModel
    {
        /// <summary>
        /// The grid layer differs only in this value, which also gives it the 0.8 opacity set in
        /// the base constructor.
        /// </summary>
        public override GeoLayer Layer
        {
            get { return GeoLayer.Grid; }
        }

        public GeoGridSeriesModel()
        {
        }
    }
}
