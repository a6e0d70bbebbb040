/*
 * Abstract base for event data that refers to one domain object implementation, held read-only and
 * checked at construction. Each constructor throws HostingException when the implementation is
 * null. The three constructors differ only in what they pass to the HostingEventArgs base: event
 * source and transaction, event source alone, or nothing. Equality requires the same runtime type,
 * equal base hosting data and an equal implementation, and the hash code is derived from the
 * ToString text.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
    public abstract class ImplEventArgs : HostingEventArgs
    {
        private readonly IDomainObjectImpl m_Impl;

        protected ImplEventArgs(EventSource eventSource, IDomainObjectImpl impl, INuTransaction transaction)
            : base(eventSource, transaction)
        {
            if (impl == null)
            {
                throw new HostingException(ResourceStrings.CannotCreateADomainObjectImpl);
            }
            m_Impl = impl;
        }

        protected ImplEventArgs(EventSource eventSource, IDomainObjectImpl impl)
            : base(eventSource)
        {
            if (impl == null)
            {
                throw new HostingException(ResourceStrings.CannotCreateADomainObjectImpl);
            }
            m_Impl = impl;
        }

        /// <summary>
        /// Relies on the parameterless HostingEventArgs constructor for the event source and
        /// transaction.
        /// </summary>
        protected ImplEventArgs(IDomainObjectImpl impl)
        {
            if (impl == null)
            {
                throw new HostingException(ResourceStrings.CannotCreateADomainObjectImpl);
            }
            m_Impl = impl;
        }

        public IDomainObjectImpl Impl
        {
            get { return m_Impl; }
        }

        public override string ToString()
        {
            // Formats the concrete type, the implementation and the event source with invariant
            // culture, so this text and the hash built from it do not depend on the current
            // culture.
            return String.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                ResourceStrings.EventDomainObjectEventSource,
                GetType(), m_Impl, EventSource);
        }

        private bool EqualTo(ImplEventArgs other)
        {
            bool baseOk = base.EqualTo(other);
            // Both parts are computed before combining, so the base comparison always runs even
            // when the implementations differ.
            bool implOk = m_Impl.Equals(other.m_Impl);
            return implOk && baseOk;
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
            // Because the types must match exactly, an ImplCreatedEventArgs and an
            // ImplDeletedEventArgs for the same object are never equal.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            ImplEventArgs other = (ImplEventArgs)obj;
            return EqualTo(other);
        }
        public static bool operator ==(ImplEventArgs left, ImplEventArgs right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;
            if (ReferenceEquals(left, null))
                return false;
            return left.Equals(right);
        }
        public static bool operator !=(ImplEventArgs left, ImplEventArgs right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
