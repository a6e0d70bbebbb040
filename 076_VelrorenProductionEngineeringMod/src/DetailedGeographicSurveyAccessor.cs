// Written for the build: the facade accessor of DetailedGeographicSurvey is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplDetailedGeographicSurvey.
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
    public class DetailedGeographicSurveyAccessor : Accessor<DetailedGeographicSurvey, IImplDetailedGeographicSurvey>
    {
        private DetailedGeographicSurveyAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static DetailedGeographicSurveyAccessor Create(IDomainObjectHost host)
        {
            return new DetailedGeographicSurveyAccessor(host);
        }

        public new static DetailedGeographicSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DetailedGeographicSurveyAccessor)Accessor<DetailedGeographicSurvey, IImplDetailedGeographicSurvey>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override DetailedGeographicSurvey Materialize(IImplDetailedGeographicSurvey domainObjectImpl)
        {
            return new DetailedGeographicSurvey(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<DetailedGeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<DetailedGeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : GeographicSurveyAccessor.QueryCriteria
        {
            public QueryConstraint<Flowline> Flowline;
        }
    }
}
