using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
	/// Facade accessor for <see cref="GISArcGISLayerProperty"/>
	/// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GISArcGISLayerProperty")]
    public class GISArcGISLayerPropertyAccessor : Accessor<GISArcGISLayerProperty, IImplGISArcGISLayerProperty>
    {
		/// <summary>
		/// This event is raised on the creation of a <see cref="GISArcGISLayerProperty"/> instance.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// This event is raised on the removal of a <see cref="GISArcGISLayerProperty"/> instance.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// This event is raised on a modification to a <see cref="GISArcGISLayerProperty"/> instance.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

        /// <summary>Limited access private construction</summary>
        private GISArcGISLayerPropertyAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// The types directly derived from <see cref='GISArcGISLayerProperty'/>; there are none.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor for the given host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>New GISArcGISLayerPropertyAccessor instance</returns>
        internal static GISArcGISLayerPropertyAccessor NewGISArcGISLayerPropertyAccessor(IDomainObjectHost host)
        {
            return new GISArcGISLayerPropertyAccessor(host);
        }

        /// <summary>
        /// Finds the accessor in the host instance dictionary
        /// </summary>
        public static new GISArcGISLayerPropertyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (GISArcGISLayerPropertyAccessor)Accessor<GISArcGISLayerProperty, IImplGISArcGISLayerProperty>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates a new query over <see cref='GISArcGISLayerProperty'/> using the supplied data source
        /// and criteria.
        /// </summary>
        /// <param name="parameterBindings">Out parameter providing the parameters to bind
        /// against a command obtained from the returned <c>IDbQuery</c>.</param>
        /// <returns>
        /// A query that may be used to obtain the <c>IDbCommand</c>
        /// for <see cref="GISArcGISLayerPropertyAccessor.QueryCriteria"/> instances and the parameter bindings.
        /// </returns>
        public new ISelectQuery GetQuery(
            INuDataSource dataSource,
            QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Produces a new instance for type <see cref='GISArcGISLayerProperty'/>.
        /// </summary>
        public override GISArcGISLayerProperty Materialize(IImplGISArcGISLayerProperty domainObjectImpl)
        {
			return new GISArcGISLayerProperty(this, domainObjectImpl);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GISArcGISLayerProperty'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <returns>Collection of <see cref='GISArcGISLayerProperty'/> with visibility into all properties.</returns>
        public new System.Collections.Generic.ICollection<GISArcGISLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Returns instance(s) of <see cref='GISArcGISLayerProperty'/> that meet the specified <paramref name='criteria'/>.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="criteria">The criteria.  This filters instances to return.  null is allowed for any arguments for which there is no filtering.</param>
        /// <param name="propertyNames">The property names that will be available for use from the resulting collection</param>
        /// <returns>Collection of <see cref='GISArcGISLayerProperty'/>, limited to visibility into the specified properties.</returns>
        public new System.Collections.Generic.ICollection<GISArcGISLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the number of rows from <see cref='GISArcGISLayerProperty'/> that meet the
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
            /// Accessor for <see cref='GISArcGISLayerProperty.URL'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> URL;
            /// <summary>
            /// Accessor for <see cref='GISArcGISLayerProperty.Username'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Username;
            /// <summary>
            /// Accessor for <see cref='GISArcGISLayerProperty.Password'/> property.
            /// </summary>
            public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Password;

            /// <summary>
            /// Initializes a new instance of the <see cref="QueryCriteria"/> class.
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
