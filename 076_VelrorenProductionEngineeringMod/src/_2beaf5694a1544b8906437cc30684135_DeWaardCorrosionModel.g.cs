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
    public class DeWaardCorrosionModel
    	: ModelItem
      , IDeWaardCorrosionModel
    {
    
    
    
    	
    
        #region Custom Code
        // <Group id="Custom Code">
        // This region is intended for code overrides necessary when domain object
        // implementations reflection is not accessible.
        
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate,isClone);
            if (isCreate && !isClone)
            {
                 CalculatePH =  true;
                 PHValue =  Double.NaN;
                 Efficiency = 1;
            }
        }
        
        public override Boolean IsValidationContextItem()
        {
            return IsGood;
        }
        
        // </Group id="Custom Code">
        #endregion Custom Code
        
        #region Constructors
        // <Group id="Constructors">
        
        internal DeWaardCorrosionModel(
                IFacadeAccessor accessor, 
                IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal DeWaardCorrosionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        
        [ExcludeFromCodeCoverage]
        public class DeWaardCorrosionModelCreateArgs : ICreateArgs
        {
            private String m_Name;
            public String name
            {
                get {return m_Name;}
                set {m_Name = value;}
            }
        }
        
        // </Group id="Constructors">
        #endregion Constructors
        
        #region Accessors
        // <Group id="Accessors">
        
        private new IImplDeWaardCorrosionModel Implementation
        {
            get { return (IImplDeWaardCorrosionModel) base.Implementation; }
        }
        
        public static Type InterfaceType { get { return typeof (IImplDeWaardCorrosionModel); } }
        
        #region Properties
        // <Group id="Properties">
        
        [Description("Calculate PH for Corrosion")]
        public Boolean CalculatePH
        {
            get { return Implementation.CalculatePH; }
            set
            {
                Util.WriteAccess(this);
                Implementation.CalculatePH = value;
            }
        }
        
        
        [UnitMeasurement("Dimensionless")]
        [Description("Corrosion Efficiency")]
        [Validator(GreaterThanOrEqualTo = 0.1, LessThanOrEqualTo = 10)]
        [DefaultValue(1)]
        public Double Efficiency
        {
            get { return Implementation.Efficiency; }
            set
            {
                Util.WriteAccess(this);
                Implementation.Efficiency = value;
            }
        }
        
        
        public virtual DeWaardCorrosionModel NullObject
        {
        	get
                { return FacadeAccessor.Host.Admin.ToFacade<DeWaardCorrosionModel>(null);}
        }
        
        
        [UnitMeasurement("Dimensionless")]
        [Description("PH for Corrosion")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 14)]
        [DefaultValue(7)]
        public Double PHValue
        {
            get { return Implementation.PHValue; }
            set
            {
                Util.WriteAccess(this);
                Implementation.PHValue = value;
            }
        }
        
        // </Group id="Properties">
        #endregion Properties
        
        #region Translations
        // <Group id="Translations">
        // </Group id="Translations">
        #endregion Translations
        
        #endregion Accessors
        
        #region Operators
        // <Group id="Operators">
        
        public static bool operator != (DeWaardCorrosionModel deWaardCorrosionModel1, DeWaardCorrosionModel deWaardCorrosionModel2)
        {
            return !(deWaardCorrosionModel1 == deWaardCorrosionModel2);
        }

        public static bool operator == (DeWaardCorrosionModel deWaardCorrosionModel1, DeWaardCorrosionModel deWaardCorrosionModel2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(deWaardCorrosionModel1, deWaardCorrosionModel2);
        }
        // </Group id="Operators">
        #endregion Operators
        
        #region Overridden implementation
        
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            #region efficiency
            dict.Add(@"efficiency", (me) => { 
                return (me as DeWaardCorrosionModel).Efficiency; 
            });
            #endregion efficiency
            
            #region calculatePH
            dict.Add(@"calculatePH", (me) => { 
                return (me as DeWaardCorrosionModel).CalculatePH; 
            });
            #endregion calculatePH
            
            #region phValue
            dict.Add(@"phValue", (me) => { 
                return (me as DeWaardCorrosionModel).PHValue; 
            });
            #endregion phValue
            
            #region Name
            if(!dict.ContainsKey(@"Name"))
            {
                dict.Add(@"Name", (me) => { 
                    return (me as DeWaardCorrosionModel).DurableId; 
                }); 
            }
            #endregion Name
            
            base.GetAttributeValue(dict);
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            #region efficiency
            dict[@"efficiency"] = (me, value) => { 
                (me as DeWaardCorrosionModel).Efficiency = (double) value; 
            };
            #endregion efficiency
            
            #region calculatePH
            dict[@"calculatePH"] = (me, value) => { 
                (me as DeWaardCorrosionModel).CalculatePH = (bool) value; 
            };
            #endregion calculatePH
            
            #region phValue
            dict[@"phValue"] = (me, value) => { 
                (me as DeWaardCorrosionModel).PHValue = (double) value; 
            };
            #endregion phValue
            
            
            base.SetAttributeValue(dict);
        }                
   
        #region ValidationContextItem
        #region Object
        
        public override bool Equals(object o)
        {
            var other = o as DeWaardCorrosionModel;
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
        
        
        #endregion Overridden implementation
    }
}
