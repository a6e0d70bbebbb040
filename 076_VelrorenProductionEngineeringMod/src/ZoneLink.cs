/*
 * ZoneLink is a facade that forwards each property read and write to an IImplZoneLink
 * implementation, converting related Zone and Borehole objects between facade and implementation
 * form through FacadeAccessor.Host.Admin. Every setter calls Util.WriteAccess before it changes
 * the implementation. The attribute grid methods expose the four properties by name as getter and
 * setter delegates. Equality goes through OperatorEqualEqualHelper, and the hash uses DurableId.
 * The static constructor builds ChasingRules once, and GetChasingTechnique hands it to the base
 * rule lookup.
 */
#pragma warning disable 618, 1570, 1574, 1591, 1584, 1658
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	///<summary>
	///
	/// ZoneLink Class
	///
	///</summary>
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public partial class ZoneLink : ModelItem,IZoneLink
	{
		#region Public Members
		
		#region InterfaceImplementationMethods


		public override bool IsValidationContextItem()
		{
		 return IsGood; 
		}

		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
		{
		// Only AssociatedZone and Borehole are keys in ChasingRules; how other property names are
		// treated is left to GetChasingTechniqueFromRules.
		return base.GetChasingTechniqueFromRules(propertyName, cloningContext, ChasingRules, null); 
		}

        /// <summary>
        /// Constructs a ZoneLink with the implementation passed in and no facade accessor
        /// </summary>
        /// <param name="domainObjectImpl"></param>
        internal ZoneLink(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
		
        /// <summary>
        /// Constructs a ZoneLink with the facade accessor and implementation passed in
        /// </summary>
        /// <param name="accessor"></param> 
        /// <param name="domainObjectImpl"></param>
        internal ZoneLink(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
		#endregion InterfaceImplementationMethods
        /// <summary>
        /// The cast runs on every access, so an Implementation that is not an IImplZoneLink throws
        /// InvalidCastException at the first property use.
        /// </summary>
        private IImplZoneLink m3_i
		{
			get { return (IImplZoneLink)Implementation; }
		}
		
		/// <summary>
		/// This returns the implementation interface, not the IZoneLink facade interface.
		/// </summary>
		public static System.Type InterfaceType
		{
			get { return typeof(IImplZoneLink); }
		}
		#region Collections
		#endregion
		#region properties
		[Description("")]
		public Zone AssociatedZone {
			get{
				// The stored implementation object is wrapped as a Zone facade on each read.
				return FacadeAccessor.Host.Admin.ToFacade<Zone>(m3_i.AssociatedZone);
			}
			set {
				// WriteAccess runs before the assignment, so its check happens before the
				// implementation changes.
				Util.WriteAccess(this);
				m3_i.AssociatedZone = (IImplZone)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		[Description("")]
		public Borehole Borehole {
			get{
				return FacadeAccessor.Host.Admin.ToFacade<Borehole>(m3_i.Borehole);
			}
			set {
				Util.WriteAccess(this);
				m3_i.Borehole = (IImplBorehole)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		/// <summary>
		/// This is used by collection and OM tree if there is no default value assigned.
		/// </summary>
		public virtual ZoneLink NullObject {
			get{
				// A null implementation is converted, so this object comes from the host rather
				// than from this instance's state.
				return FacadeAccessor.Host.Admin.ToFacade<ZoneLink>(null);
			}
		}
		/// <summary>
		///
		/// Zone Bottom Measured Depth attribute (Double)
		///
		/// </summary>
		[UnitMeasurementAttribute("Measured_Depth")]
		[Description("Zone Bottom Measured Depth")]
		[Validator(Required=true,GreaterThanOrEqualTo=-10000d, LessThanOrEqualTo=30000d)]
		public double ZoneBottomMeasuredDepth {
			// The setter stores any double as given; the Validator range of -10000 to 30000 is not
			// checked here.
			get{
				return m3_i.ZoneBottomMeasuredDepth;
			}
			set {
				Util.WriteAccess(this);
				m3_i.ZoneBottomMeasuredDepth = value;
			}
		}
		/// <summary>
		///
		/// Zone Top Measured Depth attribute (Double)
		///
		/// </summary>
		[UnitMeasurementAttribute("Measured_Depth")]
		[Description("Zone Top Measured Depth")]
		[Validator(Required=true,GreaterThanOrEqualTo=-10000d, LessThanOrEqualTo=30000d)]
		public double ZoneTopMeasuredDepth {
			get{
				return m3_i.ZoneTopMeasuredDepth;
			}
			set {
				Util.WriteAccess(this);
				m3_i.ZoneTopMeasuredDepth = value;
			}
		}
		#endregion
		#region constructors
		[ExcludeFromCodeCoverage]
		public class ZoneLinkCreateArgs : ICreateArgs
		{
			/// <summary>
			/// This only carries a name; nothing in this class reads it.
			/// </summary>
			private string m_Name;
			public string name
			{
				get { return m_Name; }
				set { m_Name = value; }
			}
		}
		#endregion
		#region Equality/Comparison
		public static bool operator ==(ZoneLink zoneLink1, ZoneLink zoneLink2)
		{
			return OperatorEqualEqualHelper<ZoneLink>(zoneLink1, zoneLink2);
		}

		public static bool operator !=(ZoneLink zoneLink1, ZoneLink zoneLink2)
		{
			// Defining != as the negation of == keeps the two operators consistent.
			return !(zoneLink1 == zoneLink2);
		}

		#endregion
		#region Attribute Grid Access




		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// Dictionary.Add throws ArgumentException on an existing key, so these four names must
			// not already be present. DurableId is checked first so it is added only when no
			// earlier caller supplied it.
			dict.Add("ZoneTopMeasuredDepth", delegate(object me) { return ((ZoneLink)me).ZoneTopMeasuredDepth; });
			dict.Add("ZoneBottomMeasuredDepth", delegate(object me) { return ((ZoneLink)me).ZoneBottomMeasuredDepth; });
			dict.Add("Borehole", delegate(object me) { return ((ZoneLink)me).Borehole; });
			dict.Add("AssociatedZone", delegate(object me) { return ((ZoneLink)me).AssociatedZone; });
			if (!dict.ContainsKey("DurableId"))
				dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)me).DurableId; });
			// The base is called after the local entries, so it receives the dictionary with them
			// already added.
			base.GetAttributeValue(dict);
		}


		protected override void OnUncache()
		{
			base.OnUncache();
		}

		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// The indexer overwrites any existing entry, so these setters take the place of
			// earlier ones for the same names. The (double) unboxing cast requires a boxed double:
			// 5.0 works, but a boxed int 5 throws InvalidCastException.
			dict["ZoneTopMeasuredDepth"] = delegate(object me, object value) { ((ZoneLink)me).ZoneTopMeasuredDepth = (double)value; };
			dict["ZoneBottomMeasuredDepth"] = delegate(object me, object value) { ((ZoneLink)me).ZoneBottomMeasuredDepth = (double)value; };
			dict["Borehole"] = delegate(object me, object value) { ((ZoneLink)me).Borehole = (Borehole)value; };
			dict["AssociatedZone"] = delegate(object me, object value) { ((ZoneLink)me).AssociatedZone = (Zone)value; };
			base.SetAttributeValue(dict);
		}

		#endregion
		#region Overriden from Object
		public override bool Equals(object o)
		{
			ZoneLink co = o as ZoneLink;
			// For a null o, co is also null, so the result falls through to this == null and the
			// helper decides.
			if (o!= null && co == null)
			{
				//if o isn't a ZoneLink but o != null then return false
				return false;
			}
			return this == co;
		}

		public override int GetHashCode()
		{
			// The hash depends only on DurableId.
			return (DurableId.GetHashCode());
		}
		#endregion
		#endregion
		#region static initializers
		static ZoneLink()
		{
			// AssociatedZone may be chased through WorkspaceDataRoot, Model and Network. Borehole
			// adds WellHead and Borehole to those three.
			var toReturn = new Dictionary<string, ICollection<Type>>();
			toReturn.Add("AssociatedZone", new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network)});
			toReturn.Add("Borehole", new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network), typeof(WellHead),
				typeof(Borehole)});
			// The readonly field is set only here, once per type load.
			ChasingRules = toReturn;
		}
		private static readonly IDictionary<string, ICollection<Type>> ChasingRules;
		#endregion
	}
}
#pragma warning restore 618, 1570, 1574, 1591, 1584, 1658
