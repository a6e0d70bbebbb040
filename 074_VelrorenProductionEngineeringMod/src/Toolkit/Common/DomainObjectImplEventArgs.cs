namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;
    using DataObjectManagement;
    using Hosting;
    using Hosting.Bridge;
    using Transaction;

    /// <summary>
    /// A change of an ODT implementation object: the properties that changed (none when the whole
    /// object was uncached), the value before the change and why it changed. A change made inside a
    /// transaction is an internal event, one made outside an external event.
    /// </summary>
    public class DomainObjectImplEventArgs : ImplChangeEventArgs
    {
        public DomainObjectImplEventArgs(IDomainObjectImpl impl, ICollection<string> fields, object value,
            DataChangeReason reason, INuTransaction transaction)
            : base(new EventSource(transaction == null ? EventOrigin.External : EventOrigin.Internal), impl, transaction,
                  new List<string>(fields).ToArray())
        {
            FieldCollection = fields;
            Value = value;
            Reason = reason;
        }

        public ICollection<string> FieldCollection { get; }

        /// <summary>The value before the change.</summary>
        public object Value { get; }

        public DataChangeReason Reason { get; }
    }
}
