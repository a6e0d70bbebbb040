/*
 * Holds one event as three read-only parts: the consumer it concerns, the delegate to invoke and
 * the event arguments. All three are set once by the internal constructor, which checks none of
 * them for null.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	public class ConsumerEvent
	{
		private readonly IEventConsumer m_EventConsumer;
		private readonly Delegate m_Delegate;
		private readonly EventArgs m_EventArgs;

		internal ConsumerEvent(IEventConsumer eventConsumer, Delegate del, EventArgs eventArgs)
		{
			m_EventConsumer = eventConsumer;
			m_Delegate = del;
			m_EventArgs = eventArgs;
		}
		public IEventConsumer EventConsumer
		{
			get { return m_EventConsumer; }
		}
		public Delegate Delegate
		{
			get { return m_Delegate; }
		}
		public EventArgs EventArgs
		{
			get { return m_EventArgs; }
		}
	}
}
