namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract class DeviationSurvey
    	: ModelItem
      , IDeviationSurvey
    {
    
        private static readonly Dictionary<string, ICollection<Type>> s_backRefDictionary =
            new Dictionary<string, ICollection<Type>>
            {
                {
                    "ContainingDomains", new HashSet<Type>()
                                              {
                                                  typeof(WorkspaceDataRoot),
                                                  typeof(Model),
                                                  typeof(Network),
                                                  typeof(Flowline),
                                              }
                },
            };
        
        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            return base.GetChasingTechniqueFromRules(propertyName, cloningContext, s_backRefDictionary, null);
        }
    	
    
        #region Constructors
        // <Group id="Constructors">
        
        internal DeviationSurvey(
                IFacadeAccessor accessor,
                IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal DeviationSurvey(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        
        // </Group id="Constructors">
        #endregion Constructors
        
        #region Accessors
        // <Group id="Accessors">
        
        private new IImplDeviationSurvey Implementation
        {
            get { return (IImplDeviationSurvey) base.Implementation; }
        }
        
        private new DeviationSurvey NullObject
        {
            get
                { return FacadeAccessor.Host.Admin.ToFacade<DeviationSurvey>(null);}
        }
        
        public static Type InterfaceType { get { return typeof (IImplDeviationSurvey); } }
        
        #region Properties
        // <Group id="Properties">
        
        [UnitMeasurement("Elevation")]
        [Description("Elevation")]
        [Validator(GreaterThanOrEqualTo = -6000, LessThanOrEqualTo = 6000)]
        public Double Elevation
        {
            get { return Implementation.Elevation; }
            set
            {
                Util.WriteAccess(this);
                Implementation.Elevation = value;
            }
        }
        
        
        [UnitMeasurement("Distance")]
        [Description("Horizontal Distance")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1000000)]
        public Double HorizontalDistance
        {
            get { return Implementation.HorizontalDistance; }
            set
            {
                Util.WriteAccess(this);
                Implementation.HorizontalDistance = value;
            }
        }
        
        
        [Description("")]
        public String Index
        {
            get { return Implementation.Index; }
            set
            {
                Util.WriteAccess(this);
                Implementation.Index = value;
            }
        }
        
        
        [UnitMeasurement("Distance")]
        [Description("Measured Distance")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1000000)]
        public Double MeasuredDistance
        {
            get { return Implementation.MeasuredDistance; }
            set
            {
                Util.WriteAccess(this);
                Implementation.MeasuredDistance = value;
            }
        }
        
        // </Group id="Properties">
        #endregion Properties
        
        #region Translations
        // <Group id="Translations">
        // </Group id="Translations">
        #endregion Translations
        
        #endregion Accessors
        
        #region Overridden implementation
        
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            #region index
            dict.Add(@"index", (me) => { 
                return (me as DeviationSurvey).Index; 
            });
            #endregion index
            
            #region measuredDistance
            dict.Add(@"measuredDistance", (me) => { 
                return (me as DeviationSurvey).MeasuredDistance; 
            });
            #endregion measuredDistance
            
            #region horizontalDistance
            dict.Add(@"horizontalDistance", (me) => { 
                return (me as DeviationSurvey).HorizontalDistance; 
            });
            #endregion horizontalDistance
            
            #region elevation
            dict.Add(@"elevation", (me) => { 
                return (me as DeviationSurvey).Elevation; 
            });
            #endregion elevation
            
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            #region index
            dict[@"index"] = (me, value) => { 
                (me as DeviationSurvey).Index = (string) value; 
            };
            #endregion index
            
            #region measuredDistance
            dict[@"measuredDistance"] = (me, value) => { 
                (me as DeviationSurvey).MeasuredDistance = (double) value; 
            };
            #endregion measuredDistance
            
            #region horizontalDistance
            dict[@"horizontalDistance"] = (me, value) => { 
                (me as DeviationSurvey).HorizontalDistance = (double) value; 
            };
            #endregion horizontalDistance
            
            #region elevation
            dict[@"elevation"] = (me, value) => { 
                (me as DeviationSurvey).Elevation = (double) value; 
            };
            #endregion elevation
            
            
            base.SetAttributeValue(dict);
        }                
   
        #region ValidationContextItem
        #region Object
        
        public override bool Equals(object o)
        {
            var other = o as DeviationSurvey;
            if (o != null && (object) other == null)
            {
               return false;
            }
                                                    
            return this == other;
        }

        #endregion Object

        #endregion ValidationContextItem


        #region Hashcode
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        #endregion Hashcode
        
        #region Operators
        // <Group id="Operators">
        
        public static bool operator != (DeviationSurvey deviationSurvey1, DeviationSurvey deviationSurvey2)
        {
            return !(deviationSurvey1 == deviationSurvey2);
        }

        public static bool operator == (DeviationSurvey deviationSurvey1, DeviationSurvey deviationSurvey2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(deviationSurvey1, deviationSurvey2);
        }
        // </Group id="Operators">
        #endregion Operators
        
        
        #endregion Overridden implementation
    }
}
