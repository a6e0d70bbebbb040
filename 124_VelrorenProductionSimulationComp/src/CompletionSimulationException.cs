using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Represents an error that occurred in the completion simulation
    /// </summary>
    internal class CompletionSimulationException : CompletionException
    {
        private Reasons m_reason;

        public CompletionSimulationException()
            : base()
        {
        }
        public CompletionSimulationException(
            string message)
            : base(message)
        {
        }
        public CompletionSimulationException(
            string message,
            Exception inner)
            : base(message, inner)
        {
        }
        /// <summary>
        /// Constructors taking a reason keep it for Reason; the other constructors leave it at
        /// Unknown.
        /// </summary>
        public CompletionSimulationException(
            string message,
            Reasons reason)
            : base(message)
        {
            m_reason = reason;
        }
        public CompletionSimulationException(
            string message,
            Exception inner,
            Reasons reason)
            : base(message, inner)
        {
            m_reason = reason;
        }
        /// <summary>
        /// Protected constructor required by protection level inherit from Exception.
        /// </summary>
        protected CompletionSimulationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }



        /// <summary>
        /// The error reason
        /// </summary>
        public Reasons Reason
        {
            get { return m_reason; }
        }

        /// <summary>
        /// Define the known error reason based on the problem.
        /// New types must be added in the end, in order to not break the interfaces
        /// for old files
        /// </summary>
        public enum Reasons
        {
            Unknown = 0,
            PWellExceedsPStatic,
        }
    }
}
