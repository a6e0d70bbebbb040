using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events.States
{
	/// <summary>
	/// Defines an alteration to base event behavior. Implementing this interface will allow overriding certain
	/// new behavior.
	/// </summary>
	internal interface IEventState
	{
		/// <summary>
		/// Processes the mouse down event with the current state object.
		/// </summary>
		/// <param name="args">Event args wrapping the mouse event.</param>
		/// <returns>New state, or <c>null</c> if unwinding occurred.</returns>
		IEventState OnMouseButtonDown(IMousePressEventInfo args);

		/// <summary>
		/// Processes mouse button up messages.
		/// </summary>
		/// <param name="args">Mouse event arguments.</param>
		/// <returns>New state, or null if no change.</returns>
		IEventState OnMouseButtonUp(IMouseButtonEventInfo args);

		/// <summary>
		/// Called for processing key down events.
		/// </summary>
		/// <param name="key">Keyboard key.</param>
		/// <returns>New state or null if no change.</returns>
		IEventState OnKeyDown(System.Windows.Input.Key key);

		/// <summary>
		/// Called for processing key up events.
		/// </summary>
		/// <param name="key">Keyboard key.</param>
		/// <returns>New state or null if no change.</returns>
		IEventState OnKeyUp(System.Windows.Input.Key key);

		/// <summary>
		/// Called when lost keyboard focus.
		/// </summary>
		/// <returns>New state or null if no change.</returns>
		IEventState OnLostKeyboardFocus();

		/// <summary>
		/// Create event translator.
		/// </summary>
		/// <returns>Enumerable of event handler translators.</returns>
        IEnumerable<IDispatchedEventTranslator> CreateEventTranslators();
	}
}
