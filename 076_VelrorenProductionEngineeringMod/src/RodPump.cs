/*
 * Exposes a rod pump's settings as typed properties over an implementation object that actually
 * holds the values. Getters read straight from rt4k, and setters call Util.WriteAccess(this)
 * before writing through it. Initialize fills in defaults only for a freshly created, non-cloned
 * pump. GetAttributeValue and SetAttributeValue register name-keyed delegates for every property,
 * so generic code can read or write a property by its string name, and then hand the same
 * dictionary on to the base class. Equality is decided by
 * OdtDomainObjectBase.OperatorEqualEqualHelper, while the hash comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class RodPump : Equipment, IRodPump
	{
		[ExcludeFromCodeCoverage]
		public class RodPumpCreateArgs : ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get
				{
					return m_Name;
				}
				set
				{
					m_Name = value;
				}
			}
		}

		/// <summary>
		/// Base initialization runs first. The four defaults apply only when isCreate is true and
		/// isClone is false, so a clone or a non-create call leaves these properties untouched. The
		/// defaults go through the public setters, so WriteAccess runs for each one. The three
		/// numeric defaults match the DefaultValue attributes declared on their properties.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);
			if (isCreate && !isClone)
			{
				HasGasSeparator = true;
				GasSeparatorEfficiency = 1.0;
				SlipCoefficient = 5.337768E-14;
				PumpEfficiency = 0.8;
			}
		}

		/// <summary>
		/// Only an active pump counts as a validation context item.
		/// </summary>
		public override bool IsValidationContextItem()
		{
			return IsActive;
		}

		internal RodPump(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		internal RodPump(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{
		}

		/// <summary>
		/// The cast runs on every property access. If the implementation is not an IImplRodPump, it
		/// throws InvalidCastException, and every getter and setter below fails with it.
		/// </summary>
		private IImplRodPump rt4k => (IImplRodPump)base.Implementation;

		/// <summary>
		/// Static, so callers can learn the implementation interface without an instance.
		/// </summary>
		public static Type InterfaceType => typeof(IImplRodPump);

		/// <summary>
		/// Every property below follows the same pattern. The getter returns the implementation's
		/// value with no conversion or range check. The setter calls Util.WriteAccess(this) first,
		/// so if that call throws, the implementation value is left unchanged.
		/// </summary>
		[Description("Basis Type")]
		public RodPumpPerformanceDataBasisType BasisType
		{
			get
			{
				return rt4k.BasisType;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.BasisType = value;
			}
		}

		[UnitMeasurement("Efficiency")]
		[Description("Gas Separator Efficiency")]
		[DefaultValue(1)]
		[Sensitivity("efficiency", "separator")]
		[SensitivityResourceKey("SV_Gas_Separator_Efficiency")]
		public double GasSeparatorEfficiency
		{
			get
			{
				return rt4k.GasSeparatorEfficiency;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.GasSeparatorEfficiency = value;
			}
		}

		[Description("Recombine Gas at Wellhead")]
		public bool HasGasRecombinedAtWellHead
		{
			get
			{
				return rt4k.HasGasRecombinedAtWellHead;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.HasGasRecombinedAtWellHead = value;
			}
		}

		[Description("Has Gas Separator")]
		public bool HasGasSeparator
		{
			get
			{
				return rt4k.HasGasSeparator;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.HasGasSeparator = value;
			}
		}

		[UnitMeasurement("Differential_Pressure")]
		[Description("Max Delta P")]
		[Sensitivity("maxdp", "rodpump")]
		[SensitivityResourceKey("SV_Max_DP")]
		public double MaxDP
		{
			get
			{
				return rt4k.MaxDP;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.MaxDP = value;
			}
		}

		[UnitMeasurement("Power")]
		[Description("Max Power")]
		[Sensitivity("maxpower", "rodpump")]
		[SensitivityResourceKey("SV_Max_Power")]
		public double MaxPower
		{
			get
			{
				return rt4k.MaxPower;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.MaxPower = value;
			}
		}

		[UnitMeasurement("Flowing_Liquid_Flowrate")]
		[Description("Nominal Flowrate")]
		[Sensitivity("nomliqrate", "rodpump")]
		[SensitivityResourceKey("SV_Nominal_Flowrate")]
		public double NominalFlowRate
		{
			get
			{
				return rt4k.NominalFlowRate;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.NominalFlowRate = value;
			}
		}

		/// <summary>
		/// The expression runs again on every read, since nothing is stored. It calls ToFacade with
		/// null on the host's Admin, reached through FacadeAccessor.
		/// </summary>
		public virtual RodPump NullObject => base.FacadeAccessor.Host.Admin.ToFacade<RodPump>(null);

		[UnitMeasurement("Inside_Diameter")]
		[Description("Plunger Diameter")]
		[Sensitivity("diameter", "rodpump")]
		[SensitivityResourceKey("SV_Plunger_Diameter")]
		public double PlungerDiameter
		{
			get
			{
				return rt4k.PlungerDiameter;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.PlungerDiameter = value;
			}
		}

		[UnitMeasurement("Efficiency")]
		[Description("Pump Efficiency")]
		[DefaultValue(0.8)]
		[Sensitivity("efficiency", "rodpump")]
		[SensitivityResourceKey("SV_Pump_Efficiency")]
		public double PumpEfficiency
		{
			get
			{
				return rt4k.PumpEfficiency;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.PumpEfficiency = value;
			}
		}

		[UnitMeasurement("Inside_Diameter")]
		[Description("Rod Diameter")]
		[Sensitivity("roddiameter", "rodpump")]
		[SensitivityResourceKey("SV_Rod_Diameter")]
		public double RodDiameter
		{
			get
			{
				return rt4k.RodDiameter;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.RodDiameter = value;
			}
		}

		[UnitMeasurement("Liquid_Productivity_Index")]
		[Description("Slip Coefficient")]
		[DefaultValue(5.337768E-14)]
		[Sensitivity("slipcoef", "rodpump")]
		[SensitivityResourceKey("SV_Slip_Coefficient")]
		public double SlipCoefficient
		{
			get
			{
				return rt4k.SlipCoefficient;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.SlipCoefficient = value;
			}
		}

		[UnitMeasurement("Inside_Diameter")]
		[Description("Stroke Length")]
		[Sensitivity("strokelength", "rodpump")]
		[SensitivityResourceKey("SV_Stroke_Length")]
		public double StrokeLength
		{
			get
			{
				return rt4k.StrokeLength;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.StrokeLength = value;
			}
		}

		[UnitMeasurement("Dimensionless")]
		[Description("Strokes Per Minute")]
		[Sensitivity("speed", "rodpump")]
		[SensitivityResourceKey("SV_Strokes_Per_Minute")]
		public double StrokesPerMinute
		{
			get
			{
				return rt4k.StrokesPerMinute;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.StrokesPerMinute = value;
			}
		}

		[Description("Use Viscosity Correction")]
		public bool UseViscosityCorrection
		{
			get
			{
				return rt4k.UseViscosityCorrection;
			}
			set
			{
				Util.WriteAccess(this);
				rt4k.UseViscosityCorrection = value;
			}
		}

		/// <summary>
		/// Defined as the negation of ==, so both operators always agree with the shared helper.
		/// </summary>
		public static bool operator !=(RodPump rodPump1, RodPump rodPump2)
		{
			return !(rodPump1 == rodPump2);
		}

		public static bool operator ==(RodPump rodPump1, RodPump rodPump2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper(rodPump1, rodPump2);
		}

		/// <summary>
		/// Entries are added with IDictionary.Add, which throws ArgumentException on a duplicate
		/// key. Only DurableId is guarded with ContainsKey, so the caller must pass a dictionary
		/// that does not already hold any of the fourteen property keys. These entries are added
		/// before base.GetAttributeValue runs.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// Each getter casts with as, so invoking it on an object that is not a RodPump throws
			// NullReferenceException rather than InvalidCastException.
			dict.Add("GasSeparatorEfficiency", (object me) => (me as RodPump).GasSeparatorEfficiency);
			dict.Add("HasGasSeparator", (object me) => (me as RodPump).HasGasSeparator);
			dict.Add("HasGasRecombinedAtWellHead", (object me) => (me as RodPump).HasGasRecombinedAtWellHead);
			dict.Add("NominalFlowRate", (object me) => (me as RodPump).NominalFlowRate);
			dict.Add("UseViscosityCorrection", (object me) => (me as RodPump).UseViscosityCorrection);
			dict.Add("MaxDP", (object me) => (me as RodPump).MaxDP);
			dict.Add("MaxPower", (object me) => (me as RodPump).MaxPower);
			dict.Add("RodDiameter", (object me) => (me as RodPump).RodDiameter);
			dict.Add("BasisType", (object me) => (me as RodPump).BasisType);
			dict.Add("SlipCoefficient", (object me) => (me as RodPump).SlipCoefficient);
			dict.Add("PumpEfficiency", (object me) => (me as RodPump).PumpEfficiency);
			dict.Add("StrokesPerMinute", (object me) => (me as RodPump).StrokesPerMinute);
			dict.Add("StrokeLength", (object me) => (me as RodPump).StrokeLength);
			dict.Add("PlungerDiameter", (object me) => (me as RodPump).PlungerDiameter);
			// DurableId may already be registered, so it is added only when absent to avoid the
			// duplicate-key exception.
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", (object me) => (me as RodPump).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Setters are stored with the indexer, so an existing entry for the same key is replaced
		/// rather than causing an exception. base.SetAttributeValue runs afterward, so any key it
		/// also assigns replaces the entry set here. No setter is registered for DurableId.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// The unboxing cast needs the exact boxed type. A boxed double 0.5 works, but a boxed
			// int 1 throws InvalidCastException even though the property is a double. The same
			// holds for every double and bool setter below.
			dict["GasSeparatorEfficiency"] = delegate(object me, object value)
			{
				(me as RodPump).GasSeparatorEfficiency = (double)value;
			};
			dict["HasGasSeparator"] = delegate(object me, object value)
			{
				(me as RodPump).HasGasSeparator = (bool)value;
			};
			dict["HasGasRecombinedAtWellHead"] = delegate(object me, object value)
			{
				(me as RodPump).HasGasRecombinedAtWellHead = (bool)value;
			};
			dict["NominalFlowRate"] = delegate(object me, object value)
			{
				(me as RodPump).NominalFlowRate = (double)value;
			};
			dict["UseViscosityCorrection"] = delegate(object me, object value)
			{
				(me as RodPump).UseViscosityCorrection = (bool)value;
			};
			dict["MaxDP"] = delegate(object me, object value)
			{
				(me as RodPump).MaxDP = (double)value;
			};
			dict["MaxPower"] = delegate(object me, object value)
			{
				(me as RodPump).MaxPower = (double)value;
			};
			dict["RodDiameter"] = delegate(object me, object value)
			{
				(me as RodPump).RodDiameter = (double)value;
			};
			// Unboxing to an enum accepts a boxed RodPumpPerformanceDataBasisType or a boxed value
			// of its underlying integral type.
			dict["BasisType"] = delegate(object me, object value)
			{
				(me as RodPump).BasisType = (RodPumpPerformanceDataBasisType)value;
			};
			dict["SlipCoefficient"] = delegate(object me, object value)
			{
				(me as RodPump).SlipCoefficient = (double)value;
			};
			dict["PumpEfficiency"] = delegate(object me, object value)
			{
				(me as RodPump).PumpEfficiency = (double)value;
			};
			dict["StrokesPerMinute"] = delegate(object me, object value)
			{
				(me as RodPump).StrokesPerMinute = (double)value;
			};
			dict["StrokeLength"] = delegate(object me, object value)
			{
				(me as RodPump).StrokeLength = (double)value;
			};
			dict["PlungerDiameter"] = delegate(object me, object value)
			{
				(me as RodPump).PlungerDiameter = (double)value;
			};
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// A non-null object of another type returns false at once. Null or a RodPump falls through
		/// to ==, so comparison with null is decided by the helper.
		/// </summary>
		public override bool Equals(object o)
		{
			RodPump rodPump = o as RodPump;
			if (o != null && (object)rodPump == null)
			{
				return false;
			}
			return this == rodPump;
		}

		/// <summary>
		/// The hash is taken from DurableId boxed as object, not from any of the properties above,
		/// so setting those properties does not change it.
		/// </summary>
		public override int GetHashCode()
		{
			return ((object)DurableId).GetHashCode();
		}
	}
}
