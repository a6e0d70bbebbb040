/*
 * Defines five curve kinds; the values follow declaration order, from Production as 0 to WellCount
 * as 4.
 */
using System.Windows.Markup;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell
{
    public enum TypeCurveType
    {
        Production,
        TypeCurve,
        Arps,
        Cumulative,
        WellCount
    }
}
