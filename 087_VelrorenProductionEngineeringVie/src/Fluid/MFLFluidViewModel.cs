/*
 * Shows an MFL fluid read from its file: its component list, the EoS and viscosity model names, a
 * phase envelope chart and a nested viscosity editor. The constructor checks the fluid, then
 * builds the component list and the viscosity editor. It then calls RefreshMFLFluidData, which
 * reloads the components, rebuilds the chart and raises a change notice for all properties. EoS
 * and ViscosityMethod return null when no compositional fluid is loaded or when the file read
 * reported the matching missing-model message.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.Views.CompositionalOilAndGas.FluidLibrary;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class MFLFluidViewModel : MFLFluidFileViewModel
    {
        /// <summary>
        /// EoS and ViscosityMethod compare the file-read error messages against these exact
        /// strings, so changing the text here changes which errors hide those values.
        /// </summary>
        private const string NoEOSModelError = "The equation of state is not defined in the MFL file. Please define it in the Multiflash GUI.";
        private const string NoViscosityModelError = "The viscosity model is not defined in the MFL file. Please define it in the Multiflash GUI.";

        private ChartAreaDefinition _phaseDiagramChart;

        /// <summary>
        /// Refreshed by RunTheLicenseCheck before each phase envelope build and passed to the
        /// result view model.
        /// </summary>
        private bool _isFluidPackageLicenseValid;
        private bool isAsphalteneLicenseValid;
        private bool isWaxLicenseValid;
        private bool _isHydrateLicenseValid;

        private int _selectedTabIndex;

        public override bool ShouldRetainFocusOnActivate
        {
            get { return true; }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        public override string Title
        {
            get
            {
                string fluidName = DataSource.Name;
                // A null or empty fluid name gives an empty title rather than a caption with a
                // blank name.
                return string.IsNullOrEmpty(fluidName) ? string.Empty : string.Format(CoreStrings.Caption_Edit, fluidName);
            }
        }

        public ObservableCollection<Component> ComponentList { get; set; }

        public MFLFluidPropertyViewModel ViscosityViewModel { get; }

        public ChartAreaDefinition PhaseDiagramChart
        {
            get { return _phaseDiagramChart; }
        }

        public bool IsFluidCompositionAvailable
        {
            get { return !string.IsNullOrWhiteSpace(DataSource.FluidFileName); }
        }

        public string EoS
            {
                get
                {
                // A null error list is treated as no errors; only the exact missing-EoS message
                // hides the value, and other errors do not.
                if (ReadMFLFileErrorMessages != null)
                    {
                    if (ReadMFLFileErrorMessages.Any(x => x == NoEOSModelError))
                        {
                        return null;
                    }
                }
                if (PVTServicesCompositionalFluid == null)
                        {
                    return null;
                }

                // The toolbox EoS value is mapped to an enum and shown through its resource
                // display text.
                return new EnumResource(PVTServicesCompositionalFluid.PVTToolboxWrapperCompositionalFluid.EoS.ToEoS(), false).DisplayValue;
                }
            }

        public string ViscosityMethod
            {
                get
                {
                if (ReadMFLFileErrorMessages != null)
                    {
                    if (ReadMFLFileErrorMessages.Any(x => x == NoViscosityModelError))
                        {
                        return null;
                    }
                }
                if (PVTServicesCompositionalFluid == null)
                        {
                    return null;
                }

                return new EnumResource(PVTServicesCompositionalFluid.PVTToolboxWrapperCompositionalFluid.ViscosityCorrelation.ToViscosityMethod(), false).DisplayValue;
                }
            }

        public MFLFluidViewModel(MFLFluid fluid) : base(fluid)
        {
            if (fluid == null)
            {
                throw new ArgumentNullException("fluid");
            }
            if (DataHelper.IsNullObject(fluid.Model))
            {
                throw new ApplicationException("fluid.Model cannot be null.");
            }

            ComponentList = new ObservableCollection<Component>();

            ViscosityViewModel = RegisterContent(new MFLFluidPropertyViewModel(fluid));

            // Fills the component list and the chart once at construction.
            RefreshMFLFluidData();
        }

        /// <inheritdoc/>
        protected override void RefreshMFLFluidData()
        {
            LoadFluidComposition();
            GeneratePhaseEnvelope();
            // A null property name tells WPF bindings that every property changed, so EoS,
            // ViscosityMethod, Title and the rest are all re-read.
            OnPropertyChanged(null);
        }

        private void RunTheLicenseCheck()
        {
            // Licenses are re-read on every refresh, so a change in license state shows up the
            // next time the envelope is built.
            _isFluidPackageLicenseValid = LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashBaseLicenseFeature);
            _isHydrateLicenseValid = LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashHydratesLicenseFeature);
            isAsphalteneLicenseValid = LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashAsphalteneLicenseFeature);
            isWaxLicenseValid = LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashWaxLicenseFeature);
        }

        private void LoadFluidComposition()
        {
            // Clearing first keeps repeated refreshes from adding duplicate components.
            if (ComponentList.Any())
            {
                ComponentList.Clear();
            }

            if (PVTServicesCompositionalFluid != null)
            {
                var pvtToolboxCompFluid = PVTServicesCompositionalFluid.PVTToolboxWrapperCompositionalFluid;
                var list = pvtToolboxCompFluid.ListComponents();
                // With no compositional fluid or a null component list, the list stays empty.
                if (list != null)
                {
                    foreach (var component in list)
                    {
                        // Each name from ListComponents is paired with its fraction from a
                        // separate GetComponentFraction call.
                        ComponentList.Add(new Component
                        {
                            Name = component,
                            MoleFraction = pvtToolboxCompFluid.GetComponentFraction(component)
                        });
                    }
                }
            }
        }

        private void GeneratePhaseEnvelope()
        {
            // Dispose the old chart
            if (_phaseDiagramChart != null)
            {
                // The previous chart is disposed before a new one is made, so only one chart is
                // held at a time.
                _phaseDiagramChart.Dispose();
                _phaseDiagramChart = null;
            }

            RunTheLicenseCheck();

            CommonPlottingObject plotdata = null;
            // The envelope is calculated only when the file read produced no errors; otherwise a
            // null plot is still passed on, so a chart is made either way.
            if (!ReadMFLFileErrorMessages.Any())
            {
                plotdata = DataSource.CalculatePhaseEnvelope(PVTServicesCompositionalFluid);
            }

            // A new result view model is registered on each build, and only its PhaseDiagramChart
            // is kept.
            var phaseEnvelopeResult = RegisterContent(new PhaseEnvelopeResultViewModel(null, null, DataSource, plotdata, _isFluidPackageLicenseValid, _isHydrateLicenseValid, isAsphalteneLicenseValid, isWaxLicenseValid, true, false));
            _phaseDiagramChart = phaseEnvelopeResult.PhaseDiagramChart;
            OnPropertyChanged("PhaseDiagramChart");
        }
    }
}
