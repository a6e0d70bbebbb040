/*
 * Exposes UnstructureDataItem objects through the generic accessor base. Instances come from
 * CreateAccessor or, for a given host, from GetFacadeAccessor. Queries that take the nested
 * criteria type pass straight to the base, and Materialize turns implementation objects into
 * facade instances. The accessor names BinaryDataItem and ScalarDataItem as its direct subtypes,
 * and its criteria add a dictionary key constraint to the data item criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for UnstructureDataItem")]
    public class UnstructureDataItemAccessor : Accessor<UnstructureDataItem, IImplUnstructureDataItem>
    {
        /// <summary>
        /// The constructor is private, so code outside this class gets an instance only through
        /// CreateAccessor.
        /// </summary>
        private UnstructureDataItemAccessor(IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// Lists the two direct subtypes, building a new array on every read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                    typeof(BinaryDataItem),
                    typeof(ScalarDataItem)
                };
            }
        }

        internal static UnstructureDataItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new UnstructureDataItemAccessor(host);
        }

        /// <summary>
        /// Casts the base result to this type, so if the host returned an accessor of another type
        /// the cast would throw InvalidCastException.
        /// </summary>
        public static UnstructureDataItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (UnstructureDataItemAccessor)Accessor<UnstructureDataItem, IImplUnstructureDataItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Takes the nested QueryCriteria so that a DictionaryKey constraint can be set, and leaves
        /// the query building to the base overload.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override UnstructureDataItem Materialize(IImplUnstructureDataItem domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException("Attempting to materialized an unmaterialized unstructure data item");
            }
            return new NullUnstructureDataItem(this, domainObjectImpl);
        }

        /// <summary>
        /// This and the next two members only narrow the base signatures to this accessor's
        /// criteria and item type.
        /// </summary>
        public ICollection<UnstructureDataItem> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<UnstructureDataItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// This private subclass adds no members, and it is the type that Materialize constructs.
        /// </summary>
        private class NullUnstructureDataItem : UnstructureDataItem
        {
            [ExcludeFromCodeCoverage]
            public NullUnstructureDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
            {
            }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : DataItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Constrains the string dictionary key, on top of the constraints inherited from the
            /// data item criteria.
            /// </summary>
            public QueryConstraint<string> DictionaryKey;
        }
    }
}
