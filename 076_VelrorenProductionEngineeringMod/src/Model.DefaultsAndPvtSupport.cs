/*
 * Sets up and checks the model's fluid and simulation defaults: built-in black-oil fluid
 * templates, the default network, heat-transfer and calibration settings, and lookups into the
 * model's option collection. It keeps the selected equation of state, viscosity method and PVT
 * correlations within what the current fluid package supports, and falls back to each package
 * default otherwise. It also adds or removes salt, water and binary-interaction data inside
 * data-manager transactions as the salinity and user-defined BIC settings change. It validates the
 * active component library and characterization results. A lock-guarded static routine adds the
 * application folder and a configured PVT toolbox folder to the native DLL search path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///     PRODUCTION SYSTEM STUDIO Model.
    /// </summary>
    public partial class Model
    {
        #region Public Methods

        /// <summary>
        ///     Queries the non-template well heads of the model's default network.
        /// </summary>
        /// <returns>Well heads of the default network.</returns>
        private IList<WellHead> GetDefaultNetworkWellHeads()
        {
            // Two filters apply: the well head must belong to DefaultNetwork and must not be a
            // template.
            WellHeadAccessor.QueryCriteria query = new WellHeadAccessor.QueryCriteria();
            query.Network = DefaultNetwork;
            query.IsTemplate = false;

            return FacadeAccessor.Query<WellHead>(this.DataSource, query);
        }

        private string generate_unique_name()
        {
            // The base name is the default component name. It is checked against the names of
            // every component in FluidComponentLibrary. The HashSet uses the default string
            // comparer, so the check is case-sensitive and duplicate names in the library collapse
            // to one entry.
            return DataHelper.GenerateUniqueName(CoreResourceStrings.DefaultComponentName,
                new HashSet<string>(FluidComponentLibrary.Select(x => x.Name)));
        }

        private string get_unique_name()
        {
            // Uses the default operation name as the base and avoids every name that
            // GetExistingNames returns.
            return DataHelper.GenerateUniqueName(CoreResourceStrings.OperationNameDefault,
                GetExistingNames());
        }

        private OptionCollection getModelOptions()
        {
            // The option lookups below all go through this accessor, so each of them reads the
            // same Options collection.
            return this.Options;
        }

        private BoolOption getModelOption(string optionName)
        {
            // Returns the first BoolOption whose name matches, ignoring case, or null when none
            // does. Unlike getStringOption, it does not filter on IsGood.
            return getModelOptions().Options.OfType<BoolOption>().
                FirstOrDefault(x => x.Name.Equals(optionName, StringComparison.OrdinalIgnoreCase));
        }

        private DefaultOption getDefaultOption(string optionName)
        {
            // Matches names the same case-insensitive way and returns null when no DefaultOption
            // has the name.
            return getModelOptions().Options.OfType<DefaultOption>().
                FirstOrDefault(x => x.Name.Equals(optionName, StringComparison.OrdinalIgnoreCase));
        }

        private StringOption getStringOption(string optionName)
        {
            // Only options whose IsGood is true are considered. A string option that has the right
            // name but is not good is skipped, and the method then returns null as if the option
            // were absent.
            return getModelOptions().Options.OfType<StringOption>().
                FirstOrDefault(x => x.IsGood && x.Name.Equals(optionName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        ///     Create default fluid template for DryGas, LightOilPlusGas, HeavyOilPlusGas, etc.
        /// </summary>
        private void CreateDefaultFluid()
        {
            //dry gas
            var fluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            // Each of the five templates is created in the model's DataSource and marked as both a
            // template and a built-in template. Every block sets only the properties it lists, so
            // any other property keeps whatever value Create gives it.
            fluid.Model = this;
            fluid.IsTemplate = fluid.IsBuiltinTemplate = true;
            fluid.Name = CoreResourceStrings.DryGasTemplate;
            fluid.UseDeadOilDensity = false;
            // Dry gas fixes both ratios at zero, with WGR for water and OGR for gas, so the
            // template carries no liquid.
            fluid.API = 45;
            fluid.WGR = 0;
            fluid.UseWaterRatio = GasWaterRatioType.WGR;
            fluid.OGR = 0;
            fluid.UseGasRatio = GasOilRatioType.OGR;
            fluid.GasSpecificGravity = 0.6636;

            //light oil plus gas
            fluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            fluid.Model = this;
            fluid.IsTemplate = fluid.IsBuiltinTemplate = true;
            fluid.Name = CoreResourceStrings.LightOilPlusGasTemplate;
            fluid.UseDeadOilDensity = false;
            // Light and heavy oil plus gas differ only in API: 45 here and 26 below. Their gas and
            // water ratios are left at their creation values.
            fluid.API = 45;
            fluid.GasSpecificGravity = 0.6636;

            //heavy oil plus gas
            fluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            fluid.Model = this;
            fluid.IsTemplate = fluid.IsBuiltinTemplate = true;
            fluid.Name = CoreResourceStrings.HeavyOilPlusGasTemplate;
            fluid.UseDeadOilDensity = false;
            fluid.API = 26;
            fluid.GasSpecificGravity = 0.6636;

            //dead oil
            fluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            fluid.Model = this;
            fluid.IsTemplate = fluid.IsBuiltinTemplate = true;
            fluid.Name = CoreResourceStrings.DeadOilTemplate;
            fluid.UseDeadOilDensity = false;
            fluid.API = 30;
            // Dead oil sets GOR to 0 and does not set a gas specific gravity, unlike the other
            // four templates.
            fluid.GOR = 0;

            //water
            fluid = FacadeAccessor.Create<BlackOilFluid>(this.DataSource);
            fluid.Model = this;
            fluid.IsTemplate = fluid.IsBuiltinTemplate = true;
            fluid.Name = CoreResourceStrings.WaterTemplate;
            fluid.UseDeadOilDensity = false;
            fluid.API = 30;
            // Water sets WaterCut to 1 and selects it as the water ratio, and uses GLR 0 as the
            // gas ratio.
            fluid.WaterCut = 1;
            fluid.UseWaterRatio = GasWaterRatioType.WaterCut;
            fluid.GLR = 0;
            fluid.UseGasRatio = GasOilRatioType.GLR;
            fluid.GasSpecificGravity = 0.6636;
        }

        /// <summary>
        ///     Create default network.
        /// </summary>
        /// <returns>Default network.</returns>
        private Network CreateDefaultNetwork()
        {
            // The network takes the model's Name. It is only returned here, not stored on the
            // model.
            var model = FacadeAccessor.Create<Network>(this.DataSource);
            model.Model = this;
            model.Name = Name;
            return model;
        }

        private HeatTransferOptions CreateDefaultHeatTransferOptions()
        {
            // The options are created in DataSource and returned without being attached to the
            // model. The values are the 2009 burial method, Kreith film coefficients, a multiplier
            // of 1 and hydrate subcooling turned off.
            var option = FacadeAccessor.Create<HeatTransferOptions>(this.DataSource);
            option.BurialMethod = PipeBurialMethod.Method2009;
            option.FilmMethod = FilmCoeffMethod.Kreith;
            option.UValueMultiplier = 1;
            option.EnableHydrateSubcoolCalc = false;
            return option;
        }

        /// <summary>
        ///     Get the pump speed correction factor.
        /// </summary>
        /// <returns>A pump speed correction factor stored in OptionCollection.</returns>
        public double GetPumpSpeedFactor()
        {
            // The lookup is done by the two-argument GetDefaultOption overload, which receives the
            // option name and 0.97222.
            return GetDefaultOption(CoreResourceStrings.PumpSpeedFactor, 0.97222);
        }

        /// <summary>
        ///    Get the maximum inversion watercut.
        /// </summary>
        /// <returns>A maximum inversion watercut stored in OptionCollection.</returns>
        public double GetMaxInversionWatercut()
        {
            // The lookup is passed the option name and 0.9 and goes through the same overload as
            // GetPumpSpeedFactor.
            return GetDefaultOption(CoreResourceStrings.MaxInversionWatercutOptionName, 0.9);
        }

        private void fire_and_forget_load_seawater_gradient_templates()
        {
            // The template load runs on a thread-pool task and is not awaited here. The task is
            // kept in _seawaterGradientTemplatesTask, which holds the pending load.
            this._seawaterGradientTemplatesTask = Task.Factory.StartNew(this.LoadAllSeawaterGradientDataTemplates);
        }

        private PVTPackageData GetOverallSupportedPVTData()
        {
            // A new CompositionalFluidDescription is built on every call. Each Supports and
            // Invalidate method below therefore queries the package data again for the current
            // FluidPackage.
            var description = new CompositionalFluidDescription(this);
            return description.GetPVTPackageData(FluidPackage);
        }

        private void InvalidateCorrelationsForFluidPackage()
        {
            var pvtData = GetOverallSupportedPVTData();
            // Each correlation follows the same rule. It stays unchanged when the package lists it
            // or when it already equals the package default; otherwise it is replaced with that
            // default. For example, with available {A, B} and default A, a current C becomes A and
            // a current B stays B. The five checks are independent of one another.
            if (!pvtData.AvailableBICsCorrelations.Contains(BICsCorrelation)
                && BICsCorrelation != pvtData.DefaultBICsCorrelation)
            {
                BICsCorrelation = pvtData.DefaultBICsCorrelation;
            }

            if (!pvtData.AvailableVolumeShiftCorrelations.Contains(VolumeShiftCorrelation)
                && VolumeShiftCorrelation != pvtData.DefaultVolumeShiftCorrelation)
            {
                VolumeShiftCorrelation = pvtData.DefaultVolumeShiftCorrelation;
            }

            if (!pvtData.AvailableCriticalPropertyCorrelations.Contains(CriticalPropCorrelation)
                && CriticalPropCorrelation != pvtData.DefaultCriticalPropertyCorrelation)
            {
                CriticalPropCorrelation = pvtData.DefaultCriticalPropertyCorrelation;
            }

            if (!pvtData.AvailableThermalCoefficientCorrelations.Contains(ThermalCoefficientsCorrelation)
                && ThermalCoefficientsCorrelation != pvtData.DefaultThermalCoefficientCorrelation)
            {
                ThermalCoefficientsCorrelation = pvtData.DefaultThermalCoefficientCorrelation;
            }

            if (!pvtData.AvailableAcfCorrelations.Contains(AcfCorrelation)
                && AcfCorrelation != pvtData.DefaultAcfCorrelation)
            {
                AcfCorrelation = pvtData.DefaultAcfCorrelation;
            }
        }

        private bool FluidPackageSupportsCurrentEoSMethod()
        {
            var pvtData = GetOverallSupportedPVTData();
            // This only tests membership and never changes EoS, unlike
            // InvalidateEoSForFluidPackage.
            return pvtData.AvailableEoS.Contains(this.EoS);
        }

        private bool FluidPackageSupportsCurrentViscosityMethod()
        {
            var pvtData = GetOverallSupportedPVTData();
            return pvtData.AvailableViscosityMethods.Contains(this.ViscosityCorrelation);
        }

        private void InvalidateEoSForFluidPackage()
        {
            var pvtData = GetOverallSupportedPVTData();
            // The rule is the same as for the correlations: an EoS that the package does not list
            // is reset to DefaultEoS, unless it already equals that default.
            if (!pvtData.AvailableEoS.Contains(this.EoS) && this.EoS != pvtData.DefaultEoS)
            {
                this.EoS = pvtData.DefaultEoS;
            }
        }

        private void InvalidateViscosityModelForFluidPackage()
        {
            var pvtData = GetOverallSupportedPVTData();
            // An unsupported viscosity correlation is replaced with the package's default
            // viscosity method, unless it already equals that default.
            if (!pvtData.AvailableViscosityMethods.Contains(this.ViscosityCorrelation)
                && this.ViscosityCorrelation != pvtData.DefaultViscosityMethod)
            {
                this.ViscosityCorrelation = pvtData.DefaultViscosityMethod;
            }
        }

        /// <summary>
        /// Initialize or reset Binary Interaction Pair based on userDefined Binary Interaction.
        /// </summary>
        private void InitOrResetBITmatrix()
        {
            // When user-defined BICs are on, the pairs are loaded. When they are off, any existing
            // pairs are deleted. A null or empty CompositionalBIPs collection leaves nothing to
            // do.
            if (this.UserDefinedBICs)
            {
                //INITIALIZE the Binary Interaction Pair by calling LoadBICPairs.
                this.LoadBICPairs();
            }
            else
            {
                if (this.CompositionalBIPs != null && this.CompositionalBIPs.Any())
                {
                    //RESET TO NIL: Clear CompositionalBIPs 
                    using (var trans = NuDataManager.NewTransaction())
                    {
                        // The loop runs from the last index down to 0, so the indices of pairs not
                        // yet visited stay valid if each delete takes its pair out of
                        // CompositionalBIPs. Every pair is locked before it is deleted, and all
                        // deletions are committed together after the loop.
                        for (var i = CompositionalBIPs.Count - 1; i >= 0; i--)
                        {
                            var compositionalBip = CompositionalBIPs[i];
                            trans.Lock(compositionalBip);
                            var host = NuSystem.GetService<IDomainObjectHost>();
                            FluidBinaryCoefficientAccessor.GetFacadeAccessor(host).Delete(compositionalBip);
                        }
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Creation and deletion of salt component as user changes Salinity Model Type
        /// </summary>
        private void UpdateSaltComponent()
        {
            // Salt handling applies only to the MULTIFLASH package. Any other package returns at
            // once and leaves the components unchanged.
            if (FluidPackage != FluidPackageType.MULTIFLASH)
            {
                return;
            }

            if (SalinityModelType != SalinityModelType.None)
            {
                // Chloride and Water are each created and activated only when no component with
                // that exact name exists, so repeated calls do not add duplicates.
                if (FluidComponentLibrary.All(x => x.Name != CoreResourceStrings.Chloride))
                {
                    var clComponent = CreateFluidComponent(CoreResourceStrings.Chloride);
                    clComponent.IsActive = true;
                }

                if (FluidComponentLibrary.All(x => x.Name != CoreResourceStrings.Water))
                {
                    var waterComponent = CreateFluidComponent(CoreResourceStrings.Water);
                    waterComponent.IsActive = true;
                }

                foreach (var compositionalFluid in this.Fluids.OfType<CompositionalFluid>())
                    {
                        ErrorReport errorReport;
                        // Each compositional fluid works out its salt concentration from the
                        // current salinity model and writes that value into its salt component
                        // fraction.
                        double saltComponentValue = compositionalFluid.CalculateSaltConcentrationBasedOnSalinityModelType(out errorReport);
                        compositionalFluid.UpdateSaltComponentFraction(saltComponentValue);
                    }
            }
            else
            {
                // With the salinity model set to None, only Chloride is removed and any Water
                // component is kept. SingleOrDefault throws if the library holds more than one
                // Chloride component.
                var saltComponent =
                    FluidComponentLibrary.SingleOrDefault(x => x.Name == CoreResourceStrings.Chloride);
                if (saltComponent != null)
                {
                    using (var trans = NuDataManager.NewTransaction())
                    {
                        // The component is locked inside the transaction before it is deleted, and
                        // the deletion takes effect at Commit.
                        trans.Lock(saltComponent);
                        var host = NuSystem.GetService<IDomainObjectHost>();
                        FluidComponentAccessor.GetFacadeAccessor(host).Delete(saltComponent);

                        trans.Commit();
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds water component based on salt component selection and fluid package.
        /// </summary>
        public void CreateWaterComponentBasedOnSaltComponentSelectionAndFluidPackage()
        {
            // Both conditions must hold: the package is MULTIFLASH and a salt component is
            // selected. Water is then added only if no component is named Water.
            if (FluidPackage == FluidPackageType.MULTIFLASH &&
                                        this.IsSaltComponentSelected())
            {
                if (FluidComponentLibrary.All(x => x.Name != CoreResourceStrings.Water))
                {
                    //Every transaction must be call TransactionHelper extension method
                    TransactionHelper.InsideTransaction(this, transaction => CreateFluidComponent(CoreResourceStrings.Water).IsActive = true);
                }
            }
        }

        private void SetPVTAqueousComponents()
        {
            // The fluid package is converted to its flash type and wrapped in the PVT services
            // compositional fluid, which lists the aqueous components.
            var precomputedDllFluid = FluidPackage.ToPVTFlash();
            var genericDllFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid(precomputedDllFluid);

            try
            {
                // Only FluidComponentNotFoundException is caught. That failure is logged as an
                // application error and leaves _aqueousComponentsList null. Any other exception
                // propagates to the caller.
                _aqueousComponentsList = genericDllFluid.ListAqueousComponents();
            }
            catch (FluidComponentNotFoundException ex)
            {
                NuLogger.Write($"Failed to call ListAqueousComponents method " + ex.Message, LogCategories.Application, TraceEventType.Error);
                _aqueousComponentsList = null;
            }
        }

        private TModelCalibrationOperation CreateModelCalibrationOperation<TModelCalibrationOperation>()
            where TModelCalibrationOperation : ModelCalibrationOperation
        {
            // The new operation is created in DataSource with outlet pressure as its calculation
            // variable. DefaultFlowCorrelation must be non-null, because its SwapAngle is copied
            // here. The operation also applies its default heat-transfer options before it is
            // returned.
            var op = FacadeAccessor.Create<TModelCalibrationOperation>(this.DataSource);
            op.CalculationVariableType = CalcVariableType.calcOutletPressure;
            op.SwapAngle = this.DefaultFlowCorrelation.SwapAngle;
            op.SetDefaultHeatTransferOptions();

            return op;
        }

        private void InitializeDefaultCalibration(DataMatchingOperation operation)
        {
            // Five new calculation variables replace whatever the operation held before, and each
            // one is enabled. The four friction and holdup factors are bounded to 0.5–2, and the
            // U-value multiplier is bounded to 0.1–10.
            operation.VerticalFrictionFactor = FacadeAccessor.Create<CalculationVariable>(this.DataSource);
            operation.VerticalFrictionFactor.DisplayName = CoreResourceStrings.VerticalFrictionFactor;
            operation.VerticalFrictionFactor.IsEnabled = true;
            operation.VerticalFrictionFactor.MinValue = 0.5;
            operation.VerticalFrictionFactor.MaxValue = 2;
            operation.VerticalHoldupFactor = FacadeAccessor.Create<CalculationVariable>(this.DataSource);
            operation.VerticalHoldupFactor.DisplayName = CoreResourceStrings.VerticalHoldupFactor;
            operation.VerticalHoldupFactor.IsEnabled = true;
            operation.VerticalHoldupFactor.MinValue = 0.5;
            operation.VerticalHoldupFactor.MaxValue = 2;
            operation.HorizontalFrictionFactor = FacadeAccessor.Create<CalculationVariable>(this.DataSource);
            operation.HorizontalFrictionFactor.DisplayName = CoreResourceStrings.HorizontalFrictionFactor;
            operation.HorizontalFrictionFactor.IsEnabled = true;
            operation.HorizontalFrictionFactor.MinValue = 0.5;
            operation.HorizontalFrictionFactor.MaxValue = 2;
            operation.HorizontalHoldupFactor = FacadeAccessor.Create<CalculationVariable>(this.DataSource);
            operation.HorizontalHoldupFactor.DisplayName = CoreResourceStrings.HorizontalHoldupFactor;
            operation.HorizontalHoldupFactor.IsEnabled = true;
            operation.HorizontalHoldupFactor.MinValue = 0.5;
            operation.HorizontalHoldupFactor.MaxValue = 2;
            operation.UValue = FacadeAccessor.Create<CalculationVariable>(this.DataSource);
            operation.UValue.DisplayName = CoreResourceStrings.UValueMultiplier;
            operation.UValue.IsEnabled = true;
            operation.UValue.MinValue = 0.1;
            operation.UValue.MaxValue = 10;
                
            // The pressure, temperature and liquid-holdup matches all get equal weights of 1.
            operation.PressureWeightFactor = 1;
            operation.TemperatureWeightFactor = 1;
            operation.LiquidHoldupWeightFactor = 1;
        }

        #endregion Public Methods

        public override bool IsValidationContextItem()
        {
            // The model always counts as a validation context item.
            return true;
        }
        
        internal override string GetValidationPath()
        {
            // Validation issues raised for the model are filed under the simulation settings path.
            return CoreResourceStrings.Validation_SimulationSettings;
        }
        
        /// <summary>
        /// Dll integration's limit is 50 components
        /// </summary>
        /// <param name="rootItem">Root item</param>
        /// <returns>component count issue</returns>
        public ValidationIssue ValidateMasterComponentsCount(ModelItem rootItem)
        {
            // Only active components count toward the limit. For example, 50 active components
            // pass and 51 fail. The method returns null when the library is null or within the
            // limit, and otherwise one issue whose message is formatted with 50.
            if (this.FluidComponentLibrary != null)
            {
                var activeComponentCount = this.FluidComponentLibrary.Count(x => x.IsActive);
                if (activeComponentCount > 50)
                {
                    var msg = string.Format(CoreResourceStrings.Validation_MCL,
                                50);
                    return new ValidationIssue(
                                CoreResourceStrings.ComponentModelSettings,
                                rootItem,
                                "FluidComponentLibrary",
                                this,
                                null,
                                ValidationMessageType.Others,
                                msg);
                }
            }
            return null;
        }

        /// <summary>
        /// Check each activated user-defined component's charactization result to make sure the conversion is correct.
        /// </summary>
        /// <returns>A array of issues</returns>
        public ValidationIssue[] CheckFailedCharacterizedComponents()
        {
            // Returns null when the library is null or has no component that is both active and
            // user-defined. Otherwise it returns an array, which is empty when no problem is
            // found.
            if (this.FluidComponentLibrary != null)
            {
                if (FluidComponentLibrary.Any(x => x.IsActive && x.IsUserDefined))
                {
                    var issueList = new List<ValidationIssue>();
                    FluidComponent[] targetComponents;
                    FluidComponent[] nonHydroCarbonComponents;
                    // For E300, active user-defined components are split by HydrocarbonForm:
                    // hydrocarbons are characterized and non-hydrocarbons get the black-oil
                    // property check. A component whose form is neither value falls into neither
                    // set. Other packages characterize every active user-defined component and
                    // skip the property check.
                    if (FluidPackage == FluidPackageType.E300)
                    {
                        targetComponents = FluidComponentLibrary
                          .Where(x => x.IsActive && x.IsUserDefined && x.HydrocarbonForm == HydrocarbonForm.Hydrocarbon).ToArray();
                        nonHydroCarbonComponents = FluidComponentLibrary
                          .Where(x => x.IsActive && x.IsUserDefined && x.HydrocarbonForm == HydrocarbonForm.NonHydrocarbon).ToArray();
                    }
                    else
                    {
                        targetComponents = FluidComponentLibrary
                          .Where(x => x.IsActive && x.IsUserDefined).ToArray();
                        nonHydroCarbonComponents = null;
                    }
                    if (targetComponents.Any())
                    {
                        var description = new CompositionalFluidDescription(this);
                        ErrorReport fail;
                        string otherErrorMessage;
                        // All target components are characterized in one call. That call reports
                        // failures through an ErrorReport and through a separate message string.
                        description.PerformFluidComponentCharacterizationForMultipleComponents(targetComponents, out fail, out otherErrorMessage);
                        // issue found?
                        if (fail != null && fail.ErrorOccurred())
                        {
                            var reportErrors = fail.GetErrors();
                            // Each error in the report becomes its own issue, and the error
                            // message is used both as the property key and as the issue text.
                            reportErrors.ForEach(x => issueList.Add(new ValidationIssue(CoreResourceStrings.ComponentModelSettings, this, x.message, this, null, ValidationMessageType.Others, x.message)));
                        }
                        if (!string.IsNullOrEmpty(otherErrorMessage))
                        {
                            issueList.Add(new ValidationIssue(CoreResourceStrings.ComponentModelSettings,
                                this, "ActivatedComponentOperationErrorMessage", this, null, 
                                ValidationMessageType.Others, otherErrorMessage));
                        }

                        // The report is logged after the issues are built, whether or not any
                        // error occurred.
                        FluidModelExtensions.LogErrorReport(fail, CoreResourceStrings.ComponentModelSettings);
                    }

                    if (nonHydroCarbonComponents != null && nonHydroCarbonComponents.Any())
                    {
                        var nonHydroInValidComponents = nonHydroCarbonComponents.Where(x => !IsValidBlackOil(x)).Select(x => x.Name).ToList();
                        if (nonHydroInValidComponents.Any())
                        {
                            // Failing names are quoted and joined with commas. For example,
                            // components X and Y produce 'X','Y', which fills the failure message.
                            string formattednonHydroModifiedComponents = string.Join(",", nonHydroInValidComponents.Select(x => $"'{x}'"));
                            var errorMessage = string.Format(CoreResourceStrings.ComponentConversionFailure, formattednonHydroModifiedComponents);
                            issueList.Add(new ValidationIssue(CoreResourceStrings.ComponentModelSettings,
                                            this,
                                            "ConversionFailedComponentOperationErrorMessage",
                                            this,
                                            null,
                                            ValidationMessageType.Others,
                                            errorMessage));
                        }
                    }
                    return issueList.ToArray();
                }
            }
            return null;
        }

        private bool IsValidBlackOil(FluidComponent component)
        {
            // The seven critical and equation-of-state properties are each compared with NaN
            // through DataHelper.AlmostEqual. If any comparison reports a match, the component is
            // not valid.
            if (DataHelper.AlmostEqual(component.MolecularWeight, double.NaN) ||
                DataHelper.AlmostEqual(component.Pcrit, double.NaN) ||
                DataHelper.AlmostEqual(component.Tcrit, double.NaN) || 
                DataHelper.AlmostEqual(component.Vcrit, double.NaN) ||
                DataHelper.AlmostEqual(component.Acf, double.NaN) || 
                DataHelper.AlmostEqual(component.OmegaA, double.NaN) || 
                DataHelper.AlmostEqual(component.OmegaB, double.NaN))
            {
                return false;
            }
            return true;
        }

        public bool IsCompositional()
        {
            // Both the compositional mode and the MFL mode count as compositional.
            return FluidType == FluidMode.fluidCompositional || FluidType == FluidMode.fluidMFL;
        }

        /// <summary>
        /// The lock is static, so it is shared by every model and serializes concurrent callers of
        /// EnableCompositionalSupport.
        /// </summary>
        private static readonly object compositionalSupportLock = new object();

        public static void EnableCompositionalSupport()
        {
            // The flag is tested and set while the lock is held, so only one caller runs the
            // setup. The flag is set before the directory calls, so a failed attempt is not
            // retried.
            lock (compositionalSupportLock)
            {
                /* Only need to enable binding path once */
                if (!zz78z9h76cfb5uc54mu5cqxb_4h7)
                {
                    zz78z9h76cfb5uc54mu5cqxb_4h7 = true;

                    ////Set up native binding path.

                    var applicationDir = ApplicationDirectoryLocator.GetApplicationDirectory();
                    ////Add main application directory.
                    //Load PVT Toolbox Wrapper
                    var pvtToolBoxFolderName = ConfigurationManager.AppSettings["PVTToolBoxFolderName"] ?? "";
                    // The ?? operator gives a non-null folder name when the setting is missing, so
                    // Path.Combine is never passed null.
                    try
                    {
                        // The application directory is added to the DLL search path and also set
                        // as the DLL directory. The PVT toolbox folder under it is then added.
                        AddDllDirectory(applicationDir);
                        SetDllDirectory(applicationDir);

                        string PVTDirectory = Path.Combine(applicationDir, pvtToolBoxFolderName);
                        AddDllDirectory(PVTDirectory);
                    }
                    catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
                    {
                        // kernel32's search-path calls exist only on Windows; elsewhere (Mono) the
                        // runtime's own library search applies.
                    }
                }
            }
        }
    }
}
