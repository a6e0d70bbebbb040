using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    /// <summary>
    /// Exceptions thrown by the Engine.
    /// </summary>
    [Serializable]
    public class EngineException : Exception
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the EngineException class.
        /// </summary>
        public EngineException()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of the EngineException class.
        /// </summary>
        /// <param name="message"></param>
        public EngineException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of the EngineException class.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public EngineException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Creates a new instance of the EngineException class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected EngineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
