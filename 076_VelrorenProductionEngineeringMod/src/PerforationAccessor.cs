/*
 * Gives typed access to Perforation domain objects over the generic Accessor base.
 * GetFacadeAccessor casts the host's accessor for Perforation to this type. Create is the only
 * route to the private constructor. Events, query building, querying and counting all delegate to
 * the base, and Materialize turns each implementation object into a Perforation bound to this
 * accessor. The nested QueryCriteria extends FluidLinkAccessor.QueryCriteria, so a perforation
 * query can use the fluid-link constraints along with its own geometry, entry-type and sand
 * fields.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	
	/// <summary>
	/// Facade accessor for Perforation
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for Perforation")]
	public class PerforationAccessor : Accessor<Perforation, IImplPerforation>
	{
		#region Event Aliases
		
		/// <summary>
		/// Handlers added or removed here go to the base event of the same name; this class keeps
		/// no handler list of its own.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
		#endregion
		
		/// <summary>
		/// Only the internal Create calls this private constructor.
		/// </summary>
		private PerforationAccessor(IDomainObjectHost host) : base(host) { }
		
		#region IFacadeAccessor Members
		/// <summary>
		/// A new empty Type array is returned on every read, so no immediate subtypes are listed
		/// for Perforation.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes
		{
			get
			{
				return new Type[]
				{
				};
			}
		}

		internal static PerforationAccessor Create(IDomainObjectHost host)
		{
			return new PerforationAccessor(host);
		}
		#endregion
		public static PerforationAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// An accessor of the wrong type from the base makes this cast throw
			// InvalidCastException.
			return (PerforationAccessor) Accessor<Perforation, IImplPerforation>.GetFacadeAccessor(host);
		}
		
		/// <summary>
		/// The base fills parameterBindings through the out parameter, and the caller gets the
		/// select query back unchanged.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override Perforation Materialize(IImplPerforation domainObjectImpl)
		{
			// Each implementation object becomes a new Perforation that holds this accessor.
			return new Perforation(this, domainObjectImpl);
		}
		
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : FluidLinkAccessor.QueryCriteria
		{
			public QueryConstraint<double> Diameter;
			public QueryConstraint<double> Length;
			public QueryConstraint<double> PhaseAngle;
			public QueryConstraint<double> ShotDensity;
			public QueryConstraint<double> PenetrationDepth;
			public QueryConstraint<FluidEntryType> FluidEntryType;
			public QueryConstraint<GeometryProfileType> GeometryProfileType;
			public QueryConstraint<double> SandProductionRatio;
			public QueryConstraint<double> SandGrainSize;
		}
		
		public ICollection<Perforation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// Passes propertyNames through to the base together with the criteria.
		/// </summary>
		public ICollection<Perforation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}
		
		/// <summary>
		/// Returns the base count for the same criteria that Query accepts.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
	}
}
