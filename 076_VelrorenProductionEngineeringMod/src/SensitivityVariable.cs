/*
 * Wraps a sensitivity variable domain object whose stored fields live in an implementation object
 * reached through Impl; each property setter calls Util.WriteAccess before writing through. Helper
 * methods check whether the variable is ready for use (active, with an owner, a property name and
 * at least one non-NaN value) and map a property name to another one for gas-lift wellheads. Reset
 * clears the variable inside one locked transaction while HasBeenReset is true. Attribute getter
 * and setter maps, equality based on OdtDomainObjectBase and a DurableId hash tie the type into
 * the generic object-handling code.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [SerializableAttribute]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class SensitivityVariable : BaseVariable, ISensitivityVariableExtension, ISensitivityVariable, IBaseVariable
    {
        public static readonly string[] FluidProperties = new string[] {
            "GasSpecificGravity",
            "GasComposition",
            "OilApi",
            "Salinity",
            "WaterSpecificGravity",
            "GasOilRatio",
            "GasLiquidRatio",
            "OilSG",
            "WGR",
            "CO2"
        };

        public static readonly string[] FilteredCompositionalFluidProperties = new string[]{
            "GLR",
            "WGR",
            "CO2",
        };

        /// <summary>
        /// Only written here by OnUncache, which sets it back to null.
        /// </summary>
        private IDomainObjectCollection<DoubleValue> valuesListCache;

        public DoubleValue CreateValue()
        {
            // The new value's Variable is set to this variable before it is returned, so every
            // value made here starts linked to its creator.
            var item = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<DoubleValue>(this.DataSource);
            item.Variable = this;
            return item;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been reset.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has been reset; otherwise, <c>false</c>.
        /// </value>
        public bool HasBeenReset { get; set; }

        /// <summary>
        /// Returns true if the current sensitivity variable has both an owner and a property specified.
        /// </summary>
        /// <returns></returns>
        public bool OwnerAndPropertySpecified()
        {
            // All four checks must pass: an inactive variable returns false even when BaseObject,
            // PropertyOwner and PropertyName are all set, and an empty name counts the same as a
            // null one.
            return IsActive && BaseObject != null && PropertyOwner != null && !String.IsNullOrEmpty(PropertyName);
        }

        /// <summary>
        /// Returns true if the current sensitivity variable has both an owner and a property specified, along with at least one numeric value.
        /// </summary>
        /// <returns></returns>
        public bool OwnerPropertyAndValueSpecified()
        {
            if (OwnerAndPropertySpecified() && ValuesList != null)
            {
                // One usable value is enough: a list holding NaN, 5.0 and NaN returns true, while
                // a list holding only NaN entries, or an empty list, returns false.
                return ValuesList.Any(v => v.Value.IsNotNaN());
            }

            return false;
        }

        /// <summary>
        /// Returns true if the current owner has an integer property
        /// </summary>
        /// <returns></returns>
        public bool IsIntegerValue()
        {
            if (PropertyOwner == null || String.IsNullOrEmpty(PropertyName))
            {
                return false;
            }

            // Reflection looks up a public instance property by the exact name stored in
            // PropertyName on the owner's runtime type.
            var ownerProperty = PropertyOwner.GetType().GetProperty(PropertyName);
            // Only an exact Int32 counts: a property of type long or short, or a name the owner's
            // type does not have, returns false.
            return ownerProperty != null && ownerProperty.PropertyType == typeof (Int32);
        }

        /// <summary>
        /// Gets the valid values.
        /// </summary>
        /// <value>
        /// The valid values.
        /// </value>
        public IEnumerable<DoubleValue> ValidValues
        {
            // Where runs lazily, so the NaN filter is applied each time the sequence is enumerated
            // and reflects ValuesList at that moment.
            get { return ValuesList.Where(value => !Double.IsNaN(value.Value)); }
        }

        public override bool IsValidationContextItem()
        {
            return IsGood;
        }

        public override bool CanValidateItself
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // HasBeenReset stays true for the whole transaction below and goes back to false when
            // this token is disposed at the end of the block.
            using (SetHasBeenReset())
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    // The operation and this variable are locked before any field changes, and
                    // each value is locked inside the loop before its Value is overwritten.
                    transaction.Lock(this.Operation, this);
                    DisplayName = string.Empty;
                    UnitMeasurementName = string.Empty;
                    PropertyOwner = ModelItemAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).NullObject;
                    PropertyOwner = null;
                    PropertyName = null;
                    foreach (var value in ValuesList)
                    {
                        transaction.Lock(value);
                        // Values are set to NaN rather than removed, so the list keeps its length
                        // and ValidValues becomes empty.
                        value.Value = Double.NaN;
                    }
                    BaseObject = NamedItemAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).NullObject;
                    // Every change above is committed together at this point.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Correct the sensitivity property name to take the gas lift type into 
        /// account in the wellhead VPC case.
        /// </summary>
        /// <param name="wellHead">the wellhead in which the subject sensitivity variable is</param>
        /// <returns></returns>
        public string CorrectSensitivityPropertyName(WellHead wellHead)
        {
            // Without a wellhead, or when the wellhead does not use a gas-lift valve, the stored
            // name is returned unchanged.
            if (wellHead == null || !wellHead.UseGasliftValve)
            {
                return PropertyName;
            }

            if (PropertyName == "GasflowInjEquip")
            {
                // Example: a GasflowInjEquip variable on a VPC or multi-pointing wellhead with
                // FixedInjection diagnostics is reported under the target injection pressure name;
                // any other setup keeps GasflowInjEquip.
                if (wellHead.VpcOrMultiPointing() 
                    && wellHead.DiagnosticsType.Equals(GLDiagnosticType.FixedInjection))
                {
                    return CoreStrings.TargetInjectionPressure_PropertyName;
                }
            }
            else if (PropertyName == "SurfacePressure")
            {
                // The condition is negated: SurfacePressure becomes the surface injection rate
                // name unless the wellhead is VPC or multi-pointing with FixedPressure
                // diagnostics, which is the only case that keeps SurfacePressure.
                if (!(wellHead.VpcOrMultiPointing() 
                    && wellHead.DiagnosticsType.Equals(GLDiagnosticType.FixedPressure)))
                {
                    return CoreStrings.SurfaceInjectionRate_PropertyName;
                }
            }

            return PropertyName;
        }

        /// <summary>
        /// Disposable wrapper around has been reseted flag
        /// </summary>
        /// <returns></returns>
        private IDisposable SetHasBeenReset()
        {
            HasBeenReset = true;
            // The token is handed the action that clears the flag again, so the flag lasts only as
            // long as the caller's using block.
            return new DisposableToken(() => HasBeenReset = false);
        }

        /// <summary>
        /// Maps a relation name to the owner types it may be followed to; here only the Operation
        /// relation is listed, allowing WorkspaceDataRoot, Model and Operation.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> ALLOWED_RELATIONS_STAY_GC =
                 new Dictionary<string, ICollection<Type>>()
            {	
                { "Operation",new HashSet<Type> { // because we want to chase operation back to facility

                    typeof(WorkspaceDataRoot),
                    typeof(Model),
                    typeof(Operation)} },
                };

        #region Overrides

        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            // The chasing decision is delegated to the shared rule helper with this class's
            // relation table and null for the last argument.
            return GetChasingTechniqueFromRules(propertyName, cloningContext, ALLOWED_RELATIONS_STAY_GC, null);
        }

        #endregion

        internal SensitivityVariable(IDomainObjectImpl domainObjectImpl)
            : this(null, domainObjectImpl)
        {
        }

        internal SensitivityVariable(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplSensitivityVariable Impl
        {
            // The cast assumes the implementation object passed to the constructor implements
            // IImplSensitivityVariable; any other type throws InvalidCastException on first
            // access.
            get { return (IImplSensitivityVariable)Implementation; }
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplSensitivityVariable); }
        }

        [Description("Apply all")]
        public bool ApplyAll
        {
            get { return Impl.ApplyAll; }
            set
            {
                // The write-access check runs before the implementation value changes, so a
                // rejected write leaves ApplyAll as it was.
                Util.WriteAccess(this);
                Impl.ApplyAll = value;
            }
        }

        [Description("Is sensitivity variable active, used by system analysis")]
        public bool IsActive
        {
            get { return Impl.IsActive; }
            set
            {
                Util.WriteAccess(this);
                Impl.IsActive = value;
            }
        }

        public virtual SensitivityVariable NullObject
        {
            // Wraps a null implementation in a facade of this type.
            get { return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>((IDomainObjectImpl)null); }
        }

        [Description("")]
        public Operation Operation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Operation>(Impl.Operation); }
            set
            {
                Util.WriteAccess(this);
                // The facade is turned back into its implementation object and cast to
                // IImplOperation before it is stored.
                Impl.Operation = (IImplOperation)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Sensitivity Variable Type")]
        public SensitivityVariableType VariableType
        {
            get { return Impl.VariableType; }
            set
            {
                Util.WriteAccess(this);
                Impl.VariableType = value;
            }
        }

        public static bool operator !=(SensitivityVariable sensitivityVariable1, SensitivityVariable sensitivityVariable2)
        {
            return !(sensitivityVariable1 == sensitivityVariable2);
        }

        public static bool operator ==(SensitivityVariable sensitivityVariable1, SensitivityVariable sensitivityVariable2)
        {
            // Both operators go through the shared helper, and != is defined as the negation of ==
            // so the two always agree.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<SensitivityVariable>(sensitivityVariable1, sensitivityVariable2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Getters are added under keys produced by StringResolver; Add fails on a key that is
            // already present, so these keys must not also be added by the base class beforehand.
            dict.Add(StringResolver.mf5ztghr("", 39754), me => (me as SensitivityVariable).VariableType);
            dict.Add(StringResolver.mf5ztghr("", 23461), me => (me as SensitivityVariable).IsActive);
            dict.Add(StringResolver.mf5ztghr("", 39537), me => (me as SensitivityVariable).ApplyAll);
            dict.Add("Operation", me => (me as SensitivityVariable).Operation);
            dict.Add(StringResolver.mf5ztghr("", 50462), me => (me as SensitivityVariable).ValuesList);
            // The DurableId getter is added only when missing, because base.GetAttributeValue runs
            // later and a duplicate Add would fail.
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954)))
            {
                dict.Add(StringResolver.mf5ztghr("", 63954), me => (me as SensitivityVariable).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            valuesListCache = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any existing entry, unlike Add in the getter map; ValuesList
            // and DurableId get no setter, so they are read-only through this map.
            dict[StringResolver.mf5ztghr("", 39754)] = (me, value) => (me as SensitivityVariable).VariableType = (SensitivityVariableType)value;
            // The unboxing casts require the stored value to have the exact type, so passing an
            // int where bool is expected throws InvalidCastException.
            dict[StringResolver.mf5ztghr("", 23461)] = (me, value) => (me as SensitivityVariable).IsActive = (bool)value;
            dict[StringResolver.mf5ztghr("", 39537)] = (me, value) => (me as SensitivityVariable).ApplyAll = (bool)value;
            dict["Operation"] = (me, value) => (me as SensitivityVariable).Operation = (Operation)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var other = o as SensitivityVariable;
            // A non-null object of another type is unequal at once; a null argument still goes
            // through == so the helper decides how null is handled.
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash comes only from DurableId, so variables with the same DurableId fall into
            // the same hash bucket.
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class SensitivityVariableCreateArgs : ICreateArgs
        {
            public string Name { get; set; }
        }
    }//endof class
}//endof namespace
