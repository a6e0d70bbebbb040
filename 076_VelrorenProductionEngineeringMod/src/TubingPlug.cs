using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
	/// <para>TubingPlug (V3.0)</para>
    /// </summary>
	[Serializable]
	[Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class TubingPlug : Equipment, ITubingPlug
	{
        /// <summary>Construct a .NET object to wrap an object.</summary>
		/// <param name="accessor">Domain Facade Accessor.</param>
        /// <param name="domainObjectImpl">Hosted DO Impl.</param>
        internal TubingPlug(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		/// <summary>Construct a .NET object to wrap an object.</summary>
        /// <param name="domainObjectImpl">Hosted DO Impl.</param>
        internal TubingPlug(IDomainObjectImpl domainObjectImpl)
            : base(null,domainObjectImpl)
        {
        }

        private IImplTubingPlug itxl { get { return (IImplTubingPlug)Implementation; } /* for ITX ease */ }

        /// <summary>IImplTubingPlug interface type</summary>
        public new static System.Type InterfaceType { get { return typeof(IImplTubingPlug); } }

		/// <summary>
        /// NullObject is a TubingPlug created with a null implementation, so allows you to guarantee to be non-null. Also, since the NullObject has no implementation, any action taken on it will throw an exception..
        /// </summary>
        public new virtual TubingPlug NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<TubingPlug>(null); } }

		/// <summary>Caches factory to populate dictionary of available event related attribute values.</summary>
		/// <param name="dict">Dictionary to populate.</param>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			if (!dict.ContainsKey(/**/"DurableId"))
			{
				dict.Add(/**/"DurableId",    me => ((OdtDomainObjectBase) (me as TubingPlug)).DurableId);
			}			
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Called when this instance of this has been uncached
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>Caches factory to set event related attributes that are settable.</summary>
		/// <param name="dict">Dictionary to populate.</param>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			base.SetAttributeValue(dict);
		}

		/// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="o">The System.Object to compare with the current tubingPlug.</param>
        /// <returns>true if the object is equal to this object, false otherwise.</returns>
        public override bool Equals(object o)
        {
            TubingPlug p = o as TubingPlug;
            if (o != null && ReferenceEquals(p, null))
                return false;

            return (this == p);
        }

        /// <summary>
        /// Override default hash implementation
        /// <b>Note: This implementation is not persistent between sessions.
        /// The database session is tagged to this hash code at the start of
        /// the session. Storing or using this hash code beyond the current
        /// session can lead to incorrect results for lookup and other methods.</b>
        /// </summary>
        /// <returns>hash value</returns>
        public override int GetHashCode()
        {
			return DurableId.GetHashCode();
        }

		/// <summary>
        /// Determines whether two TubingPlug instances are not equal
        /// </summary>
        /// <param name="tubingPlug1">First TubingPlug to compare.</param>
        /// <param name="tubingPlug2">Second TubingPlug to compare.</param>
        /// <returns>True if first TubingPlug and second TubingPlug are unequal, false otherwise.</returns>
        public static bool operator !=(TubingPlug tubingPlug1, TubingPlug tubingPlug2)
        {
            return !(tubingPlug1 == tubingPlug2);
        }

		/// <summary>
        /// Determines whether two TubingPlug instances are equal
        /// </summary>
        /// <param name="tubingPlug1">First TubingPlug to compare.</param>
        /// <param name="tubingPlug2">Second TubingPlug to compare.</param>
        /// <returns>True if first TubingPlug and second TubingPlug are equal, false otherwise.</returns>
        public static bool operator ==(TubingPlug tubingPlug1, TubingPlug tubingPlug2)
        {
            return OperatorEqualEqualHelper<TubingPlug>(tubingPlug1, tubingPlug2);
        }

        /// <summary>
        /// Object to wrap/encapsulate the arg list needed to create an equipment.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class TubingPlugCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Name of the equipment to create.
            /// </summary>
            public string name { get; set; }

        }
    }
}
