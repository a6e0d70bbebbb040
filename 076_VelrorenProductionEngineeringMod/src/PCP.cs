/*
 * Presents a PCP equipment record as a facade whose properties hold no state of their own: each
 * getter reads from and each setter writes to an IImplPCP implementation object, and every setter
 * calls DataObjectManagement.Util.WriteAccess first. Initialize fills in defaults and a new
 * catalog object, but only for a fresh creation and not for a clone. GetAttributeValue and
 * SetAttributeValue register name-keyed lambdas, so callers can read and write properties by
 * string. Equality goes through a shared helper, while the hash code comes from DurableId.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
    [ExcludeFromCodeCoverage]
    public partial class PCP : Equipment, IDurableIdAndName, IParameterKeyFromSubCode, IPCP
	{
		/// <summary>
		/// Calls the base first, so base setup is done before any defaults are written through the
		/// implementation.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);

			// Defaults are applied only when the object is newly created and not cloned, so a
			// clone keeps the values it was copied with. Loading an existing object (isCreate
			// false) also leaves the stored values untouched.
			if (isCreate && !isClone)
			{
				IsTopDrive = false;
				OperatingSpeed = 10.4719754999949378;
				HasGasSeparator = false;
				GasSeparatorEfficiency = 1;
				HeadFactor = 1;
				FlowrateFactor = 1;
				PowerFactor = 1;
				SlipFactor = 1;
				CoefficientA = 1;
				CoefficientB = 0;
				// A new catalog object is created through the facade accessor against this
				// object's DataSource and attached through the CatalogData setter, so it is
				// converted to its implementation on assignment.
				CatalogData = FacadeAccessor.Create<PCPCatalogData>(DataSource);
			}
		}
		
		/// <summary>
		/// Builds a curve name from Model, adding the head factor only when it carries information.
		/// For example, Model "A" with HeadFactor 1.5 gives "A 1.5", while HeadFactor 1 or NaN
		/// gives just "A".
		/// </summary>
		public string GetCrvName()
		{
			// NaN is tested on its own because NaN == 1 is always false, so without that test a
			// NaN factor would be appended as "NaN".
			if (!(double.IsNaN(HeadFactor)|| HeadFactor==1d))
            {              
                // Invariant culture keeps the decimal point fixed (1.5, not 1,5) whatever the
                // thread's culture. A null Model is treated as empty by string concatenation,
                // giving " 1.5".
                return Model + ' ' + HeadFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return Model;
            }


		}

		/// <summary>
		/// Only active items take part in validation, since the result is the IsActive flag alone.
		/// </summary>
		public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        /// <summary>
        /// Maps a sub-code to a property key and a flag. The flag is true only for the seat-depth
        /// code. Any sub-code not listed yields an empty key and false, so callers must check for
        /// the empty string rather than expect an exception.
        /// </summary>
        public (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            switch (subCode)
            {
                case CompletionTubingConstants.Sc_SeatDepth:
                    return (CompletionTubingConstants.PropertyKey_Length, true);
                case CompletionTubingConstants.Sc_SeatTvd:
                    return (CompletionTubingConstants.PropertyKey_Tvd, false);
                case CompletionTubingConstants.Sc_SensorTvd:
                    return (CompletionTubingConstants.PropertyKey_LocationTvd, false);
                default:
                    return (string.Empty, false);
            }
                    
		}

	#region .ctor's & static type ...

		/// <summary>
		/// The facade wraps an existing implementation object. The accessor may be null, as the
		/// second constructor passes it.
		/// </summary>
		internal PCP (IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base (accessor, domainObjectImpl) {}
		
		internal PCP (IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
		{}

		/// <summary>
		/// Every property goes through this cast. If Implementation is not an IImplPCP, the cast
		/// throws InvalidCastException on first property access rather than at construction.
		/// </summary>
		private IImplPCP PcpImplementation { get{ return (IImplPCP) Implementation; } }

		/// <summary>
		/// Exposes the implementation interface type that this facade expects behind it.
		/// </summary>
		public static Type InterfaceType { get { return typeof (IImplPCP); } } 


		#region Nested type: Create arguments

		[ExcludeFromCodeCoverage]
		public class PCPCreateArgs : ICreateArgs
		{
			private string m_Name;

			public string name
			{
				get => m_Name;
				set => m_Name = value;
			}
		}

		#endregion

		#endregion

		#region PCP

		
		[UnitMeasurement ("Motor_Speed")]
		[Description("Base Speed")]
		[DefaultValue(376.99111801)]
		public double BaseSpeed
		{
			get
			{
				// Getters read straight through to the implementation, so any change made there is
				// seen at once with no caching in the facade.
				return PcpImplementation.BaseSpeed;
			}
			set
			{
				// Each setter calls WriteAccess with this object before changing the
				// implementation, and every setter below repeats the same two-step order.
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.BaseSpeed = value;
			}
		}

		
		[UnitMeasurement ("Inside_Diameter")]
		[Description("Casing Inside Diameter")]
		public double CasingID
		{
			get
			{
				return PcpImplementation.CasingID;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.CasingID = value;
			}
		}

		
		[Description("")]
		public PCPCatalogData CatalogData
		{
			get
			{
				// Converts the implementation's catalog object into its facade through the host
				// admin on every read, rather than holding a facade field.
				return FacadeAccessor.Host.Admin.ToFacade<PCPCatalogData>(PcpImplementation.CatalogData);
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				// The incoming facade is converted back to its implementation and cast to
				// IImplPCPCatalogData. A value whose implementation is of another type makes the
				// cast throw.
				PcpImplementation.CatalogData = (IImplPCPCatalogData)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		
		[Description("Power coefficient A")]
		[DefaultValue(1)]
		public double CoefficientA
		{
			get
			{
				return PcpImplementation.CoefficientA;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.CoefficientA = value;
			}
		}

		
		[Description("Power coefficient B")]
		[DefaultValue(0)]
		public double CoefficientB
		{
			get
			{
				return PcpImplementation.CoefficientB;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.CoefficientB = value;
			}
		}

		
		[UnitMeasurement ("Inside_Diameter")]
		[Description("Diameter")]
		public double Diameter
		{
			get
			{
				return PcpImplementation.Diameter;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.Diameter = value;
			}
		}

		
		[Description("Flowrate Factor")]
		[DefaultValue(1)]
		public double FlowrateFactor
		{
			get
			{
				return PcpImplementation.FlowrateFactor;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.FlowrateFactor = value;
			}
		}

		
		[UnitMeasurement ("Efficiency")]
		[Description("Gas Separator Efficiency")]
		[DefaultValue(1)]
		public double GasSeparatorEfficiency
		{
			get
			{
				return PcpImplementation.GasSeparatorEfficiency;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.GasSeparatorEfficiency = value;
			}
		}

		
		[Description("Has Gas Separator")]
		public bool HasGasSeparator
		{
			get
			{
				return PcpImplementation.HasGasSeparator;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.HasGasSeparator = value;
			}
		}

		
		[Description("Head Factor")]
		[DefaultValue(1)]
		public double HeadFactor
		{
			get
			{
				return PcpImplementation.HeadFactor;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.HeadFactor = value;
			}
		}

		
		[Description("Is Top Drive")]
		public bool IsTopDrive
		{
			get
			{
				return PcpImplementation.IsTopDrive;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.IsTopDrive = value;
			}
		}

		
		[Description("Manufacturer")]
		public string Manufacturer
		{
			get
			{
				return PcpImplementation.Manufacturer;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.Manufacturer = value;
			}
		}

		
		[Description("Model")]
		public string Model
		{
			get
			{
				return PcpImplementation.Model;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.Model = value;
			}
		}

		
		[UnitMeasurement ("Liquid_Flowrate")]
		[Description("Nominal Flowrate")]
		public double NominalFlowRate
		{
			get
			{
				return PcpImplementation.NominalFlowRate;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.NominalFlowRate = value;
			}
		}

		
		public virtual PCP NullObject
		{
			get
			{
				// Obtains the null-object facade by asking the host admin to wrap a null
				// implementation.
				return FacadeAccessor.Host.Admin.ToFacade<PCP>(null);
			}
		}

		
		[UnitMeasurement ("Liquid_Flowrate")]
		[Description("Operating Production Rate")]
		public double OperatingProductionRate
		{
			get
			{
				return PcpImplementation.OperatingProductionRate;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.OperatingProductionRate = value;
			}
		}

		
		[UnitMeasurement ("Motor_Speed")]
		[Description("Operating Speed")]
		[Sensitivity(new object[] {
			@"speed",
			"pcp"})]
		[SensitivityResourceKeyAttribute("SV_Operating_Speed")]
		[Validator(Required = true, GreaterThan = 0)]
		[DefaultValue(376.99111801)]
		public double OperatingSpeed
		{
			get
			{
				return PcpImplementation.OperatingSpeed;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.OperatingSpeed = value;
			}
		}

		
		[UnitMeasurement ("Power")]
		[Description("Power")]
		public double Power
		{
			get
			{
				return PcpImplementation.Power;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.Power = value;
			}
		}

		
		[Description("Power Correction")]
		public bool PowerCorrection
		{
			get
			{
				return PcpImplementation.PowerCorrection;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.PowerCorrection = value;
			}
		}

		
		[Description("Power Factor")]
		[DefaultValue(1)]
		public double PowerFactor
		{
			get
			{
				return PcpImplementation.PowerFactor;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.PowerFactor = value;
			}
		}

		
		[Description("Recombine gas at wellhead")]
		public bool RecombineGas
		{
			get
			{
				return PcpImplementation.RecombineGas;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.RecombineGas = value;
			}
		}

		
		[UnitMeasurement ("Inside_Diameter")]
		[Description("Rod Diameter")]
		[Sensitivity(new object[] {
			@"roddiam",
			"pcp"})]
		[SensitivityResourceKeyAttribute("SV_Rod_Diameter")]
		public double RodDiameter
		{
			get
			{
				return PcpImplementation.RodDiameter;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.RodDiameter = value;
			}
		}

		
		[UnitMeasurement ("Dimensionless")]
		[Description("Slip Factor")]
		[DefaultValue(1)]
		[Sensitivity(new object[] {
			@"SLIPFACTOR",
			"PCPCRV"})]
		[SensitivityResourceKeyAttribute("SV_Slip_Factor")]
		public double SlipFactor
		{
			get
			{
				return PcpImplementation.SlipFactor;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.SlipFactor = value;
			}
		}

		
		[Description("Speed Factor")]
		[DefaultValue(1)]
		public double SpeedFactor
		{
			get
			{
				return PcpImplementation.SpeedFactor;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.SpeedFactor = value;
			}
		}

		
		[Description("Use Power")]
		public bool UsePower
		{
			get
			{
				return PcpImplementation.UsePower;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.UsePower = value;
			}
		}

		
		[Description("Use Viscosity Correction")]
		public bool UseViscosityCorrection
		{
			get
			{
				return PcpImplementation.UseViscosityCorrection;
			}
			set
			{
				DataObjectManagement.Util.WriteAccess(this);
				PcpImplementation.UseViscosityCorrection = value;
			}
		}

		#endregion

		#region Common utilitiy functions

		/// <summary>
		/// Defined as the negation of ==, so the two operators always agree.
		/// </summary>
		public static bool operator != (PCP pCP1, PCP pCP2) 
		{
			return !(pCP1 == pCP2);
		}

		
		public static bool operator == (PCP pCP1, PCP pCP2)
		{
			// Equality, including the handling of null operands, is left entirely to the shared
			// domain-object helper.
			return OdtDomainObjectBase.OperatorEqualEqualHelper(pCP1, pCP2); 
		}

		
		/// <summary>
		/// Registers a read lambda per property name. Each lambda casts the target with as, so a
		/// target that is not a PCP makes the lambda throw NullReferenceException.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// Add is used here, so a key that is already in the dictionary raises
			// ArgumentException. Every key must be unique among the entries this method adds
			// before the base call.
			dict.Add(@"BaseSpeed", (me) => { return (me as PCP).BaseSpeed; });
			dict.Add(@"CasingID", (me) => { return (me as PCP).CasingID; });
			dict.Add(@"OperatingProductionRate", (me) => { return (me as PCP).OperatingProductionRate; });
			dict.Add(@"OperatingSpeed", (me) => { return (me as PCP).OperatingSpeed; });
			dict.Add(@"Diameter", (me) => { return (me as PCP).Diameter; });
			dict.Add(@"GasSeparatorEfficiency", (me) => { return (me as PCP).GasSeparatorEfficiency; });
			dict.Add(@"HasGasSeparator", (me) => { return (me as PCP).HasGasSeparator; });
			dict.Add(@"HeadFactor", (me) => { return (me as PCP).HeadFactor; });
			dict.Add(@"Manufacturer", (me) => { return (me as PCP).Manufacturer; });
			dict.Add(@"NominalFlowRate", (me) => { return (me as PCP).NominalFlowRate; });
			dict.Add(@"Model", (me) => { return (me as PCP).Model; });
			dict.Add(@"UseViscosityCorrection", (me) => { return (me as PCP).UseViscosityCorrection; });
			dict.Add(@"Power", (me) => { return (me as PCP).Power; });
			dict.Add(@"UsePower", (me) => { return (me as PCP).UsePower; });
			dict.Add(@"SpeedFactor", (me) => { return (me as PCP).SpeedFactor; });
			dict.Add(@"SlipFactor", (me) => { return (me as PCP).SlipFactor; });
			dict.Add(@"FlowrateFactor", (me) => { return (me as PCP).FlowrateFactor; });
			dict.Add(@"PowerFactor", (me) => { return (me as PCP).PowerFactor; });
			dict.Add(@"IsTopDrive", (me) => { return (me as PCP).IsTopDrive; });
			dict.Add(@"RodDiameter", (me) => { return (me as PCP).RodDiameter; });
			dict.Add(@"PowerCorrection", (me) => { return (me as PCP).PowerCorrection; });
			dict.Add(@"CoefficientA", (me) => { return (me as PCP).CoefficientA; });
			dict.Add(@"CoefficientB", (me) => { return (me as PCP).CoefficientB; });
			dict.Add(@"RecombineGas", (me) => { return (me as PCP).RecombineGas; });
			dict.Add(@"CatalogData", (me) => { return (me as PCP).CatalogData; });
			// DurableId is added only if it is absent, so an entry already placed in the
			// dictionary is kept and Add does not throw on the duplicate.
			if (!dict.ContainsKey(@"DurableId")) {
			  dict.Add(@"DurableId", (me) => { return (me as PCP).DurableId; });
			}

			// The base call comes after this class's entries, so the base adds its own getters
			// once these are in place.
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		
		/// <summary>
		/// Registers a write lambda per property name. The indexer is used instead of Add, so
		/// existing entries are overwritten rather than raising on duplicates.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// Each value is unboxed with an exact cast, so a boxed int passed for a double
			// property throws InvalidCastException. The write goes through the property setter, so
			// WriteAccess still runs.
			dict[@"BaseSpeed"] = (me, value) => { (me as PCP).BaseSpeed = (double)value; return ; };
			dict[@"CasingID"] = (me, value) => { (me as PCP).CasingID = (double)value; return ; };
			dict[@"OperatingProductionRate"] = (me, value) => { (me as PCP).OperatingProductionRate = (double)value; return ; };
			dict[@"OperatingSpeed"] = (me, value) => { (me as PCP).OperatingSpeed = (double)value; return ; };
			dict[@"Diameter"] = (me, value) => { (me as PCP).Diameter = (double)value; return ; };
			dict[@"GasSeparatorEfficiency"] = (me, value) => { (me as PCP).GasSeparatorEfficiency = (double)value; return ; };
			dict[@"HasGasSeparator"] = (me, value) => { (me as PCP).HasGasSeparator = (bool)value; return ; };
			dict[@"HeadFactor"] = (me, value) => { (me as PCP).HeadFactor = (double)value; return ; };
			dict[@"Manufacturer"] = (me, value) => { (me as PCP).Manufacturer = (string)value; return ; };
			dict[@"NominalFlowRate"] = (me, value) => { (me as PCP).NominalFlowRate = (double)value; return ; };
			dict[@"Model"] = (me, value) => { (me as PCP).Model = (string)value; return ; };
			dict[@"UseViscosityCorrection"] = (me, value) => { (me as PCP).UseViscosityCorrection = (bool)value; return ; };
			dict[@"Power"] = (me, value) => { (me as PCP).Power = (double)value; return ; };
			dict[@"UsePower"] = (me, value) => { (me as PCP).UsePower = (bool)value; return ; };
			dict[@"SpeedFactor"] = (me, value) => { (me as PCP).SpeedFactor = (double)value; return ; };
			dict[@"SlipFactor"] = (me, value) => { (me as PCP).SlipFactor = (double)value; return ; };
			dict[@"FlowrateFactor"] = (me, value) => { (me as PCP).FlowrateFactor = (double)value; return ; };
			dict[@"PowerFactor"] = (me, value) => { (me as PCP).PowerFactor = (double)value; return ; };
			dict[@"IsTopDrive"] = (me, value) => { (me as PCP).IsTopDrive = (bool)value; return ; };
			dict[@"RodDiameter"] = (me, value) => { (me as PCP).RodDiameter = (double)value; return ; };
			dict[@"PowerCorrection"] = (me, value) => { (me as PCP).PowerCorrection = (bool)value; return ; };
			dict[@"CoefficientA"] = (me, value) => { (me as PCP).CoefficientA = (double)value; return ; };
			dict[@"CoefficientB"] = (me, value) => { (me as PCP).CoefficientB = (double)value; return ; };
			dict[@"RecombineGas"] = (me, value) => { (me as PCP).RecombineGas = (bool)value; return ; };
			dict[@"CatalogData"] = (me, value) => { (me as PCP).CatalogData = (PCPCatalogData)value; return ; };
			// The base call runs last, so any key it also assigns replaces the entry set here.
			base.SetAttributeValue(dict);
		}

		
		/// <summary>
		/// Returns false for a non-null object that is not a PCP. Otherwise it falls through to ==,
		/// where a null argument is compared as a null PCP.
		/// </summary>
		public override bool Equals(object o)
		{
			PCP x = o as PCP;
			if (o != null && x == null)  
			{
				return false;
			}

			return this == x;
		}

		
		public override int GetHashCode()
		{
			// The hash is taken from DurableId alone, so it stays stable while DurableId does.
			return DurableId.GetHashCode();
		}

		#endregion

	}

}
