// Written for the build: the facade accessor of DeviationSurvey is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplDeviationSurvey.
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
    public class DeviationSurveyAccessor : Accessor<DeviationSurvey, IImplDeviationSurvey>
    {
        private DeviationSurveyAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static DeviationSurveyAccessor Create(IDomainObjectHost host)
        {
            return new DeviationSurveyAccessor(host);
        }

        public new static DeviationSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DeviationSurveyAccessor)Accessor<DeviationSurvey, IImplDeviationSurvey>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { typeof(BasicDeviationSurvey), typeof(GeographicSurvey) }; }
        }

        public override DeviationSurvey Materialize(IImplDeviationSurvey domainObjectImpl)
        {
            throw new InvalidOperationException("DeviationSurvey is abstract: its objects are made by the accessors of its subtypes.");
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<DeviationSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<DeviationSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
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
            public QueryConstraint<double> Elevation;
            public QueryConstraint<double> HorizontalDistance;
            public QueryConstraint<string> Index;
            public QueryConstraint<double> MeasuredDistance;
        }
    }
}
