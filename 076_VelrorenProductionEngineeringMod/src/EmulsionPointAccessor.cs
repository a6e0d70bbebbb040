using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	
namespace Velroren.Production.Engineering.Model.StandardDomain
{
#region Facades

#pragma warning disable 162
#pragma warning disable 1635
			
	/// <summary>Facade accessor for EmulsionPoint</summary>
	[Description("Facade accessor for EmulsionPoint")]
	[ExcludeFromCodeCoverage]
    public partial class EmulsionPointAccessor: Accessor<EmulsionPoint, IImplEmulsionPoint>
    {
		/// <summary>
		/// Re-exposes the base Created event under the same name so subscribers see it on this
		/// accessor type; handlers are stored by the base, so adding here or on the base reaches
		/// the same list.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Created {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
		
		/// <summary>
		/// Deleted forwards to the base event in the same way; removing a handler that was never
		/// added follows the base event's rules.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Deleted {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
		
		/// <summary>
		/// Changed forwards to the base event; there is no separate storage in this class, so no
		/// handler is lost when the accessor is reached through its base type.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Changed {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
		
        /// <summary>Facade accessor for EmulsionPoint</summary>
        private EmulsionPointAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>The immediate subtypes of current class.</summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            // EmulsionPoint has no subtypes, so queries on this accessor never need to include
            // rows of derived classes.
            get
            {
                // A new empty array on every get; callers can't change a shared list through it,
                // and it is never null.
                return new System.Type[] {
                };
            }
        }

        /// <summary>Generated internal accessor retrieval method for EmulsionPoint class</summary>
        internal static EmulsionPointAccessor CreateAccessor(IDomainObjectHost host)
        {
            // The constructor is private, so this and the shared lookup below are the only ways to
            // obtain an instance.
            return new EmulsionPointAccessor(host);
        }

        /// <summary>Generated shared, public facade accessor retrieval method for EmulsionPoint class</summary>
        public static new EmulsionPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast holds only while the base registry builds this type for EmulsionPoint; if
            // it held another accessor type, the cast would throw InvalidCastException.
            return (EmulsionPointAccessor)Accessor<EmulsionPoint,IImplEmulsionPoint>.GetFacadeAccessor(host);
        }

        /// <summary>Get querycriteria with parameterBindings from the EmulsionPointAccessor.QueryCriteria.</summary>
        /// <param name="dataSource">The current data source</param>
        /// <param name="criteria">EmulsionPointAccessor.QueryCriteria</param>
        /// <param name="parameterBindings">out parameters for querycriteria that contains object reference</param>
        public new ISelectQuery GetQuery(INuDataSource dataSource, EmulsionPointAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Hides the base overload to demand the typed criteria; out parameter bindings carry
            // values for criteria that refer to other objects.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Materialize a facade domain object.</summary>
        /// <param name="domainObjectImpl">The materialized underlying domain object.</param>
        /// <returns>The materialized domain object.</returns>
        public override EmulsionPoint Materialize(IImplEmulsionPoint domainObjectImpl)
        {
			// Every underlying object becomes a plain EmulsionPoint facade because the type has no
			// subtypes to choose between.
			return new EmulsionPoint(this, domainObjectImpl);
        } 

        /// <summary>Query database data. Only members defined in returnedProperties are guaranteed to be set.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EmulsionPoint> Query(INuDataSource dataSource, EmulsionPointAccessor.QueryCriteria criteria)
        {
			// Only members named in the returned properties are guaranteed to be set on the
			// objects in the result.
			return base.Query(dataSource, criteria);
        }
		
		/// <summary>Query database data by property names specified.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EmulsionPoint> Query(INuDataSource dataSource, EmulsionPointAccessor.QueryCriteria criteria, string[] propertyNames)
        {
			return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Query database data and return the number of results, based on matching the specified inputs.</summary>
        /// <returns>Int The number of query results</returns>
        public new int QueryCount(INuDataSource dataSource, EmulsionPointAccessor.QueryCriteria criteria)
        {
			// Counts with the same criteria as Query, so both agree on which rows match.
			return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Query conditions for EmulsionPoint</summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria: ModelItemAccessor.QueryCriteria
        {
			///<summary>Watercut</summary>
			public QueryConstraint<double> Watercut = null;

			///<summary>ViscosityRatio</summary>
			public QueryConstraint<double> ViscosityRatio = null;

			///<summary>EmulsionCollection</summary>
			public QueryConstraint<EmulsionCollection> EmulsionCollection = null;
        }
    
    }

#pragma warning restore 1635
#pragma warning restore 162

#endregion //Facades
} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
