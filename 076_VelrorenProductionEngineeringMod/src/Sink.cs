/*
 * Models a flow sink: a boundary piece of equipment that takes flow in and has no outgoing
 * connections. Each property reads from and writes to an implementation object, reached by casting
 * `Implementation` to `IImplSink`, and every setter calls `Util.WriteAccess` before it assigns.
 * `GetBoundaryCondition` picks the boundary spec from which flow rates and which pressure hold a
 * number rather than NaN. `Initialize` subscribes `OnEquipmentPropertyChange` to `Changing`, and
 * `SuspendChangingSubscription` removes that handler until its token is disposed. Properties are
 * also reachable by name through the getter and setter dictionaries, and equality and hashing are
 * keyed on identity helpers and `DurableId`.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("")]
    [ExcludeFromCodeCoverage]
    [Serializable()]
    public class Sink : Equipment, ISink
    {        
        #region ISink Members

        /// <returns>BoundarySpec</returns>
        public BoundarySpec GetBoundaryCondition()
        {
            // NaN marks a value as unset, so any one of the three flow rates being a number counts
            // as a specified flow; for example GasFlowRate 5 with the other two NaN and Pressure
            // NaN gives conditionFlowrate.
            if (!double.IsNaN(GasFlowRate) || !double.IsNaN(LiquidFlowRate) || !double.IsNaN(MassFlowRate)) 
            {
                if (!double.IsNaN(Pressure)) 
                {
                    return BoundarySpec.conditionPressureFlowrate;
                }
                else 
                {
                    return BoundarySpec.conditionFlowrate;
                }
            }
            else 
            {
                // No flow rate is set here, so only pressure decides: Pressure 101325 gives
                // conditionPressure, and all four NaN gives conditionNone.
                if (!double.IsNaN(Pressure)) 
                {
                    return BoundarySpec.conditionPressure;
                }
                else 
                {
                    return BoundarySpec.conditionNone;
                }
            }
        }
        #endregion

        #region IEquipment Members

        /// <value>int</value>
        public override int MaximumOutgoingConnections
        {
            // Zero outgoing connections means no equipment can be connected downstream of a sink.
            get { return 0; }
        }

        /// <value>int</value>
        public override int OutletPort
        {
            // A sink has no outlet, so reading this always throws NotSupportedException; callers
            // must not ask a sink for its outlet port.
            get { throw new NotSupportedException(CoreResourceStrings.IEquipment_OutletPort_OutletPortNotSupportedErrorMessage); }
        }

        /// <param name="isCreate">bool</param>
        /// <param name="isClone">bool</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Base initialization runs first so that Network and the implementation are ready
            // before the clone handling below uses them.
            base.Initialize(isCreate, isClone);
            
            if (isClone)
            {
                // Boundary conditions are rebuilt only for a clone that already belongs to a
                // network; a newly created sink does not build them here.
                if (Network != null)
                {
                    CreateBoundaryConditions();
                }               
            }

            // The handler is attached for every isCreate and isClone combination, after the clone
            // handling, so that handling does not raise it.
            base.Changing += OnEquipmentPropertyChange;
        }

        /// <summary>
        /// Suspend changing subscription. It unsubscribes the OnEquipmentPropertyChange event and returns
        /// an IDisposable. Client can call Dispose() to resubscribe to the event.
        /// </summary>
        public IDisposable SuspendChangingSubscription()
        {
            // The resubscribe action is captured before the handler is removed, and disposing the
            // returned token runs it to restore the subscription.
            Action resumeSubscription = delegate { base.Changing += OnEquipmentPropertyChange; };
            base.Changing -= OnEquipmentPropertyChange;
            return new DisposableToken(resumeSubscription);
        }

        #endregion

        /// <value>bool</value>
        protected override bool IsBoundary
        {
            get { return true; }
        }

        /// <param name="operation">Operation</param>
        protected override void CreateBoundaryCondition(Operation operation)
        {
            // The sink passes DoNothingBoundaryPairs when it registers its boundary condition with
            // the operation.
            operation.CreateSinkBoundaryCondition(this, new DoNothingBoundaryPairs());
        }

        /// <returns>bool</returns>
        public override bool IsValidationContextItem()
        {
            // Inactive sinks are left out of validation.
            return IsActive;
        }

        internal override string GetValidationPath()
        {
            // With Name "S1" the path is Validation_Sink followed by Validation_Colon and "S1"; a
            // null or empty name gives Validation_Sink alone.
            return CoreResourceStrings.Validation_Sink +
                (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        /// <summary>
        /// Carries the name to use when a sink is created.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class SinkCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }

        /// <summary>
        /// Passes a null facade accessor to the base.
        /// </summary>
        internal Sink(IDomainObjectImpl domainObjectImpl) :
            base(null, domainObjectImpl)
        {
        }

        internal Sink(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }

        private IImplSink Impl
        {
            // An explicit cast, so an implementation that is not an IImplSink throws
            // InvalidCastException on any property access.
            get { return (IImplSink)Implementation; }
        }

        /// <summary>
        /// InterfaceType
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplSink); }
        }

        /// <summary>
        /// Specified flowrate type
        /// </summary>
        [Description("Specified flowrate type")]
        public FlowRateType FlowrateType 
        {
            get { return Impl.FlowrateType; }
            set 
            {
                // Write access is checked before the value reaches the implementation.
                Util.WriteAccess(this);
                Impl.FlowrateType = value;
            }
        }

        /// <summary>
        /// Gas flowrate
        /// </summary>
        [Description("Gas flowrate")]
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double GasFlowRate 
        {
            get { return Impl.GasFlowRate; }
            set 
            {
                Util.WriteAccess(this);
                Impl.GasFlowRate = value;
            }
        }

        /// <summary>
        /// Liquid flowrate
        /// </summary>
        [Description("Liquid flowrate")]
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double LiquidFlowRate 
        {
            get { return Impl.LiquidFlowRate; }
            set 
            {
                Util.WriteAccess(this);
                Impl.LiquidFlowRate = value;
            }
        }

        /// <summary>
        /// Mass flowrate
        /// </summary>
        [Description("Mass flowrate")]
        [UnitMeasurementAttribute("Mass_Flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double MassFlowRate 
        {
            get { return Impl.MassFlowRate; }
            set 
            {
                Util.WriteAccess(this);
                Impl.MassFlowRate = value;
            }
        }


        /// <summary>
        /// Obtained by asking the host admin to convert a null implementation to a Sink facade.
        /// </summary>
        public virtual Sink NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<Sink>(null); } }

        /// <summary>
        /// Pressure
        /// </summary>
        [Description("Pressure")]
        [UnitMeasurementAttribute("Pressure")]
        [Validator(GreaterThanOrEqualTo = 0D, LessThan = 344737864D)]
        [Sensitivity("pres", "inlet")]
        [SensitivityResourceKey("SV_Pressure")]
        public double Pressure 
        {
            // The Validator attribute declares the allowed range as 0 inclusive up to 344737864
            // exclusive.
            get { return Impl.Pressure; }
            set 
            {
                Util.WriteAccess(this);
                Impl.Pressure = value;
            }
        }

        /// <summary>
        /// op==
        /// </summary>
        public static bool operator ==(Sink sink1, Sink sink2)
        {
            // Comparison is done by the shared domain-object helper rather than by reference.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(sink1, sink2);
        }

        /// <summary>
        /// op!=
        /// </summary>
        public static bool operator !=(Sink sink1, Sink sink2)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return !(sink1 == sink2);
        }
        
        protected override void GetAttributeValue(IDictionary<string,Getter> dict)
        {
            // Each entry reads the property from the object it is given, keyed by the property
            // name.
            dict.Add("GasFlowRate", delegate(object me) { return (me as Sink).GasFlowRate; });
            dict.Add("LiquidFlowRate", delegate(object me) { return (me as Sink).LiquidFlowRate; });
            dict.Add("MassFlowRate", delegate(object me) { return (me as Sink).MassFlowRate; });
            dict.Add("Pressure", delegate(object me) { return (me as Sink).Pressure; });
            dict.Add("FlowrateType", delegate(object me) { return (me as Sink).FlowrateType; });
            // Guarded because Add on a dictionary throws when the key is already present, and
            // DurableId may have been registered by an earlier override.
            if (!dict.ContainsKey("DurableId"))
            { 
                dict.Add("DurableId", delegate(object me) { return (me as Sink).DurableId; });
            }

            // Base entries are added after this class's own entries.
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {            
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The indexer overwrites any existing entry, and the cast unboxes, so the value must
            // be a boxed double: a boxed int 5 throws InvalidCastException.
            dict["GasFlowRate"] = delegate(object me, object value) { (me as Sink).GasFlowRate = (double)value; };
            dict["LiquidFlowRate"] = delegate(object me, object value) { (me as Sink).LiquidFlowRate = (double)value; };
            dict["MassFlowRate"] = delegate(object me, object value) { (me as Sink).MassFlowRate = (double)value; };
            dict["Pressure"] = delegate(object me, object value) { (me as Sink).Pressure = (double)value; };
            // The value must be a boxed FlowRateType or its underlying integral type for the cast
            // to succeed.
            dict["FlowrateType"] = delegate(object me, object value) { (me as Sink).FlowrateType = (FlowRateType)value; };

            base.SetAttributeValue(dict);
        }
        public override bool Equals(object o)
        {
            Sink d = o as Sink;
            // A non-null object of another type is never equal; a null argument falls through and
            // is compared by the operator.
            if (o != null && d == null)
            {
                return false;
            }

            return this == d;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Sinks with the same DurableId produce the same hash code.
            return DurableId.GetHashCode();
        }
        
    }
}
