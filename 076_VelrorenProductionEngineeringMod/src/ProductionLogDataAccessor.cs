// Written for the build: the facade accessor of ProductionLogData is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplProductionLogData.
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
    public class ProductionLogDataAccessor : Accessor<ProductionLogData, IImplProductionLogData>
    {
        private ProductionLogDataAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static ProductionLogDataAccessor Create(IDomainObjectHost host)
        {
            return new ProductionLogDataAccessor(host);
        }

        public new static ProductionLogDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (ProductionLogDataAccessor)Accessor<ProductionLogData, IImplProductionLogData>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override ProductionLogData Materialize(IImplProductionLogData domainObjectImpl)
        {
            return new ProductionLogData(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<ProductionLogData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<ProductionLogData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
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
            public QueryConstraint<DateTime> Date;
            public QueryConstraint<double> DoubleValue;
            public QueryConstraint<string> Measurement;
            public QueryConstraint<string> PropertyPath;
            public QueryConstraint<string> StringValue;
        }
    }
}
