using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
 
 
 namespace Velroren.Production.Engineering.Model.StandardDomain
{
  
 
     [Serializable]
     [Description("")]
     [ExcludeFromCodeCoverage]
    public class MAOPModel : ModelItem, IMAOPModel
    {
        public override void Initialize( bool isCreate, bool isClone ) 
        {
            //initialize
            base.Initialize( isCreate, isClone );
            if ( isCreate && !isClone )
            {
                //the rest of attributes
                CalculateRatio = true;
                MinimumPipeYieldStrength = 241316505.26d;
                ConstructionDesignTypeFactor = 0.72d;
                LongitudinalJointFactor = 1d;
            }
        }

        /// <summary>
        /// Return true if this object is good to serve as a validation context. 
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsGood;
        }
        
        [ExcludeFromCodeCoverage]
        public class MAOPModelCreateArgs : ICreateArgs
        {
            #region Fields
            private string m_Name;
            #endregion

            #region Properties
            public string name 
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            #endregion
        }


        

     
        internal MAOPModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl): base(accessor, domainObjectImpl)
        { }

 
        internal MAOPModel(IDomainObjectImpl domainObjectImpl): base(null, domainObjectImpl)
        { }
        private IImplMAOPModel TypedImplementation
        {
            get { return (IImplMAOPModel)Implementation; }
        }

 
 
        #region Properties

      

        /// <summary>
        /// The type of the Impl interface.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplMAOPModel); }
        }

      

        /// <summary>
        /// MAOP used in calculating the ratio
        /// </summary>
        [Description("MAOP used in calculating the ratio")]
        public bool CalculateRatio
        {
            get { return TypedImplementation.CalculateRatio; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.CalculateRatio = value;
            }
        }

        /// <summary>
        /// Construction design type factor
        /// </summary>
        [Description("Construction design type factor")]
        [Validator(GreaterThanOrEqualTo = 0.2, LessThanOrEqualTo = 1d)]
        [DefaultValue(0.72d)]
        [UnitMeasurement("Dimensionless")]
        public double ConstructionDesignTypeFactor
        {
            get { return TypedImplementation.ConstructionDesignTypeFactor; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.ConstructionDesignTypeFactor = value;
            }
        }

        /// <summary>
        /// Longitudinal joint factor
        /// </summary>
        [Description("Longitudinal joint factor")]
        [Validator(GreaterThanOrEqualTo = 0.2, LessThanOrEqualTo = 1d)]
        [DefaultValue(1)]
        [UnitMeasurement("Dimensionless")]
        public double LongitudinalJointFactor
        {
            get { return TypedImplementation.LongitudinalJointFactor; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.LongitudinalJointFactor = value;
            }
        }

        /// <summary>
        /// MAOP value
        /// </summary>
        [Description("MAOP value")]
        [Validator(GreaterThanOrEqualTo = 68.947573d, LessThanOrEqualTo = 6894.7573d)]
        [UnitMeasurement("Pressure")]
        public double MAOPValue
        {
            get { return TypedImplementation.MAOPValue; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.MAOPValue = value;
            }
        }

        /// <summary>
        /// Minimum pipe yield strength
        /// </summary>
        [Description("Minimum pipe yield strength")]
        [Validator(GreaterThanOrEqualTo = 6894757d, LessThanOrEqualTo = 689475729.32d)]
        [DefaultValue(241316505.26d)]
        [UnitMeasurement("Pressure")]
        public double MinimumPipeYieldStrength
        {
            get { return TypedImplementation.MinimumPipeYieldStrength; }
            set 
            {
                Util.WriteAccess(this);
                // Should do this any more instead Util.SetIfDifferent
                TypedImplementation.MinimumPipeYieldStrength = value;
            }
        }

        /// <summary>
        /// Null object.
        /// </summary>
        public virtual MAOPModel NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<MAOPModel>(null); }
        }

        #endregion

 
      

        #region Operators
        /// <summary>
        /// Return true if two objects are different, false otherwise. 
        /// </summary>
        /// <param name="mAOPModel1"> One of the objects to compare. </param>
        /// <param name="mAOPModel2"> The other object to compare. </param>
        public static bool operator !=( MAOPModel mAOPModel1, MAOPModel mAOPModel2 )
        {
             return (!(mAOPModel1 == mAOPModel2));
        }

        /// <summary>
        /// Return true if two objects are the same, false otherwise. 
        /// </summary>
        /// <param name="mAOPModel1"> One of the objects to compare. </param>
        /// <param name="mAOPModel2"> The other object to compare. </param>
        public static bool operator ==( MAOPModel mAOPModel1, MAOPModel mAOPModel2 )
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<MAOPModel>(mAOPModel1, mAOPModel2);
        } 
        #endregion



        /// <summary>
        /// Gets the list of attributes with you getter.
        /// </summary>
        /// <param name="dict">The dictionary of attribtues value.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add all attributes for this ODT object.
            dict.Add("CalculateRatio", me => (me as MAOPModel).CalculateRatio);
            dict.Add("MinimumPipeYieldStrength", me => (me as MAOPModel).MinimumPipeYieldStrength);
            dict.Add("ConstructionDesignTypeFactor", me => (me as MAOPModel).ConstructionDesignTypeFactor);
            dict.Add("LongitudinalJointFactor", me => (me as MAOPModel).LongitudinalJointFactor);
            dict.Add("MAOPValue", me => (me as MAOPModel).MAOPValue);
            if (!dict.ContainsKey("DurableId"))
            {
                // Add the Durableld attribute if it doesn't exist. 
                dict.Add("DurableId", me => ((OdtDomainObjectBase)(me as MAOPModel)).DurableId);
            }

            base.GetAttributeValue(dict);
         }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Gets the list of attributes with you setter.
        /// </summary>
        /// <param name="dict">The dictionary of attribtues value.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Add all attributes for this ODT object. 
            dict["CalculateRatio"] = (me, value) => (me as MAOPModel).CalculateRatio = (bool)value;
            dict["MinimumPipeYieldStrength"] = (me, value) => (me as MAOPModel).MinimumPipeYieldStrength = (double)value;
            dict["ConstructionDesignTypeFactor"] = (me, value) => (me as MAOPModel).ConstructionDesignTypeFactor = (double)value;
            dict["LongitudinalJointFactor"] = (me, value) => (me as MAOPModel).LongitudinalJointFactor = (double)value;
            dict["MAOPValue"] = (me, value) => (me as MAOPModel).MAOPValue = (double)value;

            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Return true if the object o is an instance of the object and back link to the same object.
        /// </summary>
        /// <param name="o"> The object to check the equality. </param>
        public override bool Equals(object o)
        {
            MAOPModel oDMObject = o as MAOPModel;
            if ((o != null) && (oDMObject == null))
            {
                return false;
            }
            return (this == oDMObject);
        }

        /// <summary>
        /// Returns the hashcode of the underlying object implementation.
        /// </summary>
        /// <returns> Durable Id Hashcode. </returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
    } // End of class
} // End of namespace
