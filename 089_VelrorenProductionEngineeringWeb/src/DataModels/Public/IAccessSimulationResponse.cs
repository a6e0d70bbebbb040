namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// Progress of a running simulation: whether it has finished, and its messages so far.
    /// </summary>
    public interface IAccessSimulationResponse
    {
        bool Finished { get; }

        ISimulationMessageInfoList SimulationMessages { get; }
    }
}
