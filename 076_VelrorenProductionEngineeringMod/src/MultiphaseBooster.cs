using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Generated code ...
	/// <summary>
	/// A multiphase booster.
	/// </summary>
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public partial class MultiphaseBooster : Equipment, IMultiphaseBooster
	{
		#region Constructors
		
		/// <summary>
		/// An Args passed into CreateAndCommit when creating a MultiphaseBooster.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class MultiphaseBoosterCreateArgs : ICreateArgs
		{
			private string m_Name;
			
			/// <summary>
			/// Gets or sets the name.
			/// </summary>
			public string name { get { return m_Name; } set { m_Name = value; } }
		}
		
		#endregion
		#region "Internal" constructors / protected constructors

		/// <summary>
		/// Constructor of the facade: Do not use this constructor in client code.
		/// </summary>
		/// <param name="accessor">back door in order not to expose domainObjectImpl</param>
		/// <param name="domainObjectImpl">an impl that is already cached in the repository</param>
		[DebuggerHidden()]
		internal MultiphaseBooster(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

		/// <summary>
		/// Constructor of the facade: Do not use this constructor.
		/// </summary>
		/// <param name="domainObjectImpl">an impl that is already cached in the repository</param>
		[DebuggerHidden()]
		internal MultiphaseBooster(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

		#endregion

		#region "Private" members

		[DebuggerHidden()]
		private IImplMultiphaseBooster Impl
		{
			get { return (IImplMultiphaseBooster) Implementation; }
		}
		#endregion

		#region Properties (Including computed data)
		
		/// <summary>
		/// Type of the interface that is responsible to implement behavior in the kernel. 
		/// </summary>
		public static Type InterfaceType
		{
			get { return typeof(IImplMultiphaseBooster); }
		}

		/// <summary>
		/// A null instance for the class.
		/// </summary>
		public virtual MultiphaseBooster NullObject
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<MultiphaseBooster>(null); }
		}
				
		/// <summary>
		/// Power
		/// </summary>
		[UnitMeasurement("Power")]
		[Description("Power")]
		[Sensitivity("power", "REPLACE")]
		[SensitivityResourceKey("SV_Power")]
		[Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 7456998715.0)]
		public Double Power
		{
			get { return Impl.Power; }
			set
			{
				Util.WriteAccess(this);
				Impl.Power = value;
			}
		}
		
				
		/// <summary>
		/// Discharge Pressure
		/// </summary>
		[UnitMeasurement("Pressure")]
		[Description("Discharge Pressure")]
		[Sensitivity("pout", "REPLACE")]
		[SensitivityResourceKey("SV_Discharge_Pressure")]
		[Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 137895146.0)]
		public Double Pressure
		{
			get { return Impl.Pressure; }
			set
			{
				Util.WriteAccess(this);
				Impl.Pressure = value;
			}
		}
		
				
		/// <summary>
		/// Pressure Differential
		/// </summary>
		[UnitMeasurement("Differential_Pressure")]
		[Description("Pressure Differential")]
		[Sensitivity("dp", "REPLACE")]
		[SensitivityResourceKey("SV_Pressure_Differential")]
		[Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 68947573.0)]
		public Double PressureDifferential
		{
			get { return Impl.PressureDifferential; }
			set
			{
				Util.WriteAccess(this);
				Impl.PressureDifferential = value;
			}
		}
		
				
		/// <summary>
		/// Pressure Ratio
		/// </summary>
		[Description("Pressure Ratio")]
		[Sensitivity("pratio", "REPLACE")]
		[SensitivityResourceKey("SV_Pressure_Ratio")]
		[Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1000)]
		public Double PressureRatio
		{
			get { return Impl.PressureRatio; }
			set
			{
				Util.WriteAccess(this);
				Impl.PressureRatio = value;
			}
		}
		
				
		[Description("")]
		public BoosterParameterBag SelectedParameterBag
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<BoosterParameterBag>(Impl.SelectedParameterBag); }
			set
			{
				Util.WriteAccess(this);
				Impl.SelectedParameterBag = (IImplBoosterParameterBag)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		
		#endregion
		
	
		#region Internal members

		/// <summary>
		/// Method that is used to refresh the object to its persisted state.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			
			m_definedParameterBags = null;
		}

		#region DefinedParameterBags

		private IDomainObjectCollection<BoosterParameterBag> m_definedParameterBags;

		private IDomainObjectCollection<IImplBoosterParameterBag> GetDefinedParameterBagImpls()
		{
			return Impl.DefinedParameterBags;
		}
		
		private readonly System.Collections.Generic.Dictionary<System.Type, BoosterType> typeMapping =
			new System.Collections.Generic.Dictionary<System.Type, BoosterType>()
			{
				{typeof(GenericBoosterParameterBag), BoosterType.generic},
				{typeof(MelteToBoosterParameterBag), BoosterType.melteToBooster},
				{typeof(MelteToWetGasCompressorParameterBag), BoosterType.melteToWetGasCompressor}
			};

		public BoosterType BoosterType
		{
			get
			{
				return typeMapping[SelectedParameterBag.GetType()];
			}
			set
			{
				switch (value)
				{
					case BoosterType.generic:
						SwitchOrCreateSelectedParameterBag<GenericBoosterParameterBag>();
						break;
					case BoosterType.melteToBooster:
						SwitchOrCreateSelectedParameterBag<MelteToBoosterParameterBag>();
						break;
					case BoosterType.melteToWetGasCompressor:
						SwitchOrCreateSelectedParameterBag<MelteToWetGasCompressorParameterBag>();
						break;
					default:
						throw new NotImplementedException();
				}
			}
		}
		
		public override Type EffectiveEquipmentType
		{
			get { return SelectedParameterBag.GetEffectiveType(); }
		}
		
		public T GetSelectedParameterBag<T>() where T : BoosterParameterBag
		{
			return SelectedParameterBag as T;
		}
		
		public override void Initialize(bool isCreate, bool isClone)
		{
			if (isCreate && !isClone)
			{
				CreateParameterBag<GenericBoosterParameterBag>();
			}
			base.Initialize(isCreate, isClone);
		}
		
		/// <summary>
		/// Used to determine if this item is relevant in the context of the validation service.
		/// </summary>
		public override bool IsValidationContextItem()
		{
			return IsActive;
		}
		
		public T SwitchOrCreateSelectedParameterBag<T>() where T : BoosterParameterBag
		{
			T paraBag = DefinedParameterBags.OfType<T>().FirstOrDefault();
			if (paraBag != null)
			{
				TransactionHelper.InsideTransaction<MultiphaseBooster>(
					this,
					delegate(INuTransaction transaction)
					{
						SelectedParameterBag = paraBag;
					}
				);
				return paraBag;
			}
			else
			{
				return CreateParameterBag<T>();
			}
		}
		
		// Create a new parameter bag inside a transaction, and then set it as the selected parameter bag
		private T CreateParameterBag<T>() where T : BoosterParameterBag
		{
			T returnObj = null;
			using (INuTransaction transaction = NuDataManager.NewTransaction())
			{
				transaction.Lock(this);	// In case another thread modified equipment in the meantime
				returnObj = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<T>(DataSource);
				transaction.Lock(returnObj);
				returnObj.Initialize(true, false);
				returnObj.Booster = this;
				SelectedParameterBag = returnObj;
				transaction.Commit();
			}
			return returnObj;
		}

		#endregion
		
		#region Validation
		internal override string GetValidationPath()
		{
			return CoreResourceStrings.Validation_MultiphaseBooster +
				(string.IsNullOrEmpty(Name) ? string.Empty : CoreResourceStrings.Validation_Colon + Name);
		}
		#endregion
		
		#region Generic storage members

		/// <summary>
		/// Immutable characteristics for this ODT type, 
		/// like <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute"/>
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			dict.Add("Power", delegate(object me) { return (me as MultiphaseBooster).Power; });
			dict.Add("Pressure", delegate(object me) { return (me as MultiphaseBooster).Pressure; });
			dict.Add("PressureDifferential", delegate(object me) { return (me as MultiphaseBooster).PressureDifferential; });
			dict.Add("PressureRatio", delegate(object me) { return (me as MultiphaseBooster).PressureRatio; });
			dict.Add("SelectedParameterBag", delegate(object me) { return (me as MultiphaseBooster).SelectedParameterBag; });
			if (dict.ContainsKey("DefinedParameterBags") == false)
				dict.Add("DefinedParameterBags", delegate(object me) { return (me as MultiphaseBooster).DurableId; });
			base.GetAttributeValue(dict);
		}
		
		/// <summary>
		/// Method for setting the attribute value by its name.  Defining this method for every domain object
		/// reduces the need for reflection.  This method is called only if it is defined using the
		/// GenericStorageFlag attribute on the domain object type.
		/// </summary>
		/// <param name="dict"></param>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			dict["Power"] = delegate(object me, object value) { (me as MultiphaseBooster).Power = (double)value; };
			dict["Pressure"] = delegate(object me, object value) { (me as MultiphaseBooster).Pressure = (double)value; };
			dict["PressureDifferential"] = delegate(object me, object value) { (me as MultiphaseBooster).PressureDifferential = (double)value; };
			dict["PressureRatio"] = delegate(object me, object value) { (me as MultiphaseBooster).PressureRatio = (double)value; };
			dict["SelectedParameterBag"] = delegate(object me, object value) { (me as MultiphaseBooster).SelectedParameterBag = (BoosterParameterBag)value; };
			base.SetAttributeValue(dict);
		}
		#endregion

		#region Overrides from System.Object
		/// <summary>
		/// Derived from Object, we have defined our own equality semantic.  We need to override this to use our
		/// definition of equality and comparability for the hashcode.
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public override bool Equals(Object o)
		{
			MultiphaseBooster other = o as MultiphaseBooster;

			// if the cast to other fails, then clearly the object can't be multiphaseBooster
			if (o != null && other == null)
			{
				return false; // o is not a MultiphaseBooster
			}

			return this == other;
		}

		/// <summary>
		/// Derived from Object, we have defined our own equality semantic.  We need to define overriding 
		/// behavior for hashcodes.  We delegate to the DurableId class to create compare hashcodes.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}
		#endregion
		
		#region Operators
		
		/// <summary>
		/// The not equal operator.
		/// Earlier, this operator was deprecated, and considered to have the same functionality as ==;
		/// Now, it is the exact opposite of ==.
		/// </summary>
		/// <param name="multiphaseBooster1">The first item to compare.</param>
		/// <param name="multiphaseBooster2">The second item to compare.</param>
		/// <returns>If the two inputs represent the same repository item.</returns>
		public static bool operator !=(MultiphaseBooster multiphaseBooster1, MultiphaseBooster multiphaseBooster2)
		{
			return !(multiphaseBooster1 == multiphaseBooster2);
		}

		/// <summary>
		/// The equals operator.
		/// </summary>
		/// <param name="multiphaseBooster1">The first item to compare.</param>
		/// <param name="multiphaseBooster2">The second item to compare.</param>
		/// <returns>If the two inputs represent the same repository item.</returns>
		public static bool operator ==(MultiphaseBooster multiphaseBooster1, MultiphaseBooster multiphaseBooster2)
		{
			return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(multiphaseBooster1, multiphaseBooster2);
		}

		#endregion

		#endregion
	}
	#endregion
}
