/*
 * Mouse event info that also names which button the event concerns.
 */
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseButtonEventInfo : IMouseEventInfo
    {
        MouseButton Button { get; }
    }
}
