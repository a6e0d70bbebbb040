namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// Either condition holds.
    /// </summary>
    public interface IOrCondition : IBasicCondition
    {
    }
}
