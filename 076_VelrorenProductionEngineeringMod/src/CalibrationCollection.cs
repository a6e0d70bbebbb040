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
    /// A collection of pressure-dependent variables.
    /// </summary>
    /// <!--End Doc String-->

    [Serializable()]
    [Description("")]
    [ExcludeFromCodeCoverage()]
    public partial class CalibrationCollection
        :
    ModelItem,ICalibrationCollection
    {
        private IDomainObjectCollection<CalibrationPoint> m_Points;
                internal CalibrationCollection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
                {
                }

                internal CalibrationCollection(IDomainObjectImpl domainObjectImpl)
                : base(null, domainObjectImpl)
                {
                }

                private IImplCalibrationCollection Impl
                {
                    get { return (IImplCalibrationCollection)this.Implementation; }
                }
                
                /// <summary>
                /// Returns the correct Implementation interface type for this Facade.
                /// </summary>
                public static Type InterfaceType
                {
                    get
                    {
                        return typeof(IImplCalibrationCollection);
                    }
                }
    
                
        public virtual CalibrationCollection NullObject 
        {
            get 
            {
        
                                return base.FacadeAccessor.Host.Admin.ToFacade<CalibrationCollection>(null);
        
            }
        }
                
                /// <!--Start Doc String-->
                /// <summary>
                /// The type of points stored in the calibration collection.
                /// </summary>
                /// <!--End Doc String-->
                [Description("")]
                public CalibrationPointDataType PointType
                {
                    get
                    {
                        
                        return Impl.PointType;
                        
                    }
                    set
                    {
                        
                        DataObjectManagement.Util.WriteAccess(this );
                        
                        Impl.PointType = value; 
                        
                    }
                }
                        
        

    
        /// <!--Start Doc String-->
        /// <summary>
        /// Gets the value of the attributes and add them to a dictionary.
        /// </summary>
        /// <param name="dict">dict param</param>
        /// <!--End Doc String-->
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
                        dict.Add("PointType", delegate(object me) { return (object) (me as CalibrationCollection).PointType; });
            dict.Add("Points", delegate(object me) { return (me as CalibrationCollection).Points; });
if(!dict.ContainsKey("StringId"))
                        {
                        dict.Add("StringId", delegate(object me) { return (object) (me as CalibrationCollection).DurableId; });
                        }
            base.GetAttributeValue(dict);
        }
    
        protected override void OnUncache()
        {
            base.OnUncache();
            m_Points = null;
        }
    
        /// <!--Start Doc String-->
        /// <summary>
        /// Sets the value of the specified attributes.
        /// </summary>
        /// <param name="dict">dict param</param>
        /// <!--End Doc String-->
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
                        dict["PointType"] = delegate(object me, object value) { (me as CalibrationCollection).PointType = (CalibrationPointDataType) value; };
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
                        CalibrationCollection comparedAttribute = o as CalibrationCollection;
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
        /// Overriding the equals operator
        /// </summary>
        /// <param name="calibrationCollection1">calibrationCollection1 param</param>
        /// <param name="calibrationCollection2">calibrationCollection2 param</param>
        /// <returns>the result of equality</returns>
        /// <!--End Doc String-->
        public static bool operator ==(CalibrationCollection calibrationCollection1, CalibrationCollection calibrationCollection2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<CalibrationCollection>(calibrationCollection1, calibrationCollection2);
        }

        /// <!--Start Doc String-->
        /// <summary>
        /// Overriding the not equals operator
        /// </summary>
        /// <param name="calibrationCollection1">calibrationCollection1 param</param>
        /// <param name="calibrationCollection2">calibrationCollection2 param</param>
        /// <returns>the result of not equality</returns>
        /// <!--End Doc String-->
        public static bool operator !=(CalibrationCollection calibrationCollection1, CalibrationCollection calibrationCollection2)
        {
            return !(calibrationCollection1 == calibrationCollection2);
        }

        private IDomainObjectCollection<IImplCalibrationPoint> GetImplementationPoints()
        {
            return Impl.Points;
        }
    
        /// <!--Start Doc String-->
        /// <summary>
        /// CalibrationCollectionCreateArgs
        /// </summary>
        /// <!--End Doc String-->
        [ExcludeFromCodeCoverage()]
        public class CalibrationCollectionCreateArgs:        			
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
