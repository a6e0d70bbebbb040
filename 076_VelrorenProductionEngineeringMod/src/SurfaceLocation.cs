namespace Velroren.Production.Engineering.Model.StandardDomain {
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    /// <summary>Class capturing Physical Latitude (WGS84). Longitude (WGS84). Elevation (in MSL). All come from
    /// petrel file import.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class SurfaceLocation : EquipmentLocation, ISurfaceLocation {
        /// <summary>Initialization</summary>
        /// <param name="isCreate">true when the object is created else false</param>
        /// <param name="isClone">true when the object is cloned else false</param>
        public override void Initialize(bool isCreate, bool isClone) {
            base.Initialize(isCreate, isClone);
        }

        /// <summary>Gets or sets the coordinate system. </summary>
        /// <value>The coordinate system.</value>
        /// <seealso cref="P:Velroren.Production.Engineering.Model.StandardDomain.ISurfaceLocation.CoordSystem"/>
        public string CoordSystem {
            get {
                return WorkspaceDataRoot.Current != null
                    ? WorkspaceDataRoot.Current.CoordSystem
                    : string.Empty;
            }
        }
        /// <summary>Latitude. Physical latitude wrapper property.</summary>
        /// <value>The latitude.</value>
        /// <seealso cref="P:Velroren.Production.Engineering.Model.StandardDomain.ISurfaceLocation.Latitude"/>
        public double Latitude {
            get { return this.PhysicalLatitude; }
            set { this.PhysicalLatitude = value; }
        }

        /// <summary>Longitude. Physical longitude wrapper property.</summary>
        /// <value>The longitude.</value>
        /// <seealso cref="P:Velroren.Production.Engineering.Model.StandardDomain.ISurfaceLocation.Longitude"/>
        public double Longitude {
            get { return this.PhysicalLongitude; }
            set { this.PhysicalLongitude = value; }
        }


        /// <summary>Determines whether the specified surface location is a valid physical location (neither NaN nor infinity).</summary>
        /// <param name="location">The location.</param>
        /// <returns>true if the specified location is physical location; otherwise, false.</returns>
        public static bool IsValidPhysicalLocation(SurfaceLocation location) {
            return location != null && !DataHelper.IsNaNOrInfinity(location.PhysicalLatitude) && !DataHelper.IsNaNOrInfinity(location.PhysicalLongitude);
        }

        #region Skeleton API

        internal SurfaceLocation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        internal SurfaceLocation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        private new IImplSurfaceLocation Impl {
            get { return (IImplSurfaceLocation)Implementation; }
        }

		/// <summary>Return the interface type which is implemented by this class</summary>
		public static new Type InterfaceType {
			get { return typeof(IImplSurfaceLocation); }
		}

        /// <summary>Return a NullObject of the same type</summary>
        public virtual new SurfaceLocation NullObject {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<SurfaceLocation>((IDomainObjectImpl)null); }
        }

        /// <summary>Elevation</summary>
        [UnitMeasurement("Elevation")]
        [Description("Height")]
        public double Height {
            get { return Impl.Height; }
            set { Util.WriteAccess(this); Impl.Height = value; }
        }

        /// <summary>Get/Set physical (WGS84) latitude.The north south location of this data point in physical
        /// coordinate system.
        /// </summary>
        [UnitMeasurement("Latitude")]
        [Description("Latitude")]
        public double PhysicalLatitude {
            get { return Impl.PhysicalLatitude; }
            set { Util.WriteAccess(this); Impl.PhysicalLatitude = value; }
        }

        /// <summary>Get/Set physical (WGS84) longitude.The east west location of this data point in physical meters.
        /// </summary>
        [UnitMeasurement("Longitude")]
        [Description("Longitude")]
        public double PhysicalLongitude {
            get { return Impl.PhysicalLongitude; }
            set { Util.WriteAccess(this); Impl.PhysicalLongitude = value; }
        }

        /// <summary>Get/Set schematic (WGS84) latitude (different from physical location).The north south location
        /// of this data point in schematic coordinate system in meters.
        /// </summary>
        [UnitMeasurement("Latitude")]
        [Description("Latitude")]
        public double SchematicLatitude {
            get { return Impl.SchematicLatitude; }
            set { Util.WriteAccess(this); Impl.SchematicLatitude = value; }
        }

        /// <summary>Get/Set schematic (WGS84) longitude (different from physical location).The east west location
        /// of this data point in schematic coordinate system in meters.
        /// </summary>
        [UnitMeasurement("Longitude")]
        [Description("Longitude")]
        public double SchematicLongitude {
            get { return Impl.SchematicLongitude; }
            set { Util.WriteAccess(this); Impl.SchematicLongitude = value; }
        }
        /// <summary>Inequality Comparison</summary>
        /// <param name="surfaceLocation1">Instance of SurfaceLocation</param>
        /// <param name="surfaceLocation2">Instance of SurfaceLocation</param>
        /// <returns>True if the objects are not equal else false</returns>
        public static bool operator != (SurfaceLocation surfaceLocation1, SurfaceLocation surfaceLocation2) { return !(surfaceLocation1 == surfaceLocation2); }

        /// <summary>Equality Comparison</summary>
        /// <param name="surfaceLocation1">Instance of SurfaceLocation</param>
        /// <param name="surfaceLocation2">Instance of SurfaceLocation</param>
        /// <returns>True if the objects are equal else false</returns>
        public static bool operator == (SurfaceLocation surfaceLocation1, SurfaceLocation surfaceLocation2) { return OdtDomainObjectBase.OperatorEqualEqualHelper(surfaceLocation1, surfaceLocation2); }

        #region Attribute Value Get/Set for import and export
        /// <summary>Get Attribute Value</summary>
        /// <param name="dict">dictionary holding attribute value BaseUnit value</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            dict.Add("PhysicalLatitude", me => (me as SurfaceLocation).PhysicalLatitude);
            dict.Add("PhysicalLongitude", me => (me as SurfaceLocation).PhysicalLongitude);
            dict.Add("SchematicLatitude", me => (me as SurfaceLocation).SchematicLatitude);
            dict.Add("SchematicLongitude", me => (me as SurfaceLocation).SchematicLongitude);
            dict.Add("Height", me => (me as SurfaceLocation).Height);
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", me => (me as OdtDomainObjectBase).DurableId);
            base.GetAttributeValue(dict);
        }

        /// <summary>On uncache</summary>
        protected override void OnUncache() {
            base.OnUncache();
        }

        /// <summary>Set Attribute Value</summary>
        /// <param name="dict">dictionary holding attribute value BaseUnit value</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            dict["PhysicalLatitude"] = (me, value) => (me as SurfaceLocation).PhysicalLatitude = (double)value;
            dict["PhysicalLongitude"] = (me, value) => (me as SurfaceLocation).PhysicalLongitude = (double)value;
            dict["SchematicLatitude"] = (me, value) => (me as SurfaceLocation).SchematicLatitude = (double)value;
            dict["SchematicLongitude"] = (me, value) => (me as SurfaceLocation).SchematicLongitude = (double)value;
            dict["Height"] = (me, value) => (me as SurfaceLocation).Height = (double)value;
           base.SetAttributeValue(dict);
		}
        #endregion

        #region CreateArgs

        /// <summary>Create Arguments</summary>
        [ExcludeFromCodeCoverage]
        public class SurfaceLocationCreateArgs : ICreateArgs {
        /// <summary>Name of the entity</summary>
            public string name { get; set; }
        }
        #endregion
        /// <summary>Gets a value indicating whether the specified Object is equal to this Object.</summary>
        /// <param name="o">The object to compare.</param>
        /// <returns>true if the objects are equal, false otherwise.</returns>
        public override bool Equals(object o) {
            var surfaceLocation = o as SurfaceLocation;
            if (o != null && surfaceLocation == null)
                return false;
            return this == surfaceLocation;
        }

		/// <summary>A hash function for this type</summary>
		/// <returns>A hash code</returns>
		public override int GetHashCode() {
			return DurableId.GetHashCode();
		}
        #endregion
    }
}
