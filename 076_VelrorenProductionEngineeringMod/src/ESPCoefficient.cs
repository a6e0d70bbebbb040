using Newtonsoft.Json;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    /// Class definition for <see cref="ESPCoefficient">ESPCoefficient</see>
    /// </summary>
    [Serializable]
    [DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
    public class ESPCoefficient : ModelItem, IESPCoefficient {
        #region Constructors

        /// <summary>
        /// Internally used constructor to create a reference.
        /// </summary>
        /// <param name="accessor">The requesting host's accessor to our model item.</param>
        /// <param name="domainObjectImpl">The referenced implementation object.</param>
        internal ESPCoefficient(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Internally used constructor to create a special reference used by the transaction server.
        /// </summary>
        /// <param name="domainObjectImpl">The referenced implementation object.</param>
        internal ESPCoefficient(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl) { }

        #endregion

        #region Private fields

        private IImplESPCoefficient Impl => (IImplESPCoefficient)Implementation;

        #endregion

        #region Public fields (relations, properties, methods

        /// <summary>
        /// Gets the type of the implementation class associated with this facade class.
        /// </summary>
        /// <value>The type of the implementation interface.</value>
        public static Type InterfaceType {
            get { return typeof(IImplESPCoefficient); }
        }

        /// <summary>
        /// ESP Catalog Data
        /// </summary>
        /// <value>An <see cref="ESPCatalogData">ESPCatalogData</see></value>
        [DescriptionAttribute("")]
        public ESPCatalogData CatalogData {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<ESPCatalogData>(Impl.CatalogData);
            }
            set {
                Util.WriteAccess(this);
                Impl.CatalogData = (IImplESPCatalogData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Coefficient Type
        /// </summary>
        /// <value>A <see cref="PumpCoefficientType">PumpCoefficientType</see></value>
        [DescriptionAttribute("Type")]
        public PumpCoefficientType CoefficientType {
            get {
                return Impl.CoefficientType;
            }
            set {
                Util.WriteAccess(this);
                Impl.CoefficientType = value;
            }
        }
        /// <summary>
        /// Coefficient Value
        /// </summary>
        /// <value>A <see cref="double">double</see></value>
        [DescriptionAttribute("Value")]
        public double CoefficientValue {
            get {
                return Impl.CoefficientValue;
            }
            set {
                Util.WriteAccess(this);
                Impl.CoefficientValue = value;
            }
        }

        /// <summary>
        /// Gets the null object for type IESPCoefficient.
        /// </summary>
        /// <returns><see cref="ESPCoefficient"/>Special object, which is not associated with any object in the model database.</returns>
        public virtual ESPCoefficient NullObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<ESPCoefficient>(null);
            }
        }

        #endregion

        #region Equality const.

        /// <summary>
        ///   <para>Checks for object-value equality. Since <see
        /// cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase"/> implements <see
        /// cref="System.IEquatable{T}"/>, this method calls the <see
        /// cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.Equals(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase)"/>
        /// method that is provided by this class.</para>
        /// <para>Note that this is <b>not</b> an equality operator. It does not check if the types of objects being
        /// compared are the same. As a result, it may return <see langword="true" /> for object values that are of
        /// completely different (but compatible) types.</para>
        /// </summary>
        /// <param name="o">The object to compare with this instance.</param>
        /// <returns>
        ///   <see langword="true"/> if the <paramref name="o"/> parameter is equal to this instance; otherwise, <see
        /// langword="false"/>.</returns>
        public override bool Equals(object o) {
            ESPCoefficient eSPCoefficient = o as ESPCoefficient;
            if (o != null && ReferenceEquals(eSPCoefficient, null)) {
                return false;
            }
            return this == eSPCoefficient;
        }

        /// <summary>
        ///   <para>Checks for reference equality.</para>
        ///   <list type="bullet">
        ///     <item>
        ///       <term>If the <paramref name="eSPCoefficient1"/> parameter contains a reference to a <see
        /// cref="ESPCoefficient"></see>, then that reference will be compared with the <paramref name="eSPCoefficient2"/>
        /// parameter to see if they refer to the same object in the database. If they refer to the same object
        /// (regardless of the objects (sub-)type), the return value is <see langword="true" />. Otherwise, the return
        /// value is <see langword="false" />.</term>
        ///     </item>
        ///     <item>
        ///       <term>If the <paramref name="eSPCoefficient1"/> parameter contains a reference to a type that is a super-type
        /// of <see cref="ESPCoefficient"></see>, then the following checks are done:</term>
        ///       <description>
        ///         <list type="bullet">
        ///           <item>
        ///             <term>If the <paramref name="eSPCoefficient2"/> parameter does not refer to anything or to a type that
        /// is a super-type of <see cref="ESPCoefficient"></see>, then the references are compared to see if they refer to
        /// the same object in the database. If they refer to the same object, the return value is <see langword="true" />. Otherwise, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="eSPCoefficient2"/> parameter does not refer to anything or to a different (sub)-type than both
        /// <see cref="ESPCoefficient"></see> and its subclasses, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="eSPCoefficient2"/> parameter does not refer to anything or to a different type, the return
        /// value is <see langword="false" />.</term>
        ///           </item>
        ///         </list>
        ///       </description>
        ///     </item>
        ///   </list>
        /// </summary>
        /// <param name="eSPCoefficient1">The left-hand parameter.</param>
        /// <param name="eSPCoefficient2">The right-hand parameter.</param>
        /// <returns>
        ///   <see langword="true"/> if both the reference to <paramref name="eSPCoefficient1"/> is equal to the reference to the right-hand parameter; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(ESPCoefficient eSPCoefficient1, ESPCoefficient eSPCoefficient2) {
            return !(eSPCoefficient1 == eSPCoefficient2);
        }

        /// <summary>
        ///   <para>Checks for reference equality.</para>
        ///   <list type="bullet">
        ///     <item>
        ///       <term>If the <paramref name="eSPCoefficient1"/> parameter contains a reference to a <see
        /// cref="ESPCoefficient"></see>, then that reference will be compared with the <paramref name="eSPCoefficient2"/>
        /// parameter to see if they refer to the same object in the database. If they refer to the same object
        /// (regardless of the objects (sub-)type), the return value is <see langword="true" />. Otherwise, the return
        /// value is <see langword="false" />.</term>
        ///     </item>
        ///     <item>
        ///       <term>If the <paramref name="eSPCoefficient1"/> parameter contains a reference to a type that is a super-type
        /// of <see cref="ESPCoefficient"></see>, then the following checks are done:</term>
        ///       <description>
        ///         <list type="bullet">
        ///           <item>
        ///             <term>If the <paramref name="eSPCoefficient2"/> parameter does not refer to anything or to a type that is a
        /// super-type of <see cref="ESPCoefficient"></see>, then the references are compared to see if they refer to the
        /// same object in the database. If they refer to the same object, the return value is <see
        /// langword="true" />. Otherwise, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="eSPCoefficient2"/> parameter does not refer to anything or to a different (sub)-type than both
        /// <see cref="ESPCoefficient"></see> and its subclasses, the return value is <see langword="false" />.</term>
        ///           </item>
        ///         </list>
        ///       </description>
        ///     </item>
        ///   </list>
        /// </summary>
        /// <param name="eSPCoefficient1">The left-hand parameter.</param>
        /// <param name="eSPCoefficient2">The right-hand parameter.</param>
        /// <returns>
        ///   <see langword="true"/> if both the reference to <paramref name="eSPCoefficient1"/> is equal to the reference to the right-hand parameter; otherwise, <see
        /// langword="false"/>.</returns>
        public static bool operator ==(ESPCoefficient eSPCoefficient1, ESPCoefficient eSPCoefficient2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(eSPCoefficient1, eSPCoefficient2);
        }

        /// <summary>
        ///   <para>Returns the hash code for this object reference.</para>
        ///   <para>Two object references are equal if they refer to the same object in the database. This method
        /// calculates a hash code based on this information.</para>
        ///   <note type="caution">
        ///     <para>Although naming similarities exist, this method is not related to objects that live in .NET's
        /// hash-tables (e.g. <see cref="System.Collections.Hashtable">Hashtables</see>). These are implemented without
        /// using this method to calculate a hash.</para>
        ///   </note>
        /// </summary>
        /// <returns>A hash code for the current <see cref="ESPCoefficient"/>.</returns>
        public override int GetHashCode() {
            return this.DurableId.GetHashCode();
        }
        #endregion

        #region Attribute handling
        /// <summary>
        /// Get the attributes for the object and save them into a dictionary.
        /// </summary>
        /// <param name="dict">A dictionary where the values shall be entered</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {

            dict.Add("CoefficientType", delegate(object me) { return (me as ESPCoefficient).CoefficientType; });
            dict.Add("CoefficientValue", delegate(object me) { return (me as ESPCoefficient).CoefficientValue; });
            dict.Add("CatalogData", delegate(object me) { return (me as ESPCoefficient).CatalogData; });


            if (dict.ContainsKey("DurableId") == false) {
                dict.Add("DurableId", delegate(object me) { return (me as ESPCoefficient).DurableId; });
            }

            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Handle cache management when an object is uncached
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
        }

        /// <summary>
        /// Set the attributes from the dictionary to the object
        /// </summary>
        /// <param name="dict">A dictionary containg the attributes</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {

            dict["CoefficientType"] = delegate(object me, object value) { (me as ESPCoefficient).CoefficientType = (PumpCoefficientType)value; };
            dict["CoefficientValue"] = delegate(object me, object value) { (me as ESPCoefficient).CoefficientValue = (double)value; };
            dict["CatalogData"] = delegate(object me, object value) { (me as ESPCoefficient).CatalogData = (ESPCatalogData)value; };

            base.SetAttributeValue(dict);
        }
        #endregion

        #region internal classes
        /// <summary>
        /// Class <see cref="ESPCoefficientCreateArgs">ESPCoefficientCreateArgs</see> is used to create objects of type <see cref="ESPCoefficient"></see>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ESPCoefficientCreateArgs : ICreateArgs {
            private string m_Name;
            public string name {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
    }

}
