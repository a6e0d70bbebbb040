using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade over the generic accessor that fixes the entity type to FluidComponent, so callers
	/// pass the typed QueryCriteria below instead of the base criteria.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for FluidComponent")]
	public class FluidComponentAccessor : Accessor<
				FluidComponent,
				IImplFluidComponent>
	{
		/// <summary>
		/// Event raised when a entity of this type is created.
		/// </summary>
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

		/// <summary>
		/// Event raised when a entity of this type is deleted.
		/// </summary>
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

		/// <summary>
		/// Event raised when a entity of this type is changed.
		/// </summary>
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
		/// Private so instances come only from CreateAccessor; callers outside the assembly go
		/// through GetFacadeAccessor.
		/// </summary>
		private FluidComponentAccessor(IDomainObjectHost host)
			: base(host) { }

		/// <summary>
		/// No subtypes, so queries return FluidComponent rows only. A new array is built on every
		/// read, and an empty one is returned rather than null.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

		internal static FluidComponentAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new FluidComponentAccessor(host);
		}

		/// <summary>
		/// Initializes an accessor for the entity type that is bound to the specified host.
		/// </summary>
		public new static FluidComponentAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast holds only if the base hands back the instance made by CreateAccessor for
			// this host; any other accessor type here throws InvalidCastException.
			return (FluidComponentAccessor)Accessor<FluidComponent, IImplFluidComponent>.GetFacadeAccessor(host);
		}

		/// <summary>
		/// Builds a query that fetches entities of this type from a specified data source.
		/// </summary>
		public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		/// <summary>
		/// One field per queryable property; which fields a query uses when left unset is decided
		/// by the base QueryCriteria and QueryConstraint.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			public QueryConstraint<string> Name;
			public QueryConstraint<double> MolecularWeight;
			public QueryConstraint<double> Tcrit;
			public QueryConstraint<double> Tboil;
			public QueryConstraint<double> Tmelt;
			public QueryConstraint<double> Pcrit;
			public QueryConstraint<double> Vcrit;
			public QueryConstraint<double> Zcrit;
			public QueryConstraint<double> VcritViscosity;
			public QueryConstraint<double> Acf;
			public QueryConstraint<double> Parachor;
			public QueryConstraint<double> OmegaA;
			public QueryConstraint<double> OmegaB;
			public QueryConstraint<double> ReferenceDensity;
			public QueryConstraint<double> EoSVolumeShift;
			public QueryConstraint<double> SpecificGravity;
			public QueryConstraint<double> WatsonKFactor;
			public QueryConstraint<double> HeatVapourisation;
			public QueryConstraint<double> CalorificValue;
			public QueryConstraint<double> ThermExpCoeff;
			public QueryConstraint<HydrocarbonForm> HydrocarbonForm;
			public QueryConstraint<bool> IsActive;
			public QueryConstraint<bool> IsUserDefined;
			public QueryConstraint<double> ThermalCoefficient0;
			public QueryConstraint<double> ThermalCoefficient1;
			public QueryConstraint<double> ThermalCoefficient2;
			public QueryConstraint<double> ThermalCoefficient3;
			public QueryConstraint<double> ThermalCoefficient4;
			public QueryConstraint<double> ThermalCoefficient5;
			public QueryConstraint<double> ThermalCoefficient6;
			/// <summary>
			/// Model, UsedBy and the two BinaryCoefficients fields constrain by related objects
			/// rather than by stored scalar values.
			/// </summary>
			public QueryConstraint<Model> Model;
			public QueryConstraint<FluidComponentFraction> UsedBy;
			public QueryConstraint<FluidBinaryCoefficient> BinaryCoefficients1;
			public QueryConstraint<FluidBinaryCoefficient> BinaryCoefficients2;
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidComponent> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The typed criteria is passed through as the base criteria type; filtering, paging
			// and null handling all rest in the base.
			return base.Query(dataSource, criteria);
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidComponent> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
		{
			// propertyNames narrows which properties are fetched; the entity type returned stays
			// FluidComponent.
			return base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// Counts the entities of this type in a specified data source that match the criteria.
		/// </summary>
		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}

		/// <summary>
		/// Builds a new wrapper on every call, bound to this accessor, around the given
		/// implementation object.
		/// </summary>
		public override FluidComponent Materialize(IImplFluidComponent domainObjectImpl)
		{
			return new FluidComponent(this, domainObjectImpl);
		}
	}
}
