/*
 * Two model item facades are defined here: an abstract GeothermalSurvey and a concrete
 * GISElevationSettings, each forwarding its typed properties to an implementation object reached
 * through the base Implementation. Every property getter reads straight from that implementation,
 * and every setter first calls DataObjectManagement.Util.WriteAccess on the facade and then stores
 * the value, with no range check of its own. GetAttributeValue and SetAttributeValue fill
 * name-keyed getter and setter delegate tables used for cloning and equality, adding their own
 * entries before handing the same dictionary to the base class. Equality goes through
 * OdtDomainObjectBase.OperatorEqualEqualHelper, and hash codes come from DurableId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using OdtDictionaryBase = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Serializable]
    [Description("")]
    public abstract class GeothermalSurvey : ModelItem, IGeothermalSurvey
    {
        /// <summary>
        /// Rule table handed to the base cloning helper; each string key maps to a set of types,
        /// and a HashSet means a type listed twice under one key is kept once.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> ChasingTechniqueRules;

        /// <summary>
        /// Runs once, before the type is first used; the table is built in a local and assigned
        /// only at the end, so the static field is never seen half filled.
        /// </summary>
        static GeothermalSurvey()
        {
            var rules = new Dictionary<string, ICollection<Type>>();
            // Dictionary.Add throws on a repeated key, so reusing "Borehole", "Flowline" or
            // "Model" here would make the static constructor fail and leave the type unusable with
            // a TypeInitializationException.
            rules.Add("Borehole", new HashSet<Type>
            {
                typeof(WorkspaceDataRoot),
                typeof(Model),
                typeof(Network),
                typeof(WellHead),
                typeof(Borehole)
            });
            rules.Add("Flowline", new HashSet<Type>
            {
                typeof(WorkspaceDataRoot),
                typeof(Model),
                typeof(Network),
                typeof(Flowline)
            });
            rules.Add("Model", new HashSet<Type>
            {
                typeof(WorkspaceDataRoot),
                typeof(Model)
            });
            ChasingTechniqueRules = rules;
        }

        public override void Initialize(bool isCreate, bool isClone)
        {
            // Base initialization runs first, so anything it sets up is in place before the
            // defaults below go through the setters.
            base.Initialize(isCreate, isClone);
            
            // Defaults are written only for a fresh object, not for a clone, so a clone keeps the
            // values copied from its source instead of having them reset.
            if (isCreate && ! isClone)
            {
                // These three values equal the DefaultValue attributes on Density,
                // SpecificHeatCapacity and ThermalConductivity, and each goes through its setter,
                // so WriteAccess runs for it.
                Density = 2242.585;
                SpecificHeatCapacity = 837.3574;
                ThermalConductivity = 2.595;
            }
        }

        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            // Passes the property name and cloning context to the base helper together with the
            // static rule table; the last argument is null here.
            return base.GetChasingTechniqueFromRules(propertyName, cloningContext, ChasingTechniqueRules, null);
        }
        
        /// <summary>
        /// Builds the facade with a null accessor, so members that go through FacadeAccessor, such
        /// as NullObject, depend on the base class supplying one some other way.
        /// </summary>
        internal GeothermalSurvey(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
                
        internal GeothermalSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        
        IImplGeothermalSurvey Implementation
        {
            // An explicit cast: it throws InvalidCastException if the base implementation is of
            // another type, and yields null if the base value is null, in which case the property
            // accessors below fail on use.
            get { return (IImplGeothermalSurvey) base.Implementation; }
        } 

        private GeothermalSurvey NullObject
        {
            // Asks the host admin for a facade wrapping a null implementation, reached through
            // this instance's FacadeAccessor.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<GeothermalSurvey>(null); }
        } 
        
        public static Type InterfaceType
        {
            // Returns the implementation interface, not the public IGeothermalSurvey facade
            // interface.
            get { return typeof (IImplGeothermalSurvey); }
        }

        //IGeothermalSurvey properties        
        
        [UnitMeasurement("Flow_Velocity")]
        [Description("CurrentVelocity")]
        public double CurrentVelocity
        {
            get
            {
                return this.Implementation.CurrentVelocity;
            }
            set
            {
                // WriteAccess runs before the store, so whatever it does happens before the
                // implementation value changes; the Validator attribute above is not checked in
                // this setter.
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.CurrentVelocity = value;
            }
        }

        [UnitMeasurement("Density")]
        [Description("")]
        [DefaultValue(2242.585)]
        [Validator(GreaterThan=0)]
        public double Density
        {
            get
            {
                return this.Implementation.Density;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.Density = value;
            }
        }

        [UnitMeasurement("Distance")]
        [Description("Horizontal Distance, Can be vertical distance if it is a riser")]
        [Validator(Required=true, GreaterThanOrEqualTo=0)]
        public double HorizontalDistance
        {
            get
            {
                return this.Implementation.HorizontalDistance;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.HorizontalDistance = value;
            }
        }

        [UnitMeasurement("Distance")]
        [Description("Measured Distance")]
        [Validator(Required=true, GreaterThanOrEqualTo=0)]
        public double MeasuredDistance
        {
            get
            {
                return this.Implementation.MeasuredDistance;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.MeasuredDistance = value;
            }
        }

        [UnitMeasurement("Heat_Capacity")]
        [Description("")]
        [DefaultValue(837.3574)]
        [Validator(GreaterThan=0)]
        public double SpecificHeatCapacity
        {
            get
            {
                return this.Implementation.SpecificHeatCapacity;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.SpecificHeatCapacity = value;
            }
        }

        [UnitMeasurement("Temperature")]
        [Description("Temperature")]
        [Validator(GreaterThan=173)]
        public double Temperature
        {
            get
            {
                return this.Implementation.Temperature;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.Temperature = value;
            }
        }

        [UnitMeasurement("Thermal_Conductivity")]
        [Description("")]
        [DefaultValue(2.595)]
        [Validator(GreaterThan=0)]
        public double ThermalConductivity
        {
            get
            {
                return this.Implementation.ThermalConductivity;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.ThermalConductivity = value;
            }
        }

        [UnitMeasurement("Heat_Transfer_Coefficient")]
        [Description("U Coefficient")]
        [Validator(GreaterThanOrEqualTo = 0)]
        [DefaultValue(11.356526682227)]
        public double UCoeff
        {
            get
            {
                return this.Implementation.UCoeff;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.UCoeff = value;
            }
        }

        
        /// <summary>
        /// Get all the properties inside a domain object for cloning and equality evaluation
        /// </summary>
        /// <param name="dict">dictionary has all properties</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException on a key already present, so these names must not be
            // registered earlier by a derived class; the base call at the end then sees these
            // entries in the dictionary.
            dict.Add("MeasuredDistance", (me) => 
            	((GeothermalSurvey)me).MeasuredDistance);
			dict.Add("HorizontalDistance", (me) => 
            	((GeothermalSurvey)me).HorizontalDistance);
			dict.Add("Temperature", (me) => 
            	((GeothermalSurvey)me).Temperature);
			dict.Add("CurrentVelocity", (me) => 
            	((GeothermalSurvey)me).CurrentVelocity);
			dict.Add("UCoeff", (me) => 
            	((GeothermalSurvey)me).UCoeff);
			dict.Add("ThermalConductivity", (me) => 
            	((GeothermalSurvey)me).ThermalConductivity);
			dict.Add("Density", (me) => 
            	((GeothermalSurvey)me).Density);
			dict.Add("SpecificHeatCapacity", (me) => 
            	((GeothermalSurvey)me).SpecificHeatCapacity);
            
            // Called after this class's entries, so the base adds its own getters into the same
            // dictionary.
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        /// <summary>
        /// Set all the properties inside a domain object for cloning and equality evaluation
        /// </summary>
        /// <param name="dict">dictionary has setter of all properties</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any existing entry instead of throwing; the (double) cast
            // unboxes, so a boxed value of another numeric type throws InvalidCastException and a
            // null value throws NullReferenceException.
            dict["MeasuredDistance"] = (me, value) => 
            	((GeothermalSurvey)me).MeasuredDistance = (double)value;
			dict["HorizontalDistance"] = (me, value) => 
            	((GeothermalSurvey)me).HorizontalDistance = (double)value;
			dict["Temperature"] = (me, value) => 
            	((GeothermalSurvey)me).Temperature = (double)value;
			dict["CurrentVelocity"] = (me, value) => 
            	((GeothermalSurvey)me).CurrentVelocity = (double)value;
			dict["UCoeff"] = (me, value) => 
            	((GeothermalSurvey)me).UCoeff = (double)value;
			dict["ThermalConductivity"] = (me, value) => 
            	((GeothermalSurvey)me).ThermalConductivity = (double)value;
			dict["Density"] = (me, value) => 
            	((GeothermalSurvey)me).Density = (double)value;
			dict["SpecificHeatCapacity"] = (me, value) => 
            	((GeothermalSurvey)me).SpecificHeatCapacity = (double)value;
            
            // Called last, so an entry the base writes under one of these names would replace the
            // setter assigned above.
            base.SetAttributeValue(dict);
        }
        public override bool Equals(object o)
        {
            // A null argument gives a null idmBo and falls through to the operator, so the helper
            // decides how null compares.
            var idmBo = o as GeothermalSurvey;
            
            // Only a non-null object of an unrelated type returns false early.
            if (o != null && idmBo == null)
            {
                return false;
            }
            return this == idmBo;
        }        
        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so two facades with the same DurableId always
            // share a hash code.
            return this.DurableId.GetHashCode();
        }
        public static bool operator ==(GeothermalSurvey geothermalSurvey1, GeothermalSurvey geothermalSurvey2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(geothermalSurvey1, geothermalSurvey2);
        }
        public static bool operator !=(GeothermalSurvey geothermalSurvey1, GeothermalSurvey geothermalSurvey2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(geothermalSurvey1 == geothermalSurvey2);
        }
    }
    [ExcludeFromCodeCoverage]
    [Serializable]
    [Description("")]
    public class GISElevationSettings : ModelItem, IGISElevationSettings
    {
        
        	/// <summary>
        	/// Builds a new list on each call, taking the names from lambda expressions so they
        	/// follow the property names; it lists ElevationInterval and ElevationMaxPoints but not
        	/// ElevationSourceType.
        	/// </summary>
        	public static List<string> GetPropertyNames()
	        {
            var propertyNamesList = new List<string>();
            propertyNamesList.Add(Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName<GISElevationSettings, double>(me => me.ElevationInterval));
				propertyNamesList.Add(Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName<GISElevationSettings, int>(me => me.ElevationMaxPoints));
					
				return propertyNamesList;
		}
		public override bool IsValidationContextItem()
		{
			// Returns true, so this item counts as a validation context item.
			return true;
		}		
		
		/// <summary>
		/// Uses a resource string as the root prefix for validation messages about this item.
		/// </summary>
		internal override string GetValidationPath()
		{
			// Root prefix path to provide context for this item
			return CoreResourceStrings.Validation_GISElevation;
		}
		
				
        internal GISElevationSettings(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        
        /// <summary>
        /// Passes a null accessor to the base, as the GeothermalSurvey constructor of the same
        /// shape does.
        /// </summary>
        internal GISElevationSettings(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        
		IImplGISElevationSettings Implementation
        {
            // Same explicit cast as in GeothermalSurvey: InvalidCastException on a wrong type and
            // null on a null base implementation.
            get { return (IImplGISElevationSettings) base.Implementation; }
        }
        
        public static Type InterfaceType
        {
            get { return typeof (IImplGISElevationSettings); }
        }


        //IGISElevationSettings properties
        
        
        [UnitMeasurement("Interval_Length")]
        [Description("Elevation interval")]
        [Validator(GreaterThan = 15)]
        [DefaultValue(91.44)]
        public double ElevationInterval
        {
            get
            {
                return this.Implementation.ElevationInterval;
            }
            set
            {
                // WriteAccess runs before the store; the GreaterThan = 15 validator is not
                // enforced here, so any double, including smaller ones, reaches the
                // implementation.
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.ElevationInterval = value;
            }
        }
        
        [Description("Elevation maximum points")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1000)]
        [DefaultValue(50)]
        public int ElevationMaxPoints
        {
            get
            {
                return this.Implementation.ElevationMaxPoints;
            }
            set
            {
                // Likewise, values outside 0 to 1000 are stored without any check in this setter.
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.ElevationMaxPoints = value;
            }
        }
        
        [Description("Elevation data source type")]
        public ElevationSourceType ElevationSourceType
        {
            get
            {
                return this.Implementation.ElevationSourceType;
            }
            set
            {
                DataObjectManagement.Util.WriteAccess(this);
                this.Implementation.ElevationSourceType = value;
            }
        }
        
        /// <summary>
        /// Unlike the private GeothermalSurvey version, this one is public and virtual, so
        /// subclasses may return a different null facade.
        /// </summary>
        public virtual GISElevationSettings NullObject
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<GISElevationSettings>(null); }
        }
        
        /// <summary>
        /// The Create parameters of an object of this type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class GISElevationSettingsCreateArgs : ICreateArgs
        {
            /// <summary>
            /// The name of the created object
            /// </summary>
            private string m_Name;
            /// <summary>
            /// Plain backing-field property with no check, so a null or empty name is kept as
            /// given.
            /// </summary>
            public string name
            {
                
                get
                {
                    return this.m_Name;
                }
                set
                {
                    this.m_Name = value;
                }
            }
			
			// Empty constructor
			public GISElevationSettingsCreateArgs() {}  
        }

        /// <summary>
        /// Get all the properties inside a domain object for cloning and equality evaluation
        /// </summary>
        /// <param name="dict">dictionary has all properties</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Same Add semantics as in GeothermalSurvey: a name already present throws
            // ArgumentException.
            dict.Add("ElevationInterval", (me) => 
            	((GISElevationSettings)me).ElevationInterval);
			dict.Add("ElevationMaxPoints", (me) => 
            	((GISElevationSettings)me).ElevationMaxPoints);
			// The getter returns the enum boxed as ElevationSourceType, which the matching setter
			// unboxes below.
			dict.Add("ElevationSourceType", (me) => 
            	((GISElevationSettings)me).ElevationSourceType);
			
            // DurableId is added only when no entry exists yet, which avoids the ArgumentException
            // that Add would raise if another registration had already supplied it.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) =>
                    ((GISElevationSettings) me).DurableId);
            }
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        /// <summary>
        /// Set all the properties inside a domain object for cloning and equality evaluation
        /// </summary>
        /// <param name="dict">dictionary has setter of all properties</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["ElevationInterval"] = (me, value) =>
            	((GISElevationSettings)me).ElevationInterval = (double)value;
			// The (int) cast unboxes, so a boxed long or double throws InvalidCastException rather
			// than converting.
			dict["ElevationMaxPoints"] = (me, value) =>
            	((GISElevationSettings)me).ElevationMaxPoints = (int)value;
			// Unboxing to the enum also accepts a boxed value of the enum's underlying integral
			// type, but not other numeric types or null.
			dict["ElevationSourceType"] = (me, value) =>
            	((GISElevationSettings)me).ElevationSourceType = (ElevationSourceType)value;
            
            base.SetAttributeValue(dict);
        }
        public override bool Equals(object o)
        {
            // As in GeothermalSurvey, a null argument falls through to the operator and only a
            // non-null object of another type is rejected early.
            var idmBo = o as GISElevationSettings;
            
            if (o != null && idmBo == null)
            {
                return false;
            }
            return this == idmBo;
        }        
        public override int GetHashCode()
        {
            // Hash taken from DurableId alone, as in GeothermalSurvey.
            return this.DurableId.GetHashCode();
        }
        public static bool operator ==(GISElevationSettings gISElevationSettings1, GISElevationSettings gISElevationSettings2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(gISElevationSettings1, gISElevationSettings2);
        }
        public static bool operator !=(GISElevationSettings gISElevationSettings1, GISElevationSettings gISElevationSettings2)
        {
            // Defined as the negation of ==, so the two operators stay consistent.
            return !(gISElevationSettings1 == gISElevationSettings2);
        }
    }
}
