/*
 * Exposes BinaryDataItem domain objects through the generic Accessor base, in the same form as the
 * other accessors here. Created, Deleted and Changed forward their handlers to the base class's
 * events, so subscribers are held there. The query methods take this type's QueryCriteria, which
 * adds a Stream-typed BulkData constraint to UnstructureDataItemAccessor.QueryCriteria, and pass
 * it unchanged to the base. Materialize wraps any implementation object in a new BinaryDataItem.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for BinaryDataItem")]
    [ExcludeFromCodeCoverage]
    public class BinaryDataItemAccessor : Accessor<BinaryDataItem, IImplBinaryDataItem>
    {
        
        /// <summary>
        /// Hides the inherited Created event; both accessors go to base.Created, so removal needs
        /// the same delegate instance that was added.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>Raised when domain objects of this type are deleted.</summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>Raised when domain objects of this type are changed.</summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }
        /// <summary>
        /// Private; instances are made only through Create.
        /// </summary>
        private BinaryDataItemAccessor(IDomainObjectHost host) : base(host)
        {
        }
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // Empty array: no direct subtypes of BinaryDataItem are listed.
                return new Type[0];
            }
        }
        internal static BinaryDataItemAccessor Create(IDomainObjectHost host)
        {
            return new BinaryDataItemAccessor(host);
        }

        public static BinaryDataItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The explicit cast throws InvalidCastException when the host's accessor is of a
            // different type.
            return (BinaryDataItemAccessor)Accessor<BinaryDataItem, IImplBinaryDataItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Forwards to the base with the criteria narrowed to this type; parameterBindings is
        /// filled by the base call.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, BinaryDataItemAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override BinaryDataItem Materialize(IImplBinaryDataItem domainObjectImpl)
        {
            // No check is made on the implementation; each call builds a new BinaryDataItem facade
            // around it.
            return new BinaryDataItem(this, domainObjectImpl);
        }

        public System.Collections.Generic.ICollection<BinaryDataItem> Query(INuDataSource dataSource, BinaryDataItemAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Like the overload above, but the propertyNames array is passed to the base as given.
        /// </summary>
        public System.Collections.Generic.ICollection<BinaryDataItem> Query(INuDataSource dataSource, BinaryDataItemAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Uses the same criteria type as Query, so one QueryCriteria can drive both the count and
        /// the fetch.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, BinaryDataItemAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : UnstructureDataItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Its value type is System.IO.Stream; every other constraint is inherited from
            /// UnstructureDataItemAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint<System.IO.Stream> BulkData;
        }
    }
}
