using System;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Thrown during a coordinate conversion, if the lattice is degenerate.
    /// </summary>
    [Serializable]
    public class LatticeIsDegenerateException : Exception
    {
        /// <summary>
        /// Construct a new <c>LatticeIsDegenerateException</c> with the default message.
        /// </summary>
        public LatticeIsDegenerateException()
            : base(Resources.LatticeSizeMustBeInBoth)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeIsDegenerateException</c> with the specified message.
        /// </summary>
        /// <param name="message">A custom message to attach to the exception.</param>
        public LatticeIsDegenerateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeIsDegenerateException</c> with the specified message
        /// and inner exception.
        /// </summary>
        /// <param name="message">A custom message to attach to the exception.</param>
        /// <param name="innerException">An inner exception that caused this exception.</param>
        public LatticeIsDegenerateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeIsDegenerateException</c> with the specified serialization and context.
        /// </summary>
        /// <param name="info">The information necessary to serialize or deserialize this exception instance.</param>
        /// <param name="context">The context information for serializing this exception instance.</param>
        protected LatticeIsDegenerateException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
        }
    }
}
