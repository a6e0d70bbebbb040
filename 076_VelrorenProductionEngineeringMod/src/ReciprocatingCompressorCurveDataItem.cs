/*
 * Exposes a compressor curve data item as a facade whose state lives in a separate implementation
 * object reached through Implementation. Each value property reads straight from that object, and
 * each setter calls WriteAccess on this item before it stores anything. The link to the owning
 * curve data is converted between facade and implementation forms through the host's admin on
 * every read and write. GetAttributeValue and SetAttributeValue publish the same properties as
 * name-keyed getter and setter delegates. Hashing uses DurableId, and equality is handed to
 * OdtDomainObjectBase.OperatorEqualEqualHelper.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable, Description("")]
    [ExcludeFromCodeCoverage]
    public class ReciprocatingCompressorCurveDataItem : ModelItem, IReciprocatingCompressorCurveDataItem
    {
        #region Constructors
        /// <summary>
        /// Passes a null accessor to the base constructor, while the other constructor supplies one
        /// explicitly.
        /// </summary>
        internal ReciprocatingCompressorCurveDataItem(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        internal ReciprocatingCompressorCurveDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Casts the untyped Implementation to this item's interface on every access; the cast
        /// through object compiles whatever Implementation's declared type is, and throws
        /// InvalidCastException at run time if the object does not implement the interface.
        /// </summary>
        private IImplReciprocatingCompressorCurveDataItem ImplReciprocatingCompressorCurveDataItem
        {
            get
            {
                return (IImplReciprocatingCompressorCurveDataItem)(object)Implementation;
            }
        }

        /// <summary>
        /// Returns the implementation interface type rather than the facade type, and needs no
        /// instance.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplReciprocatingCompressorCurveDataItem);
            }
        }

        /// <summary>
        /// The Validator attribute declares a range of 0.01 to 1, but the setter itself does not
        /// compare the value and stores any double once the write-access check returns.
        /// </summary>
        [UnitMeasurement("Efficiency"), Validator(GreaterThanOrEqualTo = 0.01, LessThanOrEqualTo = 1), Description("Efficiency")]
        public double Efficiency
        {
            get
            {
                return ImplReciprocatingCompressorCurveDataItem.Efficiency;
            }
            set
            {
                // If WriteAccess throws, the assignment below never runs and the stored value
                // stays as it was.
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplReciprocatingCompressorCurveDataItem.Efficiency = value;
            }
        }

        /// <summary>
        /// The declared range is 0 to 327 in the Gas_Flowrate unit, and it is carried only as
        /// attribute metadata.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 327), Description("Flow rate")]
        public double Flowrate
        {
            get
            {
                return ImplReciprocatingCompressorCurveDataItem.Flowrate;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplReciprocatingCompressorCurveDataItem.Flowrate = value;
            }
        }


        /// <summary>
        /// Asks the host to wrap a null implementation; nothing is cached, so every read repeats
        /// the request through FacadeAccessor.
        /// </summary>
        public virtual ReciprocatingCompressorCurveDataItem NullObject {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<ReciprocatingCompressorCurveDataItem>((IDomainObjectImpl)null);
            }
        }

        /// <summary>
        /// The declared upper bound 7.5E+09 is 7,500,000,000 in the Power unit.
        /// </summary>
        [UnitMeasurement("Power"), Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 7.5E+09), Description("Power")]
        public double Power
        {
            get
            {
                return ImplReciprocatingCompressorCurveDataItem.Power;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplReciprocatingCompressorCurveDataItem.Power = value;
            }
        }

        [Description("")]
        public ReciprocatingCompressorCurveData ReciprocatingCompressorCurveData
        {
            get
            {
                // Converts the stored implementation reference into its facade through the host on
                // every read.
                return FacadeAccessor.Host.Admin.ToFacade<ReciprocatingCompressorCurveData>((IDomainObjectImpl)ImplReciprocatingCompressorCurveDataItem.ReciprocatingCompressorCurveData);
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // ToImpl turns the facade back into its implementation before the cast, which
                // throws InvalidCastException if the result does not implement
                // IImplReciprocatingCompressorCurveData.
                ImplReciprocatingCompressorCurveDataItem.ReciprocatingCompressorCurveData = (IImplReciprocatingCompressorCurveData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Only a lower bound of 0 is declared, so the attribute gives no upper limit for suction
        /// pressure.
        /// </summary>
        [UnitMeasurement("Pressure"), Validator(GreaterThanOrEqualTo = 0), Description("Suction Pressure")]
        public double SuctionPressure
        {
            get
            {
                return ImplReciprocatingCompressorCurveDataItem.SuctionPressure;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                ImplReciprocatingCompressorCurveDataItem.SuctionPressure = value;
            }
        }

        #endregion
        #region Operators
        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers.
        /// </summary>
        public static bool operator !=(ReciprocatingCompressorCurveDataItem reciprocatingCompressorCurveDataItem1, ReciprocatingCompressorCurveDataItem reciprocatingCompressorCurveDataItem2)
        {
            return !(reciprocatingCompressorCurveDataItem1 == reciprocatingCompressorCurveDataItem2);
        }

        /// <summary>
        /// Both operands go to the shared helper unchanged, nulls included, and Equals relies on
        /// this operator.
        /// </summary>
        public static bool operator ==(ReciprocatingCompressorCurveDataItem reciprocatingCompressorCurveDataItem1, ReciprocatingCompressorCurveDataItem reciprocatingCompressorCurveDataItem2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(reciprocatingCompressorCurveDataItem1, reciprocatingCompressorCurveDataItem2);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Registers one getter per property, keyed by a name resolved at run time, which must
        /// match the key used for the same property in SetAttributeValue. Add throws on a key that
        /// is already present, and base.GetAttributeValue runs last, so the base adds its entries
        /// after these.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.Resolve("", 53746), new OdtDictionaryBase.Getter(me => (me as ReciprocatingCompressorCurveDataItem).Flowrate));
            dict.Add(StringResolver.Resolve("", 26576), new OdtDictionaryBase.Getter(me => (me as ReciprocatingCompressorCurveDataItem).SuctionPressure));
            dict.Add(StringResolver.Resolve("", 59252), new OdtDictionaryBase.Getter(me => (me as ReciprocatingCompressorCurveDataItem).Efficiency));
            dict.Add(StringResolver.Resolve("", 56282), new OdtDictionaryBase.Getter(me => (me as ReciprocatingCompressorCurveDataItem).Power));
            dict.Add(StringResolver.Resolve("", 61916), new OdtDictionaryBase.Getter(me => (me as ReciprocatingCompressorCurveDataItem).ReciprocatingCompressorCurveData));
            // The DurableId key is guarded because it may already be in the dictionary, and a
            // second Add of the same key would throw.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), new OdtDictionaryBase.Getter(me => ((OdtDomainObjectBase)(me as ReciprocatingCompressorCurveDataItem)).DurableId));
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer rather than Add, so an existing entry for a key is replaced without
        /// error; DurableId gets no setter, so this map cannot write it.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Each value is unboxed with (double), so a boxed int such as 5 throws
            // InvalidCastException while a boxed 5.0 succeeds.
            dict[StringResolver.Resolve("", 53746)] = new OdtDictionaryBase.Setter((me, value) => { (me as ReciprocatingCompressorCurveDataItem).Flowrate = (double)value; });
            dict[StringResolver.Resolve("", 26576)] = new OdtDictionaryBase.Setter((me, value) => { (me as ReciprocatingCompressorCurveDataItem).SuctionPressure = (double)value; });
            dict[StringResolver.Resolve("", 59252)] = new OdtDictionaryBase.Setter((me, value) => { (me as ReciprocatingCompressorCurveDataItem).Efficiency = (double)value; });
            dict[StringResolver.Resolve("", 56282)] = new OdtDictionaryBase.Setter((me, value) => { (me as ReciprocatingCompressorCurveDataItem).Power = (double)value; });
            dict[StringResolver.Resolve("", 61916)] = new OdtDictionaryBase.Setter((me, value) => { (me as ReciprocatingCompressorCurveDataItem).ReciprocatingCompressorCurveData = (ReciprocatingCompressorCurveData)value; });
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Returns false for a non-null object of another type; a null argument or one of this type
        /// falls through to ==, so Equals(null) gives whatever the helper returns for this and
        /// null.
        /// </summary>
        public override bool Equals(object o)
        {
            ReciprocatingCompressorCurveDataItem other = o as ReciprocatingCompressorCurveDataItem;
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // Hashes only DurableId, so changing Efficiency, Flowrate or any other property leaves
            // the hash code unchanged.
            return ((object)((OdtDomainObjectBase)this).DurableId).GetHashCode();
        }
        #endregion

        /// <summary>
        /// Carries only a name for creating an item, and the parameterless constructor leaves name
        /// null until it is set.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ReciprocatingCompressorCurveDataItemCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }

            public ReciprocatingCompressorCurveDataItemCreateArgs()
            {
            }
        }
    }
}
