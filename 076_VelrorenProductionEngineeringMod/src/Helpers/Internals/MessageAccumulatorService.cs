/*
 * Keeps messages in insertion order in an in-memory list until Clear empties it.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    class MessageAccumulatorService : IMessageAccumulatorService
    {
        private readonly List<ContextMessageHelper> _messageList = new List<ContextMessageHelper>();

        public void AddMessage(string message, string context, JournalEntrySeverity severity, bool isPopup)
        {
            _messageList.Add(new ContextMessageHelper(message, context, isPopup, severity));
        }

        public void Clear()
        {
            _messageList.Clear();
        }

        /// <summary>
        /// Exposes the live list itself, so later additions show through it, and adding while it is
        /// being enumerated throws InvalidOperationException.
        /// </summary>
        public IEnumerable<IContextMessage> Messages => _messageList;
    }
}
