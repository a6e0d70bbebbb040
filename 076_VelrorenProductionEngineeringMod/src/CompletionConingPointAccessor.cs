// Written for the build: the facade accessor of CompletionConingPoint is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplCompletionConingPoint.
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
    public class CompletionConingPointAccessor : Accessor<CompletionConingPoint, IImplCompletionConingPoint>
    {
        private CompletionConingPointAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static CompletionConingPointAccessor Create(IDomainObjectHost host)
        {
            return new CompletionConingPointAccessor(host);
        }

        public new static CompletionConingPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CompletionConingPointAccessor)Accessor<CompletionConingPoint, IImplCompletionConingPoint>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override CompletionConingPoint Materialize(IImplCompletionConingPoint domainObjectImpl)
        {
            return new CompletionConingPoint(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<CompletionConingPoint> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<CompletionConingPoint> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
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
            public QueryConstraint<FluidLink> FluidLink;
            public QueryConstraint<double> GOR;
            public QueryConstraint<double> LiquidFlowRate;
            public QueryConstraint<double> WaterCut;
        }
    }
}
