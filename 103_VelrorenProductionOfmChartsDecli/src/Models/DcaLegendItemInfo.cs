using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    public class DcaLegendItemInfo : LegendItemInfo
    {
        public DcaLegendItemInfo(Series parentSeries, VariableNameType nameType) : base(parentSeries, nameType)
        {
        }

        /// <summary>
        /// Falls back to a fixed placeholder when the series tag is not a curve view model, so the
        /// legend never shows an empty name.
        /// </summary>
        public override string LegendName
        {
            get
            {
                if (ParentSeries?.Tag is ICurveViewModel item)
                {
                    return item.DisplayTitle;
                }
                return "Missing Title";
            }
        }

        /// <summary>
        /// Null when the parent series is not a CurveSeries.
        /// </summary>
        public CurveSeries Curve => ParentSeries as CurveSeries;
    }
}
