/*
 * Gives callers a typed facade for SeawaterGeothermalSurvey objects over the generic Accessor
 * base. The events and query methods pass straight through to the base class, so this class adds
 * only static typing and the extra criteria field. Materialize turns each loaded implementation
 * object into a SeawaterGeothermalSurvey bound to this accessor. Instances are built only by
 * GetInstance because the constructor is private, and GetFacadeAccessor casts whatever the base
 * returns for a host back to this type.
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
	[Description("Facade accessor for SeawaterGeothermalSurvey")]
	[ExcludeFromCodeCoverage]
	public class SeawaterGeothermalSurveyAccessor : Accessor<SeawaterGeothermalSurvey,IImplSeawaterGeothermalSurvey>
	{
		#region Event Handlers

		/// <summary>
		/// Adding or removing a handler here changes the base class's Created event, so the base
		/// stores and raises the handlers and this class keeps no list of its own.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add => base.Created += value;
			remove => base.Created -= value;
		}

		/// <summary>
		/// Deleted forwards add and remove to the base event in the same way as Created.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add => base.Deleted += value;
			remove => base.Deleted -= value;
		}

		/// <summary>
		/// Changed also forwards, so a handler attached here is removed by passing the same
		/// delegate to remove.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add => base.Changed += value;
			remove => base.Changed -= value;
		}
		#endregion Event Handlers

		#region Constructors

		/// <summary>
		/// Private, so code outside the class gets an instance only through GetInstance.
		/// </summary>
		private SeawaterGeothermalSurveyAccessor(IDomainObjectHost host) : base(host)
		{
		}
		#endregion Constructors

		#region Repository Methods

		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The base call assigns parameterBindings; the only change here is that criteria must
			// be this class's QueryCriteria.
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		#endregion Repository Methods

		#region Materialization Methods

		public override SeawaterGeothermalSurvey Materialize(IImplSeawaterGeothermalSurvey domainObjectImpl)
		{
			// The constructor takes the untyped implementation, so the cast is required; it throws
			// InvalidCastException if the object does not implement IDomainObjectImpl.
			return new SeawaterGeothermalSurvey(this, (IDomainObjectImpl)domainObjectImpl);
		}
		#endregion Materialization Methods

		#region Exec Methods
		#endregion Exec Methods

		#region Immediate Subtype Accessors
		/// <summary>
		/// A new empty array is built on every read, so the accessor reports no subtypes, and the
		/// array is fixed-size, so callers cannot add entries to it.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};
		#endregion Immediate Subtype Accessors

		#region QueryCriteria
		[ExcludeFromCodeCoverage]
		public new partial class QueryCriteria : GeothermalSurveyAccessor.QueryCriteria
		{
			#region Metadata
			/// <summary>
			/// Adds a Model constraint to the fields inherited from
			/// GeothermalSurveyAccessor.QueryCriteria; the new modifier hides the inherited nested
			/// class, so the typed Query methods take this one.
			/// </summary>
			public QueryConstraint<Model> Model;
			#endregion Metadata
		}
		#endregion QueryCriteria

		#region Accessor Methods

		public static new SeawaterGeothermalSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// If the base returns an accessor of another type for this host, the downcast throws
			// InvalidCastException.
			return (SeawaterGeothermalSurveyAccessor)Accessor<SeawaterGeothermalSurvey, IImplSeawaterGeothermalSurvey>.GetFacadeAccessor(host);
		}

		public ICollection<SeawaterGeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<SeawaterGeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// propertyNames goes to the base unchanged.
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#endregion Accessor Methods

		#region Constructor
		internal static new SeawaterGeothermalSurveyAccessor GetInstance(IDomainObjectHost host)
		{
			// Each call creates a separate accessor, and being internal it can be reached only
			// from this assembly.
			return new SeawaterGeothermalSurveyAccessor(host);
		}
		#endregion Constructor
	}
}
