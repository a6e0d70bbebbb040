namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Handle of a transaction or interaction, given out by the transaction system and handed back
    /// with each call on it.
    /// </summary>
    internal interface ITransactionSystemToken
    {
    }
}
