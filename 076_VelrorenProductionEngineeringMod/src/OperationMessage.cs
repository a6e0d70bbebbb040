/*
 * One timestamped message from an operation, tagged with a type and an integer severity; every
 * value is set in the constructor and cannot change later.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationMessage
    {
        public enum MessageType {Error, Warning, Info, Console}

        public OperationMessage(string message, MessageType messageType, int severity)
        {
            Message = message;
            Type = messageType;
            // The time is taken in UTC when the message is created, not when it is shown.
            DateTime = DateTime.UtcNow;
            Severity = severity;
        }

        public MessageType Type { get; private set; }

        public string Message { get; private set; }

        public DateTime DateTime { get; private set; }

        public int Severity
        {
            get;
        }
    }
}
