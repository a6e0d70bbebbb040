/*
 * A translator whose interaction begins with a keyboard key, which it exposes.
 */
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IKeyEventTranslator<in T> : IEventTranslator<T> where T : IInteraction
    {
        Key Key { get; }
    }
}
