namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>Marks the system performance result view that shows the branch profiles; the task view switches to it.</summary>
    public interface ISystemPerformanceProfileResultsViewModel
    {
    }
}
