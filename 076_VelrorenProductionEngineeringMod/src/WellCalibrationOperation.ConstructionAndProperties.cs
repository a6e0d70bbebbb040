using System.Collections.Generic;
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System.Diagnostics.CodeAnalysis;
using System;
using System.ComponentModel;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Well Calibration Operation object.
    /// </summary>
    public partial class WellCalibrationOperation
    {
        internal WellCalibrationOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base (accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// You don't need FacadeAccessor to use this constructor.
        /// </summary>
        /// <param name="domainObjectImpl"></param>
        internal WellCalibrationOperation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        { return; }

        private IImplWellCalibrationOperation wellCalibrationImpl { get { return (IImplWellCalibrationOperation)Implementation; } }

        public static Type InterfaceType { get { return typeof(IImplWellCalibrationOperation); } }
        /// <summary>
        /// Gets or sets the calibration process type.
        /// </summary>
        /// <value>The calibration process type.</value>
        [Description("Calibration Process Type")]
        public CalibrationProcessType CalibrationProcessType
        {
            get { return wellCalibrationImpl.CalibrationProcessType; }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.CalibrationProcessType = value;
            }
        }
        /// <summary>
        /// Gets or sets the flow correlation.
        /// </summary>
        /// <value>The flow correlation.</value>
        [Description("")]
        public FlowCorrelation FlowCorrelation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<FlowCorrelation>(wellCalibrationImpl.FlowCorrelation); }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.FlowCorrelation = (IImplFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Gets or sets the fluid type.
        /// </summary>
        /// <value>The fluid type.</value>
        [Description("Fluid Type")]
        public CalibrationFluidType FluidType
        {
            get { return wellCalibrationImpl.FluidType; }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.FluidType = value;
            }
        }
        /// <summary>
        /// Gets or sets the heat transfer options.
        /// </summary>
        /// <value>The heat transfer options.</value>
        [Description("")]
        public HeatTransferOptions HeatTransferOptions
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(wellCalibrationImpl.HeatTransferOptions); }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.HeatTransferOptions = (IImplHeatTransferOptions)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Gets a corresponding null domain object.
        /// </summary>
        /// <value>The corresponding null domain object.</value>
        public virtual WellCalibrationOperation NullObject  { get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationOperation>(null);  }   }

        /// <summary>
        /// Gets or sets HeatTransferOptions override
        /// </summary>
        /// <value>Sensitivity configuration for Heat Transfer properties</value>
        [Description("Override HeatTransferOptions")]
        public bool OverrideHeatTransferOptions
        {
            get { return wellCalibrationImpl.OverrideHeatTransferOptions; }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.OverrideHeatTransferOptions = value;
            }
        }
        /// <summary>
        /// Gets or sets PressureRMS pressure weighting factor.
        /// </summary>
        /// <value>Pressure RMS weighting factor</value>
        [Description("Pressure RMS Weighting Factor")]
        [DefaultValue(1)]
        public double PressureWeightFactor
        {
            get { return wellCalibrationImpl.PressureWeightFactor; }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.PressureWeightFactor = value;
            }
        }
        /// <summary>
        /// Gets or sets the temperature RMS weighting factor.
        /// </summary>
        /// <value>Temperature RMS weighting factor</value>
        [Description("Temperature RMS Weighting Factor")]
        [DefaultValue(1)]
        public double TemperatureWeightFactor
        {
            get { return wellCalibrationImpl.TemperatureWeightFactor; }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                wellCalibrationImpl.TemperatureWeightFactor = value;
            }
        }

        /// <summary>
        /// Implements the != operator for the domain object of WellCalibrationOperation.
        /// </summary>
        /// <param name="wellCalibrationOperation1">The first object.</param>
        /// <param name="wellCalibrationOperation2">The second object.</param>
        /// <returns>False when a WellCalibrationOperation object is equal to another WellCalibrationOperation object.</returns>
        public static bool operator !=(WellCalibrationOperation wellCalibrationOperation1, WellCalibrationOperation wellCalibrationOperation2)
        {
            return !(wellCalibrationOperation1 == wellCalibrationOperation2);
        }

        /// <summary>
        /// Implements the == operator for the domain object of WellCalibrationOperation.
        /// </summary>
        /// <param name="wellCalibrationOperation1">The first object.</param>
        /// <param name="wellCalibrationOperation2">The second object.</param>
        /// <returns>True when a WellCalibrationOperation object is equal to another WellCalibrationOperation object.</returns>
        public static bool operator ==(WellCalibrationOperation wellCalibrationOperation1, WellCalibrationOperation wellCalibrationOperation2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(wellCalibrationOperation1, wellCalibrationOperation2);
        }

        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("CalibrationProcessType", me => (me as WellCalibrationOperation).CalibrationProcessType);
            dict.Add("FluidType", me => (me as WellCalibrationOperation).FluidType);
            dict.Add("PressureWeightFactor", me => (me as WellCalibrationOperation).PressureWeightFactor);
            dict.Add("TemperatureWeightFactor", me => (me as WellCalibrationOperation).TemperatureWeightFactor);
            dict.Add("OverrideHeatTransferOptions", me => (me as WellCalibrationOperation).OverrideHeatTransferOptions);
            dict.Add("FlowCorrelation", me => (me as WellCalibrationOperation).FlowCorrelation);
            dict.Add("HeatTransferOptions", me => (me as WellCalibrationOperation).HeatTransferOptions);
            dict.Add("CalibrationParameters", me => (me as WellCalibrationOperation).CalibrationParameters);
            dict.Add("TestData", me => (me as WellCalibrationOperation).TestData);
            //Inherited attributes.
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", me => (me as WellCalibrationOperation).DurableId); 
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            calibrationParameters = null;
            testData = null;
        }

        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["CalibrationProcessType"] = (me, value) => { (me as WellCalibrationOperation).CalibrationProcessType = (CalibrationProcessType)value; };
            dict["FluidType"] = (me, value) => { (me as WellCalibrationOperation).FluidType = (CalibrationFluidType)value; }; 
            dict["PressureWeightFactor"] = (me, value) => { (me as WellCalibrationOperation).PressureWeightFactor = (double)value; };
            dict["TemperatureWeightFactor"] = (me, value) => { (me as WellCalibrationOperation).TemperatureWeightFactor = (double)value; };
            dict["OverrideHeatTransferOptions"] = (me, value) => { (me as WellCalibrationOperation).OverrideHeatTransferOptions = (bool)value; };
            dict["FlowCorrelation"] = (me, value) => { (me as WellCalibrationOperation).FlowCorrelation = (FlowCorrelation)value; };
            dict["HeatTransferOptions"] = (me, value) => { (me as WellCalibrationOperation).HeatTransferOptions = (HeatTransferOptions)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Implements custom Equals method.
        /// </summary>
        /// <param name="o">Object to compare with.</param>
        /// <returns>True if Equals, otherwise false.</returns>
        public override bool Equals(object o)
        {
            WellCalibrationOperation other = o as WellCalibrationOperation;
            if (o != null && other == null) return false;
            return this == other;
        }

        /// <summary>
        /// Gets hash key for this object.
        /// </summary>
        /// <returns>Returns the hash key of this wellCalibrationOperation object.</returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        private IDomainObjectCollection<WellCalibrationParameter> calibrationParameters;
        private IDomainObjectCollection<WellCalibrationTestData> testData;

        private IDomainObjectCollection<IImplWellCalibrationParameter> GetImplCalibrationParameters() { return wellCalibrationImpl.CalibrationParameters; }
        private IDomainObjectCollection<IImplWellCalibrationTestData> GetImplTestData() { return wellCalibrationImpl.TestData; }

        [ExcludeFromCodeCoverage]
        public class WellCalibrationOperationCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
    }
}
