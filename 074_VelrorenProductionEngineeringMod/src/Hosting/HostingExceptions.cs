namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    using global::System;

    /// <summary>Thrown when the domain object host cannot do what was asked.</summary>
    public class HostingException : Exception
    {
        public HostingException(string message)
            : base(message)
        {
        }

        public HostingException(Exception inner, string message)
            : base(message, inner)
        {
        }
    }

    /// <summary>Thrown when a type, accessor or object is not registered with the host.</summary>
    public class NotFoundException : HostingException
    {
        public NotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when a null object is read.</summary>
    public class NullValueException : HostingException
    {
        public NullValueException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when a null object is changed.</summary>
    public class UpdateException : HostingException
    {
        public UpdateException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when an object is used outside the transaction that locks it.</summary>
    public class LockException : HostingException
    {
        public LockException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when an operation is done on a deleted object.</summary>
    public class DanglingRefException : HostingException
    {
        public DanglingRefException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when two implementations are registered under one id.</summary>
    public class DomainObjectRegistrationException : HostingException
    {
        public DomainObjectRegistrationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when event handlers failed; holds their exceptions.</summary>
    public class EventRaisingHostingException : HostingException
    {
        public EventRaisingHostingException(string message)
            : base(message)
        {
        }

        /// <summary>Collects the exceptions that event handlers threw while an event was raised.</summary>
        public void Add(Exception exception)
        {
            m_Exceptions.Add(exception);
        }

        public Exception FirstException
        {
            get { return m_Exceptions.Count == 0 ? null : m_Exceptions[0]; }
        }

        private readonly global::System.Collections.Generic.List<Exception> m_Exceptions = new global::System.Collections.Generic.List<Exception>();
    }
}
