/*
 * Wraps an implementation object as a facade for cable catalog data, exposing its Name, VDrop and
 * MaxAmps values. Every property read and write goes through the impl property, which casts the
 * base Implementation to IImplCableCatalogData, and each setter calls Util.WriteAccess before
 * writing. GetAttributeValue and SetAttributeValue publish the three values in name-keyed getter
 * and setter tables, so callers can reach them by string key. Equality runs through
 * OperatorEqualEqualHelper, while hashing uses DurableId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Catalog data for a cable.
    /// </summary>
    [Serializable]    
    [ExcludeFromCodeCoverage]
    [Description("")]
    public class CableCatalogData: ModelItem, ICableCatalogData
    {
        #region Constructors

        /// <summary>
        /// Hands both the accessor and the implementation unchanged to the base constructor.
        /// </summary>
        internal CableCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Same as the other constructor, except that the base receives a null accessor.
        /// </summary>
        internal CableCatalogData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// A direct cast: an Implementation of any other type makes every property access throw
        /// InvalidCastException.
        /// </summary>
        private IImplCableCatalogData impl
        {
            get
            {
                return (IImplCableCatalogData)this.Implementation;
            }
        }
        #endregion Properties

        #region Operators

		/// <summary>Tests two instances for equality.</summary>
        /// <param name="cableCatalogData1">A CableCatalogData instance to compare</param>
        /// <param name="cableCatalogData2">A CableCatalogData instance to compare</param>
        /// <returns>True - if cableCatalogData1 and cableCatalogData2 are equal</returns>
        public static bool operator ==(CableCatalogData cableCatalogData1, CableCatalogData cableCatalogData2)
        {
            // Both sides, nulls included, go to the shared helper; Equals and != end up here too.
            return OperatorEqualEqualHelper(cableCatalogData1, cableCatalogData2);
        }

        /// <summary>Tests two instances for non-equality.</summary>
        /// <param name="cableCatalogData1">A CableCatalogData instance to be compared</param>
        /// <param name="cableCatalogData2">A CableCatalogData instance to be compared</param>
		/// <returns>True - if cableCatalogData1 and cableCatalogData2 are not equal</returns>
        public static bool operator !=(CableCatalogData cableCatalogData1, CableCatalogData cableCatalogData2)
        {
            // Negating == keeps the two operators consistent.
            return !(cableCatalogData1 == cableCatalogData2);
        }

        #endregion Operators
    
        #region Methods

        /// <summary>Determines if two facade instances are the same.</summary>
		///  <param name="o">The object to be compared with this instance</param>
		/// <returns>true if the instances are the same, false if not.</returns>		
        public override bool Equals(object o)
        {
            // Null here means either o was null or o is of another type; the next line tells these
            // apart.
            CableCatalogData cableCatalogData = o as CableCatalogData;
            // Only a non-null object of another type is rejected outright. A null o is passed on
            // to ==.
            if (o != null && cableCatalogData == null)
            {
                return false;
            }
            else
            {
                return this == cableCatalogData;
            }
        }

        /// <summary>Overridden GetHashCode</summary>
        public override int GetHashCode()
        {
            // The hash uses only DurableId, so equal facades must share a DurableId for
            // dictionaries and hash sets to work.
            return DurableId.GetHashCode();
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // These three Add calls throw if a key already exists, so none of "Name", "VDrop" or
            // "MaxAmps" may be registered before this override runs.
            dict.Add("Name", me => (me as CableCatalogData).Name);
            dict.Add("VDrop", me => (me as CableCatalogData).VDrop);
            dict.Add("MaxAmps", me => (me as CableCatalogData).MaxAmps);
                // Added only if missing, so a derived override that already registered DurableId
                // does not cause a duplicate-key exception.
                if (!dict.ContainsKey("DurableId"))
                {
                    dict.Add("DurableId", me => (me as OdtDomainObjectBase).DurableId);
                }
                base.GetAttributeValue(dict);
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any existing setter for the key rather than throwing.
            dict["Name"] = (me, value) => (me as CableCatalogData).Name = (string)value;
            // Unboxing needs a boxed double exactly: a boxed int 5 throws InvalidCastException
            // here, while 5.0 sets VDrop to 5.0. A null value also throws, because a double cannot
            // be null.
            dict["VDrop"] = (me, value) => (me as CableCatalogData).VDrop = (double)value;
            // The same exact-double rule applies: a boxed float 10f fails, while 10.0 works.
            dict["MaxAmps"] = (me, value) => (me as CableCatalogData).MaxAmps = (double)value;
            base.SetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        #endregion Methods
    
        #region Nested Types

        [ExcludeFromCodeCoverage]
        public class CableCatalogDataCreateArgs : ICreateArgs
        {
            /// <summary>
            /// The only state of the create arguments, exposed through the lower-case name
            /// property.
            /// </summary>
            private string m_Name;

            /// <summary>Name.</summary>
			public string name { get { return m_Name; } set { m_Name = value; } }
        }

        #endregion Nested Types
    
        #region Static
        /// <summary>
        /// Reports the implementation interface that impl casts to, without needing an instance.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplCableCatalogData);
            }
        }
        #endregion Static
    
        #region Other

        /// <summary>Max amps.</summary>
		[Description("Max amps")]
        public double MaxAmps { get { return impl.MaxAmps; } set { Util.WriteAccess(this); impl.MaxAmps = value; } }
        /// <summary>Name.</summary>
		[Description("Name")]
        public string Name { get { return impl.Name; } set { Util.WriteAccess(this); impl.Name = value; } }
		public virtual CableCatalogData NullObject
		{
			get
			{
				// Asks the host to build a facade around a null implementation; the result is
				// whatever ToFacade returns for null.
				return FacadeAccessor.Host.Admin.ToFacade<CableCatalogData>(null);
			}
		}
		/// <summary>VDrop.</summary>
		[Description("VDrop")]
        public double VDrop { get { return impl.VDrop; } set { Util.WriteAccess(this); impl.VDrop = value; } }
        #endregion Other
    }
}
