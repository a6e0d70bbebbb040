namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// Answer of a call that returns no data: a successful call is the whole result.
    /// </summary>
    public interface IModelSettingsPatchResponse
    {
    }
}
