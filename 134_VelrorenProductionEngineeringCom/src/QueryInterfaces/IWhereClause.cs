namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// The WHERE clause of a query.
    /// </summary>
    public interface IWhereClause
    {
        IInCondition InCondition { get; set; }
        /// <summary>The clause as SQL text, starting with WHERE; empty without conditions.</summary>
        string Construct { get; }
    }
}
