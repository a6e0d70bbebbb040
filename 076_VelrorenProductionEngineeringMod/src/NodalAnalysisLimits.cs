using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class NodalAnalysisLimits : ModelItem, INodalAnalysisLimits
    {
        /// <summary>
        /// This constructor is generated for all concrete classes in this assembly that implement an interface fromthis assembly.
        /// It is called when a concrete class is instantiated via its implementation type. It calls the base constructor of its owning concrete class, which is generated in the base namespace.
        /// </summary>
        /// <param name="accessor">
        ///  Facade implementing IFacadeAccessor
        /// </param>
        /// <param name="domainObjectImpl">
        /// The domain object Impl. It is not assumed ownership of.
        /// </param>
        internal NodalAnalysisLimits(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }


        /// <summary>
        /// This constructor is generated for all concrete classes in this assembly that implement an interface fromthis assembly.
        /// It is called when a concrete class is instantiated via its implementation type. It calls the base constructor of its owning concrete class, which is generated in the base namespace.
        /// </summary>
        /// <param name="domainObjectImpl">
        /// The domain object Impl. It is not assumed ownership of.
        /// </param>
        internal NodalAnalysisLimits(IDomainObjectImpl domainObjectImpl) : base(default(IFacadeAccessor), domainObjectImpl)
        {
        }

        /// <summary>
        /// This property gets the Implementation object as an IImpl object
        /// </summary>
        private IImplNodalAnalysisLimits Impl
        {
            get
            {
                return (IImplNodalAnalysisLimits)Implementation;
            }
        }

        /// <summary>
        /// An ODT facade is associated with a specific interface through this property.
        /// This is used when creating or converting between interfaces.
        /// </summary>
        /// <returns>
        /// This property gets the type of the associated interface.
        /// </returns>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplNodalAnalysisLimits);
            }
        }

        // decorations are here because Properties are the starting point for the Object Property Panel
        // This is a best practice.

        [Description("Inflow Points")]
        public double InflowPoints
        {
            get
            {
                return Impl.InflowPoints;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.InflowPoints = value;
            }
        }

        [Description("Limit Inflow Curves")]
        public bool LimitInflow
        {
            get
            {
                return Impl.LimitInflow;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.LimitInflow = value;
            }
        }

        [Description("Limit Outflow Curves")]
        public bool LimitOutflow
        {
            get
            {
                return Impl.LimitOutflow;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.LimitOutflow = value;
            }
        }

        [Description("Flow Rate Type")]
        public FlowRateType MaxFlowRateType
        {
            get
            {
                return Impl.MaxFlowRateType;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxFlowRateType = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("Max Gas Rate")]
        public double MaxGasRate
        {
            get
            {
                return Impl.MaxGasRate;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxGasRate = value;
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [Description("Max Liquid Rate")]
        public double MaxLiquidRate
        {
            get
            {
                return Impl.MaxLiquidRate;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxLiquidRate = value;
            }
        }

        [UnitMeasurement("Mass_Flowrate")]
        [Description("Max Mass Rate")]
        public double MaxMassRate
        {
            get
            {
                return Impl.MaxMassRate;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxMassRate = value;
            }
        }

        [UnitMeasurement("Pressure")]
        [Description("Max Outflow Pressure")]
        public double MaxOutflowPressure
        {
            get
            {
                return Impl.MaxOutflowPressure;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxOutflowPressure = value;
            }
        }

        /// <summary>
        /// The convention for this property is null. This property returns an instance of the facade class that uses an Impl which is a dandyImpl.ICPNullObject.
        /// </summary>
        public virtual NodalAnalysisLimits NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<NodalAnalysisLimits>(null);
            }
        }

        [Description("Outflow Points")]
        public double OutflowPoints
        {
            get
            {
                return Impl.OutflowPoints;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.OutflowPoints = value;
            }
        }


        /*****************************************************************************
        * Implementation of internal members
        ******************************************************************************/
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("MaxFlowRateType", me => (me as NodalAnalysisLimits).MaxFlowRateType);
            dict.Add("MaxOutflowPressure", me => (me as NodalAnalysisLimits).MaxOutflowPressure);
            dict.Add("MaxGasRate", me => (me as NodalAnalysisLimits).MaxGasRate);
            dict.Add("MaxLiquidRate", me => (me as NodalAnalysisLimits).MaxLiquidRate);
            dict.Add("MaxMassRate", me => (me as NodalAnalysisLimits).MaxMassRate);
            dict.Add("InflowPoints", me => (me as NodalAnalysisLimits).InflowPoints);
            dict.Add("OutflowPoints", me => (me as NodalAnalysisLimits).OutflowPoints);
            dict.Add("LimitInflow", me => (me as NodalAnalysisLimits).LimitInflow);
            dict.Add("LimitOutflow", me => (me as NodalAnalysisLimits).LimitOutflow);
            if (!dict.ContainsKey("DurableId"))
            {
                // Needed by save steps and various analysis tools.  Never define this in these maps.
                dict.Add("DurableId", me => (me as NodalAnalysisLimits).DurableId);
            }
            base.GetAttributeValue(dict);
        }


        protected override void OnUncache()
        {
            //Trigger the cleanup logic.
            base.OnUncache();
        }


        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["MaxFlowRateType"] = (me, value) => (me as NodalAnalysisLimits).MaxFlowRateType = (FlowRateType)value;
            dict["MaxOutflowPressure"] = (me, value) => (me as NodalAnalysisLimits).MaxOutflowPressure = (double)value;
            dict["MaxGasRate"] = (me, value) => (me as NodalAnalysisLimits).MaxGasRate = (double)value;
            dict["MaxLiquidRate"] = (me, value) => (me as NodalAnalysisLimits).MaxLiquidRate = (double)value;
            dict["MaxMassRate"] = (me, value) => (me as NodalAnalysisLimits).MaxMassRate = (double)value;
            dict["InflowPoints"] = (me, value) => (me as NodalAnalysisLimits).InflowPoints = (double)value;
            dict["OutflowPoints"] = (me, value) => (me as NodalAnalysisLimits).OutflowPoints = (double)value;
            dict["LimitInflow"] = (me, value) => (me as NodalAnalysisLimits).LimitInflow = (bool)value;
            dict["LimitOutflow"] = (me, value) => (me as NodalAnalysisLimits).LimitOutflow = (bool)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {

            NodalAnalysisLimits p = o as NodalAnalysisLimits;

            if ((o != null) && ((object)p == null))
                return false;
            return (this == p);
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator !=(NodalAnalysisLimits nodalAnalysisLimits1, NodalAnalysisLimits nodalAnalysisLimits2)
        {
            return !(nodalAnalysisLimits1 == nodalAnalysisLimits2);
        }

        public static bool operator ==(NodalAnalysisLimits nodalAnalysisLimits1, NodalAnalysisLimits nodalAnalysisLimits2)
        {
            return OperatorEqualEqualHelper<NodalAnalysisLimits>(nodalAnalysisLimits1, nodalAnalysisLimits2);
        }

        /// <summary>
        /// The argument class that is used for creating a NodalAnalysisLimits with the registry.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class NodalAnalysisLimitsCreateArgs : ICreateArgs
        {
            string m_Name;
            /// <summary>
            /// The name that the new NodalAnalysisLimits is to have.
            /// </summary>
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
        }
    }
}
