namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    using global::System;
    using global::System.Runtime.Serialization;

    /// <summary>
    /// Thrown when a Nu transaction cannot go on.
    /// </summary>
    [Serializable]
    public class NuTransactionException : Exception
    {
        public NuTransactionException()
        {
        }

        public NuTransactionException(string message)
            : base(message)
        {
        }

        public NuTransactionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected NuTransactionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
