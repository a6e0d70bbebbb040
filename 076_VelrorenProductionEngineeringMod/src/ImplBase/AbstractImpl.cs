/*
 * Base for domain-object implementations that identifies each instance by its data source object
 * plus a unique id, and raises change notifications. Equality and the hash code both rest on that
 * pair, and a DurableId is built from them on first read and cached. Subclasses raise events
 * through OnChanging and OnChanged and use ThrowCannotModifyResults to reject writes to read-only
 * properties.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    public abstract class AbstractImpl : IDomainObjectImpl
    {
        #region Fields
        /// <summary>
        /// Stays null until DurableId is first read and is then reused for every later read.
        /// </summary>
        private DurableId _storageId;

        #endregion // Fields


        #region Constructors

        protected AbstractImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource,
                                  [NotNull] string uniqueId)
        {
            Accessor = accessor;
            DataSource = dataSource;
            UniqueId = uniqueId;
        }

        #endregion // Constructors


        #region Operator overloads

        public override bool Equals(object obj)
        {
            var castedObject = obj as AbstractImpl;

            // Both must point to the very same data source object, not just an equal one, and
            // their ids must match through object.Equals.
            return castedObject != null && ReferenceEquals(castedObject.DataSource, DataSource)
                   && UniqueId.Equals(castedObject.UniqueId);
        }


        public override int GetHashCode()
        {
            // XOR of both parts, so any two instances that are equal by the rule above get the
            // same hash.
            return DataSource.GetHashCode() ^ UniqueId.GetHashCode();
        }

        #endregion // Operator overloads


        #region Implementation of IDomainObjectImpl

        [NotNull]
        public IImplAccessor Accessor { get; private set; }

        /// <summary>
        /// Always true for every instance of this base.
        /// </summary>
        public bool IsGood
        {
            get { return true; }
        }

        [NotNull]
        public INuDataSource DataSource { get; private set; }

        [NotNull]
        public object UniqueId { get; private set; }

        /// <remarks>
        /// The <c>DurableId</c> is created on first access in order to avoid allocations.
        /// </remarks>
        [NotNull]
        public DurableId DurableId
        {
            // The first read builds the id from the source's Id and the id's string form; later
            // reads return that same cached instance.
            get { return _storageId ?? (_storageId = new DurableId(DataSource.Id, UniqueId.ToString())); }
        }

        /// <inheritdoc />
        public event EventHandler<ImplChangeEventArgs> Changed;

        /// <inheritdoc />
        public event EventHandler<ImplChangeEventArgs> Changing;

        #endregion // Implementation of IDomainObjectImpl


        #region Helpers

        protected void OnChanged(ImplChangeEventArgs args)
        {
            // Raises Changed with this instance as sender.
            EventExtensions.SafeInvoke(Changed, this, args);
        }


        protected void OnChanging(ImplChangeEventArgs args)
        {
            EventExtensions.SafeInvoke(Changing, this, args);
        }


        /// <summary>
        /// The annotation tells code analysis tools that the method never returns; it always throws
        /// AccessViolationException.
        /// </summary>
        [ContractAnnotation("=> halt")]
        protected static void ThrowCannotModifyResults()
        {
            throw new AccessViolationException("Cannot modify results.");
        }


        #endregion // Helpers


        public abstract Type InterfaceType { get; }
    }
}
