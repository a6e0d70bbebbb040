/*
 * Signals that a domain object was deleted, carrying a DurableId along with the deleted object.
 * Every constructor stores the id, whether or not a source and transaction are given. Equality
 * extends the base comparison with the id and requires the exact same runtime type. The equality
 * operators treat two nulls as equal and otherwise defer to Equals.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	public class DomainObjectDeletedEventArgs : DomainObjectEventArgs
	{ 
		public DomainObjectDeletedEventArgs(EventSource eventSource, DurableId droid, IDomainObject deletedDomainObject, INuTransaction transaction)
			: base(eventSource, deletedDomainObject, transaction)
		{
			m_Droid = droid;
		}

		public DomainObjectDeletedEventArgs(EventSource eventSource, DurableId droid, IDomainObject deletedDomainObject)
			: base(eventSource, deletedDomainObject)
		{
			m_Droid = droid;
		}

		public DomainObjectDeletedEventArgs(DurableId droid, IDomainObject deletedDomainObject)
			: base(deletedDomainObject)
		{
			m_Droid = droid;
		}

		private bool EqualTo(DomainObjectDeletedEventArgs other)
		{
			bool result = EqualTo((HostingEventArgs)other);
			// Uses DurableId's own == operator to compare the ids.
			bool droidsEqual = m_Droid == other.m_Droid;
			return result && droidsEqual;
		}
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}

			// A derived event type with the same data still compares unequal.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}

			return EqualTo((DomainObjectDeletedEventArgs)obj);
		}

		public static bool operator ==(DomainObjectDeletedEventArgs left, DomainObjectDeletedEventArgs right)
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

		public static bool operator !=(DomainObjectDeletedEventArgs left, DomainObjectDeletedEventArgs right)
		{
			return !(left == right);
		}

		/// <summary>
		/// The hash comes from the text form, which this class doesn't override.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public DurableId DurableId
		{
			get
			{
				return m_Droid;
			}
		}

		/// <summary>
		/// Assigned only in the constructors, so the id can't change after the event is built.
		/// </summary>
		readonly Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId m_Droid;
	}
}
