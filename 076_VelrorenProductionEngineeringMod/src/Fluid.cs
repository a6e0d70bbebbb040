/*
 * Fluid is an abstract facade over an IImplFluid implementation object that it reaches through
 * Implementation. Each property getter reads from Impl, and each setter first calls
 * Util.WriteAccess(this) and then writes to Impl. Properties that link to other objects are
 * converted between facade and implementation through FacadeAccessor.Host.Admin. GetAttributeValue
 * and SetAttributeValue register name-keyed delegates for these same properties and then pass the
 * dictionary on to the base class. Cloning decisions come from two static rule tables, and the
 * FluidChanged event is stored in a field that is updated without locks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.PVTToolboxWrapper;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Represents the fluid composition of an oil or gas reservoir.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract class Fluid : NamedItem, IFluid
    {
        /// <summary>
        /// Rule table passed as the last argument to GetChasingTechniqueFromRules; every key maps
        /// to null rather than to a type set, and one key comes from StringResolver instead of
        /// nameof.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> operationRelevant =
            new Dictionary<string, ICollection<Type>>
            {{nameof(FluidLink), null},
             {StringResolver.mf5ztghr("", 35450), null},
             {nameof(Injector), null},
             {nameof(Source), null},
             {nameof(Zone), null}};

        /// <summary>
        /// Second rule table; both keys map to their own HashSet holding WorkspaceDataRoot and
        /// Model, and a duplicate key in either initializer would make the type's static
        /// initialization throw.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> containers =
            new Dictionary<string, ICollection<Type>>
            {{nameof(Model), new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}},
             {nameof(TemplateFluid), new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}}
            };

        /// <summary>
        /// Backing delegate for FluidChanged; it is null while nobody is subscribed, and it is
        /// replaced as a whole on every add or remove because delegates are immutable.
        /// </summary>
        private EventHandler fluidChanged;

        /// <summary>
        /// Occurs when changes to the fluid are announced to the model.
        /// </summary>
        public event EventHandler FluidChanged
        {
            add
            {
                // Compare-and-swap loop: combine onto the last seen value, and write only if the
                // field still holds that value. Example: thread A reads h1, thread B swaps in h2,
                // so A's CompareExchange returns h2 and A retries on h2, keeping B's handler.
                EventHandler handler = fluidChanged;
                EventHandler assumedValue;
                do
                {
                    assumedValue = handler;
                    EventHandler newValue = (EventHandler)Delegate.Combine(assumedValue, value);
                    handler = Interlocked.CompareExchange(ref fluidChanged, newValue, assumedValue);
                } while (handler != assumedValue);
            }

            // Same retry pattern as add; Delegate.Remove yields null once the last handler is
            // gone, and removing a handler that was never added leaves the delegate as it was.
            remove
            {
                EventHandler handler = fluidChanged;
                EventHandler assumedValue;
                do
                {
                    assumedValue = handler;
                    EventHandler newValue = (EventHandler)Delegate.Remove(assumedValue, value);
                    handler = Interlocked.CompareExchange(ref fluidChanged, newValue, assumedValue);
                } while (handler != assumedValue);
            }
        }

        /// <summary>
        /// Announce fluid changes to the model.
        /// </summary>
        public void AnnounceChangesToModel()
        {
            // The ?. reads the field once, so a concurrent removal of the last handler cannot
            // cause a null call; without the feature flag, nothing is raised at all.
            if (Model.PwiAsNeededFeature)
                fluidChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Turns off the Brauner-Ullman flag only when the viscosity method is UserTable; for every
        /// other method the flag is left untouched. fluid must not be null.
        /// </summary>
        public static void LiquidViscosityCalcChanged(IFluidViscosityProperties fluid)
        {
            if (fluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
                fluid.UseBraunerUllmanEquation = false;
        }

        /// <summary>
        /// Gets the model type of the fluid.
        /// </summary>
        public virtual FluidMode FluidModelType
        {
            // The base type reports black oil; derived fluid types override this to report their
            // own mode.
            get { return FluidMode.fluidBlackOil; }
        }

        /// <summary>
        /// Returns if overrides are allowed.
        /// </summary>
        /// <returns>true if allowed.</returns>
        public virtual bool AllowOverride()
        {
            // The base type disallows overrides; derived types return true to enable them.
            return false;
        }

        /// <summary>
        /// Returns an explicit chasingTechnique.
        /// This can be overridden by individual objects, if they need more fine-grade explicit control.
        /// </summary>
        /// <param name="propertyName">the propertyName</param>
        /// <param name="cloningContext">context.</param>
        /// <returns></returns>
        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            // Combines the property name and cloning context with the two static rule tables
            // defined above.
            return GetChasingTechniqueFromRules(propertyName, cloningContext, containers, operationRelevant);
        }

        /// <summary>
        /// Logs error reports generated in C++ and logged in the thin C# wrapper.
        /// Supports the normalized (e.g. duplicate reports removed even when different messages) or non-normalized (e.g. with
        /// duplicates) logging.
        /// </summary>
        /// <param name="errorReport">The <see cref="ErrorReport">ErrorReport</see> object.</param>
        /// <param name="defaultMessage">Default message to log is error report contains no messages</param>
        /// <param name="context">A brief additional text to help identifying the warning context, or null when not necessary.</param>
        /// <param name="mergeWarningInfo">Whether the log should be appended to the active logs or stacked after completion.</param>
        /// <param name="removeDuplicates">Whether to remove duplicate entries, even with different messages.</param>
        public void LogErrorReport(
            ErrorReport errorReport,
            string defaultMessage = null,
            string context = null,
            bool mergeWarningInfo = true,
            bool removeDuplicates = false)
        {
            // When context is null the fluid's Name is used instead, so every entry logged through
            // this method carries a label; the other options pass through unchanged.
            FluidModelExtensions.LogErrorReport(errorReport, context ?? Name,
                defaultMessage: defaultMessage, mergeWarningInfo: mergeWarningInfo, removeDuplicates: removeDuplicates);
        }

        /// <summary>
        /// NaN is never converted: it is replaced with -1e+31, for example ConvertValue(m,
        /// double.NaN) returns -1e+31. Any other value goes through the engine converter that the
        /// factory returns for the measurement.
        /// </summary>
        protected static double ConvertValue(string measurement, double value) =>
            double.IsNaN(value)
                ? -1e+31
                : ModelUnitConverterFactory.ToEngineConverter(measurement)(value);

        /// <summary>
        /// Internal, so fluids are only constructed from within this assembly; both constructors
        /// end up in the base constructor.
        /// </summary>
        internal Fluid([NotNull] IFacadeAccessor accessor, [NotNull] IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Chains to the main constructor with a null accessor.
        /// </summary>
        internal Fluid([NotNull] IDomainObjectImpl domainObjectImpl) :
            this(null, domainObjectImpl)
        {

        }

        /// <summary>
        /// Every property goes through this cast, so an Implementation of any other type throws
        /// InvalidCastException on first access.
        /// </summary>
        private IImplFluid Impl
        {
            get { return (IImplFluid)Implementation; }
        }

        /// <summary>
        /// Exposes the implementation interface that Impl casts to.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplFluid); }
        }

        [Description("Comment")]
        public string Comment
        {
            get { return Impl.Comment; }
            set
            {
                // WriteAccess runs before the write, so if it throws, the implementation keeps its
                // old value.
                Util.WriteAccess(this);
                Impl.Comment = value;
            }
        }

        [Description("")]
        public FluidLink FluidLink
        {
            // Getter maps the implementation object to its facade, and the setter maps the facade
            // back and casts it to the specific implementation interface; the other link
            // properties below follow the same pattern.
            get { return FacadeAccessor.Host.Admin.ToFacade<FluidLink>((IDomainObjectImpl)Impl.FluidLink); }
            set
            {
                Util.WriteAccess(this);
                Impl.FluidLink = (IImplFluidLink)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Fluid has local overrides")]
        public bool HasOverride
        {
            get { return Impl.HasOverride; }
            set
            {
                Util.WriteAccess(this);
                Impl.HasOverride = value;
            }
        }

        [Description("")]
        public Injector Injector
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Injector>((IDomainObjectImpl)Impl.Injector); }
            set
            {
                Util.WriteAccess(this);
                Impl.Injector = (IImplInjector)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Is Built-in Template")]
        public bool IsBuiltinTemplate
        {
            get { return Impl.IsBuiltinTemplate; }
            set
            {
                Util.WriteAccess(this);
                Impl.IsBuiltinTemplate = value;
            }
        }

        [Description("Is Template")]
        public bool IsTemplate
        {
            get { return Impl.IsTemplate; }
            set
            {
                Util.WriteAccess(this);
                Impl.IsTemplate = value;
            }
        }

        [Description("")]
        public Model Model
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Model>((IDomainObjectImpl)Impl.Model); }
            set
            {
                Util.WriteAccess(this);
                Impl.Model = (IImplModel)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public Source Source
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Source>((IDomainObjectImpl)Impl.Source); }
            set
            {
                Util.WriteAccess(this);
                Impl.Source = (IImplSource)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public Fluid TemplateFluid
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Fluid>((IDomainObjectImpl)Impl.TemplateFluid); }
            set
            {
                Util.WriteAccess(this);
                Impl.TemplateFluid = (IImplFluid)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public UserEquipment UserEquipment
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<UserEquipment>((IDomainObjectImpl)Impl.UserEquipment); }
            set
            {
                Util.WriteAccess(this);
                Impl.UserEquipment = (IImplUserEquipment)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public WellHead WellHead
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellHead>((IDomainObjectImpl)Impl.WellHead); }
            set
            {
                Util.WriteAccess(this);
                Impl.WellHead = (IImplWellHead)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public Zone Zone
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Zone>((IDomainObjectImpl)Impl.Zone); }
            set
            {
                Util.WriteAccess(this);
                Impl.Zone = (IImplZone)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        public static bool operator !=(Fluid fluid1, Fluid fluid2)
        {
            // Defined through == so that the two operators cannot disagree.
            return !(fluid1 == fluid2);
        }

        public static bool operator ==(Fluid fluid1, Fluid fluid2)
        {
            // Both operands, including nulls, are handed to the shared helper.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(fluid1, fluid2);
        }

        /// <summary>
        /// Uses Add, so a key that is already present, including one the base adds later for the
        /// same name, throws. Each lambda casts with as, so a non-Fluid target ends in a
        /// NullReferenceException.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.mf5ztghr("", 41180), me => (me as Fluid).Comment);
            dict.Add(StringResolver.mf5ztghr("", 3012), me => (me as Fluid).IsTemplate);
            dict.Add(StringResolver.mf5ztghr("", 39441), me => (me as Fluid).IsBuiltinTemplate);
            dict.Add(StringResolver.mf5ztghr("", 60208), me => (me as Fluid).HasOverride);
            dict.Add(nameof(FluidLink), me => (me as Fluid).FluidLink);
            dict.Add(nameof(Injector), me => (me as Fluid).Injector);
            dict.Add(nameof(Model), me => (me as Fluid).Model);
            dict.Add(nameof(Source), me => (me as Fluid).Source);
            dict.Add(nameof(Zone), me => (me as Fluid).Zone);
            dict.Add(StringResolver.mf5ztghr("", 37923), me => (me as Fluid).UserEquipment);
            dict.Add(StringResolver.mf5ztghr("", 48131), me => (me as Fluid).WellHead);
            dict.Add(nameof(TemplateFluid), me => (me as Fluid).TemplateFluid);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so existing entries are overwritten, and base entries assigned
        /// afterwards under the same key win. A value of the wrong type throws
        /// InvalidCastException, and null for a bool property fails on unboxing.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.mf5ztghr("", 41180)] = (me, value) => (me as Fluid).Comment = (string)value;
            dict[StringResolver.mf5ztghr("", 3012)] = (me, value) => (me as Fluid).IsTemplate = (bool)value;
            dict[StringResolver.mf5ztghr("", 39441)] = (me, value) => (me as Fluid).IsBuiltinTemplate = (bool)value;
            dict[StringResolver.mf5ztghr("", 60208)] = (me, value) => (me as Fluid).HasOverride = (bool)value;
            dict[nameof(FluidLink)] = (me, value) => (me as Fluid).FluidLink = (FluidLink)value;
            dict[nameof(Injector)] = (me, value) => (me as Fluid).Injector = (Injector)value;
            dict[nameof(Model)] = (me, value) => (me as Fluid).Model = (Model)value;
            dict[nameof(Source)] = (me, value) => (me as Fluid).Source = (Source)value;
            dict[nameof(Zone)] = (me, value) => (me as Fluid).Zone = (Zone)value;
            dict[StringResolver.mf5ztghr("", 37923)] = (me, value) => (me as Fluid).UserEquipment = (UserEquipment)value;
            dict[StringResolver.mf5ztghr("", 48131)] = (me, value) => (me as Fluid).WellHead = (WellHead)value;
            dict[nameof(TemplateFluid)] = (me, value) => (me as Fluid).TemplateFluid = (Fluid)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null argument that is not a Fluid is unequal; null and Fluid arguments fall
            // through to == and its helper.
            Fluid other = o as Fluid;
            if (o != null && ReferenceEquals(other, null))
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so it stays stable for as long as DurableId
            // does.
            return DurableId.GetHashCode();
        }
    }
}
