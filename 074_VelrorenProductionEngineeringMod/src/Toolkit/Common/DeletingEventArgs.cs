namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.ComponentModel;

    /// <summary>
    /// Raised before a domain object (facade) is deleted; a handler that sets <see cref="CancelEventArgs.Cancel"/>
    /// stops the deletion.
    /// </summary>
    public class DomainObjectDeletingEventArgs<T> : CancelEventArgs
    {
        public DomainObjectDeletingEventArgs(T affectedObject)
        {
            AffectedObject = affectedObject;
        }

        public T AffectedObject { get; }
    }

    /// <summary>
    /// Raised before an implementation object is removed; a handler that calls <see cref="SetCancelled"/>
    /// stops the removal.
    /// </summary>
    public class ImplDeletingEventArgs<T> : CancelEventArgs
    {
        public ImplDeletingEventArgs(T impl)
        {
            Impl = impl;
        }

        public T Impl { get; }

        public void SetCancelled()
        {
            Cancel = true;
        }
    }
}
