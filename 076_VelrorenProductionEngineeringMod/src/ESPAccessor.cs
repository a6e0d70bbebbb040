/*
 * Gives ESP domain objects a typed facade over the generic Accessor. It builds ESP wrappers from
 * implementation objects, exposes the base query and change-event members under ESP types, and
 * primes the CatalogData relationship. Deleting an ESP first removes its child records in this
 * order: the performance curves of its catalog data, then the catalog data, the motor catalog data
 * and the cable catalog data, each in its own committed transaction. Only after that does the base
 * class delete the ESP itself. Instances come only from Load, because the constructor is private,
 * and callers reach the host's accessor through GetFacadeAccessor.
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
[Description("Facade accessor for ESP")]
[ExcludeFromCodeCoverage]
public class ESPAccessor : Accessor<ESP, IImplESP> 
{
		/// <summary>
		/// Private so that instances are created only through Load.
		/// </summary>
		private ESPAccessor(IDomainObjectHost host) : base(host) 
		{
		}

		public static IEnumerable<ESPCatalogData> PrimeCatalogData(IEnumerable<ESP> objects, params string[] propertyNames)
		{
			// Gets the host accessor through NuSystem and has the base class prime CatalogData for
			// the given ESPs, passing propertyNames on unchanged. Cast is deferred, so a related
			// object that is not an ESPCatalogData throws InvalidCastException only when the
			// result is enumerated.
			return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "CatalogData", propertyNames).Cast<ESPCatalogData>();
		}

		public override ESP Materialize(IImplESP domainObjectImpl)
		{
			return new ESP(this, domainObjectImpl);
		}

		protected override IList<Type> ImmediateSubtypes
		{
			// A new empty array on each call: ESP declares no subtypes to the base class.
			get { return new Type[0]; }
		}

		public override bool Delete(ESP obj)
		{
			// Children go first. base.Delete runs only after all four child deletions return, so
			// if one of them throws, the ESP itself stays undeleted.
			DeleteChildData(obj);
			return base.Delete(obj);
		}

		public static void DeleteChildData(ESP esp)
		{
			// Runs before DeleteESPCatalogData because it reaches the curves through
			// esp.CatalogData, which that later step deletes.
			DeleteCatalogData(esp);
			DeleteESPCatalogData(esp);
			DeleteESPMotorCatalogData(esp);
			DeleteCableCatalogData(esp);
		}
		private static void DeleteCatalogData(ESP cat)
		{ 
			if (cat == null) return;
			IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
			// ToList copies the curves, so the loop walks a fixed list while each curve is
			// deleted.
			List<CurveData> cc = cat.CatalogData.PerformanceCurve.ToList();
			using (INuTransaction tran = NuDataManager.NewTransaction())
			{
				foreach (CurveData child in cc)
				{
					tran.Lock(child);
					CurveDataAccessor.GetFacadeAccessor(host).Delete(child);
				}
				// Commit is reached only if every delete returns; an exception leaves the using
				// block and disposes the transaction without committing it.
				tran.Commit();
			}
		}
		private static void DeleteESPCatalogData(ESP esp)
		{ 
			if (esp == null) return;
			IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
			ESPCatalogData child = esp.CatalogData;
			using (INuTransaction tran = NuDataManager.NewTransaction())
			{
				// Same lock, delete and commit sequence as for the curves, but for a single child
				// object.
				tran.Lock(child);
				ESPCatalogDataAccessor.GetFacadeAccessor(host).Delete(child);
				tran.Commit();
			}
		}
		private static void DeleteESPMotorCatalogData(ESP esp)
		{ 
			if (esp == null) return;
			IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
			ESPMotorCatalogData child = esp.ESPMotorCatalogData;
			using (INuTransaction tran = NuDataManager.NewTransaction())
			{
				tran.Lock(child);
				ESPMotorCatalogDataAccessor.GetFacadeAccessor(host).Delete(child);
				tran.Commit();
			}
		}
		private static void DeleteCableCatalogData(ESP esp)
		{ 
			if (esp == null) return;
			IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
			CableCatalogData child = esp.CableCatalogData;
			using (INuTransaction tran = NuDataManager.NewTransaction())
			{
				tran.Lock(child);
				CableCatalogDataAccessor.GetFacadeAccessor(host).Delete(child);
				tran.Commit();
			}
		}
		/// <summary>
		/// These forward to the base events so that handlers can subscribe through the public ESP
		/// facade.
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
		internal static ESPAccessor Load(IDomainObjectHost host)
		{
			return new ESPAccessor(host);
		}


		/// <summary>
		/// Hides the base static with an ESP-typed version; the cast throws InvalidCastException if
		/// the host's accessor for ESP is of another type.
		/// </summary>
		public static new ESPAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (ESPAccessor)Accessor<ESP, IImplESP>.GetFacadeAccessor(host);
		}


		/// <summary>
		/// These query members pass straight to the base class, with the criteria narrowed to
		/// ESPAccessor.QueryCriteria, which extends the equipment criteria.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		public ICollection<ESP> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<ESP> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
		{
			/// <summary>
			/// Section for own property criteria.
			/// </summary>
			public QueryConstraint<string> Series;
			/// <summary>
			/// Like Series, each of these fields targets the ESP property it is named after.
			/// </summary>
			public QueryConstraint<bool> UseStageByStageCalc;
			public QueryConstraint<double> BaseFrequency;
			public QueryConstraint<double> CasingID;
			public QueryConstraint<double> OperatingProductionRate;
			public QueryConstraint<double> OperatingFrequency;
			public QueryConstraint<double> Diameter;
			public QueryConstraint<double> GasSeparatorEfficiency;
			public QueryConstraint<bool> HasGasSeparator;
			public QueryConstraint<double> HeadFactor;
			public QueryConstraint<string> Manufacturer;
			public QueryConstraint<double> MaxFlowRate;
			public QueryConstraint<double> MinFlowRate;
			public QueryConstraint<string> Model;
			public QueryConstraint<int> NumberStages;
			public QueryConstraint<bool> UseViscosityCorrection;
			public QueryConstraint<double> Power;
			public QueryConstraint<bool> UsePower;
			public QueryConstraint<bool> PermanentMagnetMotor;
			public QueryConstraint<int> NumberOfPoles;
			public QueryConstraint<bool> OverrideSlippageFactor;
			public QueryConstraint<double> SlippageFactor;
			public QueryConstraint<double> FlowrateFactor;
			public QueryConstraint<double> PowerFactor;
			public QueryConstraint<bool> PowerCorrection;
			public QueryConstraint<double> CoefficientA;
			public QueryConstraint<double> CoefficientB;
			public QueryConstraint<bool> IsPowerCorrectionCalculated;
			public QueryConstraint<double> CableLengthBelowPump;
			public QueryConstraint<ViscosityCorrectionFactors> ViscosityCorrectionType;
			public QueryConstraint<bool> RecombineGas;
			/// <summary>
			/// Section criteria for own relationships.
			/// </summary>
			public QueryConstraint<ESPCatalogData> CatalogData;
			/// <summary>
			/// Relationship constraints take the related domain object type rather than a plain
			/// value.
			/// </summary>
			public QueryConstraint<ESPMotorCatalogData> ESPMotorCatalogData;
			public QueryConstraint<CableCatalogData> CableCatalogData;
		}		

}
}
