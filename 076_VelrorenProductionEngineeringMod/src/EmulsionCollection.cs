/*
 * Wraps an emulsion collection implementation as a facade whose Points are exposed for
 * serialization through a getter delegate only. The facade caches a collection of EmulsionPoint in
 * _Points and drops that cache in OnUncache after the base class has run its own uncache step.
 * Equality defers to OperatorEqualEqualHelper and hashing to DurableId, and GetImplPoints hands
 * out the implementation-level point collection directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable()]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class EmulsionCollection : ModelItem, IEmulsionCollection
    {
        /// <summary>
        /// Cached point collection; OnUncache sets it back to null, so code reading it must allow
        /// for a null value.
        /// </summary>
        private IDomainObjectCollection<EmulsionPoint> _Points;

        internal EmulsionCollection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        { }

        internal EmulsionCollection(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        { }

        private  IImplEmulsionCollection ImplEmulsionCollection
        {
            get { return (IImplEmulsionCollection)Implementation; }
        }
        /// <summary>
        /// Hides the base InterfaceType and names the implementation interface this facade expects
        /// Implementation to carry.
        /// </summary>
        new public static Type InterfaceType     {get { return typeof(IImplEmulsionCollection); }}
        public virtual EmulsionCollection NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<EmulsionCollection>(null); } }

        #region Attributes infrastructure for serialization
        protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Points", delegate(object me) { return ((EmulsionCollection)me).Points; });
            // Guarded because Add throws on a duplicate key; Points is added without a check, so a
            // dictionary that already holds a Points entry makes this call throw.
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)me).DurableId; });
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
            // Cleared after the base step, so the cached collection is not kept once the object is
            // uncached.
            _Points = null;
        }
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Adds no setters of its own, so Points cannot be written back through the setter
            // dictionary by this class.
            base.SetAttributeValue(dict);
        }
        #endregion

        #region equals hashCode ==
       public override bool Equals(object o)
       {
          EmulsionCollection other = o as EmulsionCollection;
          if (o != null && other == null) // 'o' is not null, but cast failed
              return false;
          return (this == other);
       }
       /// <summary>
       /// Two facades with the same DurableId get the same hash code.
       /// </summary>
       public override int GetHashCode()
       {
          return DurableId.GetHashCode();
       }
       public static bool operator != (EmulsionCollection emulsionCollection1, EmulsionCollection emulsionCollection2) { return !(emulsionCollection1 == emulsionCollection2); }
       public static bool operator == (EmulsionCollection emulsionCollection1, EmulsionCollection emulsionCollection2)
       {
           return OperatorEqualEqualHelper<EmulsionCollection>(emulsionCollection1, emulsionCollection2);
       }
        #endregion

        #region EmulsionCollectionCreateArgs
        /// <summary>
        /// An instance of EmulsionCollectionCreateArgs holds all parameters that Create() expects.
        /// (One may extend this class, but it usually is not necessary to do that)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class EmulsionCollectionCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Holds the name passed to creation; it stays null until the name property is set.
            /// </summary>
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
        #region Methods
#pragma warning disable 1591
        /// <summary>
        /// Returns the implementation's own collection of IImplEmulsionPoint rather than facades,
        /// and, having no access modifier, is private to this class.
        /// </summary>
        IDomainObjectCollection<IImplEmulsionPoint> GetImplPoints() { return this.ImplEmulsionCollection.Points; }
#pragma warning restore 1591
        #endregion

    }
    // EOC
}
