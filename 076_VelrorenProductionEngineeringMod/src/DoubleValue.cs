/*
 * Exposes a single double and a link to a SensitivityVariable as a facade over an implementation
 * object, reading and writing both through the IImplDoubleValue that Implementation holds. Each
 * setter calls Util.WriteAccess on the object before it changes the implementation. For
 * serialization it registers name-keyed getter and setter delegates. Equality goes through
 * OperatorEqualEqualHelper, and hashing through DurableId.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable()]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class DoubleValue : ModelItem, IDoubleValue
    {
        internal DoubleValue(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        { }

        /// <summary>
        /// Passes null as the accessor to the base constructor, so only the implementation object
        /// is supplied.
        /// </summary>
        internal DoubleValue(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        { }

        private IImplDoubleValue ImplDoubleValue
        {
            // The cast throws InvalidCastException if Implementation is not an IImplDoubleValue,
            // so every property below fails that way on a mismatched implementation.
            get { return (IImplDoubleValue)Implementation; }
        }
        new public static Type InterfaceType     {get { return typeof(IImplDoubleValue); }}
        /// <summary>
        /// Asks the host admin to turn a null implementation into a DoubleValue facade; this
        /// property does not build the object itself.
        /// </summary>
        public virtual DoubleValue NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<DoubleValue>(null); } }

        #region Properties
        /// <summary>
        /// Value
        /// </summary>
        [Description("Value")]
        public double Value
        {
            get { return ImplDoubleValue.Value; }
            set
            {
                Util.WriteAccess(this);
                ImplDoubleValue.Value = value; 
            }
        }

        [Description("")]
        public SensitivityVariable Variable
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(ImplDoubleValue.Variable); }
            set
            {
                Util.WriteAccess(this);
                // The facade is first turned back into its implementation by ToImpl and then cast;
                // a null reference passes the cast, but an implementation of another type throws
                // InvalidCastException.
                ImplDoubleValue.Variable = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value); 
            }
        }
        #endregion

        #region Attributes infrastructure for serialization

        protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Value", delegate(object me) { return ((DoubleValue)me).Value; });
            dict.Add("Variable", delegate (object me) { return ((DoubleValue)me).Variable; });
            // Add throws on a key that is already present, so DurableId is registered only when no
            // getter for it exists yet.
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)me).DurableId; });
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any earlier entry instead of throwing; the (double)
            // unbox needs a boxed double exactly, so a boxed int 3 throws InvalidCastException
            // rather than becoming 3.0.
            dict["Value"] = delegate(object me, object value) { ((DoubleValue)me).Value = (double)value; };
            dict["Variable"] = delegate (object me, object value) { ((DoubleValue)me).Variable = (SensitivityVariable)value; };
            base.SetAttributeValue(dict);
        }
        #endregion

        #region equals hashCode ==
       public override bool Equals(object o)
       {
          DoubleValue other = o as DoubleValue;
          // A non-null argument of another type is unequal; a null argument falls through and is
          // compared through the == operator.
          if (o != null && other == null) // 'o' is not null, but cast failed
              return false;
          return (this == other);
       }
       public override int GetHashCode()
       {
          return DurableId.GetHashCode();
       }
       public static bool operator != (DoubleValue doubleValue1, DoubleValue doubleValue2) { return !(doubleValue1 == doubleValue2); }
       public static bool operator == (DoubleValue doubleValue1, DoubleValue doubleValue2)
       {
           return OperatorEqualEqualHelper<DoubleValue>(doubleValue1, doubleValue2);
       }
        #endregion

        #region DoubleValueCreateArgs
        /// <summary>
        /// An instance of DoubleValueCreateArgs holds all parameters that Create() expects.
        /// (One may extend this class, but it usually is not necessary to do that)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class DoubleValueCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
    }
    // EOC
}
