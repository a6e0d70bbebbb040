namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>Marks the results view model of a system performance operation.</summary>
    public interface ISystemPerformanceResultsViewModel
    {
    }
}
