/*
 * Wraps an implementation object, obtained from the base class and cast to IImplArrayDimension,
 * behind a facade whose properties mostly read from it and, when set, call Util.WriteAccess before
 * writing to it. Related facades such as TabularDataItem are converted in both directions through
 * FacadeAccessor.Host.Admin. The typed value arrays are passed straight through from the
 * implementation, and Length and the Is flags are worked out from them. Name-keyed getter and
 * setter dictionaries let callers read and write attributes generically. Equality goes through
 * OperatorEqualEqualHelper, and the hash code comes from DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives: The list of namespaces used by this file

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    #endregion

    /// <summary>
    /// Represents the ArrayDimension - holds an ordered sequence of data values
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class ArrayDimension : OdtDictionaryBase, IResultVector, IDomainObject, INuIdentifiable, IArrayDimension
    {
        /// <summary>
        /// Creation arguments for an ArrayDimension; the only value they carry is a name, read and
        /// written through the lower-case name property.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ArrayDimensionCreateArgs : ICreateArgs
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
        }

        /// <summary>
        /// Keeps both the facade accessor and the implementation in the base class; members that
        /// use base.FacadeAccessor, such as TabularDataItem and NullObject, go through this
        /// accessor.
        /// </summary>
        internal ArrayDimension(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes null as the accessor, so only the implementation object is supplied to the base
        /// class.
        /// </summary>
        internal ArrayDimension(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast is repeated on every access, so a replaced Implementation takes effect at once;
        /// a non-null implementation of another type throws InvalidCastException here.
        /// </summary>
        private IImplArrayDimension m_ImplObject
        {
            get { return (IImplArrayDimension)base.Implementation; }
        }

        #region Members of interface IDomainObject

        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get
            {
                return base.FacadeAccessor;
            }
        }

        /// <summary>
        /// Setting this swaps the object that m_ImplObject casts, so every property afterwards
        /// reads and writes the new implementation.
        /// </summary>
        IDomainObjectImpl IDomainObject.Implementation
        {
            get
            {
                return base.Implementation;
            }
            set
            {
                base.Implementation = value;
            }
        }


        #endregion Members of interface IDomainObject


        /// <summary>
        /// Gives the implementation interface that m_ImplObject casts base.Implementation to.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplArrayDimension);
            }
        }

        #region Properties

        [Description("")]
        public string Description
        {
            get
            {
                return m_ImplObject.Description;
            }
            set
            {
                // Each setter in this class calls Util.WriteAccess(this) before changing the
                // implementation, so that call always runs before the value is written.
                Util.WriteAccess(this);
                m_ImplObject.Description = value;
            }
        }

        [Description("")]
        public string DictionaryKey
        {
            get
            {
                return m_ImplObject.DictionaryKey;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.DictionaryKey = value;
            }
        }

        [UnitMeasurement("No_Unit")]
        [Description("Unique identifier for this entity.")]
        public int Id
        {
            get
            {
                return m_ImplObject.Id;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.Id = value;
            }
        }

        [Description("Index")]
        public int Index
        {
            get
            {
                return m_ImplObject.Index;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.Index = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("Date the entity was created in the repository")]
        public DateTime InsertDate
        {
            get
            {
                return m_ImplObject.InsertDate;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.InsertDate = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        public string InsertUser
        {
            get
            {
                return m_ImplObject.InsertUser;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.InsertUser = value;
            }
        }

        [Description("")]
        public string Measurement
        {
            get
            {
                return m_ImplObject.Measurement;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.Measurement = value;
            }
        }

        [Description("Name")]
        public string Name
        {
            get
            {
                return m_ImplObject.Name;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.Name = value;
            }
        }

        public virtual ArrayDimension NullObject
        {
            get
            {
                // Asks the host to turn a null implementation into an ArrayDimension facade,
                // rather than building one here.
                return base.FacadeAccessor.Host.Admin.ToFacade<ArrayDimension>(null);
            }
        }

        [Description("")]
        public TabularDataItem TabularDataItem
        {
            get
            {
                // The implementation returns an implementation object, which the host wraps as a
                // facade on every read.
                return base.FacadeAccessor.Host.Admin.ToFacade<TabularDataItem>(m_ImplObject.TabularDataItem);
            }
            set
            {
                Util.WriteAccess(this);
                // The facade is unwrapped to its implementation by the host and then cast;
                // anything that does not unwrap to IImplTabularDataItem throws
                // InvalidCastException.
                m_ImplObject.TabularDataItem = (IImplTabularDataItem)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [UnitMeasurement("NA")]
        [Description("Date of the most-recent modification to the entity.")]
        public DateTime UpdateDate
        {
            get
            {
                return m_ImplObject.UpdateDate;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.UpdateDate = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the last modification to this entity.")]
        public string UpdateUser
        {
            get
            {
                return m_ImplObject.UpdateUser;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplObject.UpdateUser = value;
            }
        }

        #endregion Properties

        #region IResultVector implementation


        /// <summary>
        /// Accessor to double values.
        /// </summary>
        /// <remarks>
        /// Re-throws any exceptions from underlying implementation.
        /// </remarks>
        /// <value>
        /// The double values.
        /// </value>
        public double[] DoubleValues
        {
            get { return m_ImplObject.DoubleValues; }
        }

        /// <summary>
        /// Accessor to string values.
        /// </summary>
        /// <remarks>
        /// Re-throws any exceptions from underlying implementation.
        /// </remarks>
        /// <value>
        /// The string values.
        /// </value>
        public string[] StringValues
        {
            get { return m_ImplObject.StringValues; }
        }

        /// <summary>
        /// Passed straight through like the other typed arrays; Length checks it third.
        /// </summary>
        public bool[] BooleanValues
        {
            get { return m_ImplObject.BooleanValues; }
        }

        /// <summary>
        /// Accessor to time values.
        /// </summary>
        /// <remarks>
        /// Re-throws any exceptions from underlying implementation.
        /// </remarks>
        /// <value>
        /// The time values.
        /// </value>
        public DateTime[] TimeValues
        {
            get { return m_ImplObject.TimeValues; }
        }

        /// <summary>
        /// The Length of the double, string, boolean or time values
        /// </summary>
        public int Length
        {
            get
            {
                // Takes the length of the first array that is not null, in the order double,
                // string, boolean, time. For example, null doubles and three strings give 3, and
                // all four arrays null give 0. An empty but non-null double array gives 0 even
                // when other arrays hold values.
                if (DoubleValues != null)
                    return DoubleValues.Length;
                if (StringValues != null)
                    return StringValues.Length;
                if (BooleanValues != null)
                    return BooleanValues.Length;
                return TimeValues != null ? TimeValues.Length : 0;
            }
        }

        /// <summary>
        /// Specifies whether this vector holds doubles or not
        /// </summary>
        public bool IsDouble
        {
            // Unlike Length, an empty array counts as false here, so an empty double array makes
            // both Length and IsDouble report nothing.
            get { return DoubleValues != null && DoubleValues.Any(); }
        }

        /// <summary>
        /// Same test as IsDouble, applied to the boolean array.
        /// </summary>
        public bool IsBoolean
        {
            get { return BooleanValues != null && BooleanValues.Any(); }
        }

        #endregion IResultVector implementation

        /// <summary>
        /// Each getter casts the object it is given back to ArrayDimension and reads the public
        /// property, so write checks and facade conversion also apply to generic reads. Add is
        /// used, and the IDictionary contract makes it throw when a key already exists.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("Id", (me) => (me as ArrayDimension).Id);
            dict.Add("InsertUser", (me) => (me as ArrayDimension).InsertUser);
            dict.Add("InsertDate", (me) => (me as ArrayDimension).InsertDate);
            dict.Add("UpdateUser", (me) => (me as ArrayDimension).UpdateUser);
            dict.Add("UpdateDate", (me) => (me as ArrayDimension).UpdateDate);
            dict.Add("Name", (me) => (me as ArrayDimension).Name);
            dict.Add("Index", (me) => (me as ArrayDimension).Index);
            dict.Add("DictionaryKey", (me) => (me as ArrayDimension).DictionaryKey);
            dict.Add("Description", (me) => (me as ArrayDimension).Description);
            dict.Add("Measurement", (me) => (me as ArrayDimension).Measurement);
            dict.Add("TabularDataItem", (me) => (me as ArrayDimension).TabularDataItem);
            // DurableId may already be registered, so it is added only when absent, which avoids a
            // duplicate-key error from Add.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => ((OdtDomainObjectBase)(me as ArrayDimension)).DurableId);
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// The indexer is used, so entries already in the dictionary are overwritten rather than
        /// rejected, and DurableId gets no setter here.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The casts unbox, so the boxed value must be of exactly that type; a boxed long
            // passed for Id throws InvalidCastException rather than converting.
            dict["Id"] = (me, value) => (me as ArrayDimension).Id = (int)value;
            dict["InsertUser"] = (me, value) => (me as ArrayDimension).InsertUser = (string)value;
            dict["InsertDate"] = (me, value) => (me as ArrayDimension).InsertDate = (DateTime)value;
            dict["UpdateUser"] = (me, value) => (me as ArrayDimension).UpdateUser = (string)value;
            dict["UpdateDate"] = (me, value) => (me as ArrayDimension).UpdateDate = (DateTime)value;
            dict["Name"] = (me, value) => (me as ArrayDimension).Name = (string)value;
            dict["Index"] = (me, value) => (me as ArrayDimension).Index = (int)value;
            dict["DictionaryKey"] = (me, value) => (me as ArrayDimension).DictionaryKey = (string)value;
            dict["Description"] = (me, value) => (me as ArrayDimension).Description = (string)value;
            dict["Measurement"] = (me, value) => (me as ArrayDimension).Measurement = (string)value;
            // The value must be a TabularDataItem facade, which the property setter then unwraps
            // to its implementation.
            dict["TabularDataItem"] = (me, value) => (me as ArrayDimension).TabularDataItem = (TabularDataItem)value;
        }

        public override bool Equals(object o)
        {
            var toCompare = o as ArrayDimension;
            // The object cast avoids the overloaded == operator, which would otherwise be called
            // here. A non-null argument of another type returns false, and a null argument falls
            // through to this == null.
            if (o != null && (object)toCompare == null)
            {
                return false;
            }

            // Both sides are ArrayDimension references here, so the comparison goes through
            // OperatorEqualEqualHelper.
            return this == toCompare;
        }

        public override int GetHashCode()
        {
            // The hash comes only from DurableId, read through the base type, so it does not
            // change when Name or the other attributes change.
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }

        public static bool operator !=(ArrayDimension arrayDimension1, ArrayDimension arrayDimension2)
        {
            // Defined as the exact negation of ==, so the two operators cannot disagree.
            return !(arrayDimension1 == arrayDimension2);
        }

        public static bool operator ==(ArrayDimension arrayDimension1, ArrayDimension arrayDimension2)
        {
            // The base helper decides equality, including the case where one or both arguments are
            // null.
            return OperatorEqualEqualHelper(arrayDimension1, arrayDimension2);
        }
    }
}
