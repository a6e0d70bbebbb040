/*
 * Wraps a single-phase separator equipment object whose Efficiency and SeparatedFluid values live
 * in an implementation object reached through Impl, with a write-access check before each write.
 * On a fresh create, as opposed to a clone, Efficiency starts at 1 before base initialization
 * runs. The class builds its validation path from a resource prefix and its name, returns a
 * dedicated writer for the shared equipment keyword output, and joins the generic attribute maps
 * and DurableId-based equality used by other domain objects.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [SerializableAttribute]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class SinglephaseSeparator : Equipment, ISinglephaseSeparator
    {
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Only a brand-new object gets the default; a clone keeps whatever efficiency was
            // copied from its source.
            if (isCreate && !isClone)
            {
                Efficiency = 1;
            }
            base.Initialize(isCreate, isClone);
        }

#region Validation
        public override bool IsValidationContextItem()
        {
            // Separators are never validation context items, whatever their state.
            return false;
        }

        internal override string GetValidationPath()
        {
            // Example: a separator named "S1" gives the validation prefix, then the colon
            // resource, then "S1"; with no name only the prefix is returned.
            return CoreResourceStrings.Validation_SinglephaseSeparator + (String.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }
#endregion Validation

        /// <summary>
        /// Added for supporting the unified equipment writer mechanism for all
        /// facility equipment (new format)
        /// </summary>
        /// <returns></returns>
        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            // A new writer is built on each call, bound to this separator and the caller's base
            // writer.
            return new SinglephaseSeparatorEquipmentWriter(this, baseWriter);
        }

        internal SinglephaseSeparator(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal SinglephaseSeparator(IDomainObjectImpl domainObjectImpl)
            : this(null, domainObjectImpl)
        {
        }

        private IImplSinglephaseSeparator Impl
        {
            get { return (IImplSinglephaseSeparator)Implementation; }
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplSinglephaseSeparator); }
        }

        [UnitMeasurement("Efficiency")]
        [Description("Efficiency")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1d)]
        [Sensitivity("eff", "separator")]
        [SensitivityResourceKey("SV_Efficiency")]
        [DefaultValue(1)]
        public double Efficiency
        {
            get { return Impl.Efficiency; }
            set
            {
                // The write-access check runs first, so a rejected write leaves the stored
                // efficiency unchanged.
                Util.WriteAccess(this);
                Impl.Efficiency = value;
            }
        }

        public virtual SinglephaseSeparator NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<SinglephaseSeparator>((IDomainObjectImpl)null); }
        }

        [Description("Separated Fluid")]
        public FluidType SeparatedFluid
        {
            get { return Impl.SeparatedFluid; }
            set
            {
                Util.WriteAccess(this);
                Impl.SeparatedFluid = value;
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.mf5ztghr("", 59252), me => (me as SinglephaseSeparator).Efficiency);
            dict.Add(StringResolver.mf5ztghr("", 38664), me => (me as SinglephaseSeparator).SeparatedFluid);
            // DurableId is added only if absent, since base.GetAttributeValue runs afterwards and
            // a duplicate Add would fail.
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954)))
            {
                dict.Add(StringResolver.mf5ztghr("", 63954), me => (me as SinglephaseSeparator).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            // This class holds no cached fields of its own, so only the base cleanup runs.
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The setter entries unbox directly: Efficiency needs a boxed double, so a boxed int
            // such as 1 throws InvalidCastException.
            dict[StringResolver.mf5ztghr("", 59252)] = (me, value) => (me as SinglephaseSeparator).Efficiency = (double)value;
            dict[StringResolver.mf5ztghr("", 38664)] = (me, value) => (me as SinglephaseSeparator).SeparatedFluid = (FluidType)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var other = o as SinglephaseSeparator;
            // A non-null object of another type is unequal at once; null is left for the ==
            // operator to handle.
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash uses DurableId only, so separators with the same DurableId share a hash
            // bucket.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(SinglephaseSeparator singlephaseSeparator1, SinglephaseSeparator singlephaseSeparator2)
        {
            return !(singlephaseSeparator1 == singlephaseSeparator2);
        }

        public static bool operator ==(SinglephaseSeparator singlephaseSeparator1, SinglephaseSeparator singlephaseSeparator2)
        {
            // Both operators route through the shared helper, keeping == and != consistent.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<SinglephaseSeparator>(singlephaseSeparator1, singlephaseSeparator2);
        }

        [ExcludeFromCodeCoverage]
        public class SinglephaseSeparatorCreateArgs : ICreateArgs
        {
            public string Name { get; set; }
        }
    }//endof class
}//endof namespace
