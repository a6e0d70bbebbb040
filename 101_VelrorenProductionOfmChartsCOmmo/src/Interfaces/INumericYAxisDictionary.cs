/*
 * Exposes the charting library's numeric Y axes in a dictionary keyed by string.
 */
using System.Collections.Generic;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface INumericYAxisDictionary
    {
        Dictionary<string, NumericYAxis> YAxesDictionary { get; }
    }
}
