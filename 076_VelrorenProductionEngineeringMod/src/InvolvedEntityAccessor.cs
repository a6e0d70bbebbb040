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
	/// <summary>
	/// <para lang="en">Pair of Task and EntityId where EntityId value is a String value that is indexed for the Task. Entity type for Id value should be specified in EntityType attribute. Used to store some additional relation between Task and input parameters</para>
	/// <para lang="ru">Пара Task и идентификатор объекта (EntityId), где строковое значение EntityId индексируется с учетом Task. Тип объекта для Idзначения указывается в атрибуте EntityType. Используется для хранения дополнительной связи между Task и входными параметрами</para>
	/// </summary>
	[Description("Facade accessor for InvolvedEntity")]
	[ExcludeFromCodeCoverage]
	public class InvolvedEntityAccessor : Accessor<InvolvedEntity, IImplInvolvedEntity>
	{
		/// <summary>Event triggered after new InvolvedEntity are created in an external source</summary>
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

		/// <summary>Event triggered after InvolvedEntity are deleted in an external source</summary>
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

		/// <summary>Event triggered after InvolvedEntity are changed in an external source</summary>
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
		/// The private constructor keeps creation inside Construct, which the host uses to register
		/// the single accessor.
		/// </summary>
		private InvolvedEntityAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>Immediate subtypes, from most derived down</summary>
		protected override global::System.Collections.Generic.IList<global::System.Type> ImmediateSubtypes
		{
			get
			{
				// No subtypes are declared, so InvolvedEntity queries never need to cover derived
				// types.
				return new Type[]
				{
				};
			}
		}

		#region Factory roots
		internal static InvolvedEntityAccessor Construct(IDomainObjectHost host)
		{
			return new InvolvedEntityAccessor(host);
		}

		/// <summary>Get the singleton facade accessor for InvolvedEntity objects</summary>
		public new static InvolvedEntityAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast fails with InvalidCastException if the host's accessor for InvolvedEntity
			// is of a different type.
			return (InvolvedEntityAccessor)Accessor<InvolvedEntity, IImplInvolvedEntity>.GetFacadeAccessor(host);
		}
		#endregion

		/// <summary>Get a query to find InvolvedEntity objects that match the given criteria</summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The cast picks the base overload; without it this method would call itself forever.
			return GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
		}

		/// <summary>Make up a facade object for the given instance</summary>
		public override InvolvedEntity Materialize(IImplInvolvedEntity domainObjectImpl)
		{
			// A fresh facade is created for each call, tying the given implementation to this
			// accessor.
			return new InvolvedEntity(this, domainObjectImpl);
		}

		/// <summary>Get the InvolvedEntity objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<InvolvedEntity> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The cast sends the call to the base query so it does not re-enter this overload.
			return Query(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Get the InvolvedEntity objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<InvolvedEntity> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// The propertyNames array is passed through unchecked, so its validation depends on
			// the base query.
			return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
		}

		/// <summary>Count the InvolvedEntity objects that match the given criteria</summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The count applies the same criteria as Query and should match the size of its
			// result.
			return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Defines criteria for a query that selects zero or more InvolvedEntity objects</summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : AbstractQueryCriteria
		{
			/// <summary>Query constraint for InvolvedEntity::Id property values</summary>
			public QueryConstraint<int> Id;

			/// <summary>Query constraint for InvolvedEntity::InsertUser property values</summary>
			public QueryConstraint<string> InsertUser;

			/// <summary>Query constraint for InvolvedEntity::InsertDate property values</summary>
			public QueryConstraint<System.DateTime> InsertDate;

			/// <summary>Query constraint for InvolvedEntity::UpdateUser property values</summary>
			public QueryConstraint<string> UpdateUser;

			/// <summary>Query constraint for InvolvedEntity::UpdateDate property values</summary>
			public QueryConstraint<System.DateTime> UpdateDate;

			/// <summary>Query constraint for InvolvedEntity::EntityType property values</summary>
			public QueryConstraint<string> EntityType;

			/// <summary>Query constraint for InvolvedEntity::EntityId property values</summary>
			public QueryConstraint<string> EntityId;

			/// <summary>Query constraint for InvolvedEntity::EntityData property values</summary>
			public QueryConstraint<System.IO.Stream> EntityData;

			/// <summary>Query constraint for InvolvedEntity::Result property values</summary>
			public QueryConstraint<Result> Result;

			/// <summary>Query constraint for InvolvedEntity::TaskExecution property values</summary>
			public QueryConstraint<TaskExecution> TaskExecution;
		}
	}
}
