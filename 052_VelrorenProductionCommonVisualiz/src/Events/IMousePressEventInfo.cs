/*
 * Button press info that also flags whether the press was a double click.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMousePressEventInfo : IMouseButtonEventInfo
    {
        bool IsDoubleClick { get; }
    }
}
