/*
 * Wraps a single true/false setting as an Option facade over an IImplBoolOption implementation.
 * Reads of Value pass straight through, while writes run Util.WriteAccess first. Value, and
 * DurableId when no entry for it exists yet, go into the name-keyed getter table, and Value goes
 * into the setter table. Equality goes through OperatorEqualEqualHelper and hashing through
 * DurableId. A nested BoolOptionCreateArgs carries only a name.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

using Velroren.Production.Common.Diagnostics;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Facade

	[Serializable]
	[System.ComponentModel.Description("")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class BoolOption : Option, IBoolOption
	{
		#region Constructors
		internal BoolOption(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{

		}

		internal BoolOption(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{

		}
		#endregion
		#region Properties
		private IImplBoolOption Implementation { get { return (IImplBoolOption)base.Implementation; } }

		public static Type InterfaceType { get { return typeof(IImplBoolOption); } }

		/// <summary>
		/// Public and virtual, so a subclass may override it; it is built by the host Admin from
		/// null.
		/// </summary>
		public virtual BoolOption NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<BoolOption>(null); } }

		[System.ComponentModel.Description("")]
		public bool Value
		{
			get
			{
									
				return Implementation.Value;

			}
			set
			{
				
				// If WriteAccess throws, the assignment below never runs and Value keeps its old
				// state.
				Util.WriteAccess(this);

				Implementation.Value = value;

			}
		}

		#endregion

		#region Get &Set Attributes

		protected override void GetAttributeValue(IDictionary<string, Getter> dict)
		{
			dict.Add("Value", (me) => (me as BoolOption).Value);

			// Checked first so that a DurableId getter already in the table is kept rather than
			// added a second time.
			if (!dict.ContainsKey("DurableId")) 
			{
				dict.Add("DurableId", (me) => (me as BoolOption).DurableId);
			}

			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		protected override void SetAttributeValue(IDictionary<string, Setter> dict)
		{
			// The (bool) cast unboxes, so a null value or a boxed non-bool throws before the
			// property setter runs.
			dict["Value"]=(me, value) => (me as BoolOption).Value = (bool)value;

			base.SetAttributeValue(dict);
		}
		#endregion
		#region Object Members

		public override bool Equals(object o)
		{
			BoolOption boolOption = o as BoolOption;

			if (o != null && boolOption == null) // This can happen when o is NOT a BoolOption
			{
				return false;
			}

			// A null o also reaches this line and is judged by the helper.
			return this == boolOption;
		}

		public override int GetHashCode()
		{
			// The hash rests on DurableId alone, so changing Value does not alter it.
			return DurableId.GetHashCode();
		}
		#endregion

		#region Operator overloading
		public static bool operator !=(BoolOption boolOption1, BoolOption boolOption2)
		{
			return !(boolOption1 == boolOption2);
		}

		public static bool operator ==(BoolOption boolOption1, BoolOption boolOption2)
		{
			return OperatorEqualEqualHelper(boolOption1, boolOption2);
		}
		#endregion

		#region CreateArgs
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class BoolOptionCreateArgs : ICreateArgs
		{
			#region Parameters
			string m_Name;

			/// <summary>
			/// Plain storage in m_Name with no checks, so null or empty names are kept as given.
			/// </summary>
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
			#endregion
		}
		#endregion
	}
	#endregion
}
