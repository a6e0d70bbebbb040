/*
 * Declares one coefficient row of a valve catalogue entry: gas and liquid flow coefficients for an
 * opening area, with an integer Position and a link back to the owning IImplValveCatalogData.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplValveCoefficient : IImplModelItem, System.IEquatable<IImplValveCoefficient>
    {
        /// <summary>
        /// The two flow coefficients carry no UnitMeasurement tag, unlike OpeningArea, which uses
        /// the Small_Area measure.
        /// </summary>
        [DefaultValue(double.NaN)]
        double GasFlowCoefficient { get; set; }

        [DefaultValue(double.NaN)]
        double LiquidFlowCoefficient { get; set; }

        [UnitMeasurement("Small_Area")]
        [DefaultValue(double.NaN)]
        double OpeningArea { get; set; }

        [DefaultValue(int.MinValue)]
        int Position { get; set; }

        IImplValveCatalogData ValveCatalogData { get; set; }
    }
}
