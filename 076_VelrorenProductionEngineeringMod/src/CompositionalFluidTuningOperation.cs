/*
 * Exposes a compositional fluid tuning operation as a facade whose properties all read and write
 * through an implementation object, reached by casting the base class's Implementation to
 * IImplCompositionalFluidTuningOperation. Every setter calls Util.WriteAccess on this object
 * before it assigns the value, so a write always passes that call first. GetAttributeValue and
 * SetAttributeValue register string-keyed getter and setter delegates for the sixteen properties,
 * so generic code can read and write them by name, and then hand the dictionary to the base class.
 * Equality goes through OdtDomainObjectBase.OperatorEqualEqualHelper, and hashing uses DurableId.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Common.Radix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Marked serializable and excluded from coverage; the empty Description gives the type no
    /// display text.
    /// </summary>
    [global::System.Serializable]
    [global::System.ComponentModel.Description("")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CompositionalFluidTuningOperation
        : Operation
        , ICompositionalFluidTuningOperation
    {
        #region constructors

        /// <summary>
        /// Passes both the facade accessor and the implementation straight to the base Operation;
        /// nothing else is stored here.
        /// </summary>
        internal CompositionalFluidTuningOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Builds the facade with a null accessor; members such as NullObject read
        /// base.FacadeAccessor, so they depend on what the base does with that null.
        /// </summary>
        internal CompositionalFluidTuningOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        #endregion // constructors

        #region impl

        /// <summary>
        /// Casts on every access rather than caching; if Implementation does not implement
        /// IImplCompositionalFluidTuningOperation, each property access throws
        /// InvalidCastException.
        /// </summary>
        IImplCompositionalFluidTuningOperation Impl { get { return (IImplCompositionalFluidTuningOperation)Implementation; } }

        #endregion // impl

        #region other methods

        /// <summary>
        /// Returns the implementation interface, not the public ICompositionalFluidTuningOperation
        /// this class implements.
        /// </summary>
        public static global::System.Type InterfaceType
        {
            get { return typeof(IImplCompositionalFluidTuningOperation); }
        }

        #endregion // other methods
    
        #region properties
    
        [global::System.ComponentModel.Description("")]
        public FlashType FlashType
        {
            get { return Impl.FlashType; }
            // WriteAccess runs before the assignment, so if it throws, the implementation keeps
            // its old value; every setter below follows the same order.
            set { Util.WriteAccess((IDomainObject)this);Impl.FlashType = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Specific_Energy")]
        [global::System.ComponentModel.Description("")]
        public double MassEnthalpy
        {
            get { return Impl.MassEnthalpy; }
            set { Util.WriteAccess((IDomainObject)this);Impl.MassEnthalpy = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Specific_Entropy")]
        [global::System.ComponentModel.Description("")]
        public double MassEntropy
        {
            get { return Impl.MassEntropy; }
            set { Util.WriteAccess((IDomainObject)this);Impl.MassEntropy = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Molar_Energy")]
        [global::System.ComponentModel.Description("")]
        public double MolarEnthalpy
        {
            get { return Impl.MolarEnthalpy; }
            set { Util.WriteAccess((IDomainObject)this);Impl.MolarEnthalpy = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Molar_Entropy")]
        [global::System.ComponentModel.Description("")]
        public double MolarEntropy
        {
            get { return Impl.MolarEntropy; }
            set { Util.WriteAccess((IDomainObject)this);Impl.MolarEntropy = value;}
        }
        /// <summary>
        /// Null object pattern implementation for CompositionalFluidTuningOperation
        /// </summary>
        public virtual CompositionalFluidTuningOperation NullObject
        {
            // Asks the host's admin to wrap a null implementation in a facade of this type; each
            // read makes a new request and nothing is cached here.
            get { return base.FacadeAccessor.Host.Admin.ToFacade<CompositionalFluidTuningOperation>((IDomainObjectImpl)null); }
        }
    
        /// <summary>
        /// Gas-Liquid Ratio (GLR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Gas_To_Liquid_Ratio")]
        [global::System.ComponentModel.Description("Gas-Liquid Ratio (GLR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("glr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Liquid_Ratio_GLR")]
        public double GLR
        {
            // The Validator attribute declares a lower bound of 0 but the setter does not check
            // it, so the range holds only where that attribute is read; "glr" is the sensitivity
            // key, paired with the "REPLACE" argument.
            get { return Impl.GLR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.GLR = value;}
        }
        /// <summary>
        /// Gas-Oil Ratio (GOR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Gas_To_Liquid_Ratio")]
        [global::System.ComponentModel.Description("Gas-Oil Ratio (GOR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("gor", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Oil_Ratio_GOR")]
        public double GOR
        {
            // Shares the GLR unit, "Gas_To_Liquid_Ratio", and the same declared lower bound of 0.
            get { return Impl.GOR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.GOR = value;}
        }
        /// <summary>
        /// Gas Water Ratio (GWR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Gas_To_Liquid_Ratio")]
        [global::System.ComponentModel.Description("Gas Water Ratio (GWR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("gwr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas_Water_Ratio_GWR")]
        public double GWR
        {
            get { return Impl.GWR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.GWR = value;}
        }
        /// <summary>
        /// Liquid-Gas Ratio (LGR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_To_Gas_Ratio")]
        [global::System.ComponentModel.Description("Liquid-Gas Ratio (LGR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("lgr", "REPLACE")]
        [SensitivityResourceKey("SV_Liquid-Gas_Ratio_LGR")]
        public double LGR
        {
            // LGR, OGR and WGR use the "Liquid_To_Gas_Ratio" unit, while GLR, GOR and GWR use
            // "Gas_To_Liquid_Ratio".
            get { return Impl.LGR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.LGR = value;}
        }
        /// <summary>
        /// Oil-Gas Ratio (OGR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_To_Gas_Ratio")]
        [global::System.ComponentModel.Description("Oil-Gas Ratio (OGR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("ogr", "REPLACE")]
        [SensitivityResourceKey("SV_Oil-Gas_Ratio_OGR")]
        public double OGR
        {
            get { return Impl.OGR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.OGR = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
        [global::System.ComponentModel.Description("")]
        public double Pressure
        {
            get { return Impl.Pressure; }
            set { Util.WriteAccess((IDomainObject)this);Impl.Pressure = value;}
        }
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Temperature")]
        [global::System.ComponentModel.Description("")]
        public double Temperature
        {
            get { return Impl.Temperature; }
            set { Util.WriteAccess((IDomainObject)this);Impl.Temperature = value;}
        }
        [global::System.ComponentModel.Description("")]
        public GasOilRatioType UseGasRatio
        {
            get { return Impl.UseGasRatio; }
            set { Util.WriteAccess((IDomainObject)this);Impl.UseGasRatio = value;}
        }
        [global::System.ComponentModel.Description("")]
        public GasWaterRatioType UseWaterRatio
        {
            get { return Impl.UseWaterRatio; }
            set { Util.WriteAccess((IDomainObject)this);Impl.UseWaterRatio = value;}
        }
        /// <summary>
        /// Water Cut
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Water_Cut")]
        [global::System.ComponentModel.Description("Water Cut")]
        [Validator(Required=true, GreaterThanOrEqualTo=0.0, LessThanOrEqualTo=1.0)]
        [Sensitivity("wcut", "REPLACE")]
        [SensitivityResourceKey("SV_Water_Cut")]
        [global::System.ComponentModel.DefaultValue(0)]
        public double WaterCut
        {
            // The declared range is 0 to 1 inclusive and the value is required: 0.3 meets it, 1.2
            // does not, and as elsewhere only the attribute states this. DefaultValue(0) is
            // metadata and does not set the field.
            get { return Impl.WaterCut; }
            set { Util.WriteAccess((IDomainObject)this);Impl.WaterCut = value;}
        }
        /// <summary>
        /// Water-Gas Ratio (WGR)
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_To_Gas_Ratio")]
        [global::System.ComponentModel.Description("Water-Gas Ratio (WGR)")]
        [Validator(GreaterThanOrEqualTo=0.0)]
        [Sensitivity("wgr", "REPLACE")]
        [SensitivityResourceKey("SV_Water-Gas_Ratio_WGR")]
        public double WGR
        {
            get { return Impl.WGR; }
            set { Util.WriteAccess((IDomainObject)this);Impl.WGR = value;}
        }
        #endregion // properties
    
        #region binary operators
        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(CompositionalFluidTuningOperation compositionalFluidTuningOperation1, CompositionalFluidTuningOperation compositionalFluidTuningOperation2)
        {
            return ! (compositionalFluidTuningOperation1 == compositionalFluidTuningOperation2);
        }
    
        public static bool operator ==(CompositionalFluidTuningOperation compositionalFluidTuningOperation1, CompositionalFluidTuningOperation compositionalFluidTuningOperation2)
        {
            // Both operands go to the shared helper, including null ones, so null handling is
            // whatever that helper decides.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(compositionalFluidTuningOperation1, compositionalFluidTuningOperation2);
        }
        #endregion // binary operators
    
        #region non-property methods
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Getters are registered with Add, so under the IDictionary contract a key already in
            // the dictionary makes this throw. Each delegate casts with as, so invoking it on an
            // object of another type dereferences null.
            dict.Add(@"Pressure", //0
                me => (me as CompositionalFluidTuningOperation).Pressure);
            dict.Add(@"Temperature", //1
                me => (me as CompositionalFluidTuningOperation).Temperature);
            dict.Add(@"MassEnthalpy", //2
                me => (me as CompositionalFluidTuningOperation).MassEnthalpy);
            dict.Add(@"MassEntropy", //3
                me => (me as CompositionalFluidTuningOperation).MassEntropy);
            dict.Add(@"MolarEnthalpy", //4
                me => (me as CompositionalFluidTuningOperation).MolarEnthalpy);
            dict.Add(@"MolarEntropy", //5
                me => (me as CompositionalFluidTuningOperation).MolarEntropy);
            dict.Add(@"FlashType", //6
                me => (me as CompositionalFluidTuningOperation).FlashType);
            dict.Add(@"UseGasRatio", //7
                me => (me as CompositionalFluidTuningOperation).UseGasRatio);
            dict.Add(@"UseWaterRatio", //8
                me => (me as CompositionalFluidTuningOperation).UseWaterRatio);
            dict.Add(@"GOR", //9
                me => (me as CompositionalFluidTuningOperation).GOR);
            dict.Add(@"OGR", //10
                me => (me as CompositionalFluidTuningOperation).OGR);
            dict.Add(@"GLR", //11
                me => (me as CompositionalFluidTuningOperation).GLR);
            dict.Add(@"LGR", //12
                me => (me as CompositionalFluidTuningOperation).LGR);
            dict.Add(@"GWR", //13
                me => (me as CompositionalFluidTuningOperation).GWR);
            dict.Add(@"WGR", //14
                me => (me as CompositionalFluidTuningOperation).WGR);
            dict.Add(@"WaterCut", //15
                me => (me as CompositionalFluidTuningOperation).WaterCut);
            // Only DurableId is guarded by ContainsKey, so it is added once even when a derived
            // override has already put it in the dictionary.
            if (!dict.ContainsKey("DurableId")) //16
                dict.Add(@"DurableId", me => ((OdtDomainObjectBase)(me as CompositionalFluidTuningOperation)).DurableId);
            // The base class receives the dictionary after this class's entries are in it.
            base.GetAttributeValue((IDictionary<string, OdtDictionaryBase.Getter>)dict);
        }

        /// <summary>
        /// Adds nothing to the base uncache step; this class holds no state of its own apart from
        /// what the base manages.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Setters are assigned by indexer, so an existing key is overwritten instead of
            // throwing. The (double) unbox needs a boxed double: a boxed 5.0 works, while a boxed
            // int 5 throws InvalidCastException.
            dict[@"Pressure"] = (me, value) => (me as CompositionalFluidTuningOperation).Pressure = (double)value;
            dict[@"Temperature"] = (me, value) => (me as CompositionalFluidTuningOperation).Temperature = (double)value;
            dict[@"MassEnthalpy"] = (me, value) => (me as CompositionalFluidTuningOperation).MassEnthalpy = (double)value;
            dict[@"MassEntropy"] = (me, value) => (me as CompositionalFluidTuningOperation).MassEntropy = (double)value;
            dict[@"MolarEnthalpy"] = (me, value) => (me as CompositionalFluidTuningOperation).MolarEnthalpy = (double)value;
            dict[@"MolarEntropy"] = (me, value) => (me as CompositionalFluidTuningOperation).MolarEntropy = (double)value;
            // The enum-typed setters unbox to FlashType, GasOilRatioType and GasWaterRatioType, so
            // the boxed value has to match what those casts accept.
            dict[@"FlashType"] = (me, value) => (me as CompositionalFluidTuningOperation).FlashType = (FlashType)value;
            dict[@"UseGasRatio"] = (me, value) => (me as CompositionalFluidTuningOperation).UseGasRatio = (GasOilRatioType)value;
            dict[@"UseWaterRatio"] = (me, value) => (me as CompositionalFluidTuningOperation).UseWaterRatio = (GasWaterRatioType)value;
            dict[@"GOR"] = (me, value) => (me as CompositionalFluidTuningOperation).GOR = (double)value;
            dict[@"OGR"] = (me, value) => (me as CompositionalFluidTuningOperation).OGR = (double)value;
            dict[@"GLR"] = (me, value) => (me as CompositionalFluidTuningOperation).GLR = (double)value;
            dict[@"LGR"] = (me, value) => (me as CompositionalFluidTuningOperation).LGR = (double)value;
            dict[@"GWR"] = (me, value) => (me as CompositionalFluidTuningOperation).GWR = (double)value;
            dict[@"WGR"] = (me, value) => (me as CompositionalFluidTuningOperation).WGR = (double)value;
            dict[@"WaterCut"] = (me, value) => (me as CompositionalFluidTuningOperation).WaterCut = (double)value;
            // The base class receives the dictionary after this class's setters are in it.
            base.SetAttributeValue(dict);
        }
        #endregion // non-property methods
    
        #region Create
    
        /// <summary>
        /// Creation arguments carry only a name; the lower-case property name is kept as it is for
        /// whatever reads ICreateArgs.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CompositionalFluidTuningOperationCreateArgs : ICreateArgs
        {
            string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion // Create
        #region identity comparison
        /// <summary>
        /// A non-null argument of another type returns false right away. A null argument falls
        /// through to this == null, which the equality helper decides.
        /// </summary>
        public override bool Equals(Object o)
        {
            CompositionalFluidTuningOperation dobj = o as CompositionalFluidTuningOperation;
            if (o != null && (object)dobj == null)
            {
                return false;
            }

            return this == dobj;
        }
    
        /// <summary>
        /// The hash comes only from DurableId, so objects with the same DurableId always hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        #endregion // identity comparison
    }
}
