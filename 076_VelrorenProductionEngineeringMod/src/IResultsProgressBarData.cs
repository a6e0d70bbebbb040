namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Written for the build: the progress of a results query, handed to the result service with the
    /// query (the system-performance progress status is one); the service reads no member of it.
    /// </summary>
    public interface IResultsProgressBarData
    {
    }
}
