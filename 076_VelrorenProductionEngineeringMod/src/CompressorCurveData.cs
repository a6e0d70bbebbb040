/*
 * Holds one compressor curve point (flow rate, head, power, efficiency and a link to catalog data)
 * and scales it to operating conditions. Every persisted property reads and writes through the
 * implementation object behind the `Impl` cast, and each setter calls `WriteAccess` before
 * storing. The scaling methods take the stored catalog values and apply the ratio of operating
 * speed to catalog speed. The attribute overrides register getters and setters by key, and then
 * chain to the base class.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public  class CompressorCurveData: ModelItem, ICompressorCurveData
	{
		/// <summary>
		/// Rate scales linearly with the speed ratio; for example, with Flowrate 100, speed 3000
		/// and catalog speed 1500, the result is 100 * 3000 / 1500 = 200. A zero catalog speed is
		/// not caught here, so double division yields infinity or NaN instead of throwing.
		/// </summary>
		public double GetOperationRate(double operatingSpeed, double catalogSpeed)
		{
			double flowrate = this.Flowrate;
			double speed = operatingSpeed;
			double referenceSpeed = catalogSpeed;
			
			if(double.IsNaN(flowrate) || double.IsNaN(speed) || double.IsNaN(referenceSpeed))
			{
				return double.NaN;
			}
			
			return flowrate * speed / referenceSpeed;
		}

		/// <summary>
		/// Head scales with the square of the speed ratio and linearly with the stage count. For
		/// example, with Head 50, 2 stages, speeds 3000 and 1500, and a NaN factor, the result is
		/// 50 * 2 * 4 * 1 = 400.
		/// </summary>
		public double GetOperationHead(double operatingSpeed, double catalogSpeed, double workingStages, double headFactor)
		{
			double head = this.Head;
			double speed = operatingSpeed;
			double referenceSpeed = catalogSpeed;
			double stages = workingStages;
			double factor = headFactor;
			if(double.IsNaN(head) || double.IsNaN(speed) || double.IsNaN(referenceSpeed) || double.IsNaN(stages))
			{
				return double.NaN;
			}
			// A NaN head factor counts as neutral instead of propagating, unlike the other inputs,
			// which return NaN early.
			double effectiveFactor = double.IsNaN(factor) ? 1D : factor;
			return head * stages * Math.Pow(speed / referenceSpeed, 2) * effectiveFactor;
		}

		/// <summary>
		/// Power scales with the cube of the speed ratio and linearly with the stage count. For
		/// example, with Power 10, 2 stages and a speed ratio of 2, the result is 10 * 2 * 8 = 160.
		/// </summary>
		public double GetOperationPower(double operatingSpeed, double catalogSpeed, double workingStages)
		{
			double power = this.Power;
			double speed = operatingSpeed;
			double referenceSpeed = catalogSpeed;
			double stages = workingStages;
			
			if(double.IsNaN(power) || double.IsNaN(speed) || double.IsNaN(referenceSpeed) || double.IsNaN(stages))
			{
				return double.NaN;
			}
			
			return power * stages * Math.Pow(speed / referenceSpeed, 3);
		}

		/// <summary>
		/// This method does not read stored properties and takes already-scaled values, so callers
		/// usually pass the results of the three methods above.
		/// </summary>
		public double GetOperationEfficiency(double power, double head, double rate)
		{
			double powerValue = power;
			double headValue = head;
			double rateValue = rate;
			
			if(double.IsNaN(powerValue) || double.IsNaN(headValue) || double.IsNaN(rateValue))
			{
				return double.NaN;
			}
			
			
			// Feeding in the example results above (head 400, rate 200, power 160) gives 8,000,000
			// / (160 * 34.3 * 3960) ≈ 0.368. A zero power gives infinity or NaN, not an exception.
			return (headValue * rateValue * 100.0) / (powerValue * 34.3 * 3960.0);
		}

		internal CompressorCurveData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}
		
		/// <summary>
		/// Passes a null facade accessor to the base class, so members that go through
		/// `FacadeAccessor` depend on how the base class handles that.
		/// </summary>
		internal CompressorCurveData(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{
		}
		
		/// <summary>
		/// This cast throws `InvalidCastException` if `Implementation` is a different type.
		/// </summary>
		private IImplCompressorCurveData Impl
		{
			get
			{
				return (IImplCompressorCurveData)Implementation;
			}
		}
		
		public static System.Type InterfaceType
		{
			get
			{
				return typeof(IImplCompressorCurveData);
			}
		}
		
		[Description("")]
		public CompressorCatalogData CompressorCatalogData
		{
			get
			{
				// Converts the implementation-side link to its facade wrapper on every read, so
				// the object returned depends on `ToFacade`.
				return FacadeAccessor.Host.Admin.ToFacade<CompressorCatalogData>(Impl.CompressorCatalogData);
			}
			set
			{
				// Write access is requested before the implementation is touched, so a refused
				// write leaves the stored link unchanged.
				DataObjectManagement.Util.WriteAccess(this);
				Impl.CompressorCatalogData = (IImplCompressorCatalogData)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		
		[UnitMeasurement("Efficiency")]
		[Description("Efficiency")]
		[Validator(GreaterThanOrEqualTo = 0.01, LessThanOrEqualTo = 1)]
		[System.ComponentModel.DefaultValue(1)]
		public double Efficiency
		{
			get
			{
				return Impl.Efficiency;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				Impl.Efficiency = value;
			}
		}
		
		[UnitMeasurement("Surface_Gas_Flowrate")]
		[Description("Flow rate")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 327)]
		public double Flowrate
		{
			get
			{
				return Impl.Flowrate;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				Impl.Flowrate = value;
			}
		}
		
		[UnitMeasurement("Compressor_Head")]
		[Description("Head")]
		[Validator(GreaterThanOrEqualTo = 0.0)]
		public double Head
		{
			get
			{
				return Impl.Head;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				Impl.Head = value;
			}
		}
		
		/// <summary>
		/// Returns whatever the host maps a null implementation to.
		/// </summary>
		public virtual CompressorCurveData NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<CompressorCurveData>(null);
			}
		}
		
		[UnitMeasurement("Power")]
		[Description("Power")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 7500000000.0)]
		public double Power
		{
			get
			{
				return Impl.Power;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				Impl.Power = value;
			}
		}
		
		public static bool operator !=(CompressorCurveData compressorCurveData1, CompressorCurveData compressorCurveData2)
		{
			return (!(compressorCurveData1 == compressorCurveData2));
		}
		
		/// <summary>
		/// Both operators delegate to a shared helper, and `!=` is defined as its negation so the
		/// two stay consistent.
		/// </summary>
		public static bool operator ==(CompressorCurveData compressorCurveData1, CompressorCurveData compressorCurveData2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper(compressorCurveData1, compressorCurveData2);
		}
		
		/// <summary>
		/// `Add` throws on a duplicate key, so each key here must be new when this runs. The
		/// identity key is guarded because a subclass may already have registered it.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("yh7538h4vcoh", (me) => (me as CompressorCurveData).Flowrate);
			dict.Add(StringResolver.mf5ztghr("", 5445), (me)=>(me as CompressorCurveData).Head);
			
			dict.Add(StringResolver.mf5ztghr("", 59252), (me)=>(me as CompressorCurveData).Efficiency);
			
			dict.Add(StringResolver.mf5ztghr("", 56282), (me)=>(me as CompressorCurveData).Power);
			
			dict.Add(StringResolver.mf5ztghr("", 53126), (me)=>(me as CompressorCurveData).CompressorCatalogData);
			if(!dict.ContainsKey(StringResolver.mf5ztghr("", 63954)))
			{
				dict.Add(StringResolver.mf5ztghr("", 63954), (me) => ((OdtDomainObjectBase)(me as CompressorCurveData)).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// The indexer overwrites existing entries, so this registration is idempotent. Casts from
		/// object throw if the value has the wrong type.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict["yh7538h4vcoh"] = (me, value) => (me as CompressorCurveData).Flowrate = (double)value; 
			dict[StringResolver.mf5ztghr("", 5445)] = (me, value) => (me as CompressorCurveData).Head = (double)value;
			
			dict[StringResolver.mf5ztghr("", 59252)] = (me, value) => (me as CompressorCurveData).Efficiency = (double)value;
			
			dict[StringResolver.mf5ztghr("", 56282)] = (me, value) => (me as CompressorCurveData).Power = (double)value;
			
			dict[StringResolver.mf5ztghr("", 53126)] = (me, value) => (me as CompressorCurveData).CompressorCatalogData = (CompressorCatalogData)value;
			
			base.SetAttributeValue(dict);
		}
		
		/// <summary>
		/// Any non-null object that is not a `CompressorCurveData` is unequal. Otherwise the
		/// comparison, including a null argument, goes through the `==` helper.
		/// </summary>
		public override Boolean Equals(Object o)
		{
			CompressorCurveData ccd = o as CompressorCurveData;
			
			if (o != null && ReferenceEquals(ccd, null))
			{
				return false;
			}
			
			return this == ccd;
		}
		
		/// <summary>
		/// The hash comes from `DurableId` only, which keeps it in line with identity-based
		/// equality.
		/// </summary>
		public override Int32 GetHashCode()
		{
			return this.DurableId.GetHashCode();
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class CompressorCurveDataCreateArgs : ICreateArgs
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
	}
}
