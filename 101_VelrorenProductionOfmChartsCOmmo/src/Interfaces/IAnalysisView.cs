using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// View bound to a graph view model.
    /// </summary>
    public interface IAnalysisView
    {
        GraphViewModelBase ViewModel { get; set; }
    }
}
