namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// A condition of a WHERE clause.
    /// </summary>
    public interface IBasicCondition
    {
        /// <summary>The condition as SQL text.</summary>
        string Construct { get; }
    }
}
