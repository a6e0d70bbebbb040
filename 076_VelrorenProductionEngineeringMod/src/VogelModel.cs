/*
 * VogelModel is a completion model that never counts as gas. It holds an absolute open flow
 * potential and a Vogel coefficient in an IImplVogelModel implementation object, and each setter
 * calls WriteAccess before storing. Getter and setter delegates keyed by name expose both
 * properties, and the sub-codes "aofp" and "picoef" map to them. Initialize gives new objects a
 * coefficient of 0.8. Calculate fills AbsoluteOpenFlowPotential from the engine calculation
 * service.
 */
#region Imported namespaces

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;


#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.ComponentModel.DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
    public partial class VogelModel : CompletionModel, IVogelModel
    {
        #region Data storage accessor

        /// <summary>
        /// Gets the shortcut access to the 'VogelModel' specific implementation.
        /// </summary>
        private IImplVogelModel ImplVogelModel
        {
            // The explicit cast throws InvalidCastException if the implementation does not
            // implement IImplVogelModel.
            get { return (IImplVogelModel)this.Implementation; }
        }

        public static Type InterfaceType { get { return typeof(IImplVogelModel); } }

            #region Properties

            [UnitMeasurement("Liquid_Flowrate")]
            [System.ComponentModel.DescriptionAttribute("Absolute Open Flow Potential")]
            [Sensitivity("aofp", "VOGEL")]
    [SensitivityResourceKey("SV_Absolute_Open_Flow_Potential")]
    public double AbsoluteOpenFlowPotential
    {
        get { return ImplVogelModel.AbsoluteOpenFlowPotential; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplVogelModel.AbsoluteOpenFlowPotential = value; }
    }

    public virtual VogelModel NullObject { get { return this.FacadeAccessor.Host.Admin.ToFacade<VogelModel>(null); } }

    /// <summary>
    /// DefaultValue(0.8) only describes the default; Initialize is what assigns it, so both values
    /// must change together.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Vogel Coefficient")]
    [Sensitivity("picoef", "VOGEL")]
    [SensitivityResourceKey("SV_Vogel_Coefficient")]
    [DefaultValue(0.8)]
    public double VogelCoefficient
    {
        get { return ImplVogelModel.VogelCoefficient; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplVogelModel.VogelCoefficient = value; }
    }

        #endregion

        #endregion

        #region Constructor and destructor

        internal VogelModel(IFacadeAccessor accessor, Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        internal VogelModel(Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class VogelModelCreateArgs : ICreateArgs
        {
            private string m_Name;
  
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        #endregion

        #region Data accessors/controllers

        /// <summary>
        /// Add throws on a duplicate key, hence the ContainsKey guard on DurableId. These entries
        /// go in before the base class's.
        /// </summary>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter> dict)
        {
            dict.Add("AbsoluteOpenFlowPotential", (object me) => { return (me as VogelModel).AbsoluteOpenFlowPotential; });
            dict.Add("VogelCoefficient", (object me) => { return (me as VogelModel).VogelCoefficient; });
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (object me) => { return (me as VogelModel).DurableId; });
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        /// <summary>
        /// The unboxing casts need a boxed double: a boxed int 1 for VogelCoefficient throws
        /// InvalidCastException.
        /// </summary>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, Infrastructure.Toolkit.Common.OdtDictionaryBase.Setter> dict)
        {
            dict["AbsoluteOpenFlowPotential"] = (object me, object value) => { (me as VogelModel).AbsoluteOpenFlowPotential = (double)value; };
            dict["VogelCoefficient"] = (object me, object value) => { (me as VogelModel).VogelCoefficient = (double)value; };
            base.SetAttributeValue(dict);
        }

        #endregion

        /// <summary>
        /// A non-null object of another type is unequal at once. Otherwise the result comes from
        /// operator ==.
        /// </summary>
        public override bool Equals(object o)
        {
            var compareObj = o as VogelModel;
            if (o != null && (object)compareObj == null)
                return false;
            return this == compareObj;
        }
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        public static bool operator !=(VogelModel vogelModel1, VogelModel vogelModel2)
        {
            return !(vogelModel1 == vogelModel2);
        }

        public static bool operator ==(VogelModel vogelModel1, VogelModel vogelModel2)
        {
            return OperatorEqualEqualHelper(vogelModel1, vogelModel2);
        }

        /// <summary>
        /// New objects, but not clones, start with a coefficient of 0.8. A clone keeps its copied
        /// coefficient.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (isCreate && !isClone)
            {
                VogelCoefficient = 0.8;
            }
        }
        /// <summary>
        /// Always false here, so Calculate goes past its first check for this class.
        /// </summary>
        public override bool IsGasCompletion
        {
            get
            {
                return false;
            }
        }
        public override string GetMainCode()
        {
            return StandardDomainCode.VogelIPRCode;
        }
        public override bool CanUseTestDataForIPRCalculation
        {
            get { return true; }
        }
        protected override string Title
        {
            get { return Extension.UIText.VogelModelTitle; }
        }
        /// <summary>
        /// "picoef" returns a literal rather than nameof, so renaming VogelCoefficient needs this
        /// string and the one in GetPropertyName changed by hand. Unknown codes give an empty name
        /// with false, and GetPropertyName gives null.
        /// </summary>
        public override (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            if (subCode == "aofp")
            {
                return (nameof(AbsoluteOpenFlowPotential), false);
            }
            if (subCode == "picoef")
            {
                return ("VogelCoefficient", false);
            }
            return (string.Empty, false);
        }
        public override string GetPropertyName(string subCode)
        {
            if (subCode == "aofp")
            {
                return "AbsoluteOpenFlowPotential";
            }
            if (subCode == "picoef")
            {
                return "VogelCoefficient";
            }
            return null;
        }
        /// <summary>
        /// The gas check precedes the service lookup. A missing calculator throws, and a null Model
        /// leaves AbsoluteOpenFlowPotential unchanged.
        /// </summary>
        protected override void Calculate()
        {
            if (IsGasCompletion)
                return;
            var calculator = ServiceDirectory.GetService<IEngineCompletionCalculationProvider>();
            if (calculator == null)
                throw new ArgumentNullException("Cannot retrieve IEngineCompletionCalculationProvider");
            if (Model == null)
                return;

            // The coefficient only gates the call and is not passed to CalculateAofp. When
            // DataHelper.IsNotNaN returns false for it, the previous AbsoluteOpenFlowPotential
            // stays.
            if (DataHelper.IsNotNaN(this.VogelCoefficient))
            {
                // Errors go to this reporter labelled with Title. FluidLink becomes null if it is
                // not a Perforation.
                var m = new Extension.EngineMessageReporter(Title);
                AbsoluteOpenFlowPotential = calculator.CalculateAofp(FluidLink as Perforation, Model.FluidType, m.OnErrorMessage);
            }
        }
    }
}
