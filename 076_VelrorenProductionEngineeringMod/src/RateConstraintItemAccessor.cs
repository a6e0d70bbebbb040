// Written for the build: the facade accessor of RateConstraintItem is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplRateConstraintItem.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    [ExcludeFromCodeCoverage]
    public class RateConstraintItemAccessor : Accessor<RateConstraintItem, IImplRateConstraintItem>
    {
        private RateConstraintItemAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static RateConstraintItemAccessor Create(IDomainObjectHost host)
        {
            return new RateConstraintItemAccessor(host);
        }

        public new static RateConstraintItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (RateConstraintItemAccessor)Accessor<RateConstraintItem, IImplRateConstraintItem>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override RateConstraintItem Materialize(IImplRateConstraintItem domainObjectImpl)
        {
            return new RateConstraintItem(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<RateConstraintItem> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<RateConstraintItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            public QueryConstraint<NamedItem> BoundaryNode;
            public QueryConstraint<string> ConstraintName;
            public QueryConstraint<double> GasFlowRate;
            public QueryConstraint<double> LiquidFlowRate;
            public QueryConstraint<double> MassFlowRate;
            public QueryConstraint<double> OilFlowRate;
            public QueryConstraint<Operation> Operation;
            public QueryConstraint<double> WaterFlowRate;
        }
    }
}
