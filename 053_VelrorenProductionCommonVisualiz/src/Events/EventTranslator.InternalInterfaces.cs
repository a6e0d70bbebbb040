using System;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
	/// <summary>
	/// Marker interface for every event translator.
	/// </summary>
	internal interface IEventTranslatorBase
	{
		/// <summary>
		/// Publishes the event to the host.
		/// </summary>
		/// <param name="eventHandlerHost">Host to the event. Host exposes an interface which is to be used by the translator.</param>
		void Publish(IEventHandlerHostInternal eventHandlerHost);
	}

	/// <summary>
	/// Defines the internal interface for key press event translator.
	/// </summary>
	internal interface IKeyPressEventTranslatorInternal : IKeyPressEventTranslator, IEventTranslatorBase, IDisposable
	{
		/// <summary>
		/// Applies whatever the translator has collected; the interface also requires disposal, so
		/// a translator can be committed and still needs disposing afterwards.
		/// </summary>
		void Commit();
	}
}
