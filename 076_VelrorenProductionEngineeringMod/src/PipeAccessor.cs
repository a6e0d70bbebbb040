using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade accessor for Pipe objects. Instances created from this class bind to Pipe objects.
	/// For concrete instantiation, use the factory methods <c>Materialize</c>.
	/// For queries, use the <c>Query</c> and <c>QueryCount</c> methods, which accept criteria objects
	/// as arguments. For ad-hoc native queries, use methods <c>GetQuery</c> and <c>GetSelectCommand</c>.
	/// </summary>
	[Description("Facade accessor for Pipe")]
	[ExcludeFromCodeCoverage]
	public class PipeAccessor:Accessor<Pipe, IImplPipe>
	{
        static internal PipeAccessor Create(IDomainObjectHost host)
        {
            return new PipeAccessor(host);
        }

        /// <summary>
        /// Gets strongly typed values for property 'HeatTransfer'.
        /// </summary>
        public static IEnumerable<PipeHeatTransfer> PrimeHeatTransfer(IEnumerable<Pipe> objects, params string[] propertyNames) {
            return
                GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "HeatTransfer",
                    propertyNames).Cast<PipeHeatTransfer>();
        }
        
        /// <summary>
        /// Fires when objects managed by this type are created.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Fires when objects managed by this type are deleted.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Deleted {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Fires when objects managed by this type are changed.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Changed {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }



        private PipeAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[]{}; }
        }

        
        /// <summary>
		/// Get an accessor for a specified core.
		/// </summary>
        /// <param name="host">The core that manages the objects for which this accessor provides access</param>
		new public static PipeAccessor GetFacadeAccessor(IDomainObjectHost host) 
	    {
	        return (PipeAccessor) Accessor<Pipe,IImplPipe>.GetFacadeAccessor(host);
	    }
		

		#region Queries

		/// <summary>
		/// Gets the <c>SelectQuery</c> object used to query for Pipe objects.
		/// </summary>
		/// <param name="dataSource">The data source to be queried.</param>
		/// <param name="criteria">The criteria object.</param>
		/// <param name="parameterBindings">The query parameters.</param>
		/// <returns>The <c>SelectQuery</c> object.</returns>
		new public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
		    return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		/// <summary>
		/// Materializes an object of type Pipe.
		/// </summary>
		/// <param name="domainObjectImpl">The underlying <c>IDomainObjectImpl</c> for this materialized object.</param>
		/// <returns>The new <c>Pipe</c> object.</returns>
		public override Pipe Materialize(IImplPipe domainObjectImpl) {
		    return new Pipe(this, domainObjectImpl);
		}
	    
		/// <summary>
		/// Query for Pipe objects. All filtering criteria found in <c>criteria</c>.
		/// </summary>
		/// <param name="dataSource">The datasource to be queried.</param>
		/// <param name="criteria">The criteria object.</param>
		/// <returns>Zero or more <c>Pipe</c> objects</returns>
		new public ICollection<Pipe> Query(INuDataSource dataSource, QueryCriteria criteria) {
		    return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// Query for Pipe objects. All filtering criteria found in <c>criteria</c>. 
		/// Optimizes the query by prefetching the specified properties in the same
		/// roundtrip as the main query.
		/// </summary>
		/// <param name="dataSource">The datasource to be queried.</param>
		/// <param name="criteria">The criteria object.</param>
		/// <param name="propertyNames">The properties to be prefetched.</param>
		/// <returns>Zero or more <c>Pipe</c> objects</returns>
		new public ICollection<Pipe> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
		    return base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// Gets the number of Pipe objects that match the <c>criteria</c>.
		/// </summary>
		/// <param name="dataSource">The datasource to be queried.</param>
		/// <param name="criteria">The criteria object.</param>
		/// <returns>The number of <c>Pipe</c> objects that match the criteria</returns>
		new public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
		    return base.QueryCount(dataSource, criteria);
		}


		/// <summary>
		/// A criteria object for queries of Pipe objects. Allows you to specify
		/// how to filter, order, group and join the Pipe objects 
		/// to be returned by the query. See the enclosed <c>...Constraint</c>
		/// and <c>...Access</c> types for details on their use.
		/// </summary>
		[ExcludeFromCodeCoverage]
		new public partial class QueryCriteria : PipeBaseAccessor.QueryCriteria
		{
		    public QueryConstraint<bool> EnterOD;
		    public QueryConstraint<Network> Network;
        }
		#endregion
	}

}
