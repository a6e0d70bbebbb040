/*
 * Presents one fluid source of a named owner and keeps its displayed fluid and phase ratios
 * current. The constructor resolves services and subscribes to change events on the owner, the
 * source and the model, and for perforations also on the borehole, location and zone links. It
 * then writes the current fluid back onto the source through RefreshFluid and builds the ratios
 * view model through RefreshFluidPhaseRatiosViewModel. The fluid shown comes from the
 * perforation's zone when one is found, otherwise from the source itself for the current model.
 * Change handlers turn domain events into property notifications or a rebuild of the ratios view
 * model, and GetPropertyError validates override ratios through the validation service.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Infrastructure;
using System;
using System.Linq;


namespace Velroren.Production.Engineering.Views.Fluid
{
    using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    // <Class FluidSourceDisplay='VM corresponding to 'FluidSourceDisplay'
    public class FluidSourceDisplay : ViewModel
    {
        // <Constructor='Host construction'
        public FluidSourceDisplay(NamedItem fluidOwner, IFluidSource fluidSource, Model model, string fixedSourceName, IFlashResultProvider flashResultProvider)
        {
            // The property view model factory is resolved first and is required. Without it,
            // construction stops with an ArgumentException before any subscription is made, so
            // every child view model created later can rely on a non-null factory.
            if ((propertyViewModelFactory = ServiceDirectory.GetService<IPropertyViewModelFactory>()) == null)
            {
                throw new ArgumentException("The property view model factory needs to be registered!");
            }

            _fixedSourceName = fixedSourceName;
            FluidOwner = fluidOwner;
            FluidSource = fluidSource;
            _model = model;


            _flashResultProvider = flashResultProvider;


            //Hook up to the changes to the fluid owner and the fluid source

            ModelItem localFluidSource = FluidSource.DurableId.Resolve<ModelItem>();

            // Owner changes drive name notifications. The source is subscribed through the model
            // item resolved from its durable id, not through the IFluidSource reference passed in.
            RegisterSubscription(new DomainObjectChangedSubscription(FluidOwner, FluidOwner_DataChanged));
            RegisterSubscription(new DomainObjectChangedSubscription(localFluidSource, FluidSource_DataChanged));


            // The model is routed to the same handler as the source. A model change that reports
            // FluidType therefore also raises IsOverride, AllowOverride and GlobalFluid
            // notifications and rebuilds the ratios view model.
            RegisterSubscription(new DomainObjectChangedSubscription(model, FluidSource_DataChanged));


            // <CodeBlock WellHead Equipment Data Model Modification>
            if (FluidSource is Perforation)
            {
                // Perforations can take their fluid from a zone, so changes to the borehole, the
                // location and the zone link accessor are watched as well. A null well string,
                // borehole or location simply skips that subscription.
                Perforation perforation = FluidSource as Perforation;
                if (perforation.WellString != null && perforation.WellString.Borehole != null)
                {
                    RegisterSubscription(new DomainObjectChangedSubscription(perforation.WellString.Borehole, Borehole_Changed));
                }
                if (perforation.Location != null)
                {
                    RegisterSubscription(new DomainObjectChangedSubscription(perforation.Location, Location_Changed));
                }

                ZoneLinkAccessor zoneLinkAccessor = ZoneLinkAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
                RegisterSubscription(new AccessorChangedSubscription(zoneLinkAccessor, ZoneLinkAccessor_Changed, true));
            }
            // </CodeBlock Equipment Data Model Modification>

            //Use the global Fluid unless this source is overridden
            RefreshFluid(GlobalFluid);
            // The validation service is resolved after RefreshFluid has run. GetPropertyError
            // treats a null service as meaning no error.
            _validationService = ServiceDirectory.GetService<IValidationService>();
            // The ratios view model is built last, once the fluid has been written to the source
            // and subscribed to.
            RefreshFluidPhaseRatiosViewModel();

        }
        // </Constructor>
        #region Properties
        public bool IsWellstreamOutletFluid { get; set; }

        /// <summary>
        /// Backing field for the ratios view model currently shown.
        /// RefreshFluidPhaseRatiosViewModel unregisters and replaces it.
        /// </summary>
        private FluidPhaseRatiosViewModel _fluidPhaseRatiosViewModel;

        // <ReadWriteProperty='FluidPhaseRatios='A view model that represents the TemplateFluid that is in use'">
        public FluidPhaseRatiosViewModel FluidPhaseRatiosViewModel
        {
            get { return _fluidPhaseRatiosViewModel; }

            set
            {
                // The notification is raised only when a different instance is assigned.
                if (_fluidPhaseRatiosViewModel != value)
                {
                    _fluidPhaseRatiosViewModel = value;
                    OnPropertyChanged("FluidPhaseRatiosViewModel");
                }
            }
        }
        // </ReadWriteProperty>

        // <ReadOnlyProperty='WellName'>
        public string WellName
        {
            get
            {
                // Only a wellhead owner yields a well name. Any other owner type gives an empty
                // string, not null.
                if (FluidOwner is WellHead)
                {
                    return FluidOwner.Name;
                }
                else
                {
                    return string.Empty; //will be other than welltype
                }
            }
        }
        // </ReadOnlyProperty>

        // <ReadOnlyProperty='Wellbore source name'>
        public string SourceName
        {
            get
            {
                // A missing source yields null, unlike the empty string returned by WellName.
                if (FluidSource == null)
                {
                    return null;
                }
                NamedItem localFluidSource = FluidSource.DurableId.Resolve<NamedItem>();

                // The resolved source's own name wins unless the fixed name is the wellstream
                // outlet or gas lift name. Example: with a resolved source and a fixed name equal
                // to CoreStrings.WellstreamOutlet, this branch is skipped; the fixed name is not
                // blank, so it is returned.
                if (localFluidSource != null && _fixedSourceName != CoreStrings.WellstreamOutlet && _fixedSourceName != CoreStrings.GasliftFluidSourceName)
                {
                    return localFluidSource.Name; //This is the switch that toggles the name between Equipment/Well Flow Path+Fluid Source

                }
                // Falls back to the owner's name only when no fixed name was given. Otherwise the
                // fixed name is returned, even when the owner is null.
                if (this.FluidOwner != null && string.IsNullOrWhiteSpace(_fixedSourceName))
                {
                    return this.FluidOwner.Name; //This is the switch that toggles the name between Equipment/Well Flow Path+Fluid Source

                }
                else
                {
                    return _fixedSourceName;
                }
            }
        }
        // </ReadOnlyProperty>

        //// <ReadOnlyProperty='Fluid for the FluidSource'">
        public Fluid GlobalFluid
        {
            // Reading this may evaluate UseZone, which assigns AssociatedZone and so can register
            // a zone subscription as a side effect.
            get
            {
                if (FluidSource != null)
                {
                    // For a perforation with a zone, the zone's fluid for the current model is
                    // returned instead of the perforation's own fluid.
                    if (this.UseZone && FluidSource is Perforation)
                    {
                        return this.AssociatedZone.GetAssociatedFluid(_model);
                    }
                    return FluidSource.GetAssociatedFluid(_model);
                }

                return null;
            }

            set
            {
                // Comparison is by reference. Assigning the same fluid skips the write and the
                // rebuild but still raises the two ratio type notifications.
                if (value != this.GlobalFluid)
                {
                    RefreshFluid(value);
                    RefreshFluidPhaseRatiosViewModel();
                }
                OnPropertyChanged("GasOilRatioType");
                OnPropertyChanged("GasWaterRatioType");
            }
        }
        //// </ReadOnlyProperty>

        //// <ReadOnlyProperty='FluidOwner'>
        public NamedItem FluidOwner { get; private set; }
        //// </ReadOnlyProperty>

        //// <ReadOnlyProperty='FluidSource'>
        public IFluidSource FluidSource { get; private set; }
        //// </ReadOnlyProperty>

        //// <ReadOnlyProperty='IsFluidReadOnly'>
        public bool IsFluidReadOnly
        {
            get
            {
                // The fluid cannot be edited in compositional mode or when it comes from a zone.
                // Evaluating UseZone here can also set AssociatedZone.
                if (_model.FluidType == FluidMode.fluidCompositional || UseZone) return true;
                return false;
            }
        }
        //// </ReadOnlyProperty>

        //// <ReadOnlyProperty='AllowOverride'>
        public bool AllowOverride
        {
            get
            {
                // Override needs a source and a fluid that permits it. FluidLink sources allow it
                // only while coning data is off, and other sources only if they implement
                // IOverrideFluidSource. Example: a FluidLink with UseConingData false returns true
                // here even if it does not implement IOverrideFluidSource, yet IsOverride still
                // returns false for it.
                if (FluidSource != null && GlobalFluid != null && GlobalFluid.AllowOverride())
                {
                    if (FluidSource is FluidLink)
                    {
                        FluidLink fluidLink = FluidSource as FluidLink;
                        return !fluidLink.UseConingData;
                    }
                    else if (!(FluidSource is IOverrideFluidSource))
                    {
                        return false;
                    }
                    return true;
                }
                else return false;
            }
        }
        //// </ReadOnlyProperty>

        //// <ReadOnlyProperty='UseZone'>
        public bool UseZone
        {
            get
            {
                // Besides answering, this getter stores the perforation's zone in AssociatedZone
                // each time a zone is found. The setter ignores an unchanged zone, so repeated
                // reads do not stack subscriptions. When no zone is found it returns false and
                // leaves AssociatedZone as it was.
                if (FluidSource is Perforation)
                {
                    Perforation perforation = FluidSource as Perforation;
                    // GetAssociatedZone is called twice; the result of the second call is the one
                    // stored.
                    if (perforation.GetAssociatedZone() != null)

                    {
                        AssociatedZone = perforation.GetAssociatedZone();
                        return true;
                    }

                }
                return false;
            }

        }
        //// </ReadOnlyProperty>

        //// <ReadWriteProperty='IsOverride'>
        public bool IsOverride
        {
            get
            {
                // An override counts only while AllowOverride holds. A flag still set on the
                // source reads as false once override is no longer allowed.
                if (!this.AllowOverride)
                {
                    return false;
                }

                return (FluidSource is IOverrideFluidSource) && (FluidSource as IOverrideFluidSource).UseFluidOverrides;
            }

            set
            {
                // The write happens under a transaction lock on the source, and
                // TrySetOverridePhaseRatios receives GetEffectivePhaseRatios as a callback that
                // supplies the current ratios. This setter does not rebuild the view model itself;
                // FluidSource_DataChanged does that when the source reports UseFluidOverrides.
                if (IsOverride != value && FluidSource is IOverrideFluidSource)
                {
                    using (INuTransaction tr = NuDataManager.NewTransaction())
                    {
                        tr.Lock(FluidSource);
                        (FluidSource as IOverrideFluidSource).TrySetOverridePhaseRatios(value, GetEffectivePhaseRatios);

                        tr.Commit();
                    }
                }

            }
        }
        //// </ReadWriteProperty>

        // <ReadOnlyProperty='Title'">
        public override string Title
        {
            get { return this.SourceName; }
        }
        // </ReadOnlyProperty>

        // <ReadWriteProperty='AssociatedZone'>
        private Zone _associatedZone;
        public Zone AssociatedZone
        {
            get
            {
                return _associatedZone;
            }
            set
            {
                // Subscriptions to the old zone are dropped before the new zone is subscribed, so
                // at most one zone is watched at a time.
                if (_associatedZone != value)
                {
                    if (_associatedZone != null)
                    {
                        UnregisterSubscriptions(_associatedZone);
                    }

                    _associatedZone = value;
                    if (_associatedZone != null)
                    {
                        RegisterSubscription(new DomainObjectChangedSubscription(_associatedZone, AssociatedZone_Changed));
                    }
                    OnPropertyChanged("AssociatedZone");
                }
            }
        }
        //// </ReadWriteProperty>
        //// <ReadOnlyProperty='CanShowPhaseRatios'>
        public bool CanShowPhaseRatios
        {
            get
            {
                // Phase ratios are hidden only for PVT fluids; a null fluid still counts as
                // showable.
                return !(this.GlobalFluid is PVTFluid);
            }
        }
        //// </ReadOnlyProperty>

        #endregion

        protected override string GetPropertyError(string propertyName)
        {
            // Validation applies only while an override source exists and uses fluid overrides. In
            // every other case the property reports no error.
            if (_validationService == null)
            {
                return string.Empty;
            }

            if (!HasOverrideFluidSource || !this.FluidSourceOverridePhaseRatiosViewModel.OverrideFluidSource.UseFluidOverrides)
            {
                return string.Empty;
            }

            string modelPropertyName = string.Empty;
            string errorMessage = string.Empty;


            // The UI property name is mapped to a model property name through the selected ratio
            // type. Example: "GasOilRatioValue" with GOR selected maps to "GOR", and
            // "GasWaterRatioValue" with WaterCut maps to "WaterCut". Any other name maps to empty,
            // which returns no error.
            switch (propertyName)
            {
                case "GasWaterRatioValue":
                    if (this.FluidSourceOverridePhaseRatiosViewModel.UseWaterRatioType.Value is GasWaterRatioType)
                    {
                        switch ((GasWaterRatioType)this.FluidSourceOverridePhaseRatiosViewModel.UseWaterRatioType.Value)
                        {
                            case GasWaterRatioType.WaterCut:
                                modelPropertyName = "WaterCut";
                                break;
                            case GasWaterRatioType.GWR:
                                modelPropertyName = "GWR";
                                break;
                            case GasWaterRatioType.WGR:
                                modelPropertyName = "WGR";
                                break;
                            default:
                                modelPropertyName = string.Empty;
                                break;
                        }
                    }

                    break;

                case "GasOilRatioValue":
                    if (this.FluidSourceOverridePhaseRatiosViewModel.UseGasRatioType.Value is GasOilRatioType)
                    {
                        switch ((GasOilRatioType)this.FluidSourceOverridePhaseRatiosViewModel.UseGasRatioType.Value)
                        {
                            case GasOilRatioType.GLR:
                                modelPropertyName = "GLR";
                                break;
                            case GasOilRatioType.GOR:
                                modelPropertyName = "GOR";
                                break;
                            case GasOilRatioType.LGR:
                                modelPropertyName = "LGR";
                                break;
                            case GasOilRatioType.OGR:
                                modelPropertyName = "OGR";
                                break;
                            default:
                                modelPropertyName = string.Empty;
                                break;
                        }
                    }

                    break;

                default:
                    modelPropertyName = string.Empty;
                    break;

            }

            if (string.IsNullOrWhiteSpace(modelPropertyName))
            {
                return string.Empty;
            }

            // General property validation runs on the model item resolved from the override
            // source's durable id. Any issue's message is formatted before it is returned.
            ModelItem overrideFluidSource = (this.FluidSourceOverridePhaseRatiosViewModel.OverrideFluidSource as IFluidSource).DurableId.Resolve<ModelItem>();
            ValidationIssue localvalidationIssue = _validationService.ValidateProperty(overrideFluidSource, modelPropertyName);

            //handles the general property validation

            if (localvalidationIssue != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(localvalidationIssue);
                return localvalidationIssue.Message;
            }

            //handles the validation for Ratios particular to Extreme Cases.
            Fluid overrideFluid = (this.FluidSourceOverridePhaseRatiosViewModel.OverrideFluidSource as IFluidSource).GetAssociatedFluid(_model);
            // Extreme ratio cases are checked against the override fluid only when no general
            // issue was found, and that result is returned as is.
            errorMessage = this.FluidSourceOverridePhaseRatiosViewModel.OverrideFluidSource.FluidExtremeCasesValidationUI(modelPropertyName, overrideFluid);

            return errorMessage;
        }


        //// <ReadOnlyProperty='FluidSourceOverridePhaseRatiosViewModel'>
        FluidSourceOverridePhaseRatiosViewModel overrideSource = null;
        internal FluidSourceOverridePhaseRatiosViewModel FluidSourceOverridePhaseRatiosViewModel
        {
            get
            {
                // Created lazily and cached in overrideSource. It is built only for
                // override-capable sources that have a fluid in the current model, so it can stay
                // null. RefreshFluidPhaseRatiosViewModel clears the cache so that the next read
                // builds a fresh one.
                if (overrideSource == null && FluidSource is IOverrideFluidSource)
                {
                    IOverrideFluidSource localFluidSource = FluidSource as IOverrideFluidSource;

                    Fluid localFluid = localFluidSource.GetAssociatedFluid(_model);
                    if (localFluid != null)
                    {
                        overrideSource = RegisterContent(new FluidSourceOverridePhaseRatiosViewModel(localFluidSource, _model, propertyViewModelFactory));
                    }
                }
                return overrideSource;
            }
        }

        //// </ReadOnlyProperty>
        private bool HasOverrideFluidSource
        {
            get
            {
                // Reading this getter may create the override view model on first access.
                return FluidSourceOverridePhaseRatiosViewModel != null &&
                    FluidSourceOverridePhaseRatiosViewModel.OverrideFluidSource != null;
            }
        }

        /// <summary>
        /// Rebuilds the ratios view model from scratch. Both the current view model and the cached
        /// override view model are unregistered first, so their subscriptions do not outlive the
        /// replacement.
        /// </summary>
        private void RefreshFluidPhaseRatiosViewModel()
        {
            // <Code 'Wipe out the old VM'>
            base.UnregisterContent(this.FluidPhaseRatiosViewModel);
            base.UnregisterContent(overrideSource);
            overrideSource = null;
            // </Code>

            // <Code 'Reset the VM'>
            if (IsOverride)
            {
                // With override active, the lazily rebuilt override view model is used; if it
                // cannot be built, the property becomes null.
                this.FluidPhaseRatiosViewModel = this.FluidSourceOverridePhaseRatiosViewModel;
            }
            else if (GlobalFluid != null)
            {
                // Fluids that expose ratios directly get the plain view model. Any other fluid has
                // its ratios obtained through the flash result provider.
                if (GlobalFluid is IFluidRatios)
                {
                    this.FluidPhaseRatiosViewModel = base.RegisterContent(new FluidPhaseRatiosViewModel(this.GlobalFluid, _model, propertyViewModelFactory));
                }
                else
                {
                    FluidFlashPhaseRatiosViewModel fluidFlashVm = new FluidFlashPhaseRatiosViewModel(this.GlobalFluid, _model, _flashResultProvider, propertyViewModelFactory);

                    this.FluidPhaseRatiosViewModel = base.RegisterContent(fluidFlashVm);
                }

            }

            // A missing fluid always leaves no view model, whichever branch ran above.
            if (GlobalFluid == null)
            {
                this.FluidPhaseRatiosViewModel = null;
            }
            // </Code>

            // <Code 'Announce'>
            OnPropertyChanged("FluidPhaseRatiosViewModel");
            // </Code>
        }

        /// <summary>
        /// Moves the fluid subscription to the new fluid and writes that fluid onto the source. The
        /// old fluid's subscriptions are removed before the early return, so a null fluid or source
        /// leaves no fluid subscribed. The constructor calls this with the current GlobalFluid, so
        /// the same fluid is unsubscribed and then written back.
        /// </summary>
        private void RefreshFluid(Fluid globalFluid)
        {
            if (GlobalFluid != null)
            {
                base.UnregisterSubscriptions(GlobalFluid);
            }

            if (globalFluid == null || FluidSource == null)
            {
                return;
            }

            // <Code 'reset the fluid if the source did not have one'>            
            if (!DataHelper.IsNullObject(globalFluid))
            {
                // Null-object fluids are not written. A failed write is abandoned and logged
                // rather than rethrown, and the refresh carries on.
                using (INuTransaction tr = NuDataManager.NewTransaction())
                {
                    try
                    {
                        tr.Lock(FluidSource);

                        FluidSource.SetAssociatedFluid(_model, globalFluid);

                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        tr.Abandon();

                        NuLogger.Error(string.Format("Failed to reset the local fluid data for {0}", SourceName), ex);
                    }
                }
            }
            // </Code>


            if (GlobalFluid != null)
            {
                // GlobalFluid is read again after the write, so the subscription goes to whatever
                // the source or its zone now reports.
                RegisterSubscription(new DomainObjectChangedSubscription(GlobalFluid, GlobalFluid_DataChanged));
            }

            // Passing null announces that every property may have changed.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Get the phase ratios for the fluid source when considering override value
        /// </summary>
        /// <returns>Fluid Ratios that represent the current phase ratios</returns>
        private IFluidRatios GetEffectivePhaseRatios()
        {
            // Ratios are supplied only when an override source exists. In oil-gas-water mode the
            // fluid itself is used if it implements IFluidRatios. In black oil or MFL mode, the
            // flash results for the fluid's durable id are fetched. Any other mode gives null.
            if (HasOverrideFluidSource)
            {
                if (_model.FluidType == FluidMode.OilGasWaterFluid)
                {
                    return GlobalFluid as IFluidRatios;
                }
                else if (_model.FluidType == FluidMode.fluidBlackOil || _model.FluidType == FluidMode.fluidMFL)
                {
                    return _flashResultProvider.GetFlashResults(((OdtDomainObjectBase)GlobalFluid).DurableId);
                }
            }

            return null;
        }


        private void FluidOwner_DataChanged(object sender, DomainObjectChangeEventArgs args)
        {
            // An owner rename affects both names, because SourceName can fall back to the owner's
            // name.
            if (args.PropertyNames.Contains("Name"))
            {
                OnPropertyChanged("SourceName");
                OnPropertyChanged("WellName");
            }
        }

        private void FluidSource_DataChanged(object sender, DomainObjectChangeEventArgs args)
        {
            // Each property name in the event is checked separately, so one event can raise
            // several notifications and rebuilds.
            foreach (string item in args.PropertyNames)
            {
                if (item == "Name")
                {
                    OnPropertyChanged("SourceName");
                }
                else if (item == "UseConingData")
                {
                    OnPropertyChanged("AllowOverride");
                }
                else if (item == "UseFluidOverrides" || item == "AssociatedBlackOilFluid" || item == "AssociatedCompositionalFluid"
                    || item == "AssociatedMFLFluid" || item == "FluidType")
                {
                    // Changes to the override flag or the fluid assignment can change which fluid
                    // applies and which view model type is needed.
                    OnPropertyChanged("IsOverride");
                    OnPropertyChanged("AllowOverride");
                    OnPropertyChanged("GlobalFluid");

                    //Need to refresh the override source as it may have changed type
                    RefreshFluidPhaseRatiosViewModel();
                }
            }
        }

        private void GlobalFluid_DataChanged(object sender, DomainObjectChangeEventArgs args)
        {
            bool changed = false;

            foreach (string s in args.PropertyNames)
            {
                // Any ratio or template fluid change invalidates every property. Several matching
                // names in one event still raise the notification only once.
                if (s.Equals("WaterCut") || s.Equals("GWR") || s.Equals("WGR") || s.Equals("GLR") || s.Equals("LGR") || s.Equals("GOR")
                    || s.Equals("OGR"))
                {
                    changed = true;
                }
                else if (s.Equals("TemplateFluid"))
                {
                    changed = true;
                }
            }

            if (changed)
            {
                OnPropertyChanged(null);
            }
        }

        // <CodeBlock WellHead Equipment Data Model Modification>
        private void Borehole_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // A ShowZones change is treated as one that can change the zone association, so the
            // read-only state and the zone-dependent properties are announced again.
            if (e.PropertyNames.Contains("ShowZones"))
            {
                OnPropertyChanged("IsFluidReadOnly");
                this.NotifiyForZoneChange();
            }
        }

        private void Location_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Of the location's changes, only top measured depth is acted on.
            if (e.PropertyNames.Contains("TopMeasuredDepth"))
            {
                OnPropertyChanged("IsFluidReadOnly");
                this.NotifiyForZoneChange();
            }
        }

        private void AssociatedZone_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            bool changed = false;
            foreach (string s in e.PropertyNames)
            {
                // Of the zone's changes, only its fluid assignments are acted on.
                if (s == "AssociatedFluid" || s == "AssociatedBlackOilFluid" || s == "AssociatedCompositionalFluid")
                {
                    changed = true;
                }
            }

            if (changed)
            {
                this.NotifiyForZoneChange();
            }
        }

        /// <summary>
        /// Raises notifications for the override flag, the fluid, and the gas-oil and gas-water
        /// ratio names so that bindings read them again. It does not rebuild the ratios view model.
        /// </summary>
        private void NotifiyForZoneChange()
        {
            OnPropertyChanged("AllowOverride");
            OnPropertyChanged("GlobalFluid");
            OnPropertyChanged("GasOilRatioType");
            OnPropertyChanged("GasOilRatioValue");
            OnPropertyChanged("GasOilRatioUnitMeasurement");
            OnPropertyChanged("GasWaterRatioType");
            OnPropertyChanged("GasWaterRatioValue");
            OnPropertyChanged("GasWaterRatioUnitMeasurement");
        }

        private void ZoneLinkAccessor_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only changes to the zone top or bottom depths are acted on here.
            if (e.PropertyNames.Contains("ZoneTopMeasuredDepth") || e.PropertyNames.Contains("ZoneBottomMeasuredDepth"))
            {
                OnPropertyChanged("IsFluidReadOnly");
                this.NotifiyForZoneChange();
            }
        }

        /// <summary>
        /// Model whose fluid mode and fluid assignments every fluid lookup in this class uses.
        /// </summary>
        private readonly Model _model;

        private readonly string _fixedSourceName;

        /// <summary>
        /// Resolved after the initial refresh and may be null; GetPropertyError then reports no
        /// error.
        /// </summary>
        private readonly IValidationService _validationService;
        // </CodeBlock Equipment Data Model Modification>
        private readonly IFlashResultProvider _flashResultProvider;

        /// <summary>
        /// Guaranteed non-null by the constructor check. It is passed to every ratios view model
        /// created here.
        /// </summary>
        private readonly Velroren.Production.Engineering.UI.Infrastructure.IPropertyViewModelFactory propertyViewModelFactory;
    }
    // </Class>
}
