using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade for <see cref="Velroren.Production.Engineering.Model.StandardDomain.IImplIPRModelDataPoint"/>.
	/// </summary>
	[Serializable]
	[System.ComponentModel.Description("")]
	[ExcludeFromCodeCoverage]
	public class IPRModelDataPoint : ModelItem, IIPRModelDataPoint
	{
		#region Inherited Public Members
		internal IPRModelDataPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{ }
		internal IPRModelDataPoint(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{ }
		#endregion
		
		#region Member Properties
		IImplIPRModelDataPoint impl => ((IImplIPRModelDataPoint)Implementation);
		
		/// <summary>
		/// Returns the implementation type of the domain model associated with this facade.
		/// </summary>
		public static Type InterfaceType => typeof(IImplIPRModelDataPoint);
		#endregion

		#region Public Properties

		[UnitMeasurementAttribute("Pressure")]
		[Description("Bottom Hole Flowing Pressure, Pwf")]
		public double BottomHoleFlowingPressure
		{
			get
			{
				return impl.BottomHoleFlowingPressure;
			}
		
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				impl.BottomHoleFlowingPressure = value;
			}
		}		
		///<summary>
		///The MultiPointIPRModel containing the list of IPRModelDataPoints
		///</summary>
		[Description("")]
		public MultiPointIPRModel CompletionModel
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<MultiPointIPRModel>(impl.CompletionModel);
			}
		
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				impl.CompletionModel = (IImplMultiPointIPRModel)(FacadeAccessor.Host.Admin.ToImpl(value));
			}
		}		
		[UnitMeasurementAttribute("Gas_Flowrate")]
		[Description("Gas Flow Rate")]
		public double GasFlowRate
		{
			get
			{
				return impl.GasFlowRate;
			}
		
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				impl.GasFlowRate = value;
			}
		}		
		///<summary>
		///Gets the process object that is assumed to represent all possible properties
		///of a null process object of this type.
		///</summary>
		public virtual IPRModelDataPoint NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<IPRModelDataPoint>(null);
			}
		}		
		[UnitMeasurementAttribute("Liquid_Flowrate")]
		[Description("Oil Flow Rate")]
		public double OilFlowRate
		{
			get
			{
				return impl.OilFlowRate;
			}
		
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				impl.OilFlowRate = value;
			}
		}		
		[UnitMeasurementAttribute("Liquid_Flowrate")]
		[Description("Water Flow Rate")]
		public double WaterFlowRate
		{
			get
			{
				return impl.WaterFlowRate;
			}
		
			set
			{
				Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
				impl.WaterFlowRate = value;
			}
		}		
		#endregion
		
		#region Member Methods

		///<summary>
		///Returns false if both references are to the same domain object (such as the same process or the same flowstream).
		///</summary>
		public static bool operator !=(IPRModelDataPoint iPRModelDataPoint1, IPRModelDataPoint iPRModelDataPoint2)
		{
			return (!(iPRModelDataPoint1 == iPRModelDataPoint2));
		}		
		///<summary>
		///Returns true if both references are to the same domain object (such as the same process or the same flowstream).
		///</summary>
		public static bool operator ==(IPRModelDataPoint iPRModelDataPoint1, IPRModelDataPoint iPRModelDataPoint2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper<IPRModelDataPoint>(iPRModelDataPoint1, iPRModelDataPoint2);
		}		
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("GasFlowRate", (me) => (me as IPRModelDataPoint).GasFlowRate);
			dict.Add("OilFlowRate", (me) => (me as IPRModelDataPoint).OilFlowRate);
			dict.Add("WaterFlowRate", (me) => (me as IPRModelDataPoint).WaterFlowRate);
			dict.Add("BottomHoleFlowingPressure", (me) => (me as IPRModelDataPoint).BottomHoleFlowingPressure);
			dict.Add("CompletionModel", (me) => (me as IPRModelDataPoint).CompletionModel);
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", (me) => (me as IPRModelDataPoint).DurableId);
			}
			base.GetAttributeValue(dict);
		}		protected override void OnUncache()
		{
			base.OnUncache();
		}		
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict["GasFlowRate"] = (me, value) => (me as IPRModelDataPoint).GasFlowRate = (double)value;
			dict["OilFlowRate"] = (me, value) => (me as IPRModelDataPoint).OilFlowRate = (double)value;
			dict["WaterFlowRate"] = (me, value) => (me as IPRModelDataPoint).WaterFlowRate = (double)value;
			dict["BottomHoleFlowingPressure"] = (me, value) => (me as IPRModelDataPoint).BottomHoleFlowingPressure = (double)value;
			dict["CompletionModel"] = (me, value) => (me as IPRModelDataPoint).CompletionModel = (MultiPointIPRModel)value;
			base.SetAttributeValue(dict);
		}		

		///<summary>
		///Returns true if both references are to the same domain object (such as the same process or the same flowstream)
		///as of <see cref="op_Equality"/>.
		///</summary>
		public override bool Equals(Object o)
		{
			IPRModelDataPoint that = o as IPRModelDataPoint;
			if ((o != null) && ReferenceEquals(that, null))
			{
				return false;
			}
			return (this == that);
		}		
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}		
		#endregion

		#region IPRModelDataPointCreateArgs

		[ExcludeFromCodeCoverage]
		public class IPRModelDataPointCreateArgs : Infrastructure.Hosting.ICreateArgs
		{
			public string name { get; set; }
		} // End of IPRModelDataPointCreateArgs.
		#endregion		
	} // End of IPRModelDataPoint.
} // End of namespace Velroren.Production.Engineering.Model.StandardDomain
