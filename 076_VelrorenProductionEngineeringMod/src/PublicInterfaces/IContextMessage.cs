/*
 * Defines a read-only message contract holding text, a context string, a severity, a timestamp and
 * a popup flag, and an internal class implementing it. The class sets every value once in its
 * constructor and exposes them through getter-only properties.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces
{
    public interface IContextMessage
    {
        string Message { get; }
        string Context { get; }
        JournalEntrySeverity Severity { get; }
        DateTime TimeStamp { get; }
        bool IsPopupMessage { get; }
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    class ContextMessageHelper : PublicInterfaces.IContextMessage
    {
        private readonly string _message;
        private readonly string _context;
        private readonly JournalEntrySeverity _severity;
        private readonly DateTime _timestamp;
        private readonly bool _isPopupMessage;

        /// <summary>
        /// Severity falls back to Information when omitted; message and context are stored as
        /// given, including null.
        /// </summary>
        public ContextMessageHelper(string message, string context, bool isPopup, JournalEntrySeverity severity = JournalEntrySeverity.Information)
        {
            _message = message;
            _context = context;
            _severity = severity;
            // Stamped with local time at construction rather than taken from the caller, so it
            // marks when the object was created.
            _timestamp = DateTime.Now;
            _isPopupMessage = isPopup;
        }

        public string Message
        {
            get
            {
                return _message;
            }
        }

        public string Context
        {
            get
            {
                return _context;
            }
        }

        public JournalEntrySeverity Severity
        {
            get
            {
                return _severity;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return _timestamp;
            }
        }

        public bool IsPopupMessage
        {
            get
            {
                return _isPopupMessage;
            }
        }
    }
}
