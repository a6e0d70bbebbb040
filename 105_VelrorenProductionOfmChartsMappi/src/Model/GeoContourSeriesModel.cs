using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;
using System.Linq.Expressions;
using Velroren.Production.Ofm.Common;



namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// Property bag for the Contour element of the <see cref="GeoMap"/>.
    /// </summary>
    public class GeoContourSeriesModel : GeoAreaSeriesModel
    {
        /// <summary>
        /// The contour layer shares every area setting and differs only in this value, which also
        /// gives it an opacity of 1.
        /// </summary>
        public override GeoLayer Layer
        {
            get { return GeoLayer.Contour; }
        }

        public GeoContourSeriesModel()
        {
        }
    }
}
