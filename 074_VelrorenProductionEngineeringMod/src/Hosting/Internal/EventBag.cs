using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
	/// <summary>
	/// Summary description for EventBag.
	/// </summary>
	class EventBag : IEventBag
	{
		#region Data Members

		EventTable m_NewEvents;
		EventBag m_OldEventBag;

		#endregion

		#region Constructors
		/// <summary>
		/// Used only to chain earlier tables behind the bag when grabbing.
		/// </summary>
		private EventBag(EventTable newEvents, EventBag oldEventBag)
		{
			m_NewEvents = newEvents;
			m_OldEventBag = oldEventBag;
		}

		internal EventBag()
		{
			m_NewEvents = new EventTable();
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Returns a copy of the pending events and moves the current table into the old chain, so
		/// later AddEvent calls still see these as already raised.
		/// </summary>
		private EventTable GrabNewEvents()
		{
			EventTable result = new EventTable(m_NewEvents);
			EventBag remainingEvents;
			remainingEvents = new EventBag(m_NewEvents, m_OldEventBag);
			//clear consumer list
			m_NewEvents = new EventTable();
			m_OldEventBag = remainingEvents;

			return result;
		}
		/// <summary>
		/// Cleans the bag to be ready for another transaction
		/// </summary>
		internal void Clear()
		{
			// Drops the history chain only; pending new events are kept.
			m_OldEventBag = null;
		}
		/// <summary>
		/// Walks this bag and every older one, so duplicates are detected across all grabs since
		/// the last Clear.
		/// </summary>
		private bool HasOldEvent(IEventConsumer data, Delegate del, EventArgs eventArgs)
		{
			for (EventBag bag = this; bag != null; bag = bag.m_OldEventBag)
			{
				if (bag.HasEvent(data, del, eventArgs))
				{
					return true;
				}
			}
			return false;
		}
		private bool HasEvent(IEventConsumer data, Delegate del, EventArgs eventArgs)
		{
			return m_NewEvents.HasEvent(data, del, eventArgs);
		}
		#endregion

		#region IEventBag Members
		public void AddEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs)
		{
			//if no event registered, there is nothing to do.
			if (del == null)
			{
				return;
			}

			//if the event has already occurred there is no need to add it again
			if (!HasOldEvent(consumer, del, eventArgs))
			{
				m_NewEvents.AddEvent(consumer, del, eventArgs);
			}
		}

		public IEnumerable<ConsumerEvent> GrabEvents()
		{
			return GrabNewEvents().GetEvents();
		}

		public bool HasEvents
		{
			get
			{
				return m_NewEvents.HasEvents;
			}
		}
		#endregion
	}
}
