namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    using global::System;

    /// <summary>Thrown when the changes of a transaction could not be committed.</summary>
    public class TransactionAcceptException : Exception
    {
        public TransactionAcceptException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
