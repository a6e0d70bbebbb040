using System;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Thrown during lattice construction, if one cannot fix the inline annotation axis
    /// to be in the I direction.
    /// </summary>
    /// <remarks>
    /// This exception can be thrown during construction if the constructed lattice
    /// would have <c>AnnotInlineIsI</c> property to be <c>false</c>.
    /// <para>
    /// Note that if the constructed lattice would have <c>AnnotInlineIsI == true</c> then
    /// the constructor will succeed.
    /// </para>
    /// </remarks>
    [Serializable]
    public class LatticeMustHaveInlineIsIException : Exception
    {
        /// <summary>
        /// Construct a new <c>LatticeMustHaveInlineIsIException</c> with the default message.
        /// </summary>
        public LatticeMustHaveInlineIsIException()
            : base(Resources.LatticeMustHaveInlines)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeMustHaveInlineIsIException</c> with the specified message.
        /// </summary>
        /// <param name="message">A custom message to attach to the exception.</param>
        public LatticeMustHaveInlineIsIException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeMustHaveInlineIsIException</c> with the specified message
        /// and inner exception.
        /// </summary>
        /// <param name="message">A custom message to attach to the exception.</param>
        /// <param name="innerException">An inner exception that caused this exception.</param>
        public LatticeMustHaveInlineIsIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Construct a new <c>LatticeMustHaveInlineIsIException</c> with the specified serialization and context.
        /// </summary>
        /// <param name="info">The information necessary to serialize or deserialize this exception instance.</param>
        /// <param name="context">The context information for serializing this exception instance.</param>
        protected LatticeMustHaveInlineIsIException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
        }
    }
}
