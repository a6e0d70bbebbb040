namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public interface IBranch
    {
    }
}
