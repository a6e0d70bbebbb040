using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// The conversion's messages: while UseLogger is set, each is traced and handed to the
    /// listeners of MessageWritten (the converter window shows them).
    /// </summary>
    public static class Logger
    {
        public static bool UseLogger { get; set; }

        public static event Action<string, MessageType> MessageWritten;

        public static void Write(string message, MessageType type = MessageType.mtInfo)
        {
            if (!UseLogger)
            {
                return;
            }

            Trace.WriteLine(message, type.ToString());
            MessageWritten?.Invoke(message, type);
        }
    }
}
