using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// A fluid stream that can't be set up or flashed as asked.
    /// </summary>
    [Serializable]
    internal class StreamException : PSException
    {
        public StreamException(string message)
            : base(message)
        {
        }

        public StreamException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected StreamException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
