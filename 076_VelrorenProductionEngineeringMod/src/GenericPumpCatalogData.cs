using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// GenericPumpCatalogData Domain Object.
    /// </summary>
    [Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
    public partial class GenericPumpCatalogData : BaseCatalogPumpData, IGenericPumpCatalogData
    {
        #region PrivateFields
        private IDomainObjectCollection<CurveData> m_PerformanceCurve;
        #endregion PrivateFields
        #region PublicMethods
        /// <summary>
        /// Initializer called by the Creator. 
        /// Concrete class can overridde this function to initialize attributes;
        /// </summary>
        /// <param name="isCreate">true if object is just created</param>
        /// <param name="isClone">true if object is cloned</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (isCreate && !isClone)
            {
                HeadFactor = 1;
            }
        }

        public override string GetCrvName()
        {
            return (!Double.IsNaN(this.HeadFactor) && this.HeadFactor != 1) ? this.Model + "_" + this.HeadFactor.ToString(System.Globalization.CultureInfo.InvariantCulture) : this.Model;
        }

        /// <summary>
        /// Internal constructor. *Do not use*.
        /// For use by other classes in this assembly when creating <see cref='GenericPumpCatalogData'/> wrappers
        /// </summary>
        /// <param name="accessor">A Facade accessor</param>
        ///  <param name="domainObjectImpl">Object field</param>
        internal GenericPumpCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
            // Nothing
        }

        /// <summary>
        /// Internal constructor. *Do not use*.
        /// For use by other classes in this assembly when creating <see cref='GenericPumpCatalogData'/> wrappers
        /// </summary>
        /// <param name="domainObjectImpl">Object field</param>
        internal GenericPumpCatalogData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
            // Nothing
        }
        #endregion PublicMethods

        #region ImplementationAccess

        private IImplGenericPumpCatalogData i
        {
            get { return (IImplGenericPumpCatalogData)this.Implementation; }
        }
        #endregion ImplementationAccess

        #region Properties

		/// <summary>
		///  Type of Accessed Interface
		/// </summary> 
		public static System.Type InterfaceType
		{
			get { return typeof(IImplGenericPumpCatalogData); }
		}

		/// <summary>
		/// Base Stages for Performance Curve
		/// </summary>
		[Description("Base Stages for Performance Curve")]
		public int BaseStages
        {
            get { return i.BaseStages; }
			 

			set {
                Util.WriteAccess(this);
				 i.BaseStages = value;
			}
		}
				
        /// <summary>
		/// Design Production Rate
		/// </summary>
		[UnitMeasurement      ("Liquid_Flowrate"                   )]
		[Description("Design Production Rate")]
		public double DesignProductionRate
        {
            get { return i.DesignProductionRate; }
			 

			set {
                Util.WriteAccess(this);
				 i.DesignProductionRate = value;
			}
		}
				
        /// <summary>
		/// Gas Separator Efficiency
		/// </summary>
		[UnitMeasurement      ("Efficiency"                        )]
		[Description("Gas Separator Efficiency")]
		public double GasSeparatorEfficiency
        {
            get { return i.GasSeparatorEfficiency; }
			 

			set {
                Util.WriteAccess(this);
				 i.GasSeparatorEfficiency = value;
			}
		}
				
        /// <summary>
		/// Has Gas Separator
		/// </summary>
		[Description("Has Gas Separator")]
		public bool HasGasSeparator
        {
            get { return i.HasGasSeparator; }
			 

			set {
                Util.WriteAccess(this);
				 i.HasGasSeparator = value;
			}
		}
				
        /// <summary>
		/// Head Factor
		/// </summary>
		[DefaultValue(1        )]
		[Description("Head Factor")]
		public double HeadFactor
        {
            get { return i.HeadFactor; }
			 

			set {
                Util.WriteAccess(this);
				 i.HeadFactor = value;
			}
		}
				
        /// <summary>
		/// Maximum Flowrate
		/// </summary>
		[UnitMeasurement      ("Liquid_Flowrate"                   )]
		[Description("Maximum Flowrate")]
		public double MaxFlowRate
        {
            get { return i.MaxFlowRate; }
			 

			set {
                Util.WriteAccess(this);
				 i.MaxFlowRate = value;
			}
		}
				
        /// <summary>
		/// Minimum Flowrate
		/// </summary>
		[UnitMeasurement      ("Liquid_Flowrate"                   )]
		[Description("Minimum Flowrate")]
		public double MinFlowRate
        {
            get { return i.MinFlowRate; }
			 

			set {
                Util.WriteAccess(this);
				 i.MinFlowRate = value;
			}
		}
		    
        public virtual GenericPumpCatalogData NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<GenericPumpCatalogData>(null);
            }
        
        }
				
        /// <summary>
		/// Number of Stages
		/// </summary>
		[Description("Number of Stages")]
		[SensitivityAttribute("stages", "pump")]
		[SensitivityResourceKey("SV_Number_of_Stages")]
		public int NumberStages
        {
            get { return i.NumberStages; }
			 

			set {
                Util.WriteAccess(this);
				 i.NumberStages = value;
			}
		}
				
        /// <summary>
		/// Use Viscosity Correction
		/// </summary>
		[Description("Use Viscosity Correction")]
		public bool UseViscosityCorrection
        {
            get { return i.UseViscosityCorrection; }
			 

			set {
                Util.WriteAccess(this);
				 i.UseViscosityCorrection = value;
			}
		}
				
        #endregion Properties

        #region Operators
        /// <summary> Inequality operator overload. </summary>
        /// <param name='genericPumpCatalogData1'> The left-side operand. This parameter is passed by reference. </param>
        /// <param name='genericPumpCatalogData2'> The right-side operand. This parameter is passed by reference. </param>
        /// <returns> True if objects are not equal; False otherwise.</returns>
       public static bool operator != (GenericPumpCatalogData genericPumpCatalogData1, GenericPumpCatalogData genericPumpCatalogData2)
        {
            return !(genericPumpCatalogData1 == genericPumpCatalogData2);
        }
        /// <summary> Equality operator overload. </summary>
        /// <param name='genericPumpCatalogData1'> The left-side operand. This parameter is passed by reference. </param>
        /// <param name='genericPumpCatalogData2'> The right-side operand. This parameter is passed by reference. </param>
        /// <returns> True if objects are equal; False otherwise.</returns>
       public static bool operator == (GenericPumpCatalogData genericPumpCatalogData1, GenericPumpCatalogData genericPumpCatalogData2)
        {
          return OdtDomainObjectBase.OperatorEqualEqualHelper(genericPumpCatalogData1, genericPumpCatalogData2);
        }

        #endregion Operators
		#region create
		/// <summary>
		/// The Class that holds the create arguments to create the a new instance of GenericPumpCatalogData
		/// </summary>
		[ExcludeFromCodeCoverage]
        public class GenericPumpCatalogDataCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Name
            /// </summary>


            string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
		#endregion create

        #region xttr_override

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("al43yst_1s426c5k", (me) => (me as GenericPumpCatalogData).DesignProductionRate);
            dict.Add("xhofbrt1k5ap2iid", (me) => (me as GenericPumpCatalogData).MaxFlowRate);
            dict.Add("rp1t_2tzpyefbfmr", (me) => (me as GenericPumpCatalogData).MinFlowRate);
            dict.Add("v_c3ja_57piz6pcr", (me) => (me as GenericPumpCatalogData).NumberStages);
            dict.Add("tu8dh2u6413uh87i", (me) => (me as GenericPumpCatalogData).UseViscosityCorrection);
            dict.Add("rl2x25hfn9iscxej", (me) => (me as GenericPumpCatalogData).GasSeparatorEfficiency);
            dict.Add("c4sf9t7gi368fx_1", (me) => (me as GenericPumpCatalogData).HasGasSeparator);
            dict.Add("__xzgnxv7mopplwa9", (me) => (me as GenericPumpCatalogData).BaseStages);
            dict.Add("7t948ntyctn90tgb", (me) => (me as GenericPumpCatalogData).HeadFactor);
            dict.Add("hcn52k91o2tapm5d", (me) => (me as GenericPumpCatalogData).PerformanceCurve);
            if (!dict.ContainsKey("1ir4nom8he7nm9rx"))
            { // Avoid collisions with base class
                dict.Add("1ir4nom8he7nm9rx", (me) => ((me as GenericPumpCatalogData)).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["al43yst_1s426c5k"] = (me, value) => { (me as GenericPumpCatalogData).DesignProductionRate = (Double)value;};
            dict["xhofbrt1k5ap2iid"] = (me, value) => { (me as GenericPumpCatalogData).MaxFlowRate = (Double)value;};
            dict["rp1t_2tzpyefbfmr"] = (me, value) => { (me as GenericPumpCatalogData).MinFlowRate = (Double)value;};
            dict["v_c3ja_57piz6pcr"] = (me, value) => { (me as GenericPumpCatalogData).NumberStages = (Int32)value;};
            dict["tu8dh2u6413uh87i"] = (me, value) => { (me as GenericPumpCatalogData).UseViscosityCorrection = (Boolean)value;};
            dict["rl2x25hfn9iscxej"] = (me, value) => { (me as GenericPumpCatalogData).GasSeparatorEfficiency = (Double)value;};
            dict["c4sf9t7gi368fx_1"] = (me, value) => { (me as GenericPumpCatalogData).HasGasSeparator = (Boolean)value;};
            dict["__xzgnxv7mopplwa9"] = (me, value) => { (me as GenericPumpCatalogData).BaseStages = (Int32)value;};
            dict["7t948ntyctn90tgb"] = (me, value) => { (me as GenericPumpCatalogData).HeadFactor = (Double)value;};
            base.SetAttributeValue(dict);
        }

        protected override void OnUncache() {
            base.OnUncache();
            m_PerformanceCurve = null;
        }

        /// <summary>Implementation of the .Net Equals() semantics: Compare other as GenericPumpCatalogData</summary>
        public override bool Equals(object o)
        {
            GenericPumpCatalogData obj = o as GenericPumpCatalogData;
            if (o != null && (object)obj == null)
            {
                return false;
            }
            return (this == obj);
        }

        /// <summary>Implementation of the .Net GetHashCode()</summary>
        public override int GetHashCode() {
            return DurableId.GetHashCode(); 
        }

        private IDomainObjectCollection<IImplCurveData> GetPerformanceCurveImpl() {
            return i.PerformanceCurve;
        }
        #endregion xttr_override
    }
}
