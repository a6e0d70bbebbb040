using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HeatTransferOptions : ModelItem, IHeatTransferOptions
    {
        /// <exclude/>
        public override bool IsValidationContextItem()
        {
            return this.IsGood;
        }

        /// <exclude/>
        internal HeatTransferOptions(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        /// <exclude/>
        internal HeatTransferOptions(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        private IImplHeatTransferOptions TypedImplementation
        {
            get { return (IImplHeatTransferOptions)this.Implementation; }
        }

        /// <summary>Define the class implementing IHeatTransferOptions</summary>
        public static Type InterfaceType => typeof(IImplHeatTransferOptions);

        [Description("Pipe Burial Method")]
        public PipeBurialMethod BurialMethod
        {
            get { return this.TypedImplementation.BurialMethod; }
            set { Util.WriteAccess(this); this.TypedImplementation.BurialMethod = value; }
        }

        [Description("Enable Hydrate Subcooling Calculation")]
        public bool EnableHydrateSubcoolCalc
        {
            get { return this.TypedImplementation.EnableHydrateSubcoolCalc; }
            set { Util.WriteAccess(this); this.TypedImplementation.EnableHydrateSubcoolCalc = value; }
        }

        [Description("Inside Film Coefficient Method")]
        public FilmCoeffMethod FilmMethod
        {
            get { return this.TypedImplementation.FilmMethod; }
            set { Util.WriteAccess(this); this.TypedImplementation.FilmMethod = value; }
        }

        [Description("")]
        public bool IsActive
        {
            get { return this.TypedImplementation.IsActive; }
            set { Util.WriteAccess(this); this.TypedImplementation.IsActive = value; }
        }

        public virtual HeatTransferOptions NullObject => FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>((IDomainObjectImpl)null);

        [Description("U-Value Multiplier")]
        [DefaultValue(1)]
        public double UValueMultiplier
        {
            get { return this.TypedImplementation.UValueMultiplier; }
            set { Util.WriteAccess(this); this.TypedImplementation.UValueMultiplier = value; }
        }

        /// <summary>Overrides != operator</summary>
        /// <param name="heatTransferOptions1">First object to compare</param>
        /// <param name="heatTransferOptions2">Second object to compare</param>
        public static bool operator !=(HeatTransferOptions heatTransferOptions1, HeatTransferOptions heatTransferOptions2)
        {
            return !(heatTransferOptions1 == heatTransferOptions2);
        }

        /// <summary>Defines the equality comparison between two data objects</summary>
        /// <remarks>The foundation class object equality check uses the durable
        /// id to know whether two objects are equal or not. More to this data object API doesn't allow
        /// creation of two different instances of same data objects. Hence the objects with same durable object are
        /// by design representation of same data object</remarks>
        /// <param name="heatTransferOptions1">First object to compare</param>
        /// <param name="heatTransferOptions2">Second object to compare</param>
        public static bool operator ==(HeatTransferOptions heatTransferOptions1, HeatTransferOptions heatTransferOptions2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<HeatTransferOptions>(heatTransferOptions1, heatTransferOptions2);
        }

        /// <exclude/>
        /// <param name="dict">The dictionary.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("HeatTransferOptions.Get.BurialMethod", (object me) => ((HeatTransferOptions)me).BurialMethod);
            dict.Add("HeatTransferOptions.Get.FilmMethod", (object me) => ((HeatTransferOptions)me).FilmMethod);
            dict.Add("HeatTransferOptions.Get.UValueMultiplier", (object me) => ((HeatTransferOptions)me).UValueMultiplier);
            dict.Add("HeatTransferOptions.Get.EnableHydrateSubcoolCalc", (object me) => ((HeatTransferOptions)me).EnableHydrateSubcoolCalc);
            dict.Add("HeatTransferOptions.Get.IsActive", (object me) => ((HeatTransferOptions)me).IsActive);
            if (!dict.ContainsKey("General.Get.DurableId"))
            {
                dict.Add("General.Get.DurableId", (object me) => ((OdtDomainObjectBase)me).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <exclude/>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <exclude/>
        /// <param name="dict">Abstract Property Dictionary to fill.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["HeatTransferOptions.Get.BurialMethod"] = (object me, object value) => { ((HeatTransferOptions)me).BurialMethod = (PipeBurialMethod)value; };
            dict["HeatTransferOptions.Get.FilmMethod"] = (object me, object value) => { ((HeatTransferOptions)me).FilmMethod = (FilmCoeffMethod)value; };
            dict["HeatTransferOptions.Get.UValueMultiplier"] = (object me, object value) => { ((HeatTransferOptions)me).UValueMultiplier = (double)value; };
            dict["HeatTransferOptions.Get.EnableHydrateSubcoolCalc"] = (object me, object value) => { ((HeatTransferOptions)me).EnableHydrateSubcoolCalc = (bool)value; };
            dict["HeatTransferOptions.Get.IsActive"] = (object me, object value) => { ((HeatTransferOptions)me).IsActive = (bool)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>When overridden in a derived class, indicates whether the specified object is equal to the current object.</summary>
        /// <param name="o">The object to compare with the current object. </param>
        public override bool Equals(object o)
        {
            HeatTransferOptions heatTransferOptions = o as HeatTransferOptions;
            if ((o != null) && (heatTransferOptions == (object)null))
            {
                return false;
            }
            return this == heatTransferOptions;
        }

        /// <summary>Serves as a hash function for a particular type. </summary>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class HeatTransferOptionsCreateArgs : ICreateArgs
        {
            /// <exclude/>
            private string m_Name;

            /// <exclude/>
            public string name
            {
                get { return this.m_Name; }
                set { this.m_Name = value; }
            }
        }
    }
}
