/*
 * An event receiver that is handed the dispatcher which feeds it events.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IDispatchedEventReceiver : IEventReceiver
    {
        void Install(IEventDispatcher dispatcher);
    }
}
