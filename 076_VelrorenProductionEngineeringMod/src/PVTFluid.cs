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
	public class PVTFluid : FileBasedFluid, IPVTFluid
	{
		public override FluidMode FluidModelType
		{
			[DebuggerStepThrough()]
			get
			{
				return FluidMode.fluidPVT;
			}
		}

		public override bool AllowOverride()
		{
			return false;
		}

		public override bool IsValidationContextItem()
		{
			return !IsBuiltinTemplate && !IsTemplate && Model != null && Model.FluidType == FluidMode.fluidPVT;
		}

		internal override string GetValidationPath()
		{
			return CoreResourceStrings.Validation_PVTFluid + (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
		}

		internal PVTFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		internal PVTFluid(IDomainObjectImpl domainObjectImpl)
			: this(null, domainObjectImpl)
		{
		}

		private IImplPVTFluid impl
		{
			[DebuggerStepThrough()]
			get
			{
				return (IImplPVTFluid)Implementation;
			}
		}

		public new static Type InterfaceType
		{
			[DebuggerStepThrough()]
			get
			{
				return typeof(IImplPVTFluid);
			}
		}

		/// <summary>
		/// Returns the NULL-object for the type. (Since V4.0)
		/// </summary>
		public virtual PVTFluid NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<PVTFluid>(null);
			}
		}

		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", delegate (Object me)
				{
					return (me as PVTFluid).DurableId;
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
			var other = o as PVTFluid;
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
		/// The != operator compares the identity of the PVTFluids. (Since V4.0)
		/// </summary>
		/// <param name="pVTFluid1">A PVTFluid.</param>
		/// <param name="pVTFluid2">A PVTFluid.</param>
		/// <returns>true if pVTFluid1 and pVTFluid2 do not have the same identity.</returns>
		public static bool operator !=(PVTFluid pVTFluid1, PVTFluid pVTFluid2)
		{
			return !(pVTFluid1 == pVTFluid2);
		}

		/// <summary>
		/// The == operator compares the identity of the PVTFluids. (Since V4.0)
		/// </summary>
		/// <param name="pVTFluid1">A PVTFluid.</param>
		/// <param name="pVTFluid2">A PVTFluid.</param>
		/// <returns>true if pVTFluid1 and pVTFluid2 have the same identity.</returns>
		public static bool operator ==(PVTFluid pVTFluid1, PVTFluid pVTFluid2)
		{
			return OperatorEqualEqualHelper<PVTFluid>(pVTFluid1, pVTFluid2);
		}

		#region PVTFluidCreateArgs
		/// <summary>
		/// ICreateArgs for createing PVTFluid objects using the constructor. (Since V4.0)
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class PVTFluidCreateArgs : ICreateArgs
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
			
			public PVTFluidCreateArgs(
			)
			{
			}
		}
		#endregion
	} // PVTFluid
}
