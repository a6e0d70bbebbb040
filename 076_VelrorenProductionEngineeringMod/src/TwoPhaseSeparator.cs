using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Represents an Equipment that Separates the Incoming Fluid into Gas and Liquid
	/// </summary>
	[Serializable]
	[Description("")]
    [ExcludeFromCodeCoverage]
    public class TwoPhaseSeparator : Equipment, ITwoPhaseSeparator
	{
		/// <summary>
		/// Gets the Connection to the Feed Inlet
		/// </summary>
		/// <returns/>
		public Connection FeedInlet
		{
			get
			{
				var t_Connection = 
				ConnectionsFrom.FirstOrDefault(x => x.StartPort == 0) ??
				ConnectionsTo.First(x => x.EndPort == 0);

				return t_Connection;
			}
		}

		/// <summary>
		/// Gets the Connection to the Top Outlet
		/// </summary>
		/// <returns/>
		public Connection TopOutlet
		{
			get
			{
				var t_Connection =
				ConnectionsFrom.FirstOrDefault(x => x.StartPort == TopOutletPort) ??
				ConnectionsTo.First(x => x.EndPort == TopOutletPort);

				return t_Connection;
			}
		}

		/// <summary>
		/// Gets the Connection to the Bottom Outlet
		/// </summary>
		/// <returns/>
		public Connection BottomOutlet
		{
			get
			{
				var t_Connection =
				ConnectionsFrom.FirstOrDefault(x => x.StartPort == BottomOutletPort) ??
				ConnectionsTo.First(x => x.EndPort == BottomOutletPort);

				return t_Connection;
			}
		}

		/// <summary>
		/// Tells is this separator has both outlets connected
		/// </summary>
		public bool HasMultipleOutlets
		{
			get
			{
				return ConnectionsFrom.Count(e => e.StartPort != InletPort) + ConnectionsTo.Count(h => h.EndPort != InletPort) > 1;
			}
		}

		#region customizable behavior

        /// <summary>
        /// Initializes the object.
        /// This function is called once after an object has been allocated memory at creation
        /// or cloning.
        /// It's called before the object is associated with an impl. 
        /// Use it to give default values to attributes at creation or cloning, or derive values for
        /// attributes. At creation or cloning, this is done before other values passed in to create
        /// or clone are set. 
        /// </summary>
        /// <param name="isCreate">true if object created during creation; false if object created for cloning.
        /// </param>
        /// <param name="isClone">true if object is branched into a workspace.
        /// false if called as a result on a call on GlobalPersistable.CloneNonOwningObj.
        /// </param>
        /// <remarks><p>Overriding functions should not do the working of calling "base.Initialize()"
        /// first in their implementation, before other initialization.
        /// This is because the base function ensures that all class hierarchy initialize
        /// functions are called.</p>
        /// <p>Overriding functions also should not have parameters with default 
        /// values set. That would be confusing because then the code could call with only
        /// one argument or with both.</p>
        /// </remarks>
        public override void Initialize(bool isCreate, bool isClone)
        {
            if (isCreate && !isClone)
            {
                this.Efficiency = 1.0;
                this.ProductFluid = SeparatorFluidType.gas;
                this.SeparatedFluid = SeparatorFluidType.liquid;
            }
            base.Initialize(isCreate, isClone);
        }

        /// <summary>
        /// Gets the maximum number of outgoing connections.
        /// </summary>
        /// <returns>Returns the maximum number of outgoing connections.
        /// </returns>
        public override int MaximumOutgoingConnections
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Returns the expected type of the outlet fluid (top or bottom)
        /// depending on what kind of fluid the separator is settup to output.
        /// If the ProductFluid isn't set to an adequate value, None will be returned
        /// </summary>
        /// <returns></returns>
        public SeparatorOutletType GetProductOutletType()
        {
            switch (this.ProductFluid)
            {
                case SeparatorFluidType.liquid:
                    return SeparatorOutletType.bottom;
                case SeparatorFluidType.gas:
                    return SeparatorOutletType.top;
                case SeparatorFluidType.water:
                    return SeparatorOutletType.bottom;
                case SeparatorFluidType.gasOil:
                    return SeparatorOutletType.top;
                default:
                    return SeparatorOutletType.none;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is an element of the system validation context.
        /// </summary>
        /// <returns>True if the instance is an element of the system validation context.</returns>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        /// <summary>
        /// Gets the validation path of the object, which is a combination of the object type 
        /// and the object name.
        /// </summary>
        /// <returns></returns>
        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_TwoPhaseSeparator +
                (String.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return new TwoPhaseSeparatorEquipmentWriter(this, baseWriter);
        }

        #endregion customizable behavior

		#region OdtFacade

		/// <summary>
		/// Do Not Use. For System Use Only.
		/// </summary>
		public int TopOutletPort
		{
			get { return 1; }
		}

		/// <summary>
		/// Do Not Use. For System Use Only
		/// </summary>
		public int BottomOutletPort
		{
			get { return 2; }
		}

		/// <summary>
		/// Initializes a new instance of the TwoPhaseSeparator class.  This constructor creates
		/// an OdtFacade of this implementation (impl).  Two Phase Separators should only be
		/// created with these constructors from the Model.CreateInCurrent factory function,
		/// from Model.Queries.QueryAllTwoPhaseSeparator and from the Branch function of another
		/// ModelDO.  Every Engineering Object must have a private constructor of this form.
		/// </summary>
		/// <param name="domainObjectImpl">The impl to be wrapped.  This value is
		/// set by the code that calls this constructor.</param>
		internal TwoPhaseSeparator(IDomainObjectImpl domainObjectImpl)
			: base (null, domainObjectImpl)
		{
			// intentionally does nothing
		}

		/// <summary>
		/// Initializes a new instance of the TwoPhaseSeparator class.  This constructor creates
		/// an OdtFacade of this implementation (impl).  Two Phase Separators should only be
		/// created with these constructors from the Model.CreateInCurrent factory function,
		/// from Model.Queries.QueryAllTwoPhaseSeparator and from the Branch function of another
		/// ModelDO.  Every Engineering Object must have a private constructor of this form.
		/// </summary>
		/// <param name="accessor">The FacdeAccessor to be wrapped.  This value is
		/// set by the code that calls this constructor.</param>
		/// <param name="domainObjectImpl">The impl to be wrapped.  This value is
		/// set by the code that calls this constructor.</param>
		internal TwoPhaseSeparator(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
			base(accessor, domainObjectImpl)
		{
			// intentionally does nothing
		}

		/// <summary>
		/// Gets a reference to API interface of the impl (Application Programming Interface)
		/// It is the same interface that GlobalPersistable exports to SDK.
		/// </summary>
		private IImplTwoPhaseSeparator Foi
		{
			get { return (IImplTwoPhaseSeparator)Implementation; }
		}

		/// <summary>
		/// Gets the type of the facade corresponding to this impl object.
		/// </summary>
		public static Type InterfaceType
		{
			get { return typeof(IImplTwoPhaseSeparator); }
		}

		/// <summary>
		/// Gets or sets the Allow Connection to Separated Fluid of the TwoPhaseSeparator (read write) 
		/// This value will be converted to meter units using the UnitMeasurementAttribute: boolean
		/// </summary>
		[Description("Allow Connection to Separated Fluid")]
		public bool ConnectToSeparatedStream
		{
			get { return Foi.ConnectToSeparatedStream; }
			set
			{
				Util.WriteAccess(this);
				Foi.ConnectToSeparatedStream = value;
			}
		}

		/// <summary>
		/// Gets or sets the Efficiency of the TwoPhaseSeparator (read write) 
		/// This value will be converted to meter units using the UnitMeasurementAttribute: Efficiency
		/// </summary>
		[UnitMeasurement("Efficiency")]
		[Description("Efficiency")]
		[Validator(Required=true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
		[Sensitivity("eff", "separator")]
		[SensitivityResourceKey("SV_Efficiency")]
		[DefaultValue(1)]
		public double Efficiency
		{
			get { return Foi.Efficiency; }
			set
			{
				Util.WriteAccess(this);
				Foi.Efficiency = value;
			}
		}

		/// <summary>
		/// Gets the NullObject for TwoPhaseSeparator.  This may be used by SDK for testing (IsNull).
		/// </summary>
		public virtual TwoPhaseSeparator NullObject
		{
			get { return FacadeAccessor.Host.Admin.ToFacade<TwoPhaseSeparator>(null); }
		}

		/// <summary>
		/// Gets or sets the Pressure of the TwoPhaseSeparator (read write) 
		/// This value will be converted to meter units using the UnitMeasurementAttribute: Pressure
		/// </summary>
		[UnitMeasurement("Pressure")]
		[Description("Separator Pressure")]
		[Validator(GreaterThanOrEqualTo = 0)]
		public double Pressure
		{
			get { return Foi.Pressure; }
			set
			{
				Util.WriteAccess(this);
				Foi.Pressure = value;
			}
		}

		/// <summary>
		/// Gets or sets the Product Fluid of the TwoPhaseSeparator (read write) 
		/// </summary>
		[Description("Product Fluid")]
		public SeparatorFluidType ProductFluid
		{
			get { return Foi.ProductFluid; }
			set
			{
				Util.WriteAccess(this);
				Foi.ProductFluid = value;
			}
		}

		/// <summary>
		/// Gets or sets the Separated Fluid of the TwoPhaseSeparator (read write) 
		/// </summary>
		[Description("Separated Fluid")]
		public SeparatorFluidType SeparatedFluid
		{
			get { return Foi.SeparatedFluid; }
			set
			{
				Util.WriteAccess(this);
				Foi.SeparatedFluid = value;
			}
		}


		#region OdtFacadeOperatorOverrides

		/// <summary>
		/// Implements the != operator for the class TwoPhaseSeparator.  When comparing the Internal object
		/// uses Method Invoke supported by the wrapped API.  Otherwise uses regular object equals comparison
		/// </summary>
		/// <param name="twoPhaseSeparator1">The first object.</param>
		/// <param name="twoPhaseSeparator2">The second object.</param>
		/// <returns>False if both are null or if both function wrap the same ODT,
		/// True if they do not wrap the same impl</returns>
		public static bool operator !=(TwoPhaseSeparator twoPhaseSeparator1, TwoPhaseSeparator twoPhaseSeparator2)
		{
			return !(twoPhaseSeparator1 == twoPhaseSeparator2);
		}

		/// <summary>
		/// Implements the == operator for the class TwoPhaseSeparator.  When comparing the Internal object
		/// uses Method Invoke supported by the wrapped API otherwise uses regular object equals comparison.
		/// </summary>
		/// <param name="twoPhaseSeparator1">The first object.</param>
		/// <param name="twoPhaseSeparator2">The second object.</param>
		/// <returns>True if both are null or if both function wrap the same ODT,
		/// False if they do not wrap the same impl</returns>
		public static bool operator ==(TwoPhaseSeparator twoPhaseSeparator1, TwoPhaseSeparator twoPhaseSeparator2)
		{
			return OperatorEqualEqualHelper<TwoPhaseSeparator>(twoPhaseSeparator1, twoPhaseSeparator2);
		}

		#endregion OdtFacadeOperatorOverrides

		#region OdtFacadeGetterSetter

		/// <summary>
		/// Goes through the getter dictionary which maps each attribute name to a getter
		/// closure function that gets the property from the facade
		/// </summary>
		/// <param name="dict">dictionary of attribute names and getter functions.</param>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			dict.Add("effy_000000000000000030", me => (me as TwoPhaseSeparator).Efficiency);
			dict.Add("pres_000000000000000008", me => (me as TwoPhaseSeparator).Pressure);
			dict.Add("prdf_000000000000000015", me => (me as TwoPhaseSeparator).ProductFluid);
			dict.Add("sepf_000000000000000009", me => (me as TwoPhaseSeparator).SeparatedFluid);
			dict.Add("cssf_000000000000000039", me => (me as TwoPhaseSeparator).ConnectToSeparatedStream);
			if (!dict.ContainsKey("durl_0000000000000000F1"))
			{
				dict.Add("durl_0000000000000000F1", me => (me as TwoPhaseSeparator).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Does the work that occurs when the facade is uncached.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Goes through the setter dictionary which maps each attribute name to a setter
		/// closure function that sets the property from the facade
		/// </summary>
		/// <param name="dict">dictionary of attribute names and setter functions.</param>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			dict["effy_000000000000000030"] = (me, value) => (me as TwoPhaseSeparator).Efficiency = (System.Double)value;
			dict["pres_000000000000000008"] = (me, value) => (me as TwoPhaseSeparator).Pressure = (System.Double)value;
			dict["prdf_000000000000000015"] = (me, value) => (me as TwoPhaseSeparator).ProductFluid = (SeparatorFluidType)value;
			dict["sepf_000000000000000009"] = (me, value) => (me as TwoPhaseSeparator).SeparatedFluid = (SeparatorFluidType)value;
			dict["cssf_000000000000000039"] = (me, value) => (me as TwoPhaseSeparator).ConnectToSeparatedStream = (System.Boolean)value;
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current facade.
		/// </summary>
		/// <param name="o">The TwoPhaseSeparator to compare with the current facade.</param>
		/// <returns>True if the specified Object is a TwoPhaseSeparator and wraps the same impl as the
		/// current facade, false otherwise.</returns>
		public override bool Equals(object o)
		{
			var other = o as TwoPhaseSeparator;
			if (o != null && other == null)
			{
				return false;
			}
			return this == other;
		}

		/// <summary>
		/// Serves as a hash function for the impl link of the facade.
		/// </summary>
		/// <returns>A hash code for the current facade.</returns>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		#endregion OdtFacadeGetterSetter
		#endregion OdtFacade

		/// <summary>
		/// Represents a candidate creation parameter set for TwoPhaseSeparator.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class TwoPhaseSeparatorCreateArgs : ICreateArgs
		{
			/// <summary>
			/// Gets or sets name
			/// </summary>
			public string name { get; set; }
		}
	}
}
