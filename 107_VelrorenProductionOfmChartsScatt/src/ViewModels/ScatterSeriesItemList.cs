// Written for this build: the first commit's scatter chart plots its points as lists of this class
// (one list a series) but no part holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    /// <summary>
    /// The points of one scatter series, with what the series shows them by: its title, marker
    /// colour, shape and size, and the value ranges that colour and size its bubbles.
    /// </summary>
    public class ScatterSeriesItemList : List<ScatterSeriesItem>
    {
        public ScatterSeriesItemList(IEnumerable<ScatterSeriesItem> items) : base(items)
        {
        }

        public string SeriesTitle { get; set; }

        public SolidColorBrush SeriesColor { get; set; }

        /// <summary>The name of the series' marker type (an OfmPointType or MarkerType name).</summary>
        public string PointType { get; set; }

        /// <summary>The marker size; NaN when a size-by variable sizes each point.</summary>
        public double PointSize { get; set; }

        public RangeDouble ColorByValueRange { get; set; }

        public RangeDouble SizeByValueRange { get; set; }

        /// <summary>True when the points are filled by the colour-by variable's value range.</summary>
        public bool IsColoredByRange { get; set; }
    }
}
