using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.CodeDom.Compiler;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region CurveData
    
    /// <summary>
    /// <para lang="en">Type of curve data for system components like ESP Catalog Data, Generic Pump Catalog Data, Data Objects used in modeling, etc.</para>
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("")]
    public class CurveData : ModelItem, ICurveData
    {
        #region Class
        #region public
        #region Construction / Destruction

        /// <summary>
        /// <para lang="en">Class to specify create arguments for a new instance of <see cref="CurveData"/> class.</para>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CurveDataCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// <para lang="en">
        /// Calculate efficiency given power, head and flowrate
        /// </para>        
        /// </summary>
        /// <param name="power">Input SI Power value</param>
        /// <param name="head">Input SI Head value</param>
        /// <param name="rate">Input SI flowrate value</param>
        public static double CalculateEfficiency(double power, double head, double rate)
        {
            if (double.IsNaN(power) || double.IsNaN(head) || double.IsNaN(rate)) { return double.NaN; }
            var engineHead = ModelUnitConverterFactory.UnitConverter.DistanceToEngine(head);
            var enginePower = ModelUnitConverterFactory.UnitConverter.PowerToEngine(power);
            var engineRate = ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(rate);
            
            return engineHead * engineRate / (enginePower * 34.3 * 3960);
        }

        /// <summary>
        /// <para lang="en">
        /// Power calculation on given efficiency, head and rate.
        /// </para>
        /// </summary>
        /// <param name="efficiency">Input SI Efficiency value</param>
        /// <param name="head">Input SI Head value</param>
        /// <param name="flowrate">Input SI Flowrate value</param>
        public static double CalculatePower(double efficiency, double head, double flowrate)
        {
            double returnValue = double.NaN;

            if (!double.IsNaN(head) && !double.IsNaN(flowrate) && !double.IsNaN(efficiency) && !DataHelper.AlmostEqual(efficiency, 0.0))
            {
                var engineHead = ModelUnitConverterFactory.UnitConverter.LengthToEngine(head);
                var engineRate = ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(flowrate);
                var enginePower = engineHead * engineRate / (efficiency * 34.3 * 3960);
                returnValue = ModelUnitConverterFactory.UnitConverter.PowerToSI(enginePower);
            }

            return returnValue;
        }

        #endregion

        #region Methods

        /// <summary>
        /// <para lang="en">Calculate operating rate based on flow efficiency factor specified. default factor value is 1.0.</para>
        /// </summary>
        /// <param name="operatingSpeed"><para lang="en">SI operating speed value</para></param>
        /// <param name="catalogSpeed"><para lang="en">SI catalog speed value</para></param>
        /// <param name="flowrateFactor"><para lang="en">Flow efficiency</para></param>
        public double GetOperationRate(double operatingSpeed, double catalogSpeed, double flowrateFactor = 1.0)
        {
            return CalculateFlowrate(Flowrate, operatingSpeed, catalogSpeed, flowrateFactor);
        }

        /// <summary>
        /// <para lang="en">Calculate operating head based on working stages and catalog stages value. Head factor is also specified.</para>
        /// </summary>
        /// <param name="operatingSpeed"><para lang="en">SI operating speed value</para></param>
        /// <param name="catalogSpeed"><para lang="en">SI catalog speed value</para></param>
        /// <param name="workingStages"><para lang="en">SI working stages value</para></param>
        /// <param name="catalogStages"><para lang="en">SI catalog stages</para></param>
        /// <param name="headFactor"><para lang="en">Head efficiency</para></param>
        public double GetOperationHead(double operatingSpeed, double catalogSpeed, double workingStages,
           double catalogStages, double headFactor)
        {
            return CalculateHead(Head, operatingSpeed, catalogSpeed, workingStages,
                catalogStages, headFactor);
        }

        /// <summary>
        /// <para lang="en">Calculate operating power based on working stages and catalog stages value. Power factor is specified.</para>
        /// </summary>
        /// <param name="operatingSpeed"><para lang="en">SI operating speed value</para></param>
        /// <param name="catalogSpeed"><para lang="en">SI catalog speed value</para></param>
        /// <param name="workingStages"><para lang="en">SI working stages value</para></param>
        /// <param name="catalogStages"><para lang="en">SI catalog stages</para></param>
        /// <param name="powerFactor"><para lang="en">Power efficiency</para></param>
        public double GetOperationPower(double operatingSpeed, double catalogSpeed, double workingStages,
            double catalogStages, double powerFactor = 1.0)
        {
            return CalculatePower(Power, operatingSpeed, catalogSpeed, workingStages, catalogStages, powerFactor);
        }

        /// <summary>
        /// <para lang="en">
        /// Get efficiency based on specified pump parameters values.
        /// </para>
        /// </summary>
        /// <param name="power"><para lang="en">SI power value</para></param>
        /// <param name="head"><para lang="en">SI head value</para></param>
        /// <param name="rate"><para lang="en">SI liquid volume flowrate</para></param>
        public double GetOperationEfficiency(double power, double head, double rate)
        {
            return CalculateEfficiency(power, head, rate);
        }
        
        #endregion
        #endregion

        #region Private

        #region Static Methods

        /// <summary>
        /// <para lang="en">Calculate flowrate value based on specified flowrate. Default flowrate factor is 1.</para>
        /// </summary>
        /// <param name="rate">flow rate</param>
        /// <param name="operatingSpeed"><para lang="en">SI operating speed value</para></param>
        /// <param name="catalogSpeed"><para lang="en">SI catalog speed value</para></param>
        /// <param name="flowrateFactor"><para lang="en">Flow efficiency</para></param>
        public static double CalculateFlowrate(double rate, double operatingSpeed, double catalogSpeed,
           double flowrateFactor)
        {
            if (double.IsNaN(rate) || double.IsNaN(operatingSpeed) || double.IsNaN(catalogSpeed))
                return double.NaN;
            var factor = double.IsNaN(flowrateFactor) ? 1.0 : flowrateFactor;
            return rate * operatingSpeed / catalogSpeed * factor;
        }

        #endregion
        private static double CalculateHead(double head, double operatingSpeed, double catalogSpeed, 
            double workingStages, double catalogStages, double headFactor)
        {
            if (double.IsNaN(head) || double.IsNaN(operatingSpeed) || double.IsNaN(catalogSpeed) ||
                double.IsNaN(workingStages))
            {
                return double.NaN;
            }
            if (double.IsNaN(catalogStages)) { catalogStages = 1; }
            var factor = double.IsNaN(headFactor) ? 1.0 : headFactor;
            
            return head * (workingStages / catalogStages) * Math.Pow(operatingSpeed / catalogSpeed, 2.0) * factor;
        }
        private static double CalculatePower(double power, double operatingSpeed, double catalogSpeed, 
            double workingStages, double catalogStages, double powerFactor)
        {
            if (double.IsNaN(power) || double.IsNaN(operatingSpeed) || double.IsNaN(catalogSpeed) ||
                double.IsNaN(workingStages))
            {
                return double.NaN;
            }
            var factor = double.IsNaN(powerFactor) ? 1.0 : powerFactor;
            return power * (workingStages / catalogStages) * Math.Pow((operatingSpeed / catalogSpeed), 3.0) *
                factor;
        }

        #endregion
        #endregion

        #region Construction / Destruction
        
        /// <summary>
        /// <para lang="en">constructor called by Admin.</para>
        /// </summary>
        internal CurveData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="accessor">The class accessor.</param>
        /// <param name="domainObjectImpl">The implementation instance.</param>
        internal CurveData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : 
			base(accessor,  domainObjectImpl)
        {
        }

        #endregion

        #region Properties
        private IImplCurveData CurveDataImpl { get { return (IImplCurveData)Implementation; } }

        /// <summary>
        /// <para lang="en">fetch the admin interface type</para>
        /// </summary>
        public static System.Type InterfaceType { get { return typeof(IImplCurveData); } }

        /// <summary>
        /// <para lang="en">Efficiency</para>
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.01, LessThanOrEqualTo = 1.0)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Efficiency")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.Description("Efficiency")]
        public double Efficiency
        {
            get { return CurveDataImpl.Efficiency; }
            set { Util.WriteAccess(this); CurveDataImpl.Efficiency = value; }
        }

        /// <summary>
        /// <para lang="en">ESPCatalogData</para>
        /// </summary>
        [System.ComponentModel.Description("")]
        public ESPCatalogData ESPCatalogData
        {
            get { { return FacadeAccessor.Host.Admin.ToFacade<ESPCatalogData>(CurveDataImpl.ESPCatalogData); } }
            set { Util.WriteAccess(this); CurveDataImpl.ESPCatalogData = (IImplESPCatalogData)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        /// <summary>
        /// <para lang="en">Flow rate</para>
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 327.0)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.Description("Flow rate")]
        public double Flowrate
        {
            get { return CurveDataImpl.Flowrate; }
            set { Util.WriteAccess(this); CurveDataImpl.Flowrate = value; }
        }

        /// <summary>
        /// <para lang="en">GenericPumpCatalogData</para>
        /// </summary>
        [System.ComponentModel.Description("")]
        public GenericPumpCatalogData GenericPumpCatalogData
        {
            get { { return FacadeAccessor.Host.Admin.ToFacade<GenericPumpCatalogData>(CurveDataImpl.GenericPumpCatalogData); } }
            set { Util.WriteAccess(this); CurveDataImpl.GenericPumpCatalogData = (IImplGenericPumpCatalogData)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        /// <summary>
        /// <para lang="en">Head</para>
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Length")]
        [System.ComponentModel.Description("Head")]
        public double Head
        {
            get { return CurveDataImpl.Head; }
            set { Util.WriteAccess(this); CurveDataImpl.Head = value; }
        }

        /// <summary>
        /// <para lang="en">NullObject</para>
        /// </summary>
        public virtual CurveData NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<CurveData>(null); } }

        /// <summary>
        /// <para lang="en">PCPCatalogData</para>
        /// </summary>
        [System.ComponentModel.Description("")]
        public PCPCatalogData PCPCatalogData
        {
            get { { return FacadeAccessor.Host.Admin.ToFacade<PCPCatalogData>(CurveDataImpl.PCPCatalogData); } }
            set { Util.WriteAccess(this); CurveDataImpl.PCPCatalogData = (IImplPCPCatalogData)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        /// <summary>
        /// <para lang="en">Power</para>
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 7500000000.0)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Power")]
        [System.ComponentModel.Description("Power")]
        public double Power
        {
            get { return CurveDataImpl.Power; }
            set { Util.WriteAccess(this); CurveDataImpl.Power = value; }
        }

        /// <summary>
        /// <para lang="en">Torque</para>
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Torque")]
        [System.ComponentModel.Description("Torque")]
        public double Torque
        {
            get { return CurveDataImpl.Torque; }
            set { Util.WriteAccess(this); CurveDataImpl.Torque = value; }
        }
		#endregion 

		#region Methods
        
		/// <summary>
		/// <para lang="en">Gets the values of attributes.</para>
		/// </summary>
		/// <param name="dict">dictionary maps attribute ids and values.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Q2CBdReqEUWeIGzICOLMiQgSbyD2",    (me) => (me as CurveData).Flowrate);
            dict.Add("OaUbCtNLmUmP00LMI1PKdghUiMTf",     (me) => (me as CurveData).Head);
            dict.Add("R0rRDjZPWEmED40jRyPefQyPon1V",  (me) => (me as CurveData).Efficiency);
            dict.Add("dOQiXBRuukqR6nkVhzLRnA6BCKUo",    (me) => (me as CurveData).Power);
            dict.Add("fwjMUtwxNUm6A_0lD7SyNgQ7aBrE",   (me) => (me as CurveData).Torque);

            dict.Add("bu0E1EB6TEKK9FeMgZDMRw4BNBqV",  (me) => (me as CurveData).GenericPumpCatalogData);
            dict.Add("GbXk7LhpxUuJ5JaZUmwvUw0_Ys18",     (me) => (me as CurveData).ESPCatalogData);
            dict.Add("pW98dpPK0kuN0nznpiJFXg2YXWqq",    (me) => (me as CurveData).PCPCatalogData);
      // base parameters
            if (!dict.ContainsKey("pqf8couf4UqNJKU5FtLPxgxVGDe2CG"))
                dict.Add("pqf8couf4UqNJKU5FtLPxgxVGDe2CG", (me) => (me as CurveData).DurableId);
            base.GetAttributeValue(dict);
        }
        /// <summary>
        /// <para lang="en">OnUncache</para>
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

        }
        /// <summary>
        /// <para lang="en">Sets the values of attributes.</para>
        /// </summary>
        /// <param name="dict">dictionary maps attribute ids and values.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[ "Q2CBdReqEUWeIGzICOLMiQgSbyD2"] = (me, value) => { (me as CurveData).Flowrate = (double)value; };
            dict[ "OaUbCtNLmUmP00LMI1PKdghUiMTf"] = (me, value) => { (me as CurveData).Head = (double)value; };
            dict[ "R0rRDjZPWEmED40jRyPefQyPon1V"] = (me, value) => { (me as CurveData).Efficiency = (double)value; };
            dict[ "dOQiXBRuukqR6nkVhzLRnA6BCKUo"] = (me, value) => { (me as CurveData).Power = (double)value; };
            dict[ "fwjMUtwxNUm6A_0lD7SyNgQ7aBrE"] = (me, value) => { (me as CurveData).Torque = (double)value; };

            dict[ "bu0E1EB6TEKK9FeMgZDMRw4BNBqV"] = (me, value) => { (me as CurveData).GenericPumpCatalogData = (GenericPumpCatalogData)value; };
            dict[ "GbXk7LhpxUuJ5JaZUmwvUw0_Ys18"] = (me, value) => { (me as CurveData).ESPCatalogData = (ESPCatalogData)value; };
            dict[ "pW98dpPK0kuN0nznpiJFXg2YXWqq"] = (me, value) => { (me as CurveData).PCPCatalogData = (PCPCatalogData)value; };
      // base parameters
            base.SetAttributeValue(dict);

        }
        /// <summary>
        /// <para lang="en">Indicates whether the current object is equal to another object of the same type.</para>
        /// </summary>
        /// <param name="o">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the value parameter; otherwise, false.
        /// </returns>
        public override bool Equals(object o)
        {
            CurveData tmp = o as CurveData;
            if (o != null && ((object)tmp == null)) { return false; }
            return (this == tmp);
        }

        /// <summary>
        /// <para lang="en">Serves as a hash function for this type.</para>
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// <para lang="en">Inequality operator overload.</para>
        /// </summary>
        /// <param name="curveData1"><see cref = "CurveData">CurveData</see> left hand operand.</param>
        /// <param name="curveData2"><see cref = "CurveData">CurveData</see> right hand operand.</param>
        /// <returns><c>true</c> if the operands are not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(CurveData curveData1, CurveData curveData2)
        {
            return !(curveData1 == curveData2);
        }

        /// <summary>
        /// <para lang="en">Equality operator overload.</para>
        /// </summary>
        /// <param name="curveData1"><see cref = "CurveData">CurveData</see> left hand operand.</param>
        /// <param name="curveData2"><see cref = "CurveData">CurveData</see> right hand operand.</param>
        /// <returns><c>true</c> if the operands are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(CurveData curveData1, CurveData curveData2)
        {
            return OperatorEqualEqualHelper<CurveData>(curveData1, curveData2);
        }

        #endregion
    }
    #endregion

    #region DataComparisonOperation
    
    /// <summary>
    /// <para lang="en">Data quality comparison operation with results</para>
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("")]
    public class DataComparisonOperation : ModelCalibrationOperation, IDataComparisonOperation
    {
        #region Class
        #region public
        #region Construction / Destruction

        /// <summary>
        /// <para lang="en">Class to specify create arguments for a new instance of <see cref="DataComparisonOperation"/> class.</para>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class DataComparisonOperationCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// <para lang="en">
        /// method to return the validation attribute path within this object
        /// </para>
        /// </summary>
        internal override string GetValidationPath()
        {
            return string.IsNullOrWhiteSpace(Name) == false ? Name : CoreResourceStrings.Validation_DataComparisonOperation;
        }

        /// <overloads>
        /// <summary>
        /// <para lang="en">Get the number of cases to be generated for this model object.</para>
        /// </summary>
        /// </overloads>
        /// <param name="sensitivities">
        /// <para lang="en">The sensitivity list of this object's solution.</para>
        /// </param>
        /// <returns><para lang="en">Number of cases.</para></returns>
        public override int GetNumCases(IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (!NeedToCalculatedNumCases())
            {
                return 0;
            }

            // loop over horizontal and vertical correlations
            return Math.Max(HorizontalFlowCorrelations.Count, 1)*
                   Math.Max(VerticalFlowCorrelations.Count, 1);
        }

        #endregion
        #endregion
        #endregion
        #region Construction / Destruction
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="accessor">The class accessor.</param>
        /// <param name="domainObjectImpl">The implementation instance.</param>
        internal DataComparisonOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : 
			base(accessor,  domainObjectImpl)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="domainObjectImpl">The implementation instance.</param>
        internal DataComparisonOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        #endregion

        #region Properties
        private IImplDataComparisonOperation DataComparisonOperationImpl { get { return (IImplDataComparisonOperation)Implementation; } }

        /// <summary>
        /// <para lang="en">fetch the admin interface type</para>
        /// </summary>
        public static System.Type InterfaceType { get { return typeof(IImplDataComparisonOperation); } }

        /// <summary>
        /// <para lang="en">NullObject</para>
        /// </summary>
        public virtual DataComparisonOperation NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<DataComparisonOperation>(null); } }
		#endregion 

		#region Methods
        
		/// <summary>
		/// <para lang="en">Gets the values of attributes.</para>
		/// </summary>
		/// <param name="dict">dictionary maps attribute ids and values.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
      // base parameters
            if (!dict.ContainsKey("pqf8couf4UqNJKU5FtLPxgxVGDe2CG"))
                dict.Add("pqf8couf4UqNJKU5FtLPxgxVGDe2CG", (me) => (me as DataComparisonOperation).DurableId);
            base.GetAttributeValue(dict);
        }
        /// <summary>
        /// <para lang="en">OnUncache</para>
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

        }
        /// <summary>
        /// <para lang="en">Sets the values of attributes.</para>
        /// </summary>
        /// <param name="dict">dictionary maps attribute ids and values.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
      // base parameters
            base.SetAttributeValue(dict);

        }
        /// <summary>
        /// <para lang="en">Indicates whether the current object is equal to another object of the same type.</para>
        /// </summary>
        /// <param name="o">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the value parameter; otherwise, false.
        /// </returns>
        public override bool Equals(object o)
        {
            DataComparisonOperation tmp = o as DataComparisonOperation;
            if (o != null && ((object)tmp == null)) { return false; }
            return (this == tmp);
        }

        /// <summary>
        /// <para lang="en">Serves as a hash function for this type.</para>
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// <para lang="en">Inequality operator overload.</para>
        /// </summary>
        /// <param name="dataComparisonOperation1"><see cref = "DataComparisonOperation">DataComparisonOperation</see> left hand operand.</param>
        /// <param name="dataComparisonOperation2"><see cref = "DataComparisonOperation">DataComparisonOperation</see> right hand operand.</param>
        /// <returns><c>true</c> if the operands are not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(DataComparisonOperation dataComparisonOperation1, DataComparisonOperation dataComparisonOperation2)
        {
            return !(dataComparisonOperation1 == dataComparisonOperation2);
        }

        /// <summary>
        /// <para lang="en">Equality operator overload.</para>
        /// </summary>
        /// <param name="dataComparisonOperation1"><see cref = "DataComparisonOperation">DataComparisonOperation</see> left hand operand.</param>
        /// <param name="dataComparisonOperation2"><see cref = "DataComparisonOperation">DataComparisonOperation</see> right hand operand.</param>
        /// <returns><c>true</c> if the operands are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(DataComparisonOperation dataComparisonOperation1, DataComparisonOperation dataComparisonOperation2)
        {
            return OperatorEqualEqualHelper<DataComparisonOperation>(dataComparisonOperation1, dataComparisonOperation2);
        }

        #endregion
    }
    #endregion
}
