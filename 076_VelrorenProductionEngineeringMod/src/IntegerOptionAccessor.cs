using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>IntegerOption</summary>
	[Description("Facade accessor for IntegerOption")]
	[ExcludeFromCodeCoverage]
	public class IntegerOptionAccessor : Accessor<IntegerOption, IImplIntegerOption>
	{
		/// <summary>Event triggered after new IntegerOption are created in an external source</summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}

		/// <summary>Event triggered after IntegerOption are deleted in an external source</summary>
		public new event EventHandler<DomainObjectEventGroup> Deleted
		{
			add
			{
				base.Deleted += value;
			}
			remove
			{
				base.Deleted -= value;
			}
		}

		/// <summary>Event triggered after IntegerOption are changed in an external source</summary>
		public new event EventHandler<DomainObjectEventGroup> Changed
		{
			add
			{
				base.Changed += value;
			}
			remove
			{
				base.Changed -= value;
			}
		}

		/// <summary>
		/// The private constructor leaves Construct as the only factory, and the host keeps the
		/// resulting accessor.
		/// </summary>
		private IntegerOptionAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>Immediate subtypes, from most derived down</summary>
		protected override global::System.Collections.Generic.IList<global::System.Type> ImmediateSubtypes
		{
			get
			{
				// An empty subtype list marks IntegerOption as having no derived types.
				return new Type[]
				{
				};
			}
		}

		#region Factory roots
		internal static IntegerOptionAccessor Construct(IDomainObjectHost host)
		{
			return new IntegerOptionAccessor(host);
		}

		/// <summary>Get the singleton facade accessor for IntegerOption objects</summary>
		public new static IntegerOptionAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The downcast assumes the host holds an IntegerOptionAccessor for IntegerOption and
			// throws otherwise.
			return (IntegerOptionAccessor)Accessor<IntegerOption, IImplIntegerOption>.GetFacadeAccessor(host);
		}
		#endregion

		/// <summary>Get a query to find IntegerOption objects that match the given criteria</summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The cast picks the base overload; without it this call would recurse.
			return GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
		}

		/// <summary>Make up a facade object for the given instance</summary>
		public override IntegerOption Materialize(IImplIntegerOption domainObjectImpl)
		{
			// The facade wraps the given implementation, and each call gives a new wrapper.
			return new IntegerOption(this, domainObjectImpl);
		}

		/// <summary>Get the IntegerOption objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<IntegerOption> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The cast routes the call to the base query and away from this method.
			return Query(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Get the IntegerOption objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<IntegerOption> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
		}

		/// <summary>Count the IntegerOption objects that match the given criteria</summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			// Counts use the same criteria handling as Query.
			return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Defines criteria for a query that selects zero or more IntegerOption objects</summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : OptionAccessor.QueryCriteria
		{
			/// <summary>Query constraint for IntegerOption::Value property values</summary>
			public QueryConstraint<int> Value;
		}
	}
}
