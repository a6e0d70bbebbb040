/*
 * Defines two sealed, serializable exceptions for the untyped-actor layer: one wraps a failure
 * during actor initialization, the other signals an Ask() timeout.
 */
using System;
using Velroren.Production.Common.Radix;
using System.Runtime.Serialization;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    [Serializable]
    public sealed class ActorInitializationException: Exception
    {
        /// <summary>
        /// Internal, so only this assembly raises it; the original failure stays reachable as
        /// InnerException.
        /// </summary>
        internal ActorInitializationException(Exception innerException) : base("Exception thrown during actor initialization", innerException) { }
        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        public ActorInitializationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public sealed class AskTimeoutException : Exception
    {
        internal AskTimeoutException() : base("Ask() method timeout") { }
        public AskTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
