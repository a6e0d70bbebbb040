using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Used to indicate that an invalid workspace was encountered.
    /// </summary>
    public class InvalidWorkspaceException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public InvalidWorkspaceException() : base() {}

        /// <summary>
        /// Specifies a detailed message.
        /// </summary>
        /// <param name="message">Detail message.</param>
        public InvalidWorkspaceException(string message) : base(message) {}

        /// <summary>
        /// Specifies a detailed message and a cause.
        /// </summary>
        /// <param name="message">Detail message.</param>
        /// <param name="inner">Cause.</param>
        public InvalidWorkspaceException(string message, Exception inner) : base(message, inner) {}
    }
}
