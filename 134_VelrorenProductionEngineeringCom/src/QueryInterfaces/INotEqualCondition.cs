namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// A column differs from a value.
    /// </summary>
    public interface INotEqualCondition : IBasicCondition
    {
    }
}
