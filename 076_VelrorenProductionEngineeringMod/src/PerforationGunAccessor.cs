/*
 * Gives typed access to PerforationGun domain objects over the generic Accessor base, for hosts
 * that need to find, count or observe guns. GetFacadeAccessor returns the host's accessor, cast
 * from the base lookup, and Create is the only way to the private constructor. Events, query
 * building and both Query overloads delegate to the base. Materialize wraps each implementation
 * object in a PerforationGun bound to this accessor. The class is partial, and QueryCriteria
 * extends NamedItemAccessor.QueryCriteria with carrier, charge, penetration-model and API test
 * constraints, plus an Operation constraint that links a gun to its PerforationAnalysisOperation.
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
	/// Facade accessor for PerforationGun
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for PerforationGun")]
	public partial class PerforationGunAccessor : Accessor<PerforationGun, IImplPerforationGun>
	{
		#region Event Aliases
		
		/// <summary>
		/// Subscriptions are forwarded to the base event of the same name, so there is a single
		/// handler list.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
		#endregion
		
		/// <summary>
		/// Private, so instances come only from Create.
		/// </summary>
		private PerforationGunAccessor(IDomainObjectHost host) : base(host) { }
		
		#region IFacadeAccessor Members
		/// <summary>
		/// Each get allocates a new empty Type array, so PerforationGun reports no immediate
		/// subtypes.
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

		internal static PerforationGunAccessor Create(IDomainObjectHost host)
		{
			return new PerforationGunAccessor(host);
		}
		#endregion
		public static PerforationGunAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// If the base lookup yields an accessor of another type, this explicit cast throws
			// InvalidCastException.
			return (PerforationGunAccessor) Accessor<PerforationGun, IImplPerforationGun>.GetFacadeAccessor(host);
		}
		
		/// <summary>
		/// The base fills parameterBindings through the out parameter to match the select query it
		/// returns.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override PerforationGun Materialize(IImplPerforationGun domainObjectImpl)
		{
			// Each gun produced holds this accessor as well as the implementation object it wraps.
			return new PerforationGun(this, domainObjectImpl);
		}
		
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
		{
			public QueryConstraint<double> OpenPerforations;
			public QueryConstraint<string> LongName;
			public QueryConstraint<string> CarrierName;
			public QueryConstraint<string> CarrierLongName;
			public QueryConstraint<double> Diameter;
			public QueryConstraint<double> WebThickness;
			public QueryConstraint<double> ScallopDepth;
			public QueryConstraint<GunPositionType> PositionType;
			public QueryConstraint<double> StandOff;
			public QueryConstraint<double> ShotDensity;
			public QueryConstraint<double> NominalShotDensity;
			public QueryConstraint<double> OffsetAngle;
			public QueryConstraint<GunPhaseAngleType> PhaseAngleType;
			public QueryConstraint<GunHardwareType> HardwareType;
			public QueryConstraint<string> ChargeName;
			public QueryConstraint<string> ChargeLongName;
			public QueryConstraint<double> ChargeDiameter;
			public QueryConstraint<string> ChargeLiner;
			public QueryConstraint<double> ChargeExplosiveMass;
			/// <summary>
			/// ChargeExplosiveCode and ChargeNo are integer constraints; the other numeric fields
			/// here are doubles.
			/// </summary>
			public QueryConstraint<int> ChargeExplosiveCode;
			public QueryConstraint<PenetrationModelOptions> PenetrationModelOptions;
			public QueryConstraint<PenetrationModelType> PenetrationModelType;
			public QueryConstraint<double> ReferenceDOP;
			public QueryConstraint<double> ReferenceAlpha;
			public QueryConstraint<double> SectionITotalPenetration;
			public QueryConstraint<double> SectionIEntranceHoleDiameter;
			public QueryConstraint<double> ModifiedAPIPenetration;
			public QueryConstraint<double> ModifiedAPIEntranceHoleDiameter;
			public QueryConstraint<double> EntranceHoleDiameterZeroStandoff;
			public QueryConstraint<int> ChargeNo;
			public QueryConstraint<double> SectionIStandOff;
			public QueryConstraint<double> SectionICasingThickness;
			public QueryConstraint<APITestEdition> APITestEdition;
			public QueryConstraint<double> API19BToRP43;
			public QueryConstraint<bool> UseAPI19BToRP43;
			/// <summary>
			/// Constrains by a PerforationAnalysisOperation object; the analysis-operation criteria
			/// in turn have a Guns field for the reverse direction.
			/// </summary>
			public QueryConstraint<PerforationAnalysisOperation> Operation;
		}
		
		/// <summary>
		/// Both Query overloads take only this class's QueryCriteria and hand the call to the base.
		/// </summary>
		public ICollection<PerforationGun> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		public ICollection<PerforationGun> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}
		
		/// <summary>
		/// Uses the same criteria type as Query, so a count and a fetch can share one criteria
		/// object.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
	}
}
