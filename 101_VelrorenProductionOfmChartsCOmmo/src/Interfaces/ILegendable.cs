/*
 * Holds a legend view model and a method that generates the legend.
 */
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ILegendable
    {
        LegendViewModel LegendViewModel { get; set; }
        void GenerateLegend();
    }
}
