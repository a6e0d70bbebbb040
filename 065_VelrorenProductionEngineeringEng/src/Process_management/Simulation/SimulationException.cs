/*
 * Exception that carries a list of engine MessageItem entries. A plain message becomes a single
 * ES_FATAL item. When items are passed in, the description is appended to them as a final ES_FATAL
 * item. Message is rebuilt from the items each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    public class SimulationException : Exception
    {
        private List<MessageItem> _messages;

        public SimulationException(string message)
        {
            _messages = new List<MessageItem>
                        {
                            new MessageItem
                            {
                               Severity = Production.EngineService.MessageType.ES_FATAL, Message = message,
                            }
                        };
        }

        public SimulationException(string what, IEnumerable<MessageItem> messages)
        {
            // ToList copies the caller's items, so appending the fatal item leaves the caller's
            // sequence unchanged; a null sequence makes ToList throw ArgumentNullException.
            _messages = messages.ToList();
            _messages.Add(new MessageItem
                          {
                              Severity = Production.EngineService.MessageType.ES_FATAL, Message = what,
                          }
                         );
        }

        public IEnumerable<MessageItem> EngineMessages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Each item becomes one line of the form "Severity: &lt;Severity&gt;    &lt;Message&gt;"
        /// followed by a line break, so the last line is always the ES_FATAL item.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                foreach (var item in _messages)
                {
                    builder.AppendFormat("Severity: {0}    {1}", item.Severity, item.Message);
                    builder.AppendLine();
                }
                return builder.ToString();
            }
        }
    }
}
