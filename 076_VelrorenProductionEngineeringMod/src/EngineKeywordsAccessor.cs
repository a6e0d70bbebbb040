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
			
	/// <summary>Facade accessor for EngineKeywords</summary>
	[Description("Facade accessor for EngineKeywords")]
	[ExcludeFromCodeCoverage]
    public partial class EngineKeywordsAccessor: Accessor<EngineKeywords, IImplEngineKeywords>
    {
		/// <summary>
		/// Re-exposes the base Created event under the same name; handlers are stored by the base,
		/// so both names reach one list.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Created {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
		
		/// <summary>
		/// Deleted forwards straight to the base event and keeps no handlers of its own.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Deleted {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
		
		/// <summary>
		/// Changed forwards straight to the base event; subscribing here or via the base has the
		/// same effect.
		/// </summary>
		public new event System.EventHandler<DomainObjectEventGroup> Changed {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
		
        /// <summary>Facade accessor for EngineKeywords</summary>
        private EngineKeywordsAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>The immediate subtypes of current class.</summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            // EngineKeywords has no subtypes, so the list is empty and queries match this class
            // only.
            get
            {
                // A fresh empty array each time, never null, so callers can't alter shared state
                // through it.
                return new System.Type[] {
                };
            }
        }

        /// <summary>Generated internal accessor retrieval method for EngineKeywords class</summary>
        internal static EngineKeywordsAccessor CreateAccessor(IDomainObjectHost host)
        {
            // The private constructor leaves this factory and GetFacadeAccessor as the only ways
            // to get an instance.
            return new EngineKeywordsAccessor(host);
        }

        /// <summary>Generated shared, public facade accessor retrieval method for EngineKeywords class</summary>
        public static new EngineKeywordsAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the base registry created this exact type for EngineKeywords; any
            // other type would make it throw InvalidCastException.
            return (EngineKeywordsAccessor)Accessor<EngineKeywords,IImplEngineKeywords>.GetFacadeAccessor(host);
        }

        /// <summary>Get querycriteria with parameterBindings from the EngineKeywordsAccessor.QueryCriteria.</summary>
        /// <param name="dataSource">The current data source</param>
        /// <param name="criteria">EngineKeywordsAccessor.QueryCriteria</param>
        /// <param name="parameterBindings">out parameters for querycriteria that contains object reference</param>
        public new ISelectQuery GetQuery(INuDataSource dataSource, EngineKeywordsAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Typed overload hiding the base one; parameter bindings come back for criteria values
            // that are object references.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Materialize a facade domain object.</summary>
        /// <param name="domainObjectImpl">The materialized underlying domain object.</param>
        /// <returns>The materialized domain object.</returns>
        public override EngineKeywords Materialize(IImplEngineKeywords domainObjectImpl)
        {
			// Always builds an EngineKeywords facade, since no subtype exists to dispatch to.
			return new EngineKeywords(this, domainObjectImpl);
        } 

        /// <summary>Query database data. Only members defined in returnedProperties are guaranteed to be set.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EngineKeywords> Query(INuDataSource dataSource, EngineKeywordsAccessor.QueryCriteria criteria)
        {
			return base.Query(dataSource, criteria);
        }
		
		/// <summary>Query database data by property names specified.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EngineKeywords> Query(INuDataSource dataSource, EngineKeywordsAccessor.QueryCriteria criteria, string[] propertyNames)
        {
			// Only the named properties are requested, so other members of the results may stay
			// unset.
			return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Query database data and return the number of results, based on matching the specified inputs.</summary>
        /// <returns>Int The number of query results</returns>
        public new int QueryCount(INuDataSource dataSource, EngineKeywordsAccessor.QueryCriteria criteria)
        {
			// Uses the same typed criteria as Query, so the count matches the number of rows Query
			// would return.
			return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Query conditions for EngineKeywords</summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria: EquipmentAccessor.QueryCriteria
        {
			///<summary>Keywords</summary>
			public QueryConstraint<string> Keywords = null;
        }
    
    }

#pragma warning restore 1635
#pragma warning restore 162

#endregion //Facades
} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
