/*
 * Exposes four gravel pack values as properties that read from and write to an IImplGravelPack
 * implementation object, with every write preceded by a Util.WriteAccess call. GetAttributeValue
 * and SetAttributeValue fill name-keyed getter and setter tables, so the same properties can be
 * reached by string name, and then hand the tables to the base class. Equality goes through a
 * shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class GravelPack : ModelItem, IGravelPack
	{

		[SensitivityResourceKey("SV_Gravel_pack_casing_inside_diameter")]
		[Sensitivity("casingid","WCOPTION")]
		[UnitMeasurement("Inside_Diameter")]
		[Description("Gravel pack casing inside diameter")]
		public double GravelCasingId
		{
			get { return this.ndli.GravelCasingId; }
			set { 
				// WriteAccess runs before the value is stored, and all four setters keep this
				// order.
				Util.WriteAccess(this);
				this.ndli.GravelCasingId = value;
			}
		}

		[SensitivityResourceKey("SV_Gravel_pack_permeability")]
		[Sensitivity("pgrav","WCOPTION")]
		[UnitMeasurement("Permeability")]
		[Description("Gravel pack permeability")]
		public double GravelPermeability
		{
			get { return this.ndli.GravelPermeability; }
			set { 
				Util.WriteAccess(this);
				this.ndli.GravelPermeability = value;
			}
		}

		[SensitivityResourceKey("SV_Gravel_pack_screen_diameter")]
		[Sensitivity("dscreen","WCOPTION")]
		[UnitMeasurement("Screen_Mesh_Size")]
		[Description("Gravel pack screen diameter")]
		public double GravelScreenSize
		{
			get { return this.ndli.GravelScreenSize; }
			set { 
				Util.WriteAccess(this);
				this.ndli.GravelScreenSize = value;
			}
		}

		[SensitivityResourceKey("SV_Gravel_pack_tunnel_length")]
		[Sensitivity("ltunnel","WCOPTION")]
		[UnitMeasurement("Inside_Diameter")]
		[Description("Gravel pack tunnel length")]
		public double GravelTunnelLength
		{
			get { return this.ndli.GravelTunnelLength; }
			set { 
				Util.WriteAccess(this);
				this.ndli.GravelTunnelLength = value;
			}
		}

		/// <summary>
		/// Passes a null facade accessor to the base, unlike the overload below that takes one.
		/// </summary>
		internal GravelPack(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl) {}

		internal GravelPack(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

		/// <summary>
		/// Casts Implementation again on every access, so an implementation that is not an
		/// IImplGravelPack throws InvalidCastException on the first property read or write.
		/// </summary>
		private IImplGravelPack ndli { get { return (IImplGravelPack)this.Implementation; } }

		protected override void OnUncache() 
		{
			base.OnUncache();
		}

		public virtual GravelPack NullObject
		{
			// Builds the facade for a null implementation through FacadeAccessor.Host.Admin.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<GravelPack>((IDomainObjectImpl)null); }
		}

		public static Type InterfaceType	{ get { return typeof(IImplGravelPack); }	}
		
		/// <summary>
		/// This class defines the arguments which can be used at construction time.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class GravelPackCreateArgs : ICreateArgs {
			/// <summary>
			/// Constructor for  GravelPackCreateArgs
			/// </summary>
			public GravelPackCreateArgs () {}
			private string m_Name;

			/// <summary>
			/// The gravel pack name.
			/// </summary>
			public string name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}

		}

		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// Add throws ArgumentException if a key is already present, so these four names must
			// not be registered before this override runs.
			dict.Add("GravelCasingId", (object me) => (me as GravelPack).GravelCasingId);
			dict.Add("GravelPermeability", (object me) => (me as GravelPack).GravelPermeability);
			dict.Add("GravelScreenSize", (object me) => (me as GravelPack).GravelScreenSize);
			dict.Add("GravelTunnelLength", (object me) => (me as GravelPack).GravelTunnelLength);

			// The durable-id getter is added only when absent, which keeps an entry that is
			// already there and avoids a duplicate-key exception from Add.
			if (!dict.ContainsKey("durable-id")){
			dict.Add("durable-id", (object me) => (me as GravelPack).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// The indexer replaces existing entries instead of throwing. The (double) cast
			// unboxes, so a boxed int such as 5 throws InvalidCastException, while 5.0 works.
			dict["GravelCasingId"] = (object me, object value) => (me as GravelPack).GravelCasingId = (double)value;
			dict["GravelPermeability"] = (object me, object value) => (me as GravelPack).GravelPermeability = (double)value;
			dict["GravelScreenSize"] = (object me, object value) => (me as GravelPack).GravelScreenSize = (double)value;
			dict["GravelTunnelLength"] = (object me, object value) => (me as GravelPack).GravelTunnelLength = (double)value;

			base.SetAttributeValue(dict);
		}

		public static bool operator !=(GravelPack gravelPack1, GravelPack gravelPack2) {
			// Defined as the negation of ==, so the two operators cannot disagree.
			return !(gravelPack1 == gravelPack2);
		}

		public static bool operator ==(GravelPack gravelPack1, GravelPack gravelPack2) {
			return OdtDomainObjectBase.OperatorEqualEqualHelper<GravelPack>(gravelPack1, gravelPack2);
		}

		public override bool Equals(object o) {
			GravelPack gravelPack = o as GravelPack;
			// A non-null object of another type, such as a string, returns false here. A null
			// argument falls through, so the helper decides the result.
			if(o!=null && (object)gravelPack == null ) {
				return false;
			}
			return  this == gravelPack;
		}

		public override int GetHashCode() {
			// The hash depends only on DurableId, so instances with the same DurableId always
			// produce the same hash.
			return DurableId.GetHashCode();
		}
	}
}
