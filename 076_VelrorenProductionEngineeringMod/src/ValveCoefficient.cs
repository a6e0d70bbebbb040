/*
 * Wraps a valve coefficient domain object and forwards every property to an implementation object
 * that comes from the base ModelItem. Each setter calls Util.WriteAccess before storing the value.
 * The catalog reference is converted between its facade and implementation forms through the
 * host's Admin. Dictionaries of getter and setter delegates expose the same properties by name for
 * generic access. Equality goes through a shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class ValveCoefficient : ModelItem, IValveCoefficient
	{ 
		internal ValveCoefficient(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

		internal ValveCoefficient(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

		#region Implementation Object

		/// <summary>
		/// The cast runs on every access and throws InvalidCastException if Implementation is not
		/// an IImplValveCoefficient.
		/// </summary>
		private IImplValveCoefficient Impl {get { return (IImplValveCoefficient)this.Implementation; }}

		/// <summary>
		/// Declared with new and static, so it hides the base member and is resolved by the
		/// compile-time type, not the runtime type.
		/// </summary>
		public static new Type InterfaceType { get { return typeof(IImplValveCoefficient); } }

		#endregion		

		#region Attributes

		[Description ("Gas flow coefficient")]
		public double GasFlowCoefficient
		{
			get { return this.Impl.GasFlowCoefficient; }
			set 
			{
			    // WriteAccess runs before the assignment, so whatever it does happens while the
			    // old value is still stored.
			    Util.WriteAccess(this);
				 this.Impl.GasFlowCoefficient = value; 
			}
		}

		[Description ("Liquid flow coefficient")]
		public double LiquidFlowCoefficient
		{
			get { return this.Impl.LiquidFlowCoefficient; }
			set 
			{
			    Util.WriteAccess(this);
				 this.Impl.LiquidFlowCoefficient = value; 
			}
		}

		public virtual ValveCoefficient NullObject
		{
			// Passes a null implementation to the same conversion that the ValveCatalogData getter
			// uses with a real one.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<ValveCoefficient>(null); }
		}


		[UnitMeasurement("Small_Area")]
		[Description ("Opening area")]
		public double OpeningArea
		{
			get { return this.Impl.OpeningArea; }
			set 
			{
			    Util.WriteAccess(this);
				 this.Impl.OpeningArea = value; 
			}
		}

		[Description ("Position")]
		public int Position
		{
			get { return this.Impl.Position; }
			set 
			{
			    Util.WriteAccess(this);
				 this.Impl.Position = value; 
			}
		}


		[Description ("")]
		public ValveCatalogData ValveCatalogData
		{
			get { return this.FacadeAccessor.Host.Admin.ToFacade<ValveCatalogData>(Impl.ValveCatalogData); }
			set 
			{
			    Util.WriteAccess(this);
				 // Converts the facade back to its implementation; the cast throws if ToImpl
				 // returns some other implementation type.
				 this.Impl.ValveCatalogData = (IImplValveCatalogData)this.FacadeAccessor.Host.Admin.ToImpl(value); 
			}
		}
 
		#endregion Attributes

		#region Operators

		public static bool operator !=(ValveCoefficient valveCoefficient1, ValveCoefficient valveCoefficient2)
		{
			// Defined through == so that the two operators can never disagree.
			return !(valveCoefficient1 == valveCoefficient2);
		}

		public static bool operator ==(ValveCoefficient valveCoefficient1, ValveCoefficient valveCoefficient2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper<ValveCoefficient>(valveCoefficient1, valveCoefficient2);
		}

		#endregion Operators

		#region GetAttributeValue

		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
				// Add throws on a duplicate key. The `as` cast gives null for a
				// non-ValveCoefficient argument, so the delegate would then fail with
				// NullReferenceException.
				dict.Add(Constants.PropertyName.Position, delegate(object me){return (me as ValveCoefficient).Position;});
				dict.Add(Constants.PropertyName.OpeningArea, delegate(object me){return (me as ValveCoefficient).OpeningArea;});
				dict.Add(Constants.PropertyName.LiquidFlowCoefficient, delegate(object me){return (me as ValveCoefficient).LiquidFlowCoefficient;});
				dict.Add(Constants.PropertyName.GasFlowCoefficient, delegate(object me){return (me as ValveCoefficient).GasFlowCoefficient;});
				dict.Add(Constants.PropertyName.ValveCatalogData, delegate(object me){return (me as ValveCoefficient).ValveCatalogData;});

			// DurableId is guarded because Add would reject a key that is already present.
			if (!dict.ContainsKey(Constants.PropertyName.DurableId)) 
				dict.Add(Constants.PropertyName.DurableId, delegate(object me){return (me as ValveCoefficient).DurableId;});

			// The base is called after these entries are added, so this class's keys are already
			// present when the base adds its own.
			base.GetAttributeValue(dict);
		}

		#endregion

		#region OnUncache

		protected override void OnUncache()
		{
			 base.OnUncache();
		}

		#endregion

		#region SetAttributeValue

		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
				// The indexer overwrites existing entries rather than throwing. Because the base
				// runs afterwards, any key it also sets ends up with the base's delegate. The
				// unboxing casts need exact types; for example, a boxed long passed for Position
				// throws InvalidCastException.
				dict[Constants.PropertyName.Position] = delegate(object me, object value){(me as ValveCoefficient).Position = (int)value;};
				dict[Constants.PropertyName.OpeningArea] = delegate(object me, object value){(me as ValveCoefficient).OpeningArea = (double)value;};
				dict[Constants.PropertyName.LiquidFlowCoefficient] = delegate(object me, object value){(me as ValveCoefficient).LiquidFlowCoefficient = (double)value;};
				dict[Constants.PropertyName.GasFlowCoefficient] = delegate(object me, object value){(me as ValveCoefficient).GasFlowCoefficient = (double)value;};
				dict[Constants.PropertyName.ValveCatalogData] = delegate(object me, object value){(me as ValveCoefficient).ValveCatalogData = (ValveCatalogData)value;};

			base.SetAttributeValue(dict);
		}

		#endregion SetAttributeValue

		#region Equals/GetHashCode

		public override bool Equals(object o)
		{
			var other = o as ValveCoefficient;
			// A non-null object of another type is unequal. A null argument falls through to the
			// == helper with other set to null.
			if (o != null && other == null){return false;}           
			return this == other;
		}

		public override int GetHashCode()
		{
			// Two facades with the same DurableId hash alike, whichever implementation instances
			// they wrap.
			return this.DurableId.GetHashCode();
		}

		#endregion

		#region Create Arguments

		/// <summary>
		/// Creation arguments that carry only a name, held in a plain backing field.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class ValveCoefficientCreateArgs : ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}
		}

		#endregion
	} 
}
