/*
 * Holds both a date and a numeric X axis view model, along with an X axis type.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IXAxis
    {
        XAxisViewModel XAxisDate { get; set; }
        XAxisViewModel XAxisNumeric { get; set; }
        ChartXAxisType XAxisType { get; set; }
    }
}
