/*
 * A list of VisualHost objects that carries a read-only integer index. Callers add items through
 * the usual List methods.
 */
using Velroren.Production.Ofm.Charts.Common.Series;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    public class SeriesVisuals : List<VisualHost>
    {
        public int Index { get; }

        /// <summary>
        /// Starts empty, and only the index is stored.
        /// </summary>
        public SeriesVisuals(int index)
        { 
            Index = index;
        }
    }
}
