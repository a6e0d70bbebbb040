namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// A column equals a value.
    /// </summary>
    public interface IEqualCondition : IBasicCondition
    {
    }
}
