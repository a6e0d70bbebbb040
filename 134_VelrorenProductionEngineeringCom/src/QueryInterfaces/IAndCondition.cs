namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// Both conditions hold.
    /// </summary>
    public interface IAndCondition : IBasicCondition
    {
    }
}
