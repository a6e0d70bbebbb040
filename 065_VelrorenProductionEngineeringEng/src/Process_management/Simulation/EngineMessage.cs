/*
 * Collects engine message items in the order they are added: the list starts empty, Add appends to
 * it, and only this class can replace the list.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    public class EngineMessage
    {
        public IList<MessageItem> Messages { get; private set; }

        public EngineMessage()
        {
            Messages = new List<MessageItem>();
        } 

        public void Add(MessageItem item)
        {
            Messages.Add(item);
        }
    }
}
