/*
 * Event data for a change to a domain object, carrying the names of the changed attributes in an
 * ordered list that can hold duplicates. Constructors fill the list from one name, an array or an
 * ICollection. Callers can extend it later through AddAttributeNames, or through Merge, which
 * appends another change event's names. Equality needs the same runtime type, equal base hosting
 * data and the same names in the same order, and Clone gives the copy its own list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
    public class ImplChangeEventArgs : ImplEventArgs
    {
        /// <summary>
        /// Insertion order matters for equality and ToString, and nothing in this class checks for
        /// duplicates.
        /// </summary>
        private List<string> m_AttributeNames = new List<string>();

        public ImplChangeEventArgs(EventSource eventSource, IDomainObjectImpl obj) : base(eventSource, obj)
        {
        }

        public ImplChangeEventArgs(EventSource eventSource, IDomainObjectImpl obj, string attrName)
            : base(eventSource, obj)
        {
            // The name is added as given, even if null, so the list holds exactly one entry after
            // this constructor.
            m_AttributeNames.Add(attrName);
        }

        public ImplChangeEventArgs(EventSource eventSource, IDomainObjectImpl obj, INuTransaction transaction, params string[] attrNames)
            : base(eventSource, obj, transaction)
        {
            if (attrNames != null)
            {
                foreach (string arg in attrNames)
                    m_AttributeNames.Add(arg);
            }
        }

        public ImplChangeEventArgs(EventSource eventSource, IDomainObjectImpl obj, INuTransaction transaction, ICollection attrNames)
            : base(eventSource, obj, transaction)
        {
            if (attrNames != null)
            {
                // The foreach casts each element to string, so a collection with a non-string
                // element throws InvalidCastException partway through filling the list.
                foreach (string arg in attrNames)
                    m_AttributeNames.Add(arg);
            }
        }

        public ImplChangeEventArgs(EventSource eventSource, IDomainObjectImpl obj, params string[] attrNames)
            : base(eventSource, obj)
        {
            if (attrNames != null)
            {
                foreach (string arg in attrNames)
                    m_AttributeNames.Add(arg);
            }
        }

        /// <summary>
        /// Uses a fresh EventSource and no transaction, delegating to the params overload above.
        /// </summary>
        public ImplChangeEventArgs(IDomainObjectImpl obj, params string[] attrNames)
            : this(new EventSource(), obj, attrNames)
        {
        }

        public string[] GetAttributeNames()
        {
            // Returns a copy, so changing the array does not touch the event's own list.
            string[] result = new string[m_AttributeNames.Count];
            m_AttributeNames.CopyTo(result, 0);
            return result;
        }

        public override string ToString()
        {
            StringBuilder names = new StringBuilder();
            // Joins names with single spaces, e.g. Width and Height give "Width Height", then
            // formats them with the base text through the Attributes resource string.
            for (int i = 0; i < m_AttributeNames.Count; i++)
            {
                if (i > 0)
                    names.Append(" ");
                names.Append(m_AttributeNames[i]);
            }
            return String.Format(global::System.Globalization.CultureInfo.InvariantCulture,
              ResourceStrings.Attributes, base.ToString(), names);
        }

      /// <summary>
      /// Add more attribute names to an existing group of attribute names
      /// for a given change event args.
      /// </summary>
      public void AddAttributeNames(IEnumerable attributeNames)
      {
          foreach (string name in attributeNames)
          {
              m_AttributeNames.Add(name);
          }
      }
        private bool EqualTo(ImplChangeEventArgs other)
        {
            // The cast selects the inherited HostingEventArgs comparison instead of this private
            // overload.
            bool eventSourceEqual = EqualTo((HostingEventArgs)other);
            bool attributeListsEqual = true;
            if (m_AttributeNames.Count != other.m_AttributeNames.Count)
            {
                attributeListsEqual = false;
            } 
            else
            {
                // Order-sensitive: [A, B] and [B, A] compare unequal even though they hold the
                // same names.
                for (int i = 0; i < m_AttributeNames.Count; i++)
                {
                    if (m_AttributeNames[i] != other.m_AttributeNames[i])
                    {
                        attributeListsEqual = false;
                    }
                }
            }
            return eventSourceEqual && attributeListsEqual;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An exact runtime type match is required, so an instance of a derived class never
            // equals a plain ImplChangeEventArgs.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            ImplChangeEventArgs other = (ImplChangeEventArgs)obj;
            return EqualTo(other);
        }

        public static bool operator ==(ImplChangeEventArgs left, ImplChangeEventArgs right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;
            if (ReferenceEquals(left, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(ImplChangeEventArgs left, ImplChangeEventArgs right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        protected internal override void Merge(HostingEventArgs otherEventSameType)
        {
            ImplChangeEventArgs args = otherEventSameType as ImplChangeEventArgs;
            if (args == null)
                return;
            // Names are appended without removing duplicates, so merging [A, B] into [A] yields
            // [A, A, B]; an argument of any other type is ignored.
            AddAttributeNames(args.GetAttributeNames()); 
        }

        internal override HostingEventArgs Clone()
        {
            ImplChangeEventArgs clonedValue = (ImplChangeEventArgs) base.Clone();
            // Replacing the list reference on the copy keeps names added to either event
            // afterwards separate.
            clonedValue.m_AttributeNames = new List<string>(m_AttributeNames);
            return clonedValue;
        }
    }
}
