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
    public class DefaultOption
    	: DoubleOptionBase
      , IDefaultOption
    {
    
    
        #region Custom Code
        // <Group id="Custom Code">
        // This region is intended for code overrides necessary when domain object
        // implementations reflection is not accessible.
        
        public override Boolean IsValidationContextItem()
        {
            return true;
        }

        /// <summary>
        /// The name of the model's default option for the distance between profile nodes (written
        /// for the build; it holds its own name, as the model's option names are not given).
        /// </summary>
        internal const string ProfileNodeDistanceOption_C = "ProfileNodeDistanceOption_C";
        
        // </Group id="Custom Code">
        #endregion Custom Code
        
        #region Constructors
        // <Group id="Constructors">
        
        internal DefaultOption(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        
        
        internal DefaultOption(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        
        [ExcludeFromCodeCoverage]
        public class DefaultOptionCreateArgs : ICreateArgs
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
        
        private new IImplDefaultOption Implementation
        {
            get { return (IImplDefaultOption) base.Implementation; }
        }
        
        public static Type InterfaceType { get { return typeof (IImplDefaultOption); } }
        
        #region Properties
        // <Group id="Properties">
        
        [Description("Maximum Value")]
        public Double MaxValue
        {
            get { return Implementation.MaxValue; }
            set
            {
                Util.WriteAccess(this);
                Implementation.MaxValue = value;
            }
        }
        
        
        [Description("Minimum Value")]
        public Double MinValue
        {
            get { return Implementation.MinValue; }
            set
            {
                Util.WriteAccess(this);
                Implementation.MinValue = value;
            }
        }
        
        
        public virtual DefaultOption NullObject
        {
        	get
                { return FacadeAccessor.Host.Admin.ToFacade<DefaultOption>(null);}
        }
        
        
        [Description("Type Name")]
        public String TypeName
        {
            get { return Implementation.TypeName; }
            set
            {
                Util.WriteAccess(this);
                Implementation.TypeName = value;
            }
        }
        
        
        [Description("Unit Measurement Name")]
        public String UnitMeasurementName
        {
            get { return Implementation.UnitMeasurementName; }
            set
            {
                Util.WriteAccess(this);
                Implementation.UnitMeasurementName = value;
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
        
        public static bool operator != (DefaultOption defaultOption1, DefaultOption defaultOption2)
        {
            return !(defaultOption1 == defaultOption2);
        }

        public static bool operator == (DefaultOption defaultOption1, DefaultOption defaultOption2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(defaultOption1, defaultOption2);
        }
        // </Group id="Operators">
        #endregion Operators
        
        #region Overridden implementation
        
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            #region typeName
            dict.Add(@"typeName", (me) => { 
                return (me as DefaultOption).TypeName; 
            });
            #endregion typeName
            
            #region unitMeasurementName
            dict.Add(@"unitMeasurementName", (me) => { 
                return (me as DefaultOption).UnitMeasurementName; 
            });
            #endregion unitMeasurementName
            
            #region minValue
            dict.Add(@"minValue", (me) => { 
                return (me as DefaultOption).MinValue; 
            });
            #endregion minValue
            
            #region maxValue
            dict.Add(@"maxValue", (me) => { 
                return (me as DefaultOption).MaxValue; 
            });
            #endregion maxValue
            
            #region Name
            if(!dict.ContainsKey(@"Name"))
            {
                dict.Add(@"Name", (me) => { 
                    return (me as DefaultOption).DurableId; 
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
            #region typeName
            dict[@"typeName"] = (me, value) => { 
                (me as DefaultOption).TypeName = (string) value; 
            };
            #endregion typeName
            
            #region unitMeasurementName
            dict[@"unitMeasurementName"] = (me, value) => { 
                (me as DefaultOption).UnitMeasurementName = (string) value; 
            };
            #endregion unitMeasurementName
            
            #region minValue
            dict[@"minValue"] = (me, value) => { 
                (me as DefaultOption).MinValue = (double) value; 
            };
            #endregion minValue
            
            #region maxValue
            dict[@"maxValue"] = (me, value) => { 
                (me as DefaultOption).MaxValue = (double) value; 
            };
            #endregion maxValue
            
            
            base.SetAttributeValue(dict);
        }                
   
        #region ValidationContextItem
        #region Object
        
        public override bool Equals(object o)
        {
            var other = o as DefaultOption;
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
