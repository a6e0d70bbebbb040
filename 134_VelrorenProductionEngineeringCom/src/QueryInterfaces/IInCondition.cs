namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// A column takes one of a list of values.
    /// </summary>
    public interface IInCondition : IBasicCondition
    {
    }
}
