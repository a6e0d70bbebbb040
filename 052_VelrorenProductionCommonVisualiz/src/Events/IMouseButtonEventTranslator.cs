/*
 * A translator that exposes the button press which began its interaction.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseButtonEventTranslator<T> : IEventTranslator<T> where T : IInteraction
    {
        IMousePressEventInfo Start { get; }
    }
}
