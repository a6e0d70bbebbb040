// Written for the build: the facade accessor of CompletionTestPoint is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplCompletionTestPoint.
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
    public partial class CompletionTestPointAccessor : Accessor<CompletionTestPoint, IImplCompletionTestPoint>
    {
        private CompletionTestPointAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static CompletionTestPointAccessor Create(IDomainObjectHost host)
        {
            return new CompletionTestPointAccessor(host);
        }

        public new static CompletionTestPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CompletionTestPointAccessor)Accessor<CompletionTestPoint, IImplCompletionTestPoint>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override CompletionTestPoint Materialize(IImplCompletionTestPoint domainObjectImpl)
        {
            return new CompletionTestPoint(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<CompletionTestPoint> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<CompletionTestPoint> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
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
            public QueryConstraint<double> BottomHoleFlowingPressure;
            public QueryConstraint<FluidLink> FluidLink;
            public QueryConstraint<double> GasFlowRate;
            public QueryConstraint<double> LiquidFlowRate;
            public QueryConstraint<double> StaticReservoirPressure;
        }
    }
}
