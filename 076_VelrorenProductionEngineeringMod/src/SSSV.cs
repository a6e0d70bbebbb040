/*
 * SSSV is an equipment facade whose own value, BeanID, is read from and written to an IImplSSSV
 * implementation object, and every write passes through DataObjectManagement.Util.WriteAccess
 * first. GetAttributeValue and SetAttributeValue register getter and setter delegates under
 * nameof-based keys, then pass the same dictionary to the base class so that inherited entries are
 * added after BeanID. Equality goes through OdtDomainObjectBase.OperatorEqualEqualHelper, and the
 * hash comes from DurableId.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Diagnostics.CodeAnalysis;
using System;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    [SerializableAttribute]
    [Description("")]
	[ExcludeFromCodeCoverage]
	public class SSSV : Equipment, IDurableIdAndName, IPropertyNameFromSubCode, ISSSV
	{
        [UsedImplicitly]
        public override bool IsValidationContextItem()
        {
            // Both inherited flags must be true, so an SSSV that is inactive or not good is left
            // out of the validation context.
            return IsGood && IsActive;
        }
		
		#region Implementing IPropertyNameFromSubCode
        public string GetPropertyName(string subCode)
        {
			// Only the BeanID key maps to a name, and because that key is nameof(SSSV.BeanID), the
			// returned text equals the input; any other subCode, null included, yields null.
			if (subCode == Keys.Properties.BeanID) return "BeanID";
			return null;
		}
		#endregion Implementing IPropertyNameFromSubCode
        internal SSSV(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        internal SSSV(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Hides the base Impl with a typed view; the cast throws InvalidCastException on access if
        /// the implementation object does not implement IImplSSSV.
        /// </summary>
        private new IImplSSSV Impl { get { return (IImplSSSV)base.Implementation; } }

		
        public static Type InterfaceType
        {
            get { return typeof(IImplSSSV); }
        }
        
        /// <summary>
        /// Both bounds are inclusive, so 2.54 passes and 2.55 fails, and Required marks the value
        /// as mandatory for the validator.
        /// </summary>
        [Validator(Required=true, GreaterThanOrEqualTo=2.54E-08D, LessThanOrEqualTo=2.54D)]
        [Sensitivity("dbean", "choke")]
        [SensitivityResourceKey("SV_Bean_Inside_Diameter")]
		[UnitMeasurement("Choke_Size")]
        [Description("Bean Inside Diameter")]
        public double BeanID
		{
			get
			{
                return Impl.BeanID;
			}
            set
			{
				// WriteAccess is called before the value reaches Impl, so whatever it enforces
				// happens ahead of the change.
				DataObjectManagement.Util.WriteAccess(this);
                Impl.BeanID = value;
			}
		}
        /// <summary>
        /// This service is used to return a reference to an object that is considered the representation of null.  
        /// </summary>
        public virtual SSSV NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<SSSV>(null); } }
        
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add(Keys.Properties.BeanID, (me) => (me as SSSV).BeanID);
			// Add throws on an existing key in a standard Dictionary, so the DurableId getter is
			// added only when CacheKey has no entry yet.
			if (!dict.ContainsKey(Keys.CacheKey))
			{
				dict.Add(Keys.CacheKey, (me) => (me as SSSV).DurableId);
			}
			base.GetAttributeValue(dict);
		}
		
		protected override void OnUncache()
		{
			base.OnUncache();
			
		}
		
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// Indexer assignment replaces any existing entry instead of throwing. The unboxing
			// cast needs a boxed double, so a boxed int such as 3 throws InvalidCastException
			// rather than converting.
			dict[Keys.Properties.BeanID] = (me, value) =>
			{
                (me as SSSV).BeanID = (double)value;
                return;
                };
				
			base.SetAttributeValue(dict);
		}
		
		/// <summary>
		/// This method will override the default object Equals method
		/// </summary>
		public override bool Equals(object o)
		{
			var sSSV = o as SSSV;
			// A non-null object of another type is unequal, while a null argument falls through to
			// this == null, which the helper decides.
			if (o != null && sSSV == null)
			{
				return false;
			}
			return this == sSSV;
		}

		/// <summary>
		/// This method will override the default object GetHashCode method
		/// </summary>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// This method will override the default object != operator
		/// </summary>
		public static bool operator !=(SSSV sSSV1, SSSV sSSV2)
		{
			return ! (sSSV1 == sSSV2);
		}

		/// <summary>
		/// This method will override the default object == operator
		/// </summary>
		public static bool operator ==(SSSV sSSV1, SSSV sSSV2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<SSSV>(sSSV1, sSSV2);
		}
        [ExcludeFromCodeCoverage]
		public class SSSVCreateArgs : ICreateArgs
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

		/// <summary>The names under which the facade's dictionary holds its values.</summary>
		private new static class Keys
		{
			internal static class Properties
			{
				/// <summary>
				/// Because the key comes from nameof, renaming BeanID renames its dictionary key
				/// along with it.
				/// </summary>
				internal const string BeanID = nameof(SSSV.BeanID);
			}

			internal const string CacheKey = nameof(DurableId);
		}
	}
}
#pragma warning restore 1591
