namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Refreshes the open model's production data from the operational data address.
    /// </summary>
    public interface IUpdateProductionDataService
    {
        void Update(string operationalDataUrl, string modelType);
    }
}
