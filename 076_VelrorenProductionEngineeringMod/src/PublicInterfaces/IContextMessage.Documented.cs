using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces
{
    /// <summary>
    /// Defines a message that identifies the source (context) of a message.
    /// </summary>
    public interface IContextMessage
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the context.
        /// </summary>
        string Context { get; }

        /// <summary>
        /// Gets the severity level of the message.
        /// </summary>
        JournalEntrySeverity Severity { get; }

        /// <summary> 
        /// Gets the timestamp (time the message was generated).
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Gets a value indicating whether this message must be displayed as a popup.
        /// </summary>
        bool IsPopupMessage { get; }
    }
}
