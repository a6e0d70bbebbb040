/*
 * Wraps an implementation object as a scalar result item that holds one value of type double,
 * string, boolean or 32-bit integer, plus a measurement string and a TypeCode naming which of
 * those fields is current. Every value property reads from the implementation, and every setter
 * calls Util.WriteAccess before it writes there. Value uses ItemValueType to pick which typed
 * property to return. GetAttributeValue and SetAttributeValue add name-keyed getter and setter
 * delegates for these properties to dictionaries, then pass the same dictionaries on to the base
 * class. Equality and hashing go through the shared OdtDomainObjectBase helper and DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay()}")]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class ScalarDataItem : UnstructureDataItem, IResultValue, IScalarDataItem
    {
        /// <summary>
        /// Carries only a name; nothing in this class reads it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ScalarDataItemCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        /// <summary>
        /// Maps each supported TypeCode to the typed property that holds that value. Any other
        /// TypeCode has no entry.
        /// </summary>
        static readonly Dictionary<TypeCode, Func<ScalarDataItem, object>> s_typeCodeValueGetterLookup = new Dictionary<TypeCode, Func<ScalarDataItem, object>>
        {
            { TypeCode.Double, x => x.DoubleValue },
            { TypeCode.String, x => x.StringValue},
            { TypeCode.Boolean, x=> x.BooleanValue},
            { TypeCode.Int32, x=>x.IntegerValue }
        };

        /// <summary>
        /// Looks up ItemValueType in the table and calls the matching getter. For example, Int32
        /// returns IntegerValue boxed as an int, while a code not in the table, such as Decimal,
        /// gives null.
        /// </summary>
        public object Value => 
            s_typeCodeValueGetterLookup.TryGetValue(ItemValueType, out var lookedupValue)
                ? lookedupValue(this)
                : null;

        public string Measurement => ItemValueMeasurement;

        public bool IsDouble =>
            ItemValueType == TypeCode.Double;
        public bool IsBoolean =>
            ItemValueType == TypeCode.Boolean;

        private const string casename = "CaseName";
        
        /// <summary>
        /// Parses Description into a ResultTagCollection and returns the entry under the CaseName
        /// key. The result depends entirely on how the description text is tagged.
        /// </summary>
        public string GetCaseName()
        {
               var desc=Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ResultTagCollection.FromString(this.Description);
               return desc[casename];
                
        }
        internal ScalarDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes a null facade accessor to the base, so members that go through FacadeAccessor,
        /// such as NullObject, have no accessor on instances built this way.
        /// </summary>
        internal ScalarDataItem(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        public string DebuggerDisplay()
        {
            // Puts name, item type and description on separate lines for the debugger view set by
            // the DebuggerDisplay attribute.
            return "Type: " + nameof(ScalarDataItem) + "\nName - " + this.Name + "\nItemType - " + this.ItemType + "\nDescription - " + this.Description;
        }

        /// <summary>
        /// The cast goes through object, so the compiler does not check the conversion. If
        /// Implementation does not implement IImplScalarDataItem, each use of this property throws
        /// InvalidCastException at run time.
        /// </summary>
        private IImplScalarDataItem ScalarDataItemImpl => (IImplScalarDataItem)(object)this.Implementation;

        public static Type InterfaceType => typeof(IImplScalarDataItem);

        [Description("")]
        public bool BooleanValue
        {
            get { return ScalarDataItemImpl.BooleanValue; }
            // Each setter in this class calls Util.WriteAccess on this object before changing the
            // implementation. Keep that order when adding new writable properties.
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.BooleanValue = value;
            }
        }

        [Description("")]
        public double DoubleValue
        {
            get { return ScalarDataItemImpl.DoubleValue; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.DoubleValue = value;
            }
        }

        [Description("")]
        public int IntegerValue
        {
            get { return ScalarDataItemImpl.IntegerValue; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.IntegerValue = value;
            }
        }

        [Description("")]
        public string ItemValueMeasurement
        {
            get { return ScalarDataItemImpl.ItemValueMeasurement; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.ItemValueMeasurement = value;
            }
        }

        /// <summary>
        /// Decides which typed field Value reports. Changing it does not convert or clear the other
        /// fields.
        /// </summary>
        [Description("")]
        public TypeCode ItemValueType
        {
            get { return ScalarDataItemImpl.ItemValueType; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.ItemValueType = value;
            }
        }

        /// <summary>
        /// Asks the host admin to build a facade around a null implementation, which gives the item
        /// that stands for no object.
        /// </summary>
        public virtual ScalarDataItem NullObject => this.FacadeAccessor.Host.Admin.ToFacade<ScalarDataItem>((IDomainObjectImpl)null);

        [Description("")]
        public string StringValue
        {
            get { return ScalarDataItemImpl.StringValue; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ScalarDataItemImpl.StringValue = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators follow the same helper.
        /// </summary>
        public static bool operator !=(ScalarDataItem scalarDataItem1, ScalarDataItem scalarDataItem2)
        {
            return !(scalarDataItem1 == scalarDataItem2);
        }

        public static bool operator ==(ScalarDataItem scalarDataItem1, ScalarDataItem scalarDataItem2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ScalarDataItem>(scalarDataItem1, scalarDataItem2);
        }

        /// <summary>
        /// Adds a getter for each scalar property under its resolved attribute name, then lets the
        /// base add its own. The DurableId getter is added only when its key is missing, because
        /// Add throws on a key that is already present.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.mf5ztghr("", 56664), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).DoubleValue));
            dict.Add(StringResolver.mf5ztghr("", 48531), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).IntegerValue));
            dict.Add(StringResolver.mf5ztghr("", 37951), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).BooleanValue));
            dict.Add(StringResolver.mf5ztghr("", 25395), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).StringValue));
            dict.Add(StringResolver.mf5ztghr("", 33316), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).ItemValueMeasurement));
            dict.Add(StringResolver.mf5ztghr("", 13947), new OdtDictionaryBase.Getter(me => (me as ScalarDataItem).ItemValueType));
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954)))
            {
                dict.Add(StringResolver.mf5ztghr("", 63954), new OdtDictionaryBase.Getter(me => ((OdtDomainObjectBase)(me as ScalarDataItem)).DurableId));
            }

            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer rather than Add, so these setters replace any entry with the same key.
        /// Each cast unboxes exactly, so a boxed int passed to the double setter throws
        /// InvalidCastException instead of converting.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.mf5ztghr("", 56664)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).DoubleValue = (double)value);
            dict[StringResolver.mf5ztghr("", 48531)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).IntegerValue = (int)value);
            dict[StringResolver.mf5ztghr("", 37951)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).BooleanValue = (bool)value);
            dict[StringResolver.mf5ztghr("", 25395)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).StringValue = (string)value);
            dict[StringResolver.mf5ztghr("", 33316)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).ItemValueMeasurement = (string)value);
            dict[StringResolver.mf5ztghr("", 13947)] = new OdtDictionaryBase.Setter((me, value) => (me as ScalarDataItem).ItemValueType = (TypeCode)value);
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null argument that is not a ScalarDataItem returns false. Every other case, null
        /// included, is handed to the == operator and its helper.
        /// </summary>
        public override bool Equals(object o)
        {
            var other = o as ScalarDataItem;
            if (o != null && (object)other == null)
            {
                return false;
            }

            return this == other;
        }

        /// <summary>
        /// Hashes only DurableId, so two facades that share a durable id get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)((OdtDomainObjectBase)this).DurableId).GetHashCode();
        }
    }
}
