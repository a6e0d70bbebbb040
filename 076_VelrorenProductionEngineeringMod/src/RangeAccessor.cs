// Written for the build: the facade accessor of Range is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplRange.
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
    public class RangeAccessor : Accessor<Range, IImplRange>
    {
        private RangeAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static RangeAccessor Create(IDomainObjectHost host)
        {
            return new RangeAccessor(host);
        }

        public new static RangeAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (RangeAccessor)Accessor<Range, IImplRange>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override Range Materialize(IImplRange domainObjectImpl)
        {
            return new Range(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<Range> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<Range> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<double> EndValue;
            public QueryConstraint<RangeType> RangeType;
            public QueryConstraint<double> StartValue;
            public QueryConstraint<double> Step;
        }
    }
}
