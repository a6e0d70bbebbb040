/*
 * Wraps an implementation object that holds the data of a group item identifier and exposes its
 * fields through properties. Every getter reads straight from that object. Every public property
 * setter first calls Util.WriteAccess(this) and then writes through. The GroupEntity reference is
 * converted between facade and implementation by FacadeAccessor.Host.Admin. GetAttributeValue and
 * SetAttributeValue fill name-keyed getter and setter tables so callers can read and write the
 * same properties by string. Equality goes through a shared helper, and the hash code comes from
 * DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	[Serializable]
	[ExcludeFromCodeCoverage]
	[Description("")]
	public class GroupItemId : OdtDictionaryBase, IDomainObject, INuIdentifiable, IGroupItemId
	{
		#region IDomainObject Members
		/// <summary>
		/// Passes a null accessor to the base, unlike the other constructor. Members that go
		/// through FacadeAccessor depend on what the base does with it.
		/// </summary>
		internal GroupItemId(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
		{
		}

		internal GroupItemId(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
		{
		}

		/// <summary>
		/// Casts the shared Implementation on every access. A null implementation yields null here,
		/// and the property reads below would then throw.
		/// </summary>
		private IImplGroupItemId tvhg
		{
			get
			{
				return (IImplGroupItemId)Implementation;
			}
		}
		IFacadeAccessor IDomainObject.FacadeAccessor
		{
			get
			{
				return FacadeAccessor;
			}
		}

		IDomainObjectImpl IDomainObject.Implementation
		{
			get
			{
				return this.Implementation;
			}
			set
			{
				this.Implementation = value;
			}
		}

		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplGroupItemId);
			}
		}

		#endregion

		[Description("")]
		public GroupEntity GroupEntity
		{
			get
			{
				// The implementation stores an implementation reference, so it is mapped back to
				// its facade type on each read.
				return this.FacadeAccessor.Host.Admin.ToFacade<GroupEntity>(tvhg.GroupEntity);
			}
			set
			{
				Util.WriteAccess(this);
				// Unwraps the facade before storing it. The cast throws if the host returns an
				// implementation of another type.
				tvhg.GroupEntity = (IImplGroupEntity)this.FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[UnitMeasurement("No_Unit")]
		[Description("Unique identifier for this entity.")]
		public int Id
		{
			get
			{
				return tvhg.Id;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.Id = value;
			}
		}

		[UnitMeasurement("NA")]
		[Description("Date the entity was created in the repository")]
		public DateTime InsertDate
		{
			get
			{
				return tvhg.InsertDate;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.InsertDate = value;
			}
		}

		[UnitMeasurement("NA")]
		[Description("The name of the user responsible for the creation of this entity in the repository.")]
		public string InsertUser
		{
			get
			{
				return tvhg.InsertUser;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.InsertUser = value;
			}
		}

		public virtual GroupItemId NullObject
		{
			get
			{
				// Asks the host for the facade it maps a null implementation to.
				return this.FacadeAccessor.Host.Admin.ToFacade<GroupItemId>(null);
			}
		}

		[UnitMeasurement("NA")]
		[Description("Date of the most-recent modification to the entity.")]
		public DateTime UpdateDate
		{
			get
			{
				return tvhg.UpdateDate;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.UpdateDate = value;
			}
		}

		[UnitMeasurement("NA")]
		[Description("The name of the user responsible for the last modification to this entity.")]
		public string UpdateUser
		{
			get
			{
				return tvhg.UpdateUser;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.UpdateUser = value;
			}
		}

		[Description("Value")]
		public string Value
		{
			get
			{
				return tvhg.Value;
			}
			set
			{
				Util.WriteAccess(this);
				tvhg.Value = value;
			}
		}
		
		public static bool operator != (GroupItemId groupItemId1, GroupItemId groupItemId2)
		{
			 // Defined as the negation of == so that the two operators cannot disagree.
			 return !(groupItemId1 == groupItemId2);
		}

		public static bool operator == (GroupItemId groupItemId1, GroupItemId groupItemId2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper<GroupItemId>(groupItemId1, groupItemId2);
		}
		
		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
            // Add throws on a duplicate key, so each property name appears here exactly once. The
            // _DurableId entry is guarded because the table may already contain it.
            dict.Add("Id", (me) => { return (me as GroupItemId).Id; });
            dict.Add("InsertUser", (me) => { return (me as GroupItemId).InsertUser; });
            dict.Add("InsertDate", (me) => { return (me as GroupItemId).InsertDate; });
            dict.Add("UpdateUser", (me) => { return (me as GroupItemId).UpdateUser; });
            dict.Add("UpdateDate", (me) => { return (me as GroupItemId).UpdateDate; });
            dict.Add("Value", (me) => { return (me as GroupItemId).Value; });
            dict.Add("GroupEntity", (me) => { return (me as GroupItemId).GroupEntity; });
            if (!dict.ContainsKey("_DurableId"))
            	dict.Add("_DurableId", (me) => { return (me as GroupItemId).DurableId; });
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
            // The indexer replaces any existing entry instead of throwing. The casts unbox, so the
            // value must be of the exact type: a long 5 for Id throws InvalidCastException, and
            // null for Id or a date throws NullReferenceException.
            dict["Id"] = (me, value) => { (me as GroupItemId).Id = (int)value; } ;
            dict["InsertUser"] = (me, value) => { (me as GroupItemId).InsertUser = (string)value; } ;
            dict["InsertDate"] = (me, value) => { (me as GroupItemId).InsertDate = (DateTime)value; } ;
            dict["UpdateUser"] = (me, value) => { (me as GroupItemId).UpdateUser = (string)value; } ;
            dict["UpdateDate"] = (me, value) => { (me as GroupItemId).UpdateDate = (DateTime)value; } ;
            dict["Value"] = (me, value) => { (me as GroupItemId).Value = (string)value; } ;
            dict["GroupEntity"] = (me, value) => { (me as GroupItemId).GroupEntity = (GroupEntity)value; } ;
		}
		
		public override bool Equals(object o)
		{
			GroupItemId n = o as GroupItemId;
			// A non-null object of another type is never equal. A null argument leaves n null and
			// falls through to ==, so the helper decides that case.
			if(o != null && (object)n == null)
				//	Comparison for Different Type.
				return false;
			else
				return this == n;
		}
		
		public override int GetHashCode()
		{
			// Uses DurableId alone and none of the property values, so editing Id or Value does
			// not go through this hash.
			return this.DurableId.GetHashCode();
		}

		#region ICreateArgs Members
		[ExcludeFromCodeCoverage]
		public class GroupItemIdCreateArgs : ICreateArgs
		{
			/// <summary>
			/// The creation arguments carry only a name, exposed through the lower-case name
			/// property.
			/// </summary>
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
		#endregion
	}
}
