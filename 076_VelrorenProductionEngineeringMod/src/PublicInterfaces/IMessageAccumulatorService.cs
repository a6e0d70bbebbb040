using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces
{
    /// <summary>
    /// Used for accumulating messages.
    /// </summary>
    public interface IMessageAccumulatorService
    {
        /// <summary>
        /// Adds a message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="context">The context.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="isPopup">if set to <c>true</c> [is popup].</param>
        void AddMessage(string message, string context, JournalEntrySeverity severity, bool isPopup);

        /// <summary>
        /// Clears all accumulated messages.
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets all the messages.
        /// </summary>
        IEnumerable<IContextMessage> Messages { get; }
    }
}
