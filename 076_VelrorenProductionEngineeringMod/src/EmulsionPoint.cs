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
    /// Class definition for <see cref="EmulsionPoint">EmulsionPoint</see>
    /// </summary>
    [Serializable]
    [DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
    public class EmulsionPoint : ModelItem, IEmulsionPoint {
        #region Constructors

        /// <summary>
        /// Internally used constructor to create a reference.
        /// </summary>
        /// <param name="accessor">The requesting host's accessor to our model item.</param>
        /// <param name="domainObjectImpl">The referenced implementation object.</param>
        internal EmulsionPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Internally used constructor to create a special reference used by the transaction server.
        /// </summary>
        /// <param name="domainObjectImpl">The referenced implementation object.</param>
        internal EmulsionPoint(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl) { }

        #endregion

        #region Private fields

        private IImplEmulsionPoint Impl => (IImplEmulsionPoint)Implementation;

        #endregion

        #region Public fields (relations, properties, methods

        /// <summary>
        /// Gets the type of the implementation class associated with this facade class.
        /// </summary>
        /// <value>The type of the implementation interface.</value>
        public static Type InterfaceType {
            get { return typeof(IImplEmulsionPoint); }
        }

        /// <summary>
        /// Emulsion Point
        /// </summary>
        /// <value>An <see cref="EmulsionCollection">EmulsionCollection</see></value>
        [DescriptionAttribute("")]
        public EmulsionCollection EmulsionCollection {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<EmulsionCollection>(Impl.EmulsionCollection);
            }
            set {
                Util.WriteAccess(this);
                Impl.EmulsionCollection = (IImplEmulsionCollection)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets the null object for type IEmulsionPoint.
        /// </summary>
        /// <returns><see cref="EmulsionPoint"/>Special object, which is not associated with any object in the model database.</returns>
        public virtual EmulsionPoint NullObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<EmulsionPoint>(null);
            }
        }

        /// <summary>
        /// Viscosity Ratio (slurry / water), where the slurry is a mixture of the oil and the water. e.g. 2
        /// </summary>
        /// <value>A <see cref="double">double</see></value>
        [DescriptionAttribute("Viscosity Ratio")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double ViscosityRatio {
            get {
                return Impl.ViscosityRatio;
            }
            set {
                Util.WriteAccess(this);
                Impl.ViscosityRatio = value;
            }
        }

        /// <summary>
        /// Water Volume Fraction. The ratio of water component to the liquid content. [(Water Rate) / (Liquid Rate)] e.g. 0.98. Note: If Vw > Vsinv, emulsion will form; else, no emulsion will form, and the emulsion model has no impact.
        /// </summary>
        /// <value>A <see cref="double">double</see></value>
        [UnitMeasurement("Water_Cut")]
        [DescriptionAttribute("Water Cut")]
        [Validator(GreaterThanOrEqualTo = 0,LessThanOrEqualTo = 1)]
        public double Watercut {
            get {
                return Impl.Watercut;
            }
            set {
                Util.WriteAccess(this);
                Impl.Watercut = value;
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
            EmulsionPoint emulsionPoint = o as EmulsionPoint;
            if (o != null && ReferenceEquals(emulsionPoint, null)) {
                return false;
            }
            return this == emulsionPoint;
        }

        /// <summary>
        ///   <para>Checks for reference equality.</para>
        ///   <list type="bullet">
        ///     <item>
        ///       <term>If the <paramref name="emulsionPoint1"/> parameter contains a reference to a <see
        /// cref="EmulsionPoint"></see>, then that reference will be compared with the <paramref name="emulsionPoint2"/>
        /// parameter to see if they refer to the same object in the database. If they refer to the same object
        /// (regardless of the objects (sub-)type), the return value is <see langword="true" />. Otherwise, the return
        /// value is <see langword="false" />.</term>
        ///     </item>
        ///     <item>
        ///       <term>If the <paramref name="emulsionPoint1"/> parameter contains a reference to a type that is a super-type
        /// of <see cref="EmulsionPoint"></see>, then the following checks are done:</term>
        ///       <description>
        ///         <list type="bullet">
        ///           <item>
        ///             <term>If the <paramref name="emulsionPoint2"/> parameter does not refer to anything or to a type that
        /// is a super-type of <see cref="EmulsionPoint"></see>, then the references are compared to see if they refer to
        /// the same object in the database. If they refer to the same object, the return value is <see langword="true" />. Otherwise, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="emulsionPoint2"/> parameter does not refer to anything or to a different (sub)-type than both
        /// <see cref="EmulsionPoint"></see> and its subclasses, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="emulsionPoint2"/> parameter does not refer to anything or to a different type, the return
        /// value is <see langword="false" />.</term>
        ///           </item>
        ///         </list>
        ///       </description>
        ///     </item>
        ///   </list>
        /// </summary>
        /// <param name="emulsionPoint1">The left-hand parameter.</param>
        /// <param name="emulsionPoint2">The right-hand parameter.</param>
        /// <returns>
        ///   <see langword="true"/> if both the reference to <paramref name="emulsionPoint1"/> is equal to the reference to the right-hand parameter; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(EmulsionPoint emulsionPoint1, EmulsionPoint emulsionPoint2) {
            return !(emulsionPoint1 == emulsionPoint2);
        }

        /// <summary>
        ///   <para>Checks for reference equality.</para>
        ///   <list type="bullet">
        ///     <item>
        ///       <term>If the <paramref name="emulsionPoint1"/> parameter contains a reference to a <see
        /// cref="EmulsionPoint"></see>, then that reference will be compared with the <paramref name="emulsionPoint2"/>
        /// parameter to see if they refer to the same object in the database. If they refer to the same object
        /// (regardless of the objects (sub-)type), the return value is <see langword="true" />. Otherwise, the return
        /// value is <see langword="false" />.</term>
        ///     </item>
        ///     <item>
        ///       <term>If the <paramref name="emulsionPoint1"/> parameter contains a reference to a type that is a super-type
        /// of <see cref="EmulsionPoint"></see>, then the following checks are done:</term>
        ///       <description>
        ///         <list type="bullet">
        ///           <item>
        ///             <term>If the <paramref name="emulsionPoint2"/> parameter does not refer to anything or to a type that is a
        /// super-type of <see cref="EmulsionPoint"></see>, then the references are compared to see if they refer to the
        /// same object in the database. If they refer to the same object, the return value is <see
        /// langword="true" />. Otherwise, the return value is <see langword="false" />.</term>
        ///           </item>
        ///           <item>
        ///             <term>If the <paramref name="emulsionPoint2"/> parameter does not refer to anything or to a different (sub)-type than both
        /// <see cref="EmulsionPoint"></see> and its subclasses, the return value is <see langword="false" />.</term>
        ///           </item>
        ///         </list>
        ///       </description>
        ///     </item>
        ///   </list>
        /// </summary>
        /// <param name="emulsionPoint1">The left-hand parameter.</param>
        /// <param name="emulsionPoint2">The right-hand parameter.</param>
        /// <returns>
        ///   <see langword="true"/> if both the reference to <paramref name="emulsionPoint1"/> is equal to the reference to the right-hand parameter; otherwise, <see
        /// langword="false"/>.</returns>
        public static bool operator ==(EmulsionPoint emulsionPoint1, EmulsionPoint emulsionPoint2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(emulsionPoint1, emulsionPoint2);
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
        /// <returns>A hash code for the current <see cref="EmulsionPoint"/>.</returns>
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

            dict.Add("Watercut", delegate(object me) { return (me as EmulsionPoint).Watercut; });
            dict.Add("ViscosityRatio", delegate(object me) { return (me as EmulsionPoint).ViscosityRatio; });
            dict.Add("EmulsionCollection", delegate(object me) { return (me as EmulsionPoint).EmulsionCollection; });


            if (dict.ContainsKey("DurableId") == false) {
                dict.Add("DurableId", delegate(object me) { return (me as EmulsionPoint).DurableId; });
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

            dict["Watercut"] = delegate(object me, object value) { (me as EmulsionPoint).Watercut = (double)value; };
            dict["ViscosityRatio"] = delegate(object me, object value) { (me as EmulsionPoint).ViscosityRatio = (double)value; };
            dict["EmulsionCollection"] = delegate(object me, object value) { (me as EmulsionPoint).EmulsionCollection = (EmulsionCollection)value; };

            base.SetAttributeValue(dict);
        }
        #endregion

        #region internal classes
        /// <summary>
        /// Class <see cref="EmulsionPointCreateArgs">EmulsionPointCreateArgs</see> is used to create objects of type <see cref="EmulsionPoint"></see>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class EmulsionPointCreateArgs : ICreateArgs {
            private string m_Name;
            public string name {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
    }

}
