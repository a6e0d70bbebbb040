/*
 * Links a chart dimension to its analysis and to the dimensions view model that owns it; its kind
 * and display name can only be read.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IDimension
    {
        Analysis AssociatedAnalysis { get; set; }
        DimensionsViewModel ParentViewModel { get; set; }
        DimensionType DimensionType { get; }
        string DisplayName { get; }
    }
}
