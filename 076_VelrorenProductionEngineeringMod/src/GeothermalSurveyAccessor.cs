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
	/// Facade accessor for <see cref="GeothermalSurvey"/>
	/// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GeothermalSurvey")]
    public class GeothermalSurveyAccessor : Accessor<GeothermalSurvey, IImplGeothermalSurvey>
    {
        /// <summary>Limited access private construction</summary>
        private GeothermalSurveyAccessor(IDomainObjectHost host)
                : base(host)
        {
        }

        /// <summary>
        /// The types directly derived from <see cref='GeothermalSurvey'/>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] { typeof(BoreholeGeothermalSurvey), typeof(FlowlineGeothermalSurvey), typeof(SeawaterGeothermalSurvey) };
            }
        }

        /// <summary>
        /// Creates a new accessor for the given host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>New GeothermalSurveyAccessor instance</returns>
        internal static GeothermalSurveyAccessor NewGeothermalSurveyAccessor(IDomainObjectHost host)
        {
            return new GeothermalSurveyAccessor(host);
        }

        /// <summary>
        /// Finds the accessor in the host instance dictionary
        /// </summary>
        public static new GeothermalSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (GeothermalSurveyAccessor)Accessor<GeothermalSurvey, IImplGeothermalSurvey>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates a new query over <see cref='GeothermalSurvey'/> using the supplied data source
        /// and criteria.
        /// </summary>
        /// <param name="parameterBindings">Out parameter providing the parameters to bind
        /// against a command obtained from the returned <c>IDbQuery</c>.</param>
        /// <returns>
        /// A query that may be used to obtain the <c>IDbCommand</c>
        /// for <see cref="GeothermalSurveyAccessor.QueryCriteria"/> instances and the parameter bindings.
        /// </returns>
        public new ISelectQuery GetQuery(
            INuDataSource dataSource,
            QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Produces a null-object instance for type <see cref='GeothermalSurvey'/>;
        /// a good implementation is rejected.
        /// </summary>
        public override GeothermalSurvey Materialize(IImplGeothermalSurvey domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new global::System.InvalidOperationException("This implementation's type is known, but may not be null.");
            }

            return new NullGeothermalSurvey(this, domainObjectImpl);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GeothermalSurvey'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <returns>Collection of <see cref='GeothermalSurvey'/> with visibility into all properties.</returns>
        public new System.Collections.Generic.ICollection<GeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GeothermalSurvey'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <param name="propertyNames">The property names that will be available for use from the resulting collection</param>
        /// <returns>Collection of <see cref='GeothermalSurvey'/>, limited to visibility into the specified properties.</returns>
        public new System.Collections.Generic.ICollection<GeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the number of rows from <see cref='GeothermalSurvey'/> that meet the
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
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.MeasuredDistance'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> MeasuredDistance;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.HorizontalDistance'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> HorizontalDistance;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.Temperature'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> Temperature;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.CurrentVelocity'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> CurrentVelocity;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.UCoeff'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> UCoeff;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.ThermalConductivity'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> ThermalConductivity;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.Density'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> Density;
            /// <summary>
            /// Accessor for <see cref='GeothermalSurvey.SpecificHeatCapacity'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> SpecificHeatCapacity;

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
        private class NullGeothermalSurvey : GeothermalSurvey
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="NullGeothermalSurvey"/> class.
            /// </summary>
            /// <param name="accessor">The accessor.</param>
            /// <param name="domainObjectImpl">The domain object impl.</param>
            [ExcludeFromCodeCoverage]
            public NullGeothermalSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }
    }
}
