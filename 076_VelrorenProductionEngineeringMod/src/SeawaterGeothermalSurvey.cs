/*
 * Wraps an implementation object as a serializable survey facade that exposes a Model reference
 * and name-keyed attribute access. Reads and writes of Model cross between facade and
 * implementation objects through FacadeAccessor.Host.Admin, and Util.WriteAccess is called before
 * any change. GetAttributeValue and SetAttributeValue add Model delegates to the dictionaries they
 * receive, then let the base class add its own. Equality goes through
 * OdtDomainObjectBase.OperatorEqualEqualHelper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
	[global::System.ComponentModel.Description("")]
	[ExcludeFromCodeCoverage]
	public class SeawaterGeothermalSurvey : GeothermalSurvey, ISeawaterGeothermalSurvey
	{
		/// <summary>
		/// Casts the inherited Implementation on every access; the cast throws InvalidCastException
		/// if the implementation does not implement IImplSeawaterGeothermalSurvey.
		/// </summary>
		private IImplSeawaterGeothermalSurvey qdlm
		{
			get
			{
				return (IImplSeawaterGeothermalSurvey)Implementation;
			}
		}

		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplSeawaterGeothermalSurvey);
			}
		}

		[global::System.ComponentModel.Description("")]
		public Model Model
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<Model>((IDomainObjectImpl)qdlm.Model);
			}
			set
			{
				Util.WriteAccess(this);
				// The facade value is converted to its implementation object and cast to
				// IImplModel before it is stored.
				qdlm.Model = (IImplModel)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value);
			}
		}

        public virtual SeawaterGeothermalSurvey NullObject => FacadeAccessor.Host.Admin.ToFacade<SeawaterGeothermalSurvey>((IDomainObjectImpl)null);

        [ExcludeFromCodeCoverage]
		public class SeawaterGeothermalSurveyCreateArgs : ICreateArgs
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

		internal SeawaterGeothermalSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		internal SeawaterGeothermalSurvey(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{
		}

		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("Model", (object me) => (me as SeawaterGeothermalSurvey).Model);
			// Add throws on a duplicate key, so durableid__ is added only when absent, whereas the
			// Model entry above is added unconditionally.
			if (!dict.ContainsKey("durableid__"))
			{
				dict.Add("durableid__", (object me) => ((OdtDomainObjectBase)(me as SeawaterGeothermalSurvey)).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// The indexer replaces any existing Model setter instead of throwing on a duplicate
			// key.
			dict["Model"] = delegate(object me, object value)
			{
				(me as SeawaterGeothermalSurvey).Model = (Model)value;
			};
			base.SetAttributeValue(dict);
		}

		public override bool Equals(object o)
		{
			SeawaterGeothermalSurvey seawaterGeothermalSurvey = o as SeawaterGeothermalSurvey;

            // This is required because if we wrap (null) in an object and do a reference comparison with another wrapped object, 
            // the return result would be incorrect.
            if (o != null && (object)seawaterGeothermalSurvey == null)
            {
                return false;
            }

			// A null o also reaches this line and is compared through the == operator below.
			return this == seawaterGeothermalSurvey;
		}

		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		public static bool operator !=(SeawaterGeothermalSurvey seawaterGeothermalSurvey1, SeawaterGeothermalSurvey seawaterGeothermalSurvey2)
		{
			return !(seawaterGeothermalSurvey1 == seawaterGeothermalSurvey2);
		}

		public static bool operator ==(SeawaterGeothermalSurvey seawaterGeothermalSurvey1, SeawaterGeothermalSurvey seawaterGeothermalSurvey2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper(seawaterGeothermalSurvey1, seawaterGeothermalSurvey2);
		}
	}
}
