using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// An error of the engine or of a component working on it.
    /// </summary>
    [Serializable]
    internal class PSException : Exception
    {
        public PSException()
        {
        }

        public PSException(string message)
            : base(message)
        {
        }

        public PSException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected PSException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The engine reported an error at or above PSEngine.ExceptionLevel during a locked call.
    /// </summary>
    [Serializable]
    internal class PSSimulationException : PSException
    {
        public PSSimulationException(string message, PSError error)
            : base(message)
        {
            Error = error;
        }

        /// <summary>
        /// The engine error that caused this exception.
        /// </summary>
        public PSError Error { get; }
    }

    /// <summary>
    /// An error of a completion calculation.
    /// </summary>
    [Serializable]
    internal class CompletionException : PSException
    {
        public CompletionException()
        {
        }

        public CompletionException(string message)
            : base(message)
        {
        }

        public CompletionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected CompletionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
