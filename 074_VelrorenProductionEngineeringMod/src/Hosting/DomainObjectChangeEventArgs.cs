/*
 * Carries the names of the properties that changed on one domain object, kept in order in a
 * private list, plus an optional old value. The constructors fill that list from a single name, an
 * array or a non-generic collection. A null argument leaves the list empty. Merge appends another
 * event's names so two change events for the same object can be combined. Clone gives the copy its
 * own list, so later merges on one don't affect the other. Equality and hashing build on the base
 * event state and the name list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	public class DomainObjectChangeEventArgs : DomainObjectEventArgs
	{
		public DomainObjectChangeEventArgs(EventSource eventSource, IDomainObject obj, string propName) : base(eventSource, obj)
		{
			// A null single name leaves the list empty rather than adding a null entry.
			if (propName != null) m_AttributeNames.Add(propName);
		}

		public DomainObjectChangeEventArgs(EventSource eventSource, IDomainObject obj, INuTransaction transaction, params string[] propNames) : base(eventSource, obj, transaction)
		{
			if (propNames != null)
			{
				foreach (var item in propNames)
				{
					m_AttributeNames.Add(item);
				}
			}
		}

        public DomainObjectChangeEventArgs(EventSource eventSource, IDomainObject obj, INuTransaction transaction, object oldValue, params string[] propNames)
            : base(eventSource, obj, transaction)
        {
            OldValue = oldValue;

            if (propNames != null)
            {
                foreach (var item in propNames)
                {
                    m_AttributeNames.Add(item);
                }
            }
        }

        public DomainObjectChangeEventArgs(EventSource eventSource, IDomainObject obj, params string[] propNames) : base(eventSource, obj)
		{
			if (propNames != null)
			{
				foreach (var item in propNames)
				{
					m_AttributeNames.Add(item);
				}
			}
		}

		public DomainObjectChangeEventArgs(EventSource eventSource, IDomainObject obj, global::System.Collections.ICollection propNames) : base(eventSource, obj)
		{
			if (propNames != null)
			{
				// Each element is cast to string, so a non-string element in the collection throws
				// InvalidCastException.
				foreach (string s in propNames)
				{
					m_AttributeNames.Add(s);
				}
			}
		}

		/// <summary>
		/// Convenience overloads without an explicit source pass a freshly constructed EventSource.
		/// </summary>
		public DomainObjectChangeEventArgs(IDomainObject obj, string propName) : this(new EventSource(), obj, propName)
		{
		}

		public DomainObjectChangeEventArgs(IDomainObject obj, params string[] propNames) : this(new EventSource(), obj, propNames)
		{
		}		

		public DomainObjectChangeEventArgs(IDomainObject obj, global::System.Collections.ICollection propNames) : this(new EventSource(), obj, propNames)
		{
		}

		internal void AddPropertyNames(IEnumerable<string> propertyNames)
		{
			m_AttributeNames.AddRange(propertyNames);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			for (int i = 0; i < m_AttributeNames.Count; i++)
			{
				// Names are space-separated, so ["Width", "Height"] becomes "Width Height" before
				// being placed into the resource format along with the base text.
				if (i > 0) sb.Append(" ");
				sb.Append(m_AttributeNames[i]);
			}

			return string.Format(CultureInfo.InvariantCulture, ResourceStrings.Attributes, base.ToString(), sb);
		}

		private bool EqualTo(DomainObjectChangeEventArgs other)
		{
			// Names must match position by position, so ["A", "B"] and ["B", "A"] are unequal;
			// OldValue takes no part in equality.
			bool result = EqualTo((HostingEventArgs)other);
			bool namesEqual = true;
			if (this.m_AttributeNames.Count != other.m_AttributeNames.Count)
			{
				namesEqual = false;
			}
			else
			{
				for (int i = 0; i < this.m_AttributeNames.Count; i++)
				{
					if (this.m_AttributeNames[i] != other.m_AttributeNames[i])
					{
						namesEqual = false;
					}
				}
			}

			return result && namesEqual;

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

			// Only events of the exact same runtime type can be equal, even if a derived type
			// holds the same data.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}

			return EqualTo((DomainObjectChangeEventArgs)obj);
		}

		public static bool operator ==(DomainObjectChangeEventArgs left, DomainObjectChangeEventArgs right)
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

			// With left non-null, Equals handles a null right operand by returning false.
			return left.Equals(right);
		}

		public static bool operator !=(DomainObjectChangeEventArgs left, DomainObjectChangeEventArgs right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Returns the live list, so callers see names added later by Merge.
		/// </summary>
		public IEnumerable<string> PropertyNames
		{
			get { return m_AttributeNames; }
		}

		/// <summary>
		/// Returns a separate array, so changing it leaves the event untouched.
		/// </summary>
		public string[] GetPropertyNames()
		{
			string[] result = new string[m_AttributeNames.Count];
			m_AttributeNames.CopyTo(result, 0);
			return result;
		}

	    public object OldValue { get; }

		public override int GetHashCode()
		{
			// The hash comes from the text form, which includes the names, so it changes once
			// Merge adds names.
			return ToString().GetHashCode();
		}

		protected internal override void Merge(HostingEventArgs otherEventSameType)
		{
			DomainObjectChangeEventArgs other = otherEventSameType as DomainObjectChangeEventArgs;
			// An event of another type is ignored silently; duplicate names from the other event
			// are kept, not collapsed.
			if (other == null) return;
			AddPropertyNames(other.GetPropertyNames());
		}

		internal override HostingEventArgs Clone()
		{
			DomainObjectChangeEventArgs cloned = (DomainObjectChangeEventArgs)base.Clone();
			// Without a new list the clone would share and mutate the original's names.
			cloned.m_AttributeNames = new List<string>(m_AttributeNames);
			return cloned;
		}

		List<string> m_AttributeNames = new List<string>();
	}
}
