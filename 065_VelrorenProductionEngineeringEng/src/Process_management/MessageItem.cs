/*
 * Holds one engine message, its text and severity, as ResultBase collects them.
 */
using Velroren.Production.EngineService;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    public class MessageItem
    {
        public string Message { get; set; }
        public MessageType Severity { get; set; }
    }
}
