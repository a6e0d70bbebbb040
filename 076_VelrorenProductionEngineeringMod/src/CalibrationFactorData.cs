/*
 * A domain model wrapper for a calibration factor that holds three dimensionless doubles, Factor,
 * Min and Max, each read from and written to an implementation object reached through the base
 * class's Implementation property. Every setter calls Util.WriteAccess on this object before
 * passing the value on. Initialize seeds Min 0.5, Max 2.0 and Factor 1.0 only for a fresh create
 * that is not a clone. Name-keyed getter and setter maps expose the three values, equality goes
 * through a shared helper, and the hash code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.EngineService.Client;
using System.ServiceModel;
using System.ComponentModel.Design;
using System.Security.Principal;
using System.Security.AccessControl;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable()]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class CalibrationFactorData : ModelItem, ICalibrationFactorData
    {
        #region Initialize implementation
        /// <summary>
        /// Argument object for creating an instance; it carries only an optional name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class CalibrationFactorDataCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            public CalibrationFactorDataCreateArgs()
            {
            }
        }

        /// <summary>
        /// These defaults are applied together by SetDefaultValues.
        /// </summary>
        public static readonly double MinDefaultValue = 0.5;
        public static readonly double MaxDefaultValue = 2.0;
        public static readonly double FactorDefaultValue = 1.0;

        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Clones keep their copied values, and objects that are not being created keep their
            // stored ones, so only brand-new objects get the defaults, after base initialization
            // has run.
            if (isCreate && !isClone)
            {
                SetDefaultValues();
            }
        }

        /// <summary>
        /// Goes through the public setters, so each assignment also passes the write-access call.
        /// </summary>
        public void SetDefaultValues()
        {
            Min = MinDefaultValue;
            Max = MaxDefaultValue;
            Factor = FactorDefaultValue;
        }
        #endregion

        #region Constructors
        internal CalibrationFactorData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        internal CalibrationFactorData(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        #endregion

        /// <summary>
        /// Casts again on every access, so an Implementation of another type throws
        /// InvalidCastException when any property is used.
        /// </summary>
        private IImplCalibrationFactorData __Impl { get { return (IImplCalibrationFactorData)Implementation; } }

        #region Domain Interface Properties
        public static Type InterfaceType { get { return typeof(IImplCalibrationFactorData); } }

        [UnitMeasurement("Dimensionless")]
        [Description("")]
        public Double Factor
        {
            get { return __Impl.Factor; }
            // The write-access call comes first, so if it throws, the value never reaches the
            // implementation.
            set { Util.WriteAccess(this); __Impl.Factor = value; }
        }

        [UnitMeasurement("Dimensionless")]
        [Description("")]
        public Double Max
        {
            get { return __Impl.Max; }
            set { Util.WriteAccess(this); __Impl.Max = value; }
        }

        [UnitMeasurement("Dimensionless")]
        [Description("")]
        public Double Min
        {
            get { return __Impl.Min; }
            set { Util.WriteAccess(this); __Impl.Min = value; }
        }

        /// <summary>
        /// Recomputed on each read by asking the host's admin for a facade built from a null
        /// implementation.
        /// </summary>
        public virtual CalibrationFactorData NullObject { get { return this.FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>(null); } }
        #endregion

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Min", (me) => (me as CalibrationFactorData).Min);
            dict.Add("Max", (me) => (me as CalibrationFactorData).Max);
            dict.Add("Factor", (me) => (me as CalibrationFactorData).Factor);
            // Dictionary.Add throws on an existing key, so DurableId is added only if a derived
            // override has not already registered it.
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (me) => (me as CalibrationFactorData).DurableId);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any earlier entry instead of throwing. The unboxing cast
            // needs a boxed double, so a boxed int such as 1 throws InvalidCastException.
            dict["Min"] = (me, value) => (me as CalibrationFactorData).Min = (Double)value; ;
            dict["Max"] = (me, value) => (me as CalibrationFactorData).Max = (Double)value; ;
            dict["Factor"] = (me, value) => (me as CalibrationFactorData).Factor = (Double)value; ;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            CalibrationFactorData castedObject = o as CalibrationFactorData;
            // A non-null argument of another type is unequal. A null argument falls through to the
            // operator, which compares this object with null.
            if (o != null && (object)castedObject == null)
            {
                return false;
            }
            return this == castedObject;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so it changes if DurableId changes while the
            // object is in a hashed collection.
            return this.DurableId.GetHashCode();
        }

        public static bool operator!=(CalibrationFactorData calibrationFactorData1, CalibrationFactorData calibrationFactorData2)
        {
            // Defined as the exact negation of ==, which goes through the same helper.
            return !OperatorEqualEqualHelper(calibrationFactorData1, calibrationFactorData2);
        }

        public static bool operator==(CalibrationFactorData calibrationFactorData1, CalibrationFactorData calibrationFactorData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(calibrationFactorData1, calibrationFactorData2);
        }
    }
}
