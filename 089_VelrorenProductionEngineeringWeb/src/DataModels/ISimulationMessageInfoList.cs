namespace Velroren.Production.Engineering.WebApiClient.DataModels
{
    public interface ISimulationMessageInfoList
    {
    }
}
