/*
 * Collects engine messages for a result into one EngineMessage collection. Messages arrive one at
 * a time through Add, or as an engine Messages record whose items are each turned into a
 * MessageItem with text and severity.
 */
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    internal class ResultBase
    {
        public EngineMessage EngineMessages { get; private set; }

        public ResultBase()
        {
            EngineMessages = new EngineMessage();
        }

        public void Add(MessageItem item)
        {
            this.EngineMessages.Add(item);
        }

        public void AddEngineMessages(Production.EngineService.Messages messages)
        {
            messages.items.ForEach(item =>
                                   this.EngineMessages.Add(new MessageItem()
                                   {
                                       Message = item.message,
                                       Severity = item.severity
                                   }));
        }
    }
}
