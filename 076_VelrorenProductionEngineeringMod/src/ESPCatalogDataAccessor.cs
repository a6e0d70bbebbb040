/*
 * Gives ESPCatalogData objects a typed facade over the generic Accessor. It builds ESPCatalogData
 * wrappers, exposes the base query and change-event members under its own types, and primes the
 * PerformanceCurve relationship; ESPAccessor deletes those curves before it deletes the catalog
 * data. There is no Delete override here, so deleting an ESPCatalogData goes straight to the base
 * class. Instances come only from Load, and callers reach the host's accessor through
 * GetFacadeAccessor.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[Description("Facade accessor for ESPCatalogData")]
[ExcludeFromCodeCoverage]
public class ESPCatalogDataAccessor : Accessor<ESPCatalogData, IImplESPCatalogData> 
{
		/// <summary>
		/// Private so that instances come only from Load.
		/// </summary>
		private ESPCatalogDataAccessor(IDomainObjectHost host) : base(host) 
		{
		}

		public static IEnumerable<CurveData> PrimePerformanceCurve(IEnumerable<ESPCatalogData> objects, params string[] propertyNames)
		{
			// Same pattern as ESPAccessor.PrimeCatalogData: the host accessor primes
			// PerformanceCurve for the given objects. Because the cast is deferred, an item that
			// is not a CurveData throws InvalidCastException only on enumeration.
			return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "PerformanceCurve", propertyNames).Cast<CurveData>();
		}

		public override ESPCatalogData Materialize(IImplESPCatalogData domainObjectImpl)
		{
			return new ESPCatalogData(this, domainObjectImpl);
		}

		protected override IList<Type> ImmediateSubtypes
		{
			// Empty on every call, because no subtypes are declared for this type.
			get { return new Type[0]; }
		}
		/// <summary>
		/// These forward to the base events so that handlers can attach through this facade.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{ add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted
		{ add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed
		{ add { base.Changed += value; } remove { base.Changed -= value; } }

		/// <summary>
		/// Factory that stands in for the private constructor.
		/// </summary>
		internal static ESPCatalogDataAccessor Load(IDomainObjectHost host)
		{
			return new ESPCatalogDataAccessor(host);
		}


		public static new ESPCatalogDataAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast throws InvalidCastException if the host returns an accessor of another type
			// for ESPCatalogData.
			return (ESPCatalogDataAccessor)Accessor<ESPCatalogData, IImplESPCatalogData>.GetFacadeAccessor(host);
		}


		/// <summary>
		/// Passes straight to the base class, with criteria typed as this accessor's QueryCriteria.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		public ICollection<ESPCatalogData> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<ESPCatalogData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : BaseCatalogPumpDataAccessor.QueryCriteria
		{
			/// <summary>
			/// Section for own property criteria.
			/// </summary>
			public QueryConstraint<int> BaseStages;
			/// <summary>
			/// The inherited BaseCatalogPumpDataAccessor criteria supply the shared pump catalog
			/// fields; this class adds only these.
			/// </summary>
			public QueryConstraint<bool> UseCoefficients;
			/// <summary>
			/// Section criteria for own relationships.
			/// </summary>
			public QueryConstraint<CurveData> PerformanceCurve;
			/// <summary>
			/// Coefficients is constrained by ESPCoefficient objects rather than a plain value.
			/// </summary>
			public QueryConstraint<ESPCoefficient> Coefficients;
		}		

}
}
