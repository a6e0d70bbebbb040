using System;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    /// <summary>
    /// A user interaction driven by input events; the translator that drives it disposes it.
    /// </summary>
    public interface IInteraction : IDisposable
    {
    }

    /// <summary>
    /// Offered when a key press begins; installing an interaction lets it follow the press.
    /// </summary>
    public interface IKeyPressEventTranslator : IKeyEventTranslator<IKeyPressInteraction>
    {
    }

    /// <summary>
    /// Offered when a mouse click begins.
    /// </summary>
    public interface IMouseClickEventTranslator : IMouseButtonEventTranslator<IMouseClickInteraction>
    {
    }

    /// <summary>
    /// Offered when a mouse drag begins.
    /// </summary>
    public interface IMouseDragEventTranslator : IMouseButtonEventTranslator<IMouseDragInteraction>
    {
    }
}
