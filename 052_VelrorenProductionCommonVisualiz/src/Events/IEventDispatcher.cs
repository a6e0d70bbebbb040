/*
 * Registers and unregisters dispatched receivers; IDispatchedEventReceiver.Install links the same
 * pair the other way.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IEventDispatcher
    {
        void Install(IDispatchedEventReceiver receiver);
        void Uninstall(IDispatchedEventReceiver receiver);
    }
}
