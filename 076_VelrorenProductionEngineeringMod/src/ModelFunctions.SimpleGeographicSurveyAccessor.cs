/*
 * Gives callers a typed facade for SimpleGeographicSurvey objects over the generic Accessor base.
 * The Created, Deleted and Changed events and the GetQuery, Query and QueryCount methods all
 * forward to the base class. Materialize turns each implementation object into a
 * SimpleGeographicSurvey bound to this accessor. The criteria class adds a Flowline constraint to
 * those of GeographicSurveyAccessor, and the private constructor leaves GetInstance as the only
 * factory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

/*M**************************generated**************M*/
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("Facade accessor for SimpleGeographicSurvey")]
	[ExcludeFromCodeCoverage]
	public class SimpleGeographicSurveyAccessor : Accessor<SimpleGeographicSurvey,IImplSimpleGeographicSurvey>
	{
		#region Event Handlers

		/// <summary>
		/// Handlers are attached to the base class's Created event, so the base raises them.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add => base.Created += value;
			remove => base.Created -= value;
		}

		/// <summary>
		/// Deleted works the same way, forwarding both add and remove.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add => base.Deleted += value;
			remove => base.Deleted -= value;
		}

		/// <summary>
		/// Changed forwards to the base event as well.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add => base.Changed += value;
			remove => base.Changed -= value;
		}
		#endregion Event Handlers

		#region Constructors

		/// <summary>
		/// Private, so instances are created only through GetInstance.
		/// </summary>
		private SimpleGeographicSurveyAccessor(IDomainObjectHost host) : base(host)
		{
		}
		#endregion Constructors

		#region Repository Methods

		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The base fills parameterBindings; typing the criteria is the only change.
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		#endregion Repository Methods

		#region Materialization Methods

		public override SimpleGeographicSurvey Materialize(IImplSimpleGeographicSurvey domainObjectImpl)
		{
			// The cast to IDomainObjectImpl matches the constructor's parameter and throws
			// InvalidCastException if the object does not implement that interface.
			return new SimpleGeographicSurvey(this, (IDomainObjectImpl)domainObjectImpl);
		}
		#endregion Materialization Methods

		#region Exec Methods
		#endregion Exec Methods

		#region Immediate Subtype Accessors
		/// <summary>
		/// Each read returns a new empty fixed-size array, so no subtypes are reported.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};
		#endregion Immediate Subtype Accessors

		#region QueryCriteria
		[ExcludeFromCodeCoverage]
		public new partial class QueryCriteria : GeographicSurveyAccessor.QueryCriteria
		{
			#region Metadata
			/// <summary>
			/// Flowline joins the constraints inherited from
			/// GeographicSurveyAccessor.QueryCriteria, and the new modifier makes this nested class
			/// the one the typed methods accept.
			/// </summary>
			public QueryConstraint<Flowline> Flowline;
			#endregion Metadata
		}
		#endregion QueryCriteria

		#region Accessor Methods

		public static new SimpleGeographicSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The downcast throws InvalidCastException if the base returns an accessor of another
			// type.
			return (SimpleGeographicSurveyAccessor)Accessor<SimpleGeographicSurvey, IImplSimpleGeographicSurvey>.GetFacadeAccessor(host);
		}

		public ICollection<SimpleGeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<SimpleGeographicSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// propertyNames passes through to the base untouched.
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#endregion Accessor Methods

		#region Constructor
		internal static new SimpleGeographicSurveyAccessor GetInstance(IDomainObjectHost host)
		{
			// Builds a separate accessor on every call and is visible only inside this assembly.
			return new SimpleGeographicSurveyAccessor(host);
		}
		#endregion Constructor
	}
}
