using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Description = System.ComponentModel.DescriptionAttribute;

#pragma warning disable 1591 //Disable missing comment warning.

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Types

    #region DataMatchingOperation DomainObject

    #region Code

    [Serializable]
    [@Description("")]
    [ExcludeFromCodeCoverage]
    public class DataMatchingOperation : ModelCalibrationOperation, IDataMatchingOperation
    {
        /// <summary>
        /// This method checks the validity of the weight factor such that it conforms to the general rule - 
        /// a) The sum of the weight factors should not be zero
        /// </summary>
        /// <returns>True if the weight factor for pressure, temperature and liquid holdup are as per the specifications</returns>
        public bool IsWeightFactorGroupValid
        {
            get
            {
                return (
                    !DataHelper.AlmostEqual(this.PressureWeightFactor, 0) ||
                    !DataHelper.AlmostEqual(this.TemperatureWeightFactor, 0) ||
                    !DataHelper.AlmostEqual(this.LiquidHoldupWeightFactor, 0)
                );
            }
        }
        #region ValidationHandling

        /// <summary>
        /// Gets the validation path.
        /// </summary>
        /// <returns></returns>
        internal override string GetValidationPath()
        {
            if (!string.IsNullOrWhiteSpace(this.Name))
            {
                return this.Name;
            }
            return CoreResourceStrings.Validation_DataMatchingOperation;
        }
        #endregion


        /// <summary>
        /// This constructors wraps around the DataMatchingOperation Implementation object and retrieves a Facade object for it with property hooked in
        /// </summary>
        /// <param name="accessor">Facade Accessor. Encapsulates the current service host and editing session.</param>
        /// <param name="domainObjectImpl">The impl object of DataMatchingOperation instance to be read/writen</param>
        /// <exception cref="ArgumentException">Thrown if the given impl is not of the expected type</exception>
        /// <exception cref="ArgumentNullException">Thrown if the given impl is null</exception>
        internal DataMatchingOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
           : base(accessor, domainObjectImpl)
        { 
        }



        /// <summary>
        /// Generated facade delegate. Just delegares the call with the right Type onto the FacadeImpl. Done here 
        /// to be able to generate all facades more generic
        /// </summary>
        /// <param name="domainObjectImpl">wrapped domain object impl</param>
        internal DataMatchingOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {

        }

        /// <summary>
        /// Typed implementation object
        /// </summary>
        private IImplDataMatchingOperation Impl
        {
            get { return (IImplDataMatchingOperation)this.Implementation; }
        }

        /// <summary>
        /// returns the type of the impl interface
        /// </summary>
        public static System.Type InterfaceType
        {
            get { return typeof(IImplDataMatchingOperation); }
        }
        /// <summary>
        /// Whether the operation writes its documentation; the flow correlation matching operation
        /// that Model creates turns it off.
        /// </summary>
        public bool DoDocumentation { get; set; }

        #region Attributes

        /// <summary>
        /// Gets or sets the horizontal friction factor for the operation.
        /// </summary>
        [@Description("")]
        public CalculationVariable HorizontalFrictionFactor
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(
                    this.Impl.HorizontalFrictionFactor);
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.HorizontalFrictionFactor = this.FacadeAccessor.Host.Admin.ToImpl<IImplCalculationVariable>(value);
            }
        }

        /// <summary>
        /// Gets or sets the horizontal holdup factor for the operation.
        /// </summary>
        [@Description("")]
        public CalculationVariable HorizontalHoldupFactor
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(
                    this.Impl.HorizontalHoldupFactor);
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.HorizontalHoldupFactor = this.FacadeAccessor.Host.Admin.ToImpl<IImplCalculationVariable>(value);
            }
        }

        /// <summary>
        /// Gets or sets the liquid holdup weight factor.
        /// </summary>
        [@Description("Liquid holdup RMS Weighting Factor")]
        [DefaultValue(1)]
        public double LiquidHoldupWeightFactor
        {
            get 
            { 
                return this.Impl.LiquidHoldupWeightFactor; 
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.LiquidHoldupWeightFactor = value;
            }  
        }
        
        /// <summary>
        /// Gets or sets the measured liquid flow rate.
        /// </summary>
        [@Description("")]
        [UnitMeasurement("Liquid_Flowrate")]
        public double MeasuredLiquidFlowRate
        {
            get 
            { 
                return this.Impl.MeasuredLiquidFlowRate; 
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.MeasuredLiquidFlowRate = value;
            }  
        }
        /// <summary>
        /// Gets or sets the measured production pressure.
        /// </summary>
        [@Description("")]
        [UnitMeasurement("Pressure")]
        public double MeasuredProductionPressure
        {
            get 
            { 
                return this.Impl.MeasuredProductionPressure; 
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.MeasuredProductionPressure = value;
            }  
        }

        /// <summary>
        /// Gets null object for DataMatchingOperation type.
        /// </summary>
        /// <returns>Null valued facade.</returns>
        public virtual DataMatchingOperation NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<DataMatchingOperation>(null);
            }
        }

        /// <summary>
        /// Gets or sets the pressure weight factor. Weight factor has range 0 to greater than 1. Allows scaling of all weight factors in project if unit is changed
        /// </summary>
        [@Description("Pressure RMS Weighting Factor")]
        [DefaultValue(1)]
        public double PressureWeightFactor
        {
            get 
            { 
                return this.Impl.PressureWeightFactor; 
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.PressureWeightFactor = value;
            }  
        }

        /// <summary>
        /// Gets or sets the temperature weight factor. Weight factor has range 0 to greater than 1. Allows scaling of all weight factors in project if unit is changed
        /// </summary>
        [@Description("Temperature RMS Weighting Factor")]
        [DefaultValue(1)]
        public double TemperatureWeightFactor
        {
            get 
            { 
                return this.Impl.TemperatureWeightFactor; 
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.TemperatureWeightFactor = value;
            }  
        }

        /// <summary>
        /// Gets or sets the U value.
        /// </summary>
        [@Description("")]
        public CalculationVariable UValue
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(
                    this.Impl.UValue);
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.UValue = this.FacadeAccessor.Host.Admin.ToImpl<IImplCalculationVariable>(value);
            }
        }

        /// <summary>
        /// Gets or sets the vertical friction factor for the operation.
        /// </summary>
        [@Description("")]
        public CalculationVariable VerticalFrictionFactor
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(
                    this.Impl.VerticalFrictionFactor);
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.VerticalFrictionFactor = this.FacadeAccessor.Host.Admin.ToImpl<IImplCalculationVariable>(value);
            }
        }

        /// <summary>
        /// Gets or sets the vertical holdup factor for the operation.
        /// </summary>
        [@Description("")]
        public CalculationVariable VerticalHoldupFactor
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(
                    this.Impl.VerticalHoldupFactor);
            }
            set
            {
                Util.WriteAccess(this);
                this.Impl.VerticalHoldupFactor = this.FacadeAccessor.Host.Admin.ToImpl<IImplCalculationVariable>(value);
            }
        }
        #endregion

        #region Class operation overrides

        /// <summary>
        /// This method is used to retrieve the property getter and setter information of this class. 
        /// </summary>
        /// <param name="dict">metadata dictionary to be filled in.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("PressureWeightFactor", me => ((DataMatchingOperation)me).PressureWeightFactor);
            dict.Add("TemperatureWeightFactor", me => ((DataMatchingOperation)me).TemperatureWeightFactor);
            dict.Add("LiquidHoldupWeightFactor", me => ((DataMatchingOperation)me).LiquidHoldupWeightFactor);
            dict.Add("MeasuredLiquidFlowRate", me => ((DataMatchingOperation)me).MeasuredLiquidFlowRate);
            dict.Add("MeasuredProductionPressure", me => ((DataMatchingOperation)me).MeasuredProductionPressure);
            dict.Add("UValue", me => ((DataMatchingOperation)me).UValue);
            dict.Add("VerticalFrictionFactor", me => ((DataMatchingOperation)me).VerticalFrictionFactor);
            dict.Add("VerticalHoldupFactor", me => ((DataMatchingOperation)me).VerticalHoldupFactor);
            dict.Add("HorizontalFrictionFactor", me => ((DataMatchingOperation)me).HorizontalFrictionFactor);
            dict.Add("HorizontalHoldupFactor", me => ((DataMatchingOperation)me).HorizontalHoldupFactor);
            if (!dict.ContainsKey(StringObfuscator.Decode("旀蚂蚨眃辗讅騱Ꚓ꒫")))
            {
                dict.Add(StringObfuscator.Decode("旀蚂蚨眃辗讅騱Ꚓ꒫"), me => ((OdtDomainObjectBase)me).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when the object gets uncached.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }
    
        /// <summary>
        /// This method is used to retrieve the property getter and setter information of this class. 
        /// </summary>
        /// <param name="dict">metadata dictionary to be filled in.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["PressureWeightFactor"] = (me, value) => { ((DataMatchingOperation)me).PressureWeightFactor = (double) value; }; 
            dict["TemperatureWeightFactor"] = (me, value) => { ((DataMatchingOperation)me).TemperatureWeightFactor = (double) value; }; 
            dict["LiquidHoldupWeightFactor"] = (me, value) => { ((DataMatchingOperation)me).LiquidHoldupWeightFactor = (double) value; }; 
            dict["MeasuredLiquidFlowRate"] = (me, value) => { ((DataMatchingOperation)me).MeasuredLiquidFlowRate = (double) value; }; 
            dict["MeasuredProductionPressure"] = (me, value) => { ((DataMatchingOperation)me).MeasuredProductionPressure = (double) value; }; 
            dict["UValue"] = (me, value) => { ((DataMatchingOperation)me).UValue = (CalculationVariable) value; }; 
            dict["VerticalFrictionFactor"] = (me, value) => { ((DataMatchingOperation)me).VerticalFrictionFactor = (CalculationVariable) value; }; 
            dict["VerticalHoldupFactor"] = (me, value) => { ((DataMatchingOperation)me).VerticalHoldupFactor = (CalculationVariable) value; }; 
            dict["HorizontalFrictionFactor"] = (me, value) => { ((DataMatchingOperation)me).HorizontalFrictionFactor = (CalculationVariable) value; }; 
            dict["HorizontalHoldupFactor"] = (me, value) => { ((DataMatchingOperation)me).HorizontalHoldupFactor = (CalculationVariable) value; }; 
            base.SetAttributeValue(dict);
        }
        #endregion

        #region Class functions

        /// <summary>
        /// This operation checks if the input object is a facade for the same impl
        /// </summary>
        /// <param name="o">the input object whose equality to check with the current object.</param>
        /// <returns>true if the objects are equal else false</returns>
        public override bool Equals(object o)
        {
            DataMatchingOperation dataMatchingOperation = o as DataMatchingOperation;
            if (o != null && dataMatchingOperation == null)
                return false;
            return (this == dataMatchingOperation);
        }

        /// <summary>
        /// Returns the hash of the durable ID
        /// </summary>
        /// <returns>hash of the durable ID</returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// This operator is defined to check inequality between two objects
        /// </summary>
        /// <param name="dataMatchingOperation1">the first object to compare</param>
        /// <param name="dataMatchingOperation2">the second object to compare</param>
        /// <returns>true if the objects are not equal else false</returns>
        public static bool operator !=(DataMatchingOperation dataMatchingOperation1, DataMatchingOperation dataMatchingOperation2)
        {
            return !(dataMatchingOperation1 == dataMatchingOperation2);
        }

        /// <summary>
        /// This operator is defined to check equality between two objects
        /// </summary>
        /// <param name="dataMatchingOperation1">the first object to compare</param>
        /// <param name="dataMatchingOperation2">the second object to compare</param>
        /// <returns>true if the objects are equal else false</returns>
        public static bool operator ==(DataMatchingOperation dataMatchingOperation1, DataMatchingOperation dataMatchingOperation2)
        {
            return OperatorEqualEqualHelper(dataMatchingOperation1 , dataMatchingOperation2);
        }
        #endregion

        #region Create Constructor
        /// <summary>
        /// Argument wrapper for creation of an domain object.
        /// </summary>
        /// <remarks>
        /// Class is also wrapped around a NullArgs class in the AdminFacadeBase to serve as the Null Object defined by OdtAdmin<br/>
        /// Class inherits from <see cref="ICreateArgs"/>. This interface is used to test in a generic host
        /// if the given parameters are valid</remarks>
        [ExcludeFromCodeCoverage]
        public class DataMatchingOperationCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Name.
            /// </summary>
            private string m_Name;
            public string name
            {
                get { return this.m_Name; }
                set { this.m_Name = value; }
            }

        }
        #endregion  
    }
    #endregion

    #endregion

    #endregion
}
#pragma warning restore 1591 //Restoring Missing comment warnings
