using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[System.ComponentModel.Description("")]
	[ExcludeFromCodeCoverage]
	public class SteamFluid : Fluid, ISteamFluid
	{
		public override FluidMode FluidModelType
		{
			[DebuggerStepThrough()]
			get
			{
				return FluidMode.fluidSteam;
			}
		}

		public override bool AllowOverride()
		{
			return true;
		}

		internal SteamFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		internal SteamFluid(IDomainObjectImpl domainObjectImpl)
			: this(null, domainObjectImpl)
		{
		}

		private IImplSteamFluid impl
		{
			[DebuggerStepThrough()]
			get
			{
				return (IImplSteamFluid)Implementation;
			}
		}

		public new static Type InterfaceType
		{
			[DebuggerStepThrough()]
			get
			{
				return typeof(IImplSteamFluid);
			}
		}

		/// <summary>
		/// Returns the NULL-object for the type. (Since V4.0)
		/// </summary>
		public virtual SteamFluid NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<SteamFluid>(null);
			}
		}

		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", delegate (Object me)
				{
					return (me as SteamFluid).DurableId;
				});
			}
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			base.SetAttributeValue(dict);
		}
		/// <summary>
		/// Determines whether this instance and a specified object are both FacadeBases and have the same identity. (Since V4.0)
		/// </summary>
		public override bool Equals(object o)
		{
			var other = o as SteamFluid;
			if (o != null && (object)other == null)
				return false;
			else
				return (this == other);
		}

		/// <summary>
		/// Returns the hash key for the object. (Since V4.0)
		/// </summary>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// The != operator compares the identity of the SteamFluids. (Since V4.0)
		/// </summary>
		/// <param name="steamFluid1">A SteamFluid.</param>
		/// <param name="steamFluid2">A SteamFluid.</param>
		/// <returns>true if steamFluid1 and steamFluid2 do not have the same identity.</returns>
		public static bool operator !=(SteamFluid steamFluid1, SteamFluid steamFluid2)
		{
			return !(steamFluid1 == steamFluid2);
		}

		/// <summary>
		/// The == operator compares the identity of the SteamFluids. (Since V4.0)
		/// </summary>
		/// <param name="steamFluid1">A SteamFluid.</param>
		/// <param name="steamFluid2">A SteamFluid.</param>
		/// <returns>true if steamFluid1 and steamFluid2 have the same identity.</returns>
		public static bool operator ==(SteamFluid steamFluid1, SteamFluid steamFluid2)
		{
			return OperatorEqualEqualHelper<SteamFluid>(steamFluid1, steamFluid2);
		}

		#region SteamFluidCreateArgs
		/// <summary>
		/// ICreateArgs for createing SteamFluid objects using the constructor. (Since V4.0)
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class SteamFluidCreateArgs : ICreateArgs
		{
			string m_Name;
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
			
			public SteamFluidCreateArgs(
			)
			{
			}
		}
		#endregion
	} // SteamFluid
}
