/*
 * Wraps an implementation object as a facade: each property read goes to the implementation cast
 * to IImplCompletionConingPoint, and each property write first calls Util.WriteAccess and then
 * stores the value on the implementation. FluidLink references are converted between facade and
 * implementation through FacadeAccessor.Host.Admin, both when read and when written. The getter
 * and setter dictionaries expose the four attributes by name and are filled here before the base
 * class adds its own entries. Equality goes through a shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("")]
    public class CompletionConingPoint : ModelItem, ICompletionConingPoint
    {
        internal CompletionConingPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal CompletionConingPoint(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        private IImplCompletionConingPoint Impl
        {
            // An explicit cast, so an implementation that is not an IImplCompletionConingPoint
            // throws InvalidCastException, while a null implementation yields null.
            get { return (IImplCompletionConingPoint)Implementation; }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplCompletionConingPoint);
            }
        }

        [System.ComponentModel.Description("")]
        public FluidLink FluidLink
        {
            get
            {
                // The stored implementation is wrapped as a FluidLink facade on every read.
                return FacadeAccessor.Host.Admin.ToFacade<FluidLink>(Impl.FluidLink);
            }
            set
            {
                // The write check runs before anything is stored, so it precedes the change on the
                // implementation.
                Util.WriteAccess(this);
                // The facade is turned back into its implementation, which must be an
                // IImplFluidLink or the cast throws.
                Impl.FluidLink = (IImplFluidLink)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        [System.ComponentModel.Description("Gas Oil Ratio")]
        public double GOR
        {
            get { return Impl.GOR; }
            set
            {
                Util.WriteAccess(this);
                Impl.GOR = value;
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.Description("Liquid Flow Rate")]
        public double LiquidFlowRate
        {
            get { return Impl.LiquidFlowRate; }
            set
            {
                Util.WriteAccess(this);
                Impl.LiquidFlowRate = value;
            }
        }

        public virtual CompletionConingPoint NullObject
        {
            get
            {
                // Asks the host for the facade that matches a null implementation, so what is
                // returned depends on how the host maps null.
                return FacadeAccessor.Host.Admin.ToFacade<CompletionConingPoint>((IDomainObjectImpl)null);
            }
        }

        [UnitMeasurement("Water_Cut")]
        [System.ComponentModel.Description("Water Cut")]
        public double WaterCut
        {
            get { return Impl.WaterCut; }
            set
            {
                Util.WriteAccess(this);
                Impl.WaterCut = value;
            }
        }

        public static bool operator !=(CompletionConingPoint completionConingPoint1, CompletionConingPoint completionConingPoint2)
        {
            // Built on == so the two operators can never disagree.
            return !(completionConingPoint1 == completionConingPoint2);
        }

        public static bool operator ==(CompletionConingPoint completionConingPoint1, CompletionConingPoint completionConingPoint2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(completionConingPoint1, completionConingPoint2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException on a duplicate key, so the dictionary must not already
            // hold these names.
            dict.Add("LiquidFlowRate", (me => (me as CompletionConingPoint).LiquidFlowRate));
            dict.Add("GOR", (me => (me as CompletionConingPoint).GOR));
            dict.Add("WaterCut", (me => (me as CompletionConingPoint).WaterCut));
            dict.Add("FluidLink", (me => (me as CompletionConingPoint).FluidLink));
            // The ContainsKey guard keeps a DurableId entry that is already present from causing
            // that exception, and the base call runs only after this type's entries are in.
            if(!dict.ContainsKey("DurableId")) dict.Add("DurableId", (me => (me as OdtDomainObjectBase).DurableId));            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites existing entries, unlike the getter side. The casts unbox, so
            // a boxed int such as 5 throws InvalidCastException instead of becoming 5.0.
            dict["LiquidFlowRate"] = ((me, value) => (me as CompletionConingPoint).LiquidFlowRate = (double)value);
            dict["GOR"] = ((me, value) => (me as CompletionConingPoint).GOR = (double)value);
            dict["WaterCut"] = ((me, value) => (me as CompletionConingPoint).WaterCut = (double)value);
            dict["FluidLink"] = ((me, value) => (me as CompletionConingPoint).FluidLink = (FluidLink)value);

            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var s = o as CompletionConingPoint;
            // A non-null object of another type is never equal. A null o falls through to ==,
            // which decides the result for null.
            if (o != null && (object)s == null) return false;
            return this == s;
        }

        public override int GetHashCode()
        {
            // Uses DurableId, so the hash changes whenever DurableId changes.
            return DurableId.GetHashCode();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CompletionConingPointCreateArgs : ICreateArgs
        {
            private String m_Name;

            public String Name
            {
                set { m_Name = value; }
                get { return m_Name; }
            }

            public CompletionConingPointCreateArgs()
            {
            }
        }
    }
}
