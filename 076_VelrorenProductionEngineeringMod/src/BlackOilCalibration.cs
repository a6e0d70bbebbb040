/*
 * Exposes five correlation selections for a black-oil calibration as a facade over an
 * IImplBlackOilCalibration object that holds the values. Reads pass straight to that
 * implementation. Each write first hands the facade to Util.WriteAccess and only then stores the
 * value. The same five properties are also registered by name in getter and setter tables for
 * name-keyed access. Hashing uses DurableId, and equality is delegated to
 * OperatorEqualEqualHelper.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

using Velroren.Production.Common.Diagnostics;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Facade

	[Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public abstract partial class BlackOilCalibration : ModelItem, IBlackOilCalibration
	{
		#region Constructors
		/// <summary>
		/// Passes a null accessor to the base, unlike the overload below, which supplies one.
		/// </summary>
		internal BlackOilCalibration(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{

		}

		internal BlackOilCalibration(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{

		}
		#endregion

		#region Properties
		/// <summary>
		/// Casts the base implementation to this type's interface; every property below reads and
		/// writes through it.
		/// </summary>
		private IImplBlackOilCalibration Implementation { get { return (IImplBlackOilCalibration)base.Implementation; } }

		/// <summary>
		/// Built by asking the host's Admin to turn null into a facade of this type.
		/// </summary>
		private BlackOilCalibration NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<BlackOilCalibration>(null); } }

		/// <summary>
		/// Static, so the implementation interface can be found without an instance.
		/// </summary>
		public static Type InterfaceType { get { return typeof(IImplBlackOilCalibration); } }

		[System.ComponentModel.Description("Gas Compress Correlation")]
		public GasZCorrelation GasCompressCorrelation
		{
			get
			{
									
				return Implementation.GasCompressCorrelation;

			}
			set
			{
				
				// WriteAccess runs before the new value reaches the implementation, and the other
				// four setters keep the same order, so anything WriteAccess throws leaves the old
				// value in place.
				Util.WriteAccess(this);

				Implementation.GasCompressCorrelation = value;

			}
		}

		[System.ComponentModel.Description("Gas Viscosity Correlation")]
		public GasViscosityCorrelation GasViscCorrelation
		{
			get
			{
									
				return Implementation.GasViscCorrelation;

			}
			set
			{
				
				Util.WriteAccess(this);

				Implementation.GasViscCorrelation = value;

			}
		}

		[System.ComponentModel.Description("Live Oil Viscosity Correlation")]
		public LiveOilViscosityCorrelation LiveOilViscCorrelation
		{
			get
			{
									
				return Implementation.LiveOilViscCorrelation;

			}
			set
			{
				
				Util.WriteAccess(this);

				Implementation.LiveOilViscCorrelation = value;

			}
		}

		[System.ComponentModel.Description("Oil FVF Correlation")]
		public OilDensityCorrelation OilFVFCorrelation
		{
			get
			{
									
				return Implementation.OilFVFCorrelation;

			}
			set
			{
				
				Util.WriteAccess(this);

				Implementation.OilFVFCorrelation = value;

			}
		}

		[System.ComponentModel.Description("Solution Gas")]
		public SolutionGasCorrelation SolutionGas
		{
			get
			{
									
				return Implementation.SolutionGas;

			}
			set
			{
				
				Util.WriteAccess(this);

				Implementation.SolutionGas = value;

			}
		}

		#endregion

		#region Operator overloading
		public static bool operator !=(BlackOilCalibration blackOilCalibration1, BlackOilCalibration blackOilCalibration2)
		{
			// Defined as the negation of ==, so both operators rest on the same helper.
			return !(blackOilCalibration1 == blackOilCalibration2);
		}

		public static bool operator ==(BlackOilCalibration blackOilCalibration1, BlackOilCalibration blackOilCalibration2)
		{
			return OperatorEqualEqualHelper(blackOilCalibration1, blackOilCalibration2);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Registers one getter per property under its property name, then lets the base add its
		/// own entries. Add is used here, whereas SetAttributeValue assigns by key and so replaces
		/// any entry already present.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{

			dict.Add("SolutionGas", (me) => (me as BlackOilCalibration).SolutionGas);

			dict.Add("OilFVFCorrelation", (me) => (me as BlackOilCalibration).OilFVFCorrelation);

			dict.Add("LiveOilViscCorrelation", (me) => (me as BlackOilCalibration).LiveOilViscCorrelation);

			dict.Add("GasCompressCorrelation", (me) => (me as BlackOilCalibration).GasCompressCorrelation);

			dict.Add("GasViscCorrelation", (me) => (me as BlackOilCalibration).GasViscCorrelation);

			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Adds nothing; it only defers to the base.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Each setter casts the boxed value to the property's type and goes through the property
		/// setter, so WriteAccess runs for name-based writes too. The base is called afterwards, so
		/// an entry it assigns under the same key would replace these.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{

			dict["SolutionGas"]=(me, value) => (me as BlackOilCalibration).SolutionGas = (SolutionGasCorrelation)value;

			dict["OilFVFCorrelation"]=(me, value) => (me as BlackOilCalibration).OilFVFCorrelation = (OilDensityCorrelation)value;

			dict["LiveOilViscCorrelation"]=(me, value) => (me as BlackOilCalibration).LiveOilViscCorrelation = (LiveOilViscosityCorrelation)value;

			dict["GasCompressCorrelation"]=(me, value) => (me as BlackOilCalibration).GasCompressCorrelation = (GasZCorrelation)value;

			dict["GasViscCorrelation"]=(me, value) => (me as BlackOilCalibration).GasViscCorrelation = (GasViscosityCorrelation)value;

			base.SetAttributeValue(dict);
		}
		#endregion

		#region Object Members

		public override bool Equals(object o)
		{
			BlackOilCalibration blackOilCalibration = o as BlackOilCalibration;

			if (o != null && blackOilCalibration == null) // This can happen when o is NOT a BlackOilCalibration
			{
				return false;
			}

			// Reached when o is null or a BlackOilCalibration; the answer then comes from ==, that
			// is, from OperatorEqualEqualHelper.
			return this == blackOilCalibration;
		}

		public override int GetHashCode()
		{
			// Depends only on DurableId, not on the correlation values, so changing a correlation
			// leaves the hash unchanged.
			return DurableId.GetHashCode();
		}
		#endregion
	}
	#endregion
}
