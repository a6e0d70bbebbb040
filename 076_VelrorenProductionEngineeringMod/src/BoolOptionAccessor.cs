/*
 * Supplies typed access to BoolOption objects in a domain-object host, following the same pattern
 * as the other facade accessors. It uses private construction through CreateAccessor, a host
 * lookup with a cast in GetFacadeAccessor, and thin query wrappers over the generic Accessor base.
 * It forwards the base lifecycle events and wraps each impl as a BoolOption, and its criteria
 * extend the option criteria with one boolean Value constraint.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.ComponentModel;

    [Description("Facade accessor for BoolOption")]
    [ExcludeFromCodeCoverage]
    public class BoolOptionAccessor : Accessor<BoolOption, IImplBoolOption>
    {
        /// <summary>
        /// Forwards to the base event, so subscribers added here and subscribers added on the base
        /// share one handler list.
        /// </summary>
        public event System.EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public event System.EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event System.EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        BoolOptionAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // Returns an empty array: this accessor reports no direct subtypes of BoolOption.
                return new System.Type[] { };
            }
        }

        internal static BoolOptionAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new BoolOptionAccessor(host);
        }

        public static BoolOptionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's registered accessor is not a
            // BoolOptionAccessor.
            return (BoolOptionAccessor)Accessor<BoolOption, IImplBoolOption>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override BoolOption Materialize(IImplBoolOption domainObjectImpl)
        {
            // Every impl is wrapped without any check in a new BoolOption bound to this accessor.
            return new BoolOption(this, domainObjectImpl);
        }

        public ICollection<BoolOption> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<BoolOption> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The explicit cast makes the call resolve to the base overload that takes
            // AbstractQueryCriteria.
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : OptionAccessor.QueryCriteria
        {
            /// <summary>
            /// Filters on the option's boolean value, alongside the constraints inherited from
            /// OptionAccessor.QueryCriteria.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool > Value;
        }
    }
}
