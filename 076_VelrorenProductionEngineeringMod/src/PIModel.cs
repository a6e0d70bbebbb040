/*
 * PIModel is a completion model that holds a gas and a liquid productivity index plus three flags,
 * all stored in an IImplPIModel implementation object reached through the Implementation property.
 * Each setter calls WriteAccess on this object before handing the value to the implementation.
 * GetAttributeValue and SetAttributeValue register getter and setter delegates keyed by property
 * name, so the properties can be read and written by string. The sensitivity sub-codes "gpi" and
 * "lpi" map back to GasPI and LiquidPI. Calculate asks the engine calculation service for a
 * productivity index and stores it in the gas or liquid property, chosen by IsGasModel.
 */
#region Imported namespaces

using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.ComponentModel.DescriptionAttribute("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class PIModel : CompletionModel, IPIModel
    {
        #region Data storage accessor

        /// <summary>
        /// Gets the shortcut access to the 'PIModel' specific implementation.
        /// </summary>
        private IImplPIModel ImplPIModel
        {
            // The explicit cast throws InvalidCastException if the implementation object does not
            // implement IImplPIModel, and every property below goes through this accessor.
            get { return (IImplPIModel)this.Implementation; }
        }

        public static Type InterfaceType { get { return typeof(IImplPIModel); } }

            #region Properties

            [UnitMeasurement("Gas_Productivity_Index_Per_Pressure")]
            [System.ComponentModel.DescriptionAttribute("Gas PI")]
            [Sensitivity("gpi", "WELLPI")]
    [SensitivityResourceKey("SV_Gas_PI")]
    public double GasPI
    {
        get { return ImplPIModel.GasPI; }
        // WriteAccess is called with this object before the value reaches the implementation, and
        // every setter in this class keeps that order.
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplPIModel.GasPI = value; }
    }

    [System.ComponentModel.DescriptionAttribute("Is Gas Model")]
    public bool IsGasModel
    {
        get { return ImplPIModel.IsGasModel; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplPIModel.IsGasModel = value; }
    }

    [UnitMeasurement("Liquid_Productivity_Index")]
    [System.ComponentModel.DescriptionAttribute("Liquid PI")]
    [Sensitivity("lpi", "WELLPI")]
    [SensitivityResourceKey("SV_Liquid_PI")]
    public double LiquidPI
    {
        get { return ImplPIModel.LiquidPI; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplPIModel.LiquidPI = value; }
    }

    /// <summary>
    /// Asks the host's admin for a PIModel facade over a null implementation. This relies on
    /// FacadeAccessor, which the single-argument constructor passes to the base as null.
    /// </summary>
    public virtual PIModel NullObject { get { return this.FacadeAccessor.Host.Admin.ToFacade<PIModel>(null); } }

    [System.ComponentModel.DescriptionAttribute("Use Vogel Below Bubblepoint")]
    public bool UseVogelBelowBubblepoint
    {
        get { return ImplPIModel.UseVogelBelowBubblepoint; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplPIModel.UseVogelBelowBubblepoint = value; }
    }

    [System.ComponentModel.DescriptionAttribute("Use Vogel Water Cut Correction")]
    public bool UseVogelWaterCutCorrection
    {
        get { return ImplPIModel.UseVogelWaterCutCorrection; }
        set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); ImplPIModel.UseVogelWaterCutCorrection = value; }
    }

        #endregion

        #endregion

        #region Constructor and destructor

        internal PIModel(IFacadeAccessor accessor, Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        internal PIModel(Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class PIModelCreateArgs : ICreateArgs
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
        /// Each read delegate casts with as, so an argument that is not a PIModel gives null and
        /// then a NullReferenceException. Add throws on a key that is already present, which is why
        /// DurableId is added only when absent. These entries go in before the base class adds its
        /// own.
        /// </summary>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter> dict)
        {
            dict.Add("GasPI", (object me) => { return (me as PIModel).GasPI; });
            dict.Add("IsGasModel", (object me) => { return (me as PIModel).IsGasModel; });
            dict.Add("LiquidPI", (object me) => { return (me as PIModel).LiquidPI; });
            dict.Add("UseVogelBelowBubblepoint", (object me) => { return (me as PIModel).UseVogelBelowBubblepoint; });
            dict.Add("UseVogelWaterCutCorrection", (object me) => { return (me as PIModel).UseVogelWaterCutCorrection; });
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (object me) => { return (me as PIModel).DurableId; });
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        /// <summary>
        /// The indexer replaces an existing entry instead of throwing. The (double) and (bool)
        /// casts unbox, so the value must be boxed as exactly that type: a boxed int 5 for GasPI
        /// throws InvalidCastException rather than becoming 5.0.
        /// </summary>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, Infrastructure.Toolkit.Common.OdtDictionaryBase.Setter> dict)
        {
            dict["GasPI"] = (object me, object value) => { (me as PIModel).GasPI = (double)value; };
            dict["IsGasModel"] = (object me, object value) => { (me as PIModel).IsGasModel = (bool)value; };
            dict["LiquidPI"] = (object me, object value) => { (me as PIModel).LiquidPI = (double)value; };
            dict["UseVogelBelowBubblepoint"] = (object me, object value) => { (me as PIModel).UseVogelBelowBubblepoint = (bool)value; };
            dict["UseVogelWaterCutCorrection"] = (object me, object value) => { (me as PIModel).UseVogelWaterCutCorrection = (bool)value; };
            base.SetAttributeValue(dict);
        }

        #endregion

        public static bool operator !=(PIModel pIModel1, PIModel pIModel2)
        {
            return !(pIModel1 == pIModel2);
        }

        public static bool operator ==(PIModel pIModel1, PIModel pIModel2)
        {
            return OperatorEqualEqualHelper(pIModel1, pIModel2);
        }

        /// <summary>
        /// A non-null object of another type is unequal at once. Otherwise the result comes from
        /// operator ==, so Equals(null) matches this == null.
        /// </summary>
        public override bool Equals(object o)
        {
            var compareObj = o as PIModel;
            if (o != null && (object)compareObj == null)
                return false;
            return this == compareObj;
        }
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Only a fresh creation turns UseVogelBelowBubblepoint on. A clone keeps its copied value.
        /// The setter, with its WriteAccess call, runs after the base initialisation.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (isCreate && !isClone)
            {
                UseVogelBelowBubblepoint = true;
            }
        }
        /// <summary>
        /// Follows the stored IsGasModel flag, which decides which index Calculate writes.
        /// </summary>
        public override bool IsGasCompletion
        {
            get
            {
                return IsGasModel;
            }
        }
        public override string GetMainCode()
        {
            return StandardDomainCode.PICode;
        }
        public override bool CanUseTestDataForIPRCalculation
        {
            get { return true; }
        }
        protected override string Title
        {
            get { return Extension.UIText.PIModelTitle; }
        }

        /// <summary>
        /// Maps the Sensitivity sub-codes on GasPI and LiquidPI with a case-sensitive match. Any
        /// other code, including "GPI", returns an empty name with false.
        /// </summary>
        public override (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            if (subCode == "gpi")
            {
                return (nameof(PIModel.GasPI), false);
            }
            if (subCode == "lpi")
            {
                return (nameof(PIModel.LiquidPI), false);
            }
            return (string.Empty, false);
        }
        /// <summary>
        /// An unknown code returns null here, where GetPropertyKeyFromSubCode returns an empty
        /// string.
        /// </summary>
        public override string GetPropertyName(string subCode)
        {
            if (subCode == "gpi")
            {
                return "GasPI";
            }
            if (subCode == "lpi")
            {
                return "LiquidPI";
            }
            return null;
        }
        /// <summary>
        /// The service lookup comes first, so a missing calculator throws even when Model is null.
        /// With no Model, the method returns and both indices stay unchanged.
        /// </summary>
        protected override void Calculate()
        {
            var calculator = ServiceDirectory.GetService<IEngineCompletionCalculationProvider>();
            if (calculator == null)
                throw new ArgumentNullException("Cannot retrieve IEngineCompletionCalculationProvider");
            if (Model == null)
                return;

            var m = new Extension.EngineMessageReporter(Title);
            // Each run writes only one index. With IsGasModel true, the result overwrites GasPI
            // and LiquidPI keeps its old value; with it false, the reverse happens. FluidLink is
            // passed as a Perforation, which is null if the link is of another type, and errors go
            // to the reporter's OnErrorMessage labelled with Title.
            if (IsGasCompletion)
            {
                GasPI = calculator.CalculatePi(FluidLink as Perforation, Model.FluidType, m.OnErrorMessage);
            }
            else
            {
                LiquidPI = calculator.CalculatePi(FluidLink as Perforation, Model.FluidType, m.OnErrorMessage);
            }
        }
    }
}
