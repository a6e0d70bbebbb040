using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
	/// Facade accessor for <see cref="GeographicSurvey"/>
	/// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GeographicSurvey")]
    public class GeographicSurveyAccessor : Accessor<GeographicSurvey, IImplGeographicSurvey>
    {
        /// <summary>Limited access private construction</summary>
        private GeographicSurveyAccessor(IDomainObjectHost host)
                : base(host)
        {
        }

        /// <summary>
        /// The types directly derived from <see cref='GeographicSurvey'/>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] { typeof(SimpleGeographicSurvey), typeof(DetailedGeographicSurvey) };
            }
        }

        /// <summary>
        /// Creates a new accessor for the given host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>New GeographicSurveyAccessor instance</returns>
        internal static GeographicSurveyAccessor NewGeographicSurveyAccessor(IDomainObjectHost host)
        {
            return new GeographicSurveyAccessor(host);
        }

        /// <summary>
        /// Finds the accessor in the host instance dictionary
        /// </summary>
        public static new GeographicSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (GeographicSurveyAccessor)Accessor<GeographicSurvey, IImplGeographicSurvey>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates a new query over <see cref='GeographicSurvey'/> using the supplied data source
        /// and criteria.
        /// </summary>
        /// <param name="parameterBindings">Out parameter providing the parameters to bind
        /// against a command obtained from the returned <c>IDbQuery</c>.</param>
        /// <returns>
        /// A query that may be used to obtain the <c>IDbCommand</c>
        /// for <see cref="GeographicSurveyAccessor.QueryCriteria"/> instances and the parameter bindings.
        /// </returns>
        public new ISelectQuery GetQuery(
            INuDataSource dataSource,
            QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Produces a null-object instance for type <see cref='GeographicSurvey'/>;
        /// a good implementation is rejected.
        /// </summary>
        public override GeographicSurvey Materialize(IImplGeographicSurvey domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new global::System.InvalidOperationException("This implementation's type is known, but may not be null.");
            }

            return new NullGeographicSurvey(this, domainObjectImpl);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GeographicSurvey'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <returns>Collection of <see cref='GeographicSurvey'/> with visibility into all properties.</returns>
        public new System.Collections.Generic.ICollection<GeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GeographicSurvey'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <param name="propertyNames">The property names that will be available for use from the resulting collection</param>
        /// <returns>Collection of <see cref='GeographicSurvey'/>, limited to visibility into the specified properties.</returns>
        public new System.Collections.Generic.ICollection<GeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the number of rows from <see cref='GeographicSurvey'/> that meet the
        /// specified <paramref name='criteria'/>.
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }


        /// <summary>
        /// Accessor criteria to filter query on simple type properties.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : DeviationSurveyAccessor.QueryCriteria
        {
            /// <summary>
            /// Accessor for <see cref='GeographicSurvey.Latitude'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> Latitude;
            /// <summary>
            /// Accessor for <see cref='GeographicSurvey.Longitude'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> Longitude;
            /// <summary>
            /// Accessor for <see cref='GeographicSurvey.IsVertex'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> IsVertex;

            /// <summary>
            /// Initializes a new instance of the <see cref="QueryCriteria"/> class.
            /// </summary>
            public QueryCriteria()
            {
            }
        }


        /// <summary>
        /// This provides null-object access to the standard object facade accessor API.
        /// </summary>
        private class NullGeographicSurvey : GeographicSurvey
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="NullGeographicSurvey"/> class.
            /// </summary>
            /// <param name="accessor">The accessor.</param>
            /// <param name="domainObjectImpl">The domain object impl.</param>
            [ExcludeFromCodeCoverage]
            public NullGeographicSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }
    }
}
