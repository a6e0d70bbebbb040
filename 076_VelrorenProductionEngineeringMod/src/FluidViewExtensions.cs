/*
 * Extension methods that connect the model's fluid component library and fluid entities to the PVT
 * toolbox and PVT services wrappers. Component lists for views are built by merging the model's
 * user-defined components with entries read from the toolbox library for the model's fluid
 * package. Characterisation, phase-envelope and tuning calls first activate the toolbox for the
 * relevant package and then run under PVTToolboxSetup.PVTToolBoxLock, logging error reports
 * instead of throwing. ConvertMasterComponentList switches the component library to a new package
 * by converting each library component on its own in memory, and only then renames components,
 * turns unconvertible ones into user components, clears hidden properties and deletes listed
 * components, each step in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.PVTServicesWrapper;
using CompositionalFluidDescription = Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidDescription;
using ComponentLibraryFluidExtension = Velroren.Production.Engineering.Model.StandardDomain.ComponentLibraryFluidExtension;
using OptionUnavailableException = Velroren.Production.PVTToolboxWrapper.OptionUnavailableException;
using PropertyOutOfRangeException = Velroren.Production.PVTToolboxWrapper.PropertyOutOfRangeException;
using RelatedPropertyOutOfRangeException = Velroren.Production.PVTToolboxWrapper.RelatedPropertyOutOfRangeException;
using pvtEnumFlash = Velroren.Production.PVTToolboxWrapper.pvtEnumFlash;
using pvtEnumGasRatioType = Velroren.Production.PVTToolboxWrapper.pvtEnumGasRatioType;
using pvtEnumHCForm = Velroren.Production.PVTToolboxWrapper.pvtEnumHCForm;
using pvtEnumPropertySource = Velroren.Production.PVTToolboxWrapper.pvtEnumPropertySource;
using CharacterisationControl = Velroren.Production.PVTToolboxWrapper.CharacterisationControl;
using pvtEnumWaterRatioType = Velroren.Production.PVTToolboxWrapper.pvtEnumWaterRatioType;
using System.IO;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Trace = System.Diagnostics.Trace;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Extensions methods for various Fluid entities
    /// </summary>
    public static class FluidViewExtensions
    {
        /// <summary>
        /// Serialises GetMasterComponents; no other method in this class takes it, so the other
        /// listing methods run without it.
        /// </summary>
        private static readonly object fluidViewLockObj = new object();

        /// <summary>
        /// Public so other code can share it; CopyFluidDataTo holds it while it reads
        /// FileBasedFluid.FluidData and copies it into a stream.
        /// </summary>
        public static readonly object FluidReadWriteLockObj = new object();

        /// <summary>
        /// Gets the active components new.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public static ComponentData[] GetActiveFluidComponentData(this Model model)
        {
            // Result order is the model's active user-defined components first, then one library
            // entry for each non-user-defined component held by the model, in the model's order.
            List<ComponentData> componentDataViews = new List<ComponentData>();

            ComponentData[] userDefinedComponents = GetUserDefinedComponentsNew(model);
            if (userDefinedComponents.Any(x => x.IsActive))
            {
                componentDataViews.AddRange(userDefinedComponents.Where(x => x.IsActive));
            }

            // Every non-user-defined component in the model counts here regardless of its IsActive
            // flag; being held in the library is what puts it in the result.
            ComponentData[] masterComponents = GetModelMasterComponentsNew(model);
            if (!masterComponents.Any())
            {
                // When the model holds no master components, the toolbox library for the fluid
                // package is not queried at all.
                return componentDataViews.ToArray();
            }

            ComponentData[] components = GetMasterComponentsNew(model);
            if (components.Any())
            {
                // Each model master component is replaced by the toolbox library entry with the
                // same name, so the returned data carries library values and IsActive false. Names
                // that the library for the current package lacks are dropped without notice.
                // Example: the model holds Methane and Foo, the library lists only Methane, so the
                // result gains one entry.
                componentDataViews.AddRange(masterComponents
                    .Select(componentData => components.FirstOrDefault(x => x.Name == componentData.Name))
                    .Where(fluidComponentFound => fluidComponentFound != null));
            }

            return componentDataViews.ToArray();
        }

        public static bool IsSaltComponentSelected(this Model model)
        {
            // Exact, case-sensitive match against the localised salt name; the full active list,
            // including a library lookup, is built on every call.
            return model.GetActiveFluidComponentData().Any(
                data => data.Name == CoreResourceStrings.FluidComponentSalt);
        }

        public static ComponentData[] GetMasterComponents(this Model model)
        {
            lock (fluidViewLockObj)
            {
                var componentDataViews = new List<ComponentData>();
                // Library entries arrive with IsActive false; MarkWhetherSelectedNew then sets it
                // for the names the model holds as active non-user-defined components.
                var components = GetMasterComponentsNew(model);
                if (components.Any())
                {
                    componentDataViews.AddRange(MarkWhetherSelectedNew(model, components));
                }
                // User-defined components are taken from the model as they are, with their own
                // IsActive flags, and are added whether active or not.
                componentDataViews.AddRange(GetUserDefinedComponentsNew(model));
                // OrderBy is stable, so within each component type the library entries come before
                // the user-defined ones and each group keeps its original order.
                return componentDataViews.OrderBy(x => x.GetComponentType()).ToArray();
            }
        }

        public static List<string> ListMasterComponentNames(this Model model)
        {
            // Library names for the current package come first, then the model's user-defined
            // names. The list is not de-duplicated, so a user-defined component that shares a
            // library name appears twice. DeleteUnconvertibleComponents passes this list to its
            // unique-name generator.
            var names = new List<string>(ListLibraryComponentNames(model));
            names.AddRange(model.ListUserDefinedComponentNames());
            return names;
        }

        /// <summary>
        /// Round-trips one ComponentData through the toolbox. Its values are copied onto a
        /// temporary toolbox component, the single-component fluid is characterised with the
        /// model's settings, and the characterised values are written back into the same instance,
        /// which is also returned. Returns null when the toolbox cannot be activated for the
        /// model's package, the name is blank, or a value is rejected as out of range. Returns the
        /// unchanged instance, with errorReport and errorMessage filled, when characterisation
        /// yields no fluid.
        /// </summary>
        public static ComponentData PerformFluidComponentCharacterization(this Model model, ComponentData componentData, out Velroren.Production.PVTToolboxWrapper.ErrorReport errorReport, out string errorMessage)
        {
            errorReport = null;
            errorMessage = null;
            // Activation happens before PVTToolBoxLock is taken; every early return leaves both
            // out values null.
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(model.FluidPackage))
            {
                return null;
            }
            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                // Created under the lock and named after the CompositionalFluid type; it is
                // discarded when the name check below fails.
                var pvtToolboxWrapperCompositionalFluid = new Velroren.Production.PVTToolboxWrapper.CompositionalFluid(typeof (CompositionalFluid).Name);
                if (string.IsNullOrWhiteSpace(componentData.Name))
                {
                    return null;
                }

                // Only SurfaceLiquid maps to LIQUID; every other form is sent as GAS.
                var fluidComponent = new Velroren.Production.PVTToolboxWrapper.FluidComponent(componentData.Name)
                {
                    HydrocarbonForm = (componentData.HydroCarbonType == HydrocarbonForm.SurfaceLiquid)
                        ? pvtEnumHCForm.LIQUID
                        : pvtEnumHCForm.GAS
                };

                try
                {
                    // Each setter is passed as a lambda, so DoWithValue decides from the value
                    // whether it runs. A toolbox setter that rejects a value throws
                    // PropertyOutOfRangeException, which is caught below.
                    FluidModelExtensions.DoWithValue(componentData.MolecularWeight, () => fluidComponent.MolecularWeight = componentData.MolecularWeight);
                    FluidModelExtensions.DoWithValue(componentData.CriticalTemperature, () => fluidComponent.Tcrit = componentData.CriticalTemperature);
                    FluidModelExtensions.DoWithValue(componentData.BoilingPoint, () => fluidComponent.Tboil = componentData.BoilingPoint);
                    FluidModelExtensions.DoWithValue(componentData.CriticalPressure, () => fluidComponent.Pcrit = componentData.CriticalPressure);
                    FluidModelExtensions.DoWithValue(componentData.CriticalVolume, () => fluidComponent.Vcrit = componentData.CriticalVolume);
                    FluidModelExtensions.DoWithValue(componentData.CriticalZFactor, () => fluidComponent.Zcrit = componentData.CriticalZFactor);
                    FluidModelExtensions.DoWithValue(componentData.LiquidViscosity, () => fluidComponent.VcritViscosity = componentData.LiquidViscosity);
                    FluidModelExtensions.DoWithValue(componentData.AcentricFactor, () => fluidComponent.Acf = componentData.AcentricFactor);
                    FluidModelExtensions.DoWithValue(componentData.Parachor, () => fluidComponent.Parachor = componentData.Parachor);
                    FluidModelExtensions.DoWithValue(componentData.OmegaA, () => fluidComponent.OmegaA = componentData.OmegaA);
                    FluidModelExtensions.DoWithValue(componentData.OmegaB, () => fluidComponent.OmegaB = componentData.OmegaB);
                    FluidModelExtensions.DoWithValue(componentData.VolumeShift, () => fluidComponent.EoSVolumeShift = componentData.VolumeShift);
                    FluidModelExtensions.DoWithValue(componentData.SpecificGravity, () => fluidComponent.SpecificGravity = componentData.SpecificGravity);
                    FluidModelExtensions.DoWithValue(componentData.WatsonKFactor, () => fluidComponent.WatsonKFactor = componentData.WatsonKFactor);
                    FluidModelExtensions.DoWithValue(componentData.HeatVapourisation, () => fluidComponent.HeatVapourisation = componentData.HeatVapourisation);
                    FluidModelExtensions.DoWithValue(componentData.CalorificValue, () => fluidComponent.CalorificValue = componentData.CalorificValue);
                    FluidModelExtensions.DoWithValue(componentData.ThermExpCoeff, () => fluidComponent.ThermExpCoeff = componentData.ThermExpCoeff);

                    FluidModelExtensions.DoWithValue(componentData.C0, () => fluidComponent.ThermalCoeffs.c0 = componentData.C0);
                    FluidModelExtensions.DoWithValue(componentData.C1, () => fluidComponent.ThermalCoeffs.c1 = componentData.C1);
                    FluidModelExtensions.DoWithValue(componentData.C2, () => fluidComponent.ThermalCoeffs.c2 = componentData.C2);
                    FluidModelExtensions.DoWithValue(componentData.C3, () => fluidComponent.ThermalCoeffs.c3 = componentData.C3);
                    FluidModelExtensions.DoWithValue(componentData.C4, () => fluidComponent.ThermalCoeffs.c4 = componentData.C4);
                    FluidModelExtensions.DoWithValue(componentData.C5, () => fluidComponent.ThermalCoeffs.c5 = componentData.C5);
                    FluidModelExtensions.DoWithValue(componentData.C6, () => fluidComponent.ThermalCoeffs.c6 = componentData.C6);
                }
                catch (PropertyOutOfRangeException ex)
                {
                    // The first rejected property stops the copy. Its message is returned and no
                    // characterisation takes place.
                    errorMessage = ex.Message;
                    return null;
                }
                // The component becomes the only entry in the temporary fluid, passed with 1.0, so
                // characterisation works on this component alone.
                pvtToolboxWrapperCompositionalFluid.SetComponent(fluidComponent, 1.0);
                var compFluidDescription = new CompositionalFluidDescription(model);
                // CharacteriseHandle fills both out parameters of this method.
                Velroren.Production.PVTToolboxWrapper.CompositionalFluid pvtCharacterizedFluid = compFluidDescription.CharacteriseHandle(pvtToolboxWrapperCompositionalFluid, out errorReport, out errorMessage);

                if (pvtCharacterizedFluid != null)
                {
                    // Looked up by the same name that was used to create the toolbox component.
                    var fluidComponentToCharacterise = pvtCharacterizedFluid.GetComponent(componentData.Name);
                    // Each value is read back together with its Source flag. The getter is a
                    // lambda, so DoWithValue chooses from the source which value is stored.
                    componentData.MolecularWeight = FluidModelExtensions.DoWithValue(fluidComponentToCharacterise.MolecularWeightSource, () => fluidComponentToCharacterise.MolecularWeight);
                    componentData.CriticalTemperature = FluidModelExtensions.DoWithValue(fluidComponentToCharacterise.TcritSource, () => fluidComponentToCharacterise.Tcrit);
                    componentData.BoilingPoint = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.TboilSource), () => fluidComponentToCharacterise.Tboil);
                    componentData.CriticalPressure = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.PcritSource), () => fluidComponentToCharacterise.Pcrit);
                    componentData.CriticalVolume = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.VcritSource), () => fluidComponentToCharacterise.Vcrit);
                    componentData.CriticalZFactor = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ZcritSource), () => fluidComponentToCharacterise.Zcrit);
                    componentData.LiquidViscosity = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.VcritViscositySource), () => fluidComponentToCharacterise.VcritViscosity);
                    componentData.AcentricFactor = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.AcfSource), () => fluidComponentToCharacterise.Acf);
                    componentData.Parachor = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ParachorSource), () => fluidComponentToCharacterise.Parachor);
                    componentData.OmegaA = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.OmegaASource), () => fluidComponentToCharacterise.OmegaA);
                    componentData.OmegaB = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.OmegaBSource), () => fluidComponentToCharacterise.OmegaB);
                    componentData.ReferenceDensity = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ReferenceDensitySource), () => fluidComponentToCharacterise.ReferenceDensity);
                    componentData.ReferenceTemperature = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ReferenceDensitySource), () => fluidComponentToCharacterise.ReferenceTemperature);
                    componentData.VolumeShift = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.EoSVolumeShiftSource), () => fluidComponentToCharacterise.EoSVolumeShift);
                    componentData.SpecificGravity = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.SpecificGravitySource), () => fluidComponentToCharacterise.SpecificGravity);
                    componentData.WatsonKFactor = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.WatsonKFactorSource), () => fluidComponentToCharacterise.WatsonKFactor);
                    componentData.HeatVapourisation = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.HeatVapourisationSource), () => fluidComponentToCharacterise.HeatVapourisation);
                    componentData.CalorificValue = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.CalorificValueSource), () => fluidComponentToCharacterise.CalorificValue);
                    componentData.ThermExpCoeff = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermExpCoeffSource), () => fluidComponentToCharacterise.ThermExpCoeff);

                    // The seven thermal coefficients share one source flag, so all of them are
                    // read back under that single source.
                    componentData.C0 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c0);
                    componentData.C1 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c1);
                    componentData.C2 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c2);
                    componentData.C3 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c3);
                    componentData.C4 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c4);
                    componentData.C5 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c5);
                    componentData.C6 = FluidModelExtensions.DoWithValue((fluidComponentToCharacterise.ThermalCoefficientsSource), () => fluidComponentToCharacterise.ThermalCoeffs.c6);
                }
                return componentData;
            }
        }

        /// <summary>
        /// Computes a phase envelope for a model fluid with the flash of the model's fluid package,
        /// without tuning. Both out parameters start as null. Once the toolbox fluid is built, they
        /// are set before the characterisation test, so a caller can receive the fluid and flash
        /// even when no envelope was computed. Problems are logged rather than thrown.
        /// </summary>
        public static Velroren.Production.PVTServicesWrapper.CommonPlottingObject CalculatePhaseEnvelope(
            this CompositionalFluid compFluid,
            out Velroren.Production.PVTServicesWrapper.CompositionalFluid pvtServicesFluid,
            out Velroren.Production.PVTServicesWrapper.Flash pvtServicesFlash)
        {
            Velroren.Production.PVTServicesWrapper.CommonPlottingObject phaseEnvelope = null;

            // Initialize output parameters.
            pvtServicesFlash = null;
            pvtServicesFluid = null;

            var fluidPackageType = compFluid.Model.FluidPackage;
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(fluidPackageType))
            {
                return null;
            }

            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                try
                {
                    var pvtToolboxFluid = compFluid.Model.GetPVTToolboxCompositionalFluid(compFluid);
                    // A null toolbox fluid ends the call with both outputs still null.
                    if (pvtToolboxFluid == null)
                    {
                        return null;
                    }
                    pvtServicesFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(pvtToolboxFluid);

                    var currentPVTFlash = fluidPackageType.ToPVTFlash();
                    // The same flash selection is used for the characterisation test below and for
                    // the services flash that computes the envelope.
                    var pvtToolboxFlash = new Velroren.Production.PVTToolboxWrapper.Flash { FlashToUse = currentPVTFlash };
                    pvtServicesFlash = new Velroren.Production.PVTServicesWrapper.Flash(pvtToolboxFlash);

                    var characterisation = new Velroren.Production.PVTToolboxWrapper.Characterisation();
                    // TestFor checks the fluid against the selected flash; the envelope is only
                    // computed when this report shows no error.
                    var characteriseErrorReport = characterisation.TestFor(pvtToolboxFluid, currentPVTFlash);

                    if (!characteriseErrorReport.ErrorOccurred())
                    {
                        phaseEnvelope = pvtServicesFlash.CalculatePhaseEnvelope(pvtServicesFluid);

                        var errorReport = phaseEnvelope.PVTToolboxWrapperCommonPlottingObject.errorReport;

                        // Errors from the envelope calculation are logged under the fluid's name;
                        // the envelope is returned whatever the report contains.
                        FluidModelExtensions.LogErrorReport(errorReport, compFluid.Name, false, null, true, false);
                    }
                    else
                    {
                        FluidModelExtensions.LogErrorReport(characteriseErrorReport, compFluid.Name, false, null, true, false);
                    }

                    return phaseEnvelope;
                }
                catch (Exception e)
                {
                    // Any exception is logged with its message, and the method falls through to
                    // return whatever phaseEnvelope held at that point.
                    NuLogger.Error(CoreResourceStrings.PhaseEnvelope_ErrorOccurred + ", " + e.Message, e);
                }
            }
            return phaseEnvelope;
        }

        /// <summary>
        /// Converts every component in the model's library to the component library of
        /// newPackageValue and returns whether the switch may go ahead. Components are converted
        /// one at a time in memory; only after every check passes do four separate transactions
        /// rename converted components, turn unconvertible ones into renamed user components, clear
        /// hidden properties and delete the components gathered in convertedComponents.
        /// canSwitchToGERG can veto the switch after seeing the unconvertible and unchanged lists.
        /// generateUniqueName is used when a new name is already taken.
        /// </summary>
        public static bool ConvertMasterComponentList(this Model model, FluidPackageType newPackageValue,
            Func<List<Velroren.Production.PVTToolboxWrapper.FluidComponent>, List<FluidComponent>, FluidPackageType, bool> canSwitchToGERG,
            Func<string, List<string>, string> generateUniqueName)
        {
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(newPackageValue))
            {
                return false;
            }

            // An empty library needs no conversion, so the switch is allowed.
            if (!model.FluidComponentLibrary.Any())
            {
                return true;
            }

            try
            {
                // The loop works on a snapshot array; EoS, viscosity correlation and the target
                // flash are computed once and reused for every component.
                var fluidComponents = model.FluidComponentLibrary.ToArray();
                var pvtEoS = model.EoS.ToPVTEoS();
                var pvtViscosityMethods = model.ViscosityCorrelation.ToPVTViscosityCorrelation();
                var pvtFlash = newPackageValue.ToPVTFlash();

                // Maps each source name to its converted name; it is filled only for components
                // whose conversion reported no errors.
                var componentNameMapping = new Dictionary<string, string>();

                // unconvertibleComponents holds toolbox components that failed;
                // convertedAndUnchangedComponents holds model components that are kept and later
                // cleared of hidden properties; convertedComponents holds model components that
                // are deleted at the end.
                var unconvertibleComponents = new List<Velroren.Production.PVTToolboxWrapper.FluidComponent>();
                var convertedComponents = new List<FluidComponent>();
                var convertedAndUnchangedComponents = new List<FluidComponent>();
                var warningMessages = new List<string>();
                var errorMessages = new List<string>();

                foreach (var fluidComponent in fluidComponents)
                {
                    // User-defined components are not sent to the toolbox. They are kept, and for
                    // a REFPROP or GERG target they are also marked for deletion.
                    if (fluidComponent.IsUserDefined)
                    {
                        convertedAndUnchangedComponents.Add(fluidComponent);
                        if (newPackageValue == FluidPackageType.REFPROP || newPackageValue == FluidPackageType.GERG)
                        {
                            convertedComponents.Add(fluidComponent);
                        }
                        continue;
                    }

                    // A fresh fluid holding the whole library of the current package is pruned
                    // down to this one component, so ConvertTo sees only it.
                    var compositionalFluid = new Velroren.Production.PVTToolboxWrapper.CompositionalFluid(FluidModelExtensions.ToComponentLibrary(model.FluidPackage));
                    var names = compositionalFluid.ListComponents();
                    names.ForEach(x =>
                    {
                        if (x != fluidComponent.Name)
                        {
                            compositionalFluid.DeleteComponent(x);
                        }
                    });

                    compositionalFluid.EoS = pvtEoS;
                    compositionalFluid.ViscosityCorrelation = pvtViscosityMethods;
                    // Configure is called for the target package for every component, immediately
                    // before its conversion.
                    newPackageValue.Configure();
                    var characterisation = new Velroren.Production.PVTToolboxWrapper.Characterisation();
                    // ConvertTo takes the fluid by ref and can replace it, so the converted name
                    // is read from the fluid afterwards.
                    var errorReport = characterisation.ConvertTo(ref compositionalFluid, pvtFlash);

                    // Success needs both an empty error list and no error flag; warnings are
                    // gathered for a single log entry.
                    if (errorReport.GetErrors().Count == 0 && !errorReport.ErrorOccurred())
                    {
                        warningMessages.AddRange(errorReport.GetWarnings().Select(o => o.message));
                        // SingleOrDefault throws if the converted fluid holds more than one
                        // component. With none, no mapping is recorded and the component keeps its
                        // name.
                        var convertedName = compositionalFluid.ListComponents().SingleOrDefault();
                        if (convertedName != null)
                        {
                            componentNameMapping.Add(fluidComponent.Name, convertedName);
                        }
                    }
                    else
                    {
                        // When there are several errors, the entry at index 1 is removed before
                        // the messages are collected.
                        var errors = errorReport.GetErrors();
                        if (errors.Count > 1)
                        {
                            errors.RemoveAt(1);
                        }
                        errorMessages.AddRange(errors.Select(o => o.message));
                        // The failed component is looked up by its original name in the fluid that
                        // ConvertTo left behind.
                        var component = compositionalFluid.GetComponent(fluidComponent.Name);
                        unconvertibleComponents.Add(component);

                        // For a GERG target, a failed model component is also marked for deletion.
                        if (newPackageValue == FluidPackageType.GERG)
                        {
                            convertedComponents.Add(fluidComponent);
                        }
                    }
                }
                // Errors and warnings are each logged as one multi-line message; logging them does
                // not stop the conversion.
                if (errorMessages.Any())
                {
                    var errorStringBuilder = new StringBuilder();

                    foreach (var errorMessage in errorMessages)
                    {
                        errorStringBuilder.AppendLine(errorMessage);
                    }

                    NuLogger.Error(errorStringBuilder.ToString());
                }
                if (warningMessages.Any())
                {
                    var warningStringBuilder = new StringBuilder();

                    foreach (var warningMessage in warningMessages)
                    {
                        warningStringBuilder.AppendLine(warningMessage);
                    }

                    NuLogger.Warn(warningStringBuilder.ToString());
                }

                // Without a callback, the lists are used as collected. A false result returns
                // before anything in the model is changed.
                if (canSwitchToGERG != null)
                {
                    var isOk = canSwitchToGERG.Invoke(unconvertibleComponents, convertedAndUnchangedComponents, newPackageValue);
                    if (!isOk)
                    {
                        return false;
                    }
                    // For GERG, once the callback accepts, nothing is turned into a user component
                    // or cleared; only the deletion list is still processed.
                    if (newPackageValue == FluidPackageType.GERG)
                    {
                        unconvertibleComponents.Clear();
                        convertedAndUnchangedComponents.Clear();
                    }
                }

                // Check for not one-to-one mappings where 2 or more components in source library maps to one component only in target library.
                var nonUniqueMapping = componentNameMapping.GroupBy(e => e.Value)
                    .Where(e => e.Count() > 1)
                    .ToList();

                // Example: A maps to X and B maps to X, which gives one group with key X and
                // sources "A","B". Each such group is logged, and the switch is refused before any
                // rename.
                if (nonUniqueMapping.Count > 0)
                {
                    foreach (var v in nonUniqueMapping)
                    {
                        var name = v.Key;
                        var sourceComponents = v.Select(e => e.Key).ToList();
                        var componentsStr = string.Join(",", sourceComponents.Select(x => "\"" + x + "\""));
                        var errorMessage = string.Format(CoreResourceStrings.NoUniqueMapping_Message, model.FluidPackage, componentsStr, newPackageValue, name);
                        NuLogger.Error(errorMessage);
                    }
                    return false;
                }

                // Order matters. Renames are committed before DeleteUnconvertibleComponents looks
                // components up by name, and unconvertible components were never added to the
                // mapping, so they are still found under their original names.
                RenameMasterComponets(model, componentNameMapping);
                DeleteUnconvertibleComponents(model, newPackageValue, unconvertibleComponents, generateUniqueName);
                PerformSpecificPackageMasterComponentsConversion(newPackageValue, convertedAndUnchangedComponents);
                ConvertUserDefinedComponentToMasterComponent(convertedComponents);
                return true;
            }
            catch (Velroren.Production.PVTToolboxWrapper.ComponentLibraryDoesNotExistException ex)
            {
                // A missing component library is logged as a user error and refuses the switch;
                // other exceptions are not caught here.
                NuLogger.Write(CoreResourceStrings.FluidPackage_unableToFindComponentLibrary + ", " + ex.Message, LogCategories.User, System.Diagnostics.TraceEventType.Error);
                return false;
            }
        }

        /// <summary>
        /// Computes a phase envelope after tuning the fluid to the override source's water and gas
        /// ratios at the given pressure and temperature. The tuned fluid is characterised again
        /// before the envelope is calculated, and tunedFluid is then replaced by a wrapper around
        /// that result. Both out parameters start null, and any failure is logged, leaving the
        /// envelope null.
        /// </summary>
        public static Velroren.Production.PVTServicesWrapper.CommonPlottingObject CalculatePhaseEnvelope(
            this CompositionalFluid compFluid, IOverrideFluidSource overrideFluidSource, double pressure,
            double temperature,
            out Velroren.Production.PVTServicesWrapper.CompositionalFluid tunedFluid,
            out Velroren.Production.PVTServicesWrapper.Flash pvtServicesFlash)
        {
            Velroren.Production.PVTServicesWrapper.CommonPlottingObject phaseEnvelope = null;

            // Initialize output parameters.
            pvtServicesFlash = null;
            tunedFluid = null;

            var fluidPackageType = compFluid.Model.FluidPackage;
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(fluidPackageType))
            {
                return null;
            }

            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                try
                {
                    var pvtToolboxFluid = compFluid.Model.GetPVTToolboxCompositionalFluid(compFluid);
                    var pvtServicesFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(pvtToolboxFluid);

                    var currentPVTFlash = fluidPackageType.ToPVTFlash();
                    var pvtToolboxFlash = new Velroren.Production.PVTToolboxWrapper.Flash { FlashToUse = currentPVTFlash };
                    pvtServicesFlash = new Velroren.Production.PVTServicesWrapper.Flash(pvtToolboxFlash);

                    // The tuning configuration is read from application settings; a missing key
                    // yields null, which is passed straight to Tuning.
                    var fluidTuningConfig = System.Configuration.ConfigurationManager.AppSettings[AppSettingsStrings.FluidTuningConfigKey];
                    var tuning = new Velroren.Production.PVTServicesWrapper.Tuning(fluidTuningConfig);

                    // The ratio type selected on the override source chooses both the value and
                    // the matching toolbox enum; unmatched types fall back to water cut and GOR.
                    var waterRatioValue = overrideFluidSource.UseWaterRatio.GetWaterRatioValue(overrideFluidSource, out var waterRatio);
                    var gasRatioValue = overrideFluidSource.UseGasRatio.GetGasRatioValue(overrideFluidSource, out var gasRatio);

                    if (waterRatioValue == pvtEnumWaterRatioType.WaterCut)
                    {
                        // Only a water cut is converted to engine units; GWR and WGR values are
                        // passed as stored.
                        waterRatio = ModelUnitConverterFactory.UnitConverter.WaterCutToEngine(waterRatio);
                    }

                    var characterisationControl = new CharacterisationControl();

                    // MULTIFLASH characterises with MULTIFLASH, while E300 and GERG use NLTRK; any
                    // other package keeps the default of a new CharacterisationControl.
                    if (compFluid.Model.FluidPackage == FluidPackageType.MULTIFLASH)
                    {
                        characterisationControl.CharacterisationSystem = pvtEnumFlash.MULTIFLASH;
                    }
                    else if (compFluid.Model.FluidPackage == FluidPackageType.E300)
                    {
                        characterisationControl.CharacterisationSystem = pvtEnumFlash.NLTRK;
                    }
                    else if (compFluid.Model.FluidPackage == FluidPackageType.GERG)
                    {
                        characterisationControl.CharacterisationSystem = pvtEnumFlash.NLTRK;
                    }

                    var characterisationControlWrapper = new Velroren.Production.PVTServicesWrapper.CharacterisationControl(characterisationControl);

                    int result;
                    // GLRMatching assigns tunedFluid whatever result it reports, so a failed
                    // tuning can still leave tunedFluid set.
                    tunedFluid = tuning.GLRMatching(pvtServicesFluid, characterisationControlWrapper, currentPVTFlash, waterRatio, waterRatioValue, gasRatio, gasRatioValue, pressure, temperature, out result);

                    // Only a result of 0 is treated as a successful tuning.
                    if (result == 0)
                    {
                        var tunedCompositionalFluid = tunedFluid.PVTToolboxWrapperCompositionalFluid;
                        var characterisation = new Velroren.Production.PVTToolboxWrapper.Characterisation();

                        // CharacteriseFor takes the toolbox fluid by ref, so the wrapper built
                        // below uses the fluid as it stands after characterisation.
                        var errorReport = characterisation.CharacteriseFor(ref tunedCompositionalFluid, characterisationControl);

                        // The report is logged here through the fluid, and on error it is logged
                        // again below under the fluid's name.
                        compFluid.LogErrorReport(errorReport, null, null, true, false);

                        if (!errorReport.ErrorOccurred())
                        {
                            tunedFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(tunedCompositionalFluid);
                            // The envelope is computed from the characterised fluid, which is also
                            // what the caller receives in tunedFluid.
                            phaseEnvelope = pvtServicesFlash.CalculatePhaseEnvelope(tunedFluid);

                            FluidModelExtensions.LogErrorReport(phaseEnvelope.PVTToolboxWrapperCommonPlottingObject.errorReport, compFluid.Name, false, null, true, false);
                        }
                        else
                        {
                            FluidModelExtensions.LogErrorReport(errorReport, compFluid.Name, false, null, true, false);
                        }
                    }
                    else
                    {
                        // A non-zero tuning result is logged as a user error; tunedFluid keeps
                        // what GLRMatching returned.
                        NuLogger.Write(CoreResourceStrings.PhaseEnvelope_ErrorOccurred + ", " + CoreResourceStrings.FluidTuning_ErrorOccurred, LogCategories.User, System.Diagnostics.TraceEventType.Error);
                    }

                    return phaseEnvelope;
                }
                catch (System.Exception exception)
                {
                    NuLogger.Write(CoreResourceStrings.PhaseEnvelope_ErrorOccurred + ", " + exception.Message, LogCategories.User, System.Diagnostics.TraceEventType.Error);
                }
            }
            return phaseEnvelope;
        }

        /// <summary>
        /// Lazy query over the library. It is evaluated each time it is enumerated, so later edits
        /// to the library show up.
        /// </summary>
        public static IEnumerable<string> ListUserDefinedComponentNames(this Model model)
        {
            return model.FluidComponentLibrary.Where(x => x.IsUserDefined).Select(x => x.Name);
        }

        /// <summary>
        /// Tunes a services fluid to the given ratios and conditions, using the model's package
        /// flash and the characterisation settings from CompositionalFluidDescription, then
        /// characterises the result. Returns true only when GLRMatching reports 0; tunedFluid is
        /// assigned even when it reports another value.
        /// </summary>
        public static bool TuneFluid(this Model model, Velroren.Production.PVTServicesWrapper.CompositionalFluid pvtServicesFluid, double waterRatio, double gasRatio, double pressure, double temperature,
                                     pvtEnumWaterRatioType waterRatioUnit, pvtEnumGasRatioType gasRatioUnit, out Velroren.Production.PVTServicesWrapper.CompositionalFluid tunedFluid)
        {
            // Initialize the out parameter.
            tunedFluid = null;

            try
            {
                var pvtFlash = model.FluidPackage.ToPVTFlash();

                var fluidTuningConfig = System.Configuration.ConfigurationManager.AppSettings[AppSettingsStrings.FluidTuningConfigKey];
                var tuning = new Velroren.Production.PVTServicesWrapper.Tuning(fluidTuningConfig);

                var modelCompositionalFluidDesc = new CompositionalFluidDescription(model);
                var characterizationControl = modelCompositionalFluidDesc.ToPVTCharacterization();
                var characterizationControlWrapper = new Velroren.Production.PVTServicesWrapper.CharacterisationControl(characterizationControl);

                var resultCompFluid = tuning.GLRMatching(pvtServicesFluid, characterizationControlWrapper, pvtFlash,
                                                                                           waterRatio, waterRatioUnit,
                                                                                           gasRatio, gasRatioUnit,
                                                                                           pressure, temperature, out var result);

                var pvtCompFluid = resultCompFluid.PVTToolboxWrapperCompositionalFluid;
                var characterisation = new Velroren.Production.PVTToolboxWrapper.Characterisation();
                // The return value depends only on the tuning result, not on this characterisation
                // report.
                var errorReport = characterisation.CharacteriseFor(ref pvtCompFluid, characterizationControl);

                tunedFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(pvtCompFluid);

                return (result == 0);
            }
            catch (Exception e)
            {
                // If the exception comes before the last assignment, tunedFluid stays null; in
                // every exception case false is returned.
                NuLogger.Error(CoreResourceStrings.FluidTuning_ErrorOccurred + ", " + e.Message, e);
            }

            return false;
        }

        /// <summary>
        /// Copies the stored fluid data into the given stream.
        /// </summary>
        /// <param name="fluid">The file based fluid.</param>
        /// <param name="targetStream">The stream to write to.</param>
        static void CopyFluidDataTo(this FileBasedFluid fluid, Stream targetStream)
        {
            // Holding FluidReadWriteLockObj keeps the read of FluidData and the copy together
            // against other holders of the same lock; the source stream is disposed once it has
            // been copied.
            lock (FluidReadWriteLockObj)
            {
                using (var fluidData = fluid.FluidData)
                {
                    fluidData.CopyTo(targetStream);
                }
            }
        }

        /// <summary>
        /// Reads the passed MFL Fluid.
        /// </summary>
        /// <param name="fluid">The MFLFluid.</param>
        /// <param name="errorReport">The error report for failure if any occured.</param>
        /// <returns>The CompositionalFluid composer.</returns>
        public static Velroren.Production.PVTServicesWrapper.CompositionalFluid ReadMFLFLuid(this MFLFluid fluid, out Velroren.Production.PVTToolboxWrapper.ErrorReport errorReport)
        {
            // Starts as an empty report, so callers get a non-null value even when activation
            // fails.
            errorReport = new Velroren.Production.PVTToolboxWrapper.ErrorReport();

            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                // Created before the try, so after one of the caught exceptions the caller gets
                // this fluid, possibly empty or partly read, rather than null.
                var compositionalFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(new Velroren.Production.PVTToolboxWrapper.CompositionalFluid(string.Empty));

                try
                {
                    // Activation here runs while PVTToolBoxLock is already held. A failed
                    // activation is the only path that returns null.
                    if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(fluid.Model.FluidPackage))
                    {
                        return null;
                    }

                    using (var theMFLFileReader = new Velroren.Production.PVTServicesWrapper.MFLFileReader())
                    {
                        // The fluid bytes go to a temporary file because the reader is given a
                        // file name, not a stream.
                        using (var temporaryFile = new TemporaryFile("FluidData.zip", null))
                        {
                            using (var stream = new FileStream(temporaryFile.FilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                            {
                                // The inner using closes the FileStream before the reader opens
                                // the file, so the written data is complete and the file is not
                                // held open.
                                fluid.CopyFluidDataTo(stream);
                            }

                            theMFLFileReader.SetMFLFileName(temporaryFile.FilePath);
                            errorReport = theMFLFileReader.ReadMFLCompositionalFluid(compositionalFluid);

                            if (errorReport.GetErrors().Count > 0)
                            {
                                // When the first read reports errors, the read is repeated once
                                // into the same fluid, and only the second report is kept.
                                errorReport = theMFLFileReader.ReadMFLCompositionalFluid(compositionalFluid);
                            }
                        }
                        // Returning here first disposes the temporary file and the reader.
                        return compositionalFluid;
                    }
                }
                catch (PropertyOutOfRangeException ex)
                {
                    // The four caught toolbox exceptions are logged as invalid fluid data; any
                    // other exception leaves the method, and the lock statement releases the lock.
                    NuLogger.Error(CoreResourceStrings.FluidData_InvalidData + ", " + ex.Message, ex);
                }
                catch (OptionUnavailableException ex)
                {
                    NuLogger.Error(CoreResourceStrings.FluidData_InvalidData + ", " + ex.Message, ex);
                }
                catch (Velroren.Production.PVTToolboxWrapper.FluidComponentNotFoundException ex)
                {
                    NuLogger.Error(CoreResourceStrings.FluidData_InvalidData + ", " + ex.Message, ex);
                }
                catch (RelatedPropertyOutOfRangeException ex)
                {
                    NuLogger.Error(CoreResourceStrings.FluidData_InvalidData + ", " + ex.Message, ex);
                }

                return compositionalFluid;
            }
        }

        /// <summary>
        /// Computes a phase envelope for an MFL fluid that has already been read. Activation uses
        /// the model's fluid package, but the flash is always MULTIFLASH. A null fluid or failed
        /// activation gives null, and an exception gives whatever envelope was computed before it.
        /// </summary>
        public static Velroren.Production.PVTServicesWrapper.CommonPlottingObject CalculatePhaseEnvelope(
            this MFLFluid fluid, Velroren.Production.PVTServicesWrapper.CompositionalFluid pvtServicesCompositionalFluid)
        {
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(fluid.Model.FluidPackage))
            {
                return null;
            }

            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                Velroren.Production.PVTServicesWrapper.CommonPlottingObject phaseEnvelope = null;
                try
                {
                    if (pvtServicesCompositionalFluid == null)
                    {
                        return null;
                    }

                    var pvtServicesFlash = new Velroren.Production.PVTServicesWrapper.Flash(new Velroren.Production.PVTToolboxWrapper.Flash { FlashToUse = pvtEnumFlash.MULTIFLASH });
                    phaseEnvelope = pvtServicesFlash.CalculatePhaseEnvelope(pvtServicesCompositionalFluid);

                    // Errors from the calculation are logged under the MFL fluid's name; the
                    // envelope is returned regardless.
                    var errorReport = phaseEnvelope.PVTToolboxWrapperCommonPlottingObject.errorReport;

                    FluidModelExtensions.LogErrorReport(errorReport, fluid.Name, false, null, true, false);
                }
                catch (Exception e)
                {
                    NuLogger.Write(CoreResourceStrings.PhaseEnvelope_ErrorOccurred + ", " + e.Message, LogCategories.User, System.Diagnostics.TraceEventType.Error);
                }
                return phaseEnvelope;
            }
        }

        /// <summary>
        /// Gets the component data new.
        /// The PVT Toolbox library of the model's fluid package determines which components are included.
        /// </summary>
        /// <param name="model">The model model.</param>
        /// <returns></returns>
        static ComponentData[] GetMasterComponentsNew(this Model model)
        {
            // Reads the whole toolbox library for the model's fluid package; each entry becomes a
            // ComponentData marked inactive, built with false and 0.
            var fluidComponentToCompositionalFluid = ComponentLibraryFluidExtension.GetLibraryFluid(model.FluidPackage);
            var names = fluidComponentToCompositionalFluid.ListComponents();
            // When the last name equals the localised salt name, the whole list is reversed, which
            // puts salt first and the others in reverse order. Last throws when the library has no
            // components.
            if (names.Last() == LanguagePrimitives.GetStringResource("IDS_SALT"))
            {
                names.Reverse();
            }

            var listofComponents = new List<ComponentData>();
            names.ForEach(x =>
            {
                listofComponents.Add(new ComponentData(fluidComponentToCompositionalFluid.GetComponent(x), false, 0));
            });
            return listofComponents.ToArray();
        }

        /// <summary>
        /// Sets the isactive components.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="componentData">The component data view.</param>
        /// <returns></returns>
        static ComponentData[] MarkWhetherSelectedNew(this Model model, ComponentData[] componentData)
        {
            //08 retrieve ACTIVE fluid components:
            var activeFluidComponents = model.FluidComponentLibrary.Where(x => !x.IsUserDefined && x.IsActive).Select(x => x.Name);

            // activeFluidComponents is a lazy query, run again over the library for each Contains.
            // The array passed in is changed in place and returned, and flags are only ever set to
            // true, never cleared.
            foreach (ComponentData componentDataView in componentData)
            {
                if (activeFluidComponents.Contains(componentDataView.Name))
                {
                    componentDataView.IsActive = true;
                }
            }

            return componentData;
        }

        /// <summary>
        /// Gets the master components held by the model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        static ComponentData[] GetModelMasterComponentsNew(this Model model)
        {
            var listofComponents = new List<ComponentData>();
            // A null library yields an empty array rather than an exception; each entry is built
            // from the model component itself.
            if (model.FluidComponentLibrary != null)
            {
                var masterComponents = model.FluidComponentLibrary.Where(x => !x.IsUserDefined).ToArray();

                listofComponents.AddRange(masterComponents.Select(fluidComponent => new ComponentData(fluidComponent)));
            }

            return listofComponents.ToArray();
        }

        /// <summary>
        /// Gets the user defined components views new.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        static ComponentData[] GetUserDefinedComponentsNew(this Model model)
        {
            var listofComponents = new List<ComponentData>();
            // Same null handling as GetModelMasterComponentsNew, filtered to user-defined
            // components and kept in library order.
            if (model.FluidComponentLibrary != null)
            {
                var userDefinedComponents = model.FluidComponentLibrary.Where(x => x.IsUserDefined).ToArray();

                listofComponents.AddRange(userDefinedComponents.Select(fluidComponent => new ComponentData(fluidComponent)));
            }

            return listofComponents.ToArray();
        }

        /// <summary>
        /// Lists the names of the master components.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        static IEnumerable<string> ListLibraryComponentNames(this Model model)
        {
            var cmpDataViews = model.GetMasterComponentsNew();
            // Both branches return names of library entries; the non-empty branch is a lazy
            // projection over the array already built.
            if (!cmpDataViews.Any())
            {
                return new List<string>();
            }

            return cmpDataViews.Select(x => x.Name);
        }

        static void RenameMasterComponets(Model model, IDictionary<string, string> mapping)
        {
            // All renames share one transaction and are committed together; each component is
            // locked before its name changes.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var keyValue in mapping.AsEnumerable())
                {
                    // SingleOrDefault throws if two library components share the source name;
                    // names absent from the library are skipped.
                    var fluidComp = model.FluidComponentLibrary.SingleOrDefault(x => x.Name == keyValue.Key);
                    if (fluidComp != null)
                    {
                        transaction.Lock(fluidComp);
                        fluidComp.Name = keyValue.Value;
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Turns each failed master component into a user-defined model component. It is renamed
        /// with a c_ prefix, given a hydrocarbon form, and has its properties copied from the
        /// toolbox component, with hidden values or values from an unknown or calculated source
        /// stored as NaN. All changes go through one transaction.
        /// </summary>
        static void DeleteUnconvertibleComponents(Model model, FluidPackageType convertToPackage, IEnumerable<Velroren.Production.PVTToolboxWrapper.FluidComponent> unconvertibleComponents, Func<string, List<string>, string> generateUniqueName)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var fcToConvert in unconvertibleComponents)
                {
                    if (fcToConvert != null)
                    {
                        // ConvertToUserComponent is skipped only when switching from GERG to E300
                        // for the salt, CO2 and nitrogen components; the model copy is still
                        // renamed and updated below.
                        if (model.FluidPackage != FluidPackageType.GERG || convertToPackage != FluidPackageType.E300 ||
                                (fcToConvert.Name != LanguagePrimitives.GetStringResource("IDS_SALT") && fcToConvert.Name != LanguagePrimitives.GetStringResource("IDS_CO2") && fcToConvert.Name != LanguagePrimitives.GetStringResource("IDS_NITROGEN")))
                        {
                            fcToConvert.ConvertToUserComponent();
                        }

                        var fc = model.FluidComponentLibrary.SingleOrDefault(x => x.Name == fcToConvert.Name);
                        if (fc != null)
                        {
                            transaction.Lock(fc);

                            // Replace all spaces and commas with underscore
                            var rootName = "c_" + fc.Name.Replace(' ', '_').Replace(',', '_');

                            // generateUniqueName is called only when another library component
                            // already has the root name, and it receives the current library and
                            // user-defined names.
                            fc.Name = model.FluidComponentLibrary.Any(x => x.Name == rootName) ? generateUniqueName(rootName, model.ListMasterComponentNames()) : rootName;

                            // LIQUID maps to SurfaceLiquid and every other form maps to
                            // SurfaceGas.
                            fc.HydrocarbonForm = (fcToConvert.HydrocarbonForm == pvtEnumHCForm.LIQUID) ? HydrocarbonForm.SurfaceLiquid : HydrocarbonForm.SurfaceGas;

                            // A value is kept only when its source is neither UNKNOWN nor
                            // CALCULATED and the property is not hidden for the target package;
                            // otherwise NaN is stored.
                            fc.MolecularWeight = GetFluidDataProp(fcToConvert.MolecularWeightSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.MolecularWeight), () => fcToConvert.MolecularWeight);
                            fc.Tcrit = GetFluidDataProp(fcToConvert.TcritSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.CriticalTemperature), () => fcToConvert.Tcrit);
                            fc.Tboil = GetFluidDataProp(fcToConvert.TboilSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.BoilingPoint), () => fcToConvert.Tboil);
                            fc.Pcrit = GetFluidDataProp(fcToConvert.PcritSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.CriticalPressure), () => fcToConvert.Pcrit);
                            fc.Vcrit = GetFluidDataProp(fcToConvert.VcritSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.CriticalVolume), () => fcToConvert.Vcrit);
                            fc.Zcrit = GetFluidDataProp(fcToConvert.ZcritSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.CriticalZFactor), () => fcToConvert.Zcrit);
                            fc.VcritViscosity = GetFluidDataProp(fcToConvert.VcritViscositySource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.LiquidViscosity), () => fcToConvert.VcritViscosity);
                            fc.Acf = GetFluidDataProp(fcToConvert.AcfSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.AcentricFactor), () => fcToConvert.Acf);
                            fc.Parachor = GetFluidDataProp(fcToConvert.ParachorSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.Parachor), () => fcToConvert.Parachor);
                            // OmegaA and OmegaB also keep CALCULATED values, so an E300 target,
                            // where they are not hidden, retains them.
                            fc.OmegaA = GetFluidDataPropAllowCalculated(fcToConvert.OmegaASource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.OmegaA), () => fcToConvert.OmegaA);
                            fc.OmegaB = GetFluidDataPropAllowCalculated(fcToConvert.OmegaBSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.OmegaB), () => fcToConvert.OmegaB);
                            fc.ReferenceDensity = GetFluidDataProp(fcToConvert.ReferenceDensitySource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.ReferenceDensity), () => fcToConvert.ReferenceDensity);
                            fc.EoSVolumeShift = GetFluidDataProp(fcToConvert.EoSVolumeShiftSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.VolumeShift), () => fcToConvert.EoSVolumeShift);
                            fc.SpecificGravity = GetFluidDataProp(fcToConvert.SpecificGravitySource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.SpecificGravity), () => fcToConvert.SpecificGravity);
                            fc.WatsonKFactor = GetFluidDataProp(fcToConvert.WatsonKFactorSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.WatsonKFactor), () => fcToConvert.WatsonKFactor);
                            fc.ThermExpCoeff = GetFluidDataProp(fcToConvert.ThermExpCoeffSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.ThermExpCoeff), () => fcToConvert.ThermExpCoeff);

                            // The hidden check returns true for every thermal coefficient, so
                            // these seven are always stored as NaN.
                            fc.ThermalCoefficient0 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C0), () => fcToConvert.ThermalCoeffs.c0);
                            fc.ThermalCoefficient1 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C1), () => fcToConvert.ThermalCoeffs.c1);
                            fc.ThermalCoefficient2 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C2), () => fcToConvert.ThermalCoeffs.c2);
                            fc.ThermalCoefficient3 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C3), () => fcToConvert.ThermalCoeffs.c3);
                            fc.ThermalCoefficient4 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C4), () => fcToConvert.ThermalCoeffs.c4);
                            fc.ThermalCoefficient5 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C5), () => fcToConvert.ThermalCoeffs.c5);
                            fc.ThermalCoefficient6 = GetFluidDataProp(fcToConvert.ThermalCoefficientsSource, GetPropertyVisibilityForFluidPackage(convertToPackage, FluidComponentProp.C6), () => fcToConvert.ThermalCoeffs.c6);

                            fc.IsUserDefined = true;
                        }
                    }
                }
                transaction.Commit();
            }
        }

        // Some component data properties are invisible in the UI according to the package or source of the property. Hence we should use the db values
        // of those properties and save them back.
        static void PerformSpecificPackageMasterComponentsConversion(FluidPackageType newPackageValue, IEnumerable<FluidComponent> convertedComponents)
        {
            // Created only for a MULTIFLASH target; it records, for each component, which values
            // are set before they are cleared.
            IDictionary<string, IEnumerable<string>> multiflashDataLoss = null;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var fluidComponentToConvert in convertedComponents)
                {
                    if (newPackageValue == FluidPackageType.MULTIFLASH)
                    {
                        if (multiflashDataLoss == null)
                        {
                            multiflashDataLoss = new Dictionary<string, IEnumerable<string>>();
                        }

                        List<string> tempList = new List<string>();

                        // A property is listed only when it holds a value, that is, when it is not
                        // NaN. Every property listed here is hidden for MULTIFLASH, so each listed
                        // value is lost when it is cleared below.
                        if (!double.IsNaN(fluidComponentToConvert.Vcrit))
                        {
                            tempList.Add("critical volume");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.OmegaA))
                        {
                            tempList.Add("omegaA");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.OmegaB))
                        {
                            tempList.Add("omegaB");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.Zcrit))
                        {
                            tempList.Add("critical compressibility factor");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.VcritViscosity))
                        {
                            tempList.Add("critical viscosity");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.Parachor))
                        {
                            tempList.Add("parachor");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.EoSVolumeShift))
                        {
                            tempList.Add("the equation of state volume shift parameter");
                        }
                        if (!double.IsNaN(fluidComponentToConvert.ThermExpCoeff))
                        {
                            tempList.Add("thermal expansion coefficient");
                        }

                        // Add throws if two converted components share a name.
                        multiflashDataLoss.Add(fluidComponentToConvert.Name, tempList);
                    }

                    // Each property whose hidden check returns true for the new package is set to
                    // NaN; the others keep their values. Example, BLACKOIL: OmegaA, OmegaB and the
                    // thermal coefficients are cleared, while critical volume and reference
                    // density are kept.
                    transaction.Lock(fluidComponentToConvert);
                    fluidComponentToConvert.MolecularWeight = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.MolecularWeight) ? double.NaN : fluidComponentToConvert.MolecularWeight; ;
                    fluidComponentToConvert.Tcrit = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.CriticalTemperature) ? double.NaN : fluidComponentToConvert.Tcrit;
                    fluidComponentToConvert.Tboil = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.BoilingPoint) ? double.NaN : fluidComponentToConvert.Tboil;
                    fluidComponentToConvert.Vcrit = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.CriticalVolume) ? double.NaN : fluidComponentToConvert.Vcrit;
                    fluidComponentToConvert.Zcrit = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.CriticalZFactor) ? double.NaN : fluidComponentToConvert.Zcrit;
                    fluidComponentToConvert.VcritViscosity = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.LiquidViscosity) ? double.NaN : fluidComponentToConvert.VcritViscosity;
                    fluidComponentToConvert.Acf = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.AcentricFactor) ? double.NaN : fluidComponentToConvert.Acf;
                    fluidComponentToConvert.Parachor = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.Parachor) ? double.NaN : fluidComponentToConvert.Parachor;
                    fluidComponentToConvert.OmegaA = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.OmegaA) ? double.NaN : fluidComponentToConvert.OmegaA;
                    fluidComponentToConvert.OmegaB = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.OmegaB) ? double.NaN : fluidComponentToConvert.OmegaB;
                    fluidComponentToConvert.ReferenceDensity = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.ReferenceDensity) ? double.NaN : fluidComponentToConvert.ReferenceDensity;
                    fluidComponentToConvert.EoSVolumeShift = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.VolumeShift) ? double.NaN : fluidComponentToConvert.EoSVolumeShift;
                    fluidComponentToConvert.SpecificGravity = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.SpecificGravity) ? double.NaN : fluidComponentToConvert.SpecificGravity;
                    fluidComponentToConvert.WatsonKFactor = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.WatsonKFactor) ? double.NaN : fluidComponentToConvert.WatsonKFactor;
                    fluidComponentToConvert.ThermExpCoeff = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.ThermExpCoeff) ? double.NaN : fluidComponentToConvert.ThermExpCoeff;

                    fluidComponentToConvert.ThermalCoefficient0 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C0) ? double.NaN : fluidComponentToConvert.ThermalCoefficient0;
                    fluidComponentToConvert.ThermalCoefficient1 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C1) ? double.NaN : fluidComponentToConvert.ThermalCoefficient1;
                    fluidComponentToConvert.ThermalCoefficient2 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C2) ? double.NaN : fluidComponentToConvert.ThermalCoefficient2;
                    fluidComponentToConvert.ThermalCoefficient3 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C3) ? double.NaN : fluidComponentToConvert.ThermalCoefficient3;
                    fluidComponentToConvert.ThermalCoefficient4 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C4) ? double.NaN : fluidComponentToConvert.ThermalCoefficient4;
                    fluidComponentToConvert.ThermalCoefficient5 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C5) ? double.NaN : fluidComponentToConvert.ThermalCoefficient5;
                    fluidComponentToConvert.ThermalCoefficient6 = GetPropertyVisibilityForFluidPackage(newPackageValue, FluidComponentProp.C6) ? double.NaN : fluidComponentToConvert.ThermalCoefficient6;
                }
                transaction.Commit();
            }

            // Show a warning listing the component properties that are lost in the conversion to Multiflash.
            if (multiflashDataLoss != null && multiflashDataLoss.Any())
            {
                foreach (var v in multiflashDataLoss)
                {
                    if (v.Value.Any())
                    {
                        ContextCoreLogger.Warn(
                        string.Format(CoreResourceStrings.MultiflashComponent_DataLoss,
                            v.Key, string.Join(",", v.Value)), CoreResourceStrings.ComponentModelSettings);
                    }
                }
            }
        }

        // In the case of user-defined components, they should first be converted to master components.
        static void ConvertUserDefinedComponentToMasterComponent(IReadOnlyCollection<FluidComponent> convertedComponents)
        {
            // An empty collection returns before any transaction is opened.
            if (!convertedComponents.Any())
            {
                return;
            }

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var fc in convertedComponents)
                {
                    // Each listed component is locked and then deleted through the facade accessor
                    // of the domain object host, all in one transaction.
                    transaction.Lock(fc);
                    var host = NuSystem.GetService<IDomainObjectHost>();
                    FluidComponentAccessor.GetFacadeAccessor(host).Delete(fc);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Callers treat true as hidden, so the property is cleared or copied as NaN. Molecular
        /// weight, critical temperature and pressure, boiling point, acentric factor and specific
        /// gravity are never hidden. E300 keeps OmegaA and OmegaB. E300 and BLACKOIL keep the
        /// critical volume group. BLACKOIL keeps reference density and the related values. The
        /// thermal coefficients are hidden for every package.
        /// </summary>
        static bool GetPropertyVisibilityForFluidPackage(FluidPackageType packageValue, FluidComponentProp propertyName)
        {
            switch (propertyName)
            {
                case FluidComponentProp.MolecularWeight:
                case FluidComponentProp.CriticalTemperature:
                case FluidComponentProp.BoilingPoint:
                case FluidComponentProp.CriticalPressure:
                case FluidComponentProp.AcentricFactor:
                case FluidComponentProp.SpecificGravity:
                    return false;
                case FluidComponentProp.OmegaA:
                case FluidComponentProp.OmegaB:
                    return packageValue == FluidPackageType.E300 ? false : true;
                case FluidComponentProp.CriticalVolume:
                case FluidComponentProp.CriticalZFactor:
                case FluidComponentProp.LiquidViscosity:
                case FluidComponentProp.Parachor:
                case FluidComponentProp.VolumeShift:
                case FluidComponentProp.ThermExpCoeff:
                    return (packageValue == FluidPackageType.E300 || packageValue == FluidPackageType.BLACKOIL) ? false : true;
                case FluidComponentProp.ReferenceDensity:
                case FluidComponentProp.ReferenceTemperature:
                case FluidComponentProp.WatsonKFactor:
                case FluidComponentProp.HeatVapourisation:
                case FluidComponentProp.CalorificValue:
                    return packageValue == FluidPackageType.BLACKOIL ? false : true;
                case FluidComponentProp.C0:
                case FluidComponentProp.C1:
                case FluidComponentProp.C2:
                case FluidComponentProp.C3:
                case FluidComponentProp.C4:
                case FluidComponentProp.C5:
                case FluidComponentProp.C6:
                    return true;
                default:
                    // Properties not listed above are treated as visible.
                    return false;
            }
        }

        /// <summary>
        /// Returns the toolbox water ratio type for the selected ratio and passes back the matching
        /// value from the override source; any unlisted type falls back to water cut.
        /// </summary>
        static pvtEnumWaterRatioType GetWaterRatioValue(this GasWaterRatioType gasWaterRatioType, IOverrideFluidSource overrideFluidSource, out double ratioValue)
        {
            switch (gasWaterRatioType)
            {
                case GasWaterRatioType.WaterCut:
                    ratioValue = overrideFluidSource.WaterCut;
                    return pvtEnumWaterRatioType.WaterCut;

                case GasWaterRatioType.GWR:
                    ratioValue = overrideFluidSource.GWR;
                    return pvtEnumWaterRatioType.GWR;

                case GasWaterRatioType.WGR:
                    ratioValue = overrideFluidSource.WGR;
                    return pvtEnumWaterRatioType.WGR;

                default:
                    ratioValue = overrideFluidSource.WaterCut;
                    return pvtEnumWaterRatioType.WaterCut;
            }
        }

        /// <summary>
        /// Same pattern for the gas ratio; any unlisted type falls back to GOR.
        /// </summary>
        static pvtEnumGasRatioType GetGasRatioValue(this GasOilRatioType gasOilRatioType, IOverrideFluidSource overrideFluidSource, out double ratioValue)
        {
            switch (gasOilRatioType)
            {
                case GasOilRatioType.GLR:
                    ratioValue = overrideFluidSource.GLR;
                    return pvtEnumGasRatioType.GLR;

                case GasOilRatioType.GOR:
                    ratioValue = overrideFluidSource.GOR;
                    return pvtEnumGasRatioType.GOR;

                case GasOilRatioType.LGR:
                    ratioValue = overrideFluidSource.LGR;
                    return pvtEnumGasRatioType.LGR;

                case GasOilRatioType.OGR:
                    ratioValue = overrideFluidSource.OGR;
                    return pvtEnumGasRatioType.OGR;

                default:
                    ratioValue = overrideFluidSource.GOR;
                    return pvtEnumGasRatioType.GOR;
            }
        }

        /// <summary>
        /// Returns NaN for UNKNOWN or CALCULATED sources and for hidden properties; the getter runs
        /// only when the value is kept. Example: any other source with isHidden false returns the
        /// value, while a CALCULATED source returns NaN whatever isHidden is.
        /// </summary>
        internal static double GetFluidDataProp(pvtEnumPropertySource source, bool isHidden, Func<double> getValue)
        {
            switch (source)
            {
                case pvtEnumPropertySource.UNKNOWN:
                    break;
                case pvtEnumPropertySource.CALCULATED:
                    break;
                default:
                    if (!isHidden)
                    {
                        return getValue();
                    }
                    break;
            }
            return double.NaN;
        }

        /// <summary>
        /// Differs from GetFluidDataProp only in keeping CALCULATED values; an UNKNOWN source or a
        /// hidden property still gives NaN.
        /// </summary>
        internal static double GetFluidDataPropAllowCalculated(pvtEnumPropertySource source, bool isHidden, Func<double> getValue)
        {
            if (source != pvtEnumPropertySource.UNKNOWN && !isHidden)
            {
                return getValue();
            }
            return double.NaN;
        }
    }
}
