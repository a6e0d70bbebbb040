using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <!--Start Doc String-->
    /// <summary>
    /// A variable used in calculations, with its value, limits and proportionality.
    /// </summary>
    /// <!--End Doc String-->

    [Serializable()]
    [Description("")]
    [ExcludeFromCodeCoverage()]
    public class CalculationVariable
        :
                    BaseVariable, ICalculationVariable
    {
    
                internal CalculationVariable(IDomainObjectImpl domainObjectImpl)
                : base(null, domainObjectImpl)
                {
                }

                internal CalculationVariable(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
                {
                }

                private IImplCalculationVariable Impl
                {
                    get { return (IImplCalculationVariable)this.Implementation; }
                }
                
                /// <summary>
                /// Returns the correct Implementation interface type for this Facade.
                /// </summary>
                public static Type InterfaceType
                {
                    get
                    {
                        return typeof(IImplCalculationVariable);
                    }
                }
    
                
                
                /// <!--Start Doc String-->
                /// <summary>
                /// If true, then calculated variable has a direct proportionality to its parent. (for example, user input * efficiency). If false, then calculated variable has a inverse inverse proportionality to its parent. (for example, user input / efficiency)
                /// </summary>
                /// <!--End Doc String-->
                [Description("Proportionality")]
                public bool IsDirectProportionality
                {
                    get
                    {
                        
                        return Impl.IsDirectProportionality;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.IsDirectProportionality = value; 
                        
                    }
                }
                
                /// <!--Start Doc String-->
                /// <summary>
                /// If this parameter is true, then simulation uses this input for calculation. If it is false simulation uses default value for the input units and put entered value in disabled edit box.
                /// </summary>
                /// <!--End Doc String-->
                [Description("Is Enabled")]
                public bool IsEnabled
                {
                    get
                    {
                        
                        return Impl.IsEnabled;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.IsEnabled = value; 
                        
                    }
                }
                
                /// <!--Start Doc String-->
                /// <summary>
                /// Max acceptable value for input.
                /// </summary>
                /// <!--End Doc String-->
                [Description("Max Value")]
                public double MaxValue
                {
                    get
                    {
                        
                        return Impl.MaxValue;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.MaxValue = value; 
                        
                    }
                }
                
                /// <!--Start Doc String-->
                /// <summary>
                /// Min acceptable value for input.
                /// </summary>
                /// <!--End Doc String-->
                [Description("Min Value")]
                public double MinValue
                {
                    get
                    {
                        
                        return Impl.MinValue;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.MinValue = value; 
                        
                    }
                }
                
        public virtual CalculationVariable NullObject 
        {
            get 
            {
        
                                return base.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(null);
        
            }
        }
                
                /// <!--Start Doc String-->
                /// <summary>
                /// Value for input.
                /// </summary>
                /// <!--End Doc String-->
                [Description("Value")]
                public double Value
                {
                    get
                    {
                        
                        return Impl.Value;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.Value = value; 
                        
                    }
                }
                        
                /// <!--Start Doc String-->
                /// <summary>
                /// Overriding the equals operator
                /// </summary>
                /// <param name="calculationVariable1">calculationVariable1 param</param>
                /// <param name="calculationVariable2">calculationVariable2 param</param>
                /// <returns>the result of equality</returns>
                /// <!--End Doc String-->
                public static bool operator ==(CalculationVariable calculationVariable1, CalculationVariable calculationVariable2)
                {
                        return OdtDomainObjectBase.OperatorEqualEqualHelper<CalculationVariable>(calculationVariable1, calculationVariable2);
                }

                /// <!--Start Doc String-->
                /// <summary>
                /// Overriding the not equals operator
                /// </summary>
                /// <param name="calculationVariable1">calculationVariable1 param</param>
                /// <param name="calculationVariable2">calculationVariable2 param</param>
                /// <returns>the result of not equality</returns>
                /// <!--End Doc String-->
                public static bool operator !=(CalculationVariable calculationVariable1, CalculationVariable calculationVariable2)
                {
                        return !(calculationVariable1 == calculationVariable2);
                }

    

    
        /// <!--Start Doc String-->
        /// <summary>
        /// Gets the value of the attributes and add them to a dictionary.
        /// </summary>
        /// <param name="dict">dict param</param>
        /// <!--End Doc String-->
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
                        dict.Add("Value", delegate(object me) { return (object) (me as CalculationVariable).Value; });
                        dict.Add("MinValue", delegate(object me) { return (object) (me as CalculationVariable).MinValue; });
                        dict.Add("MaxValue", delegate(object me) { return (object) (me as CalculationVariable).MaxValue; });
                        dict.Add("IsDirectProportionality", delegate(object me) { return (object) (me as CalculationVariable).IsDirectProportionality; });
                        dict.Add("IsEnabled", delegate(object me) { return (object) (me as CalculationVariable).IsEnabled; });
if(!dict.ContainsKey("StringId"))
                        {
                        dict.Add("StringId", delegate(object me) { return (object) (me as CalculationVariable).DurableId; });
                        }
            base.GetAttributeValue(dict);
        }
    
        protected override void OnUncache()
        {
            base.OnUncache();
        }
    
        /// <!--Start Doc String-->
        /// <summary>
        /// Sets the value of the specified attributes.
        /// </summary>
        /// <param name="dict">dict param</param>
        /// <!--End Doc String-->
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
                        dict["Value"] = delegate(object me, object value) { (me as CalculationVariable).Value = (double) value; };
                        dict["MinValue"] = delegate(object me, object value) { (me as CalculationVariable).MinValue = (double) value; };
                        dict["MaxValue"] = delegate(object me, object value) { (me as CalculationVariable).MaxValue = (double) value; };
                        dict["IsDirectProportionality"] = delegate(object me, object value) { (me as CalculationVariable).IsDirectProportionality = (bool) value; };
                        dict["IsEnabled"] = delegate(object me, object value) { (me as CalculationVariable).IsEnabled = (bool) value; };
            base.SetAttributeValue(dict);
        }

        /// <!--Start Doc String-->
        /// <summary>
        /// Gets a value indicating if object are the same.
        /// </summary>
        /// <param name="o">o param</param>
        /// <returns>Result of equality</returns>
        /// <!--End Doc String-->
        public override bool Equals(object o)
        {
                        CalculationVariable comparedAttribute = o as CalculationVariable;
            if ((o != null) && ((object)comparedAttribute == null))
            {
                return false;
            }

            return this == comparedAttribute;
        }
        
        /// <!--Start Doc String-->
        /// <summary>
        /// Gets a value indicating the HashCode
        /// </summary>
        /// <returns>The hash code</returns>
        /// <!--End Doc String-->
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        /// <!--Start Doc String-->
        /// <summary>
        /// CalculationVariableCreateArgs
        /// </summary>
        /// <!--End Doc String-->
        [ExcludeFromCodeCoverage()]
        public class CalculationVariableCreateArgs:        			
			ICreateArgs
		{
			private string m_Name;
			#region "Propeties"

			/// <!--Start Doc String-->
			/// <summary>
			/// Name
			/// </summary>
			/// <!--End Doc String-->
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
        
    }
}
