/*
 * Describes a change to a collection of T as two lists, the added objects and the removed ones,
 * with a change type derived from which lists are non-empty. The constructors copy their inputs
 * into private lists, turning null into an empty list, and then classify the change. Merge appends
 * another event's lists and reclassifies. Clone gives the copy fresh lists. Equality requires the
 * exact same runtime type, equal base state, the same change type and both lists equal element by
 * element in order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	public class DomainObjectCollectionChangeEventArgs<T> : HostingEventArgs where T : class
	{
		public DomainObjectCollectionChangeEventArgs(EventSource eventSource, IEnumerable<T> added, IEnumerable<T> removed, INuTransaction transaction)
			: base(eventSource, transaction)
		{
			init(added, removed);
		}

		public DomainObjectCollectionChangeEventArgs(EventSource eventSource, IEnumerable<T> added, IEnumerable<T> removed)
			: base(eventSource)
		{
			init(added, removed);
		}

		public DomainObjectCollectionChangeEventArgs(IEnumerable<T> added, IEnumerable<T> removed)
		{
			init(added, removed);
		}

		void init(IEnumerable<T> added, IEnumerable<T> removed)
		{
			// Copying snapshots the inputs, so later changes to the caller's sequences don't reach
			// the event.
			m_AddedObjects = (added == null ? new List<T>() : new List<T>(added));
			m_RemovedObjects = (removed == null ? new List<T>() : new List<T>(removed));

			setChangeType();
		}

		static int Count(IEnumerable e)
		{
			int result = 0;
			foreach (object o in e)
			{
				result++;
			}

			return result;
		}

		/// <summary>
		/// Each of the four count combinations maps to one type: 2 removed and 0 added gives
		/// Remove; 1 removed and 3 added gives the flag combination Add | Remove; none of either
		/// gives None.
		/// </summary>
		void setChangeType()
		{
			if (Count(m_RemovedObjects) == 0 && Count(m_AddedObjects) == 0)
			{
				m_ChangeType = DomainObjectCollectionChangeTypes.None;
			}
			else if (Count(m_RemovedObjects) > 0 && Count(m_AddedObjects) == 0)
			{
				m_ChangeType = DomainObjectCollectionChangeTypes.Remove;
			}
			else if (Count(m_RemovedObjects) == 0 && Count(m_AddedObjects) > 0)
			{
				m_ChangeType = DomainObjectCollectionChangeTypes.Add;
			}
			else if (Count(m_RemovedObjects) > 0 && Count(m_AddedObjects) > 0)
			{
				m_ChangeType = DomainObjectCollectionChangeTypes.Add | DomainObjectCollectionChangeTypes.Remove;
			}
		}

		/// <summary>
		/// Sets None directly instead of calling init, with the same result as two empty inputs.
		/// </summary>
		public DomainObjectCollectionChangeEventArgs()
		{
			m_ChangeType = DomainObjectCollectionChangeTypes.None;
			m_AddedObjects = new List<T>();
			m_RemovedObjects = new List<T>();
		}

		public DomainObjectCollectionChangeTypes ChangeType
		{
			get
			{
				return m_ChangeType;
			}
		}

		public IEnumerable<T> AddedObjects
		{
			get
			{
				return m_AddedObjects;
			}
		}

		public IEnumerable<T> RemovedObjects
		{
			get
			{
				return m_RemovedObjects;
			}
		}

		protected bool EqualTo(DomainObjectCollectionChangeEventArgs<T> other)
		{
			bool result = base.EqualTo(other);
			bool changeType = m_ChangeType.Equals(other.m_ChangeType);
			// SequenceEqual uses T's default equality, and order matters.
			bool addedObjects = m_AddedObjects.SequenceEqual(other.m_AddedObjects);
			bool removedObjects = m_RemovedObjects.SequenceEqual(other.m_RemovedObjects);

			return result && changeType && addedObjects && removedObjects;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (ReferenceEquals(obj, null))
				return false;

			if (GetType() != obj.GetType())
				return false;

			return EqualTo((DomainObjectCollectionChangeEventArgs<T>)obj);
		}

		public static bool operator ==(DomainObjectCollectionChangeEventArgs<T> left,
			DomainObjectCollectionChangeEventArgs<T> right)
		{
			if (ReferenceEquals(left, null))
			{
				if (ReferenceEquals(right, null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return left.Equals(right);
		}

		public static bool operator !=(DomainObjectCollectionChangeEventArgs<T> left,
			DomainObjectCollectionChangeEventArgs<T> right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		protected internal override void Merge(HostingEventArgs otherEventSameType)
		{
			DomainObjectCollectionChangeEventArgs<T> other = otherEventSameType as DomainObjectCollectionChangeEventArgs<T>;
			if (other == null) return;

			// Lists are concatenated without cancelling, so an object added in one event and
			// removed in the other appears in both lists, and the type becomes Add | Remove.
			m_AddedObjects.AddRange(other.AddedObjects);
			m_RemovedObjects.AddRange(other.RemovedObjects);
			// Reclassifying is needed because the merge may turn a pure Add or Remove into both.
			setChangeType();
		}

		internal override HostingEventArgs Clone()
		{
			var cloned = (DomainObjectCollectionChangeEventArgs<T>)base.Clone();
			// Fresh lists keep a later Merge on the clone from altering the original.
			cloned.m_AddedObjects = new List<T>(m_AddedObjects);
			cloned.m_RemovedObjects = new List<T>(m_RemovedObjects);
			return cloned;
		}

		DomainObjectCollectionChangeTypes m_ChangeType;
		List<T> m_AddedObjects;
		List<T> m_RemovedObjects;
	}
}
