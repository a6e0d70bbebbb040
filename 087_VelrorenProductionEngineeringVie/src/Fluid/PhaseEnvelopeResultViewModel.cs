using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.PVTServicesWrapper;
using CompositionalFluid = Velroren.Production.PVTServicesWrapper.CompositionalFluid;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// The phase envelope of one fluid as the phase envelope viewer, the composition editor and
    /// the MFL fluid editor show it: the fluid and its source, the plotting data the PVT services
    /// gave, the licences that decide which curves may be shown, the chart area, and the flash at
    /// the inlet pressure and temperature.
    /// </summary>
    public class PhaseEnvelopeResultViewModel : ViewModel
    {
        public PhaseEnvelopeResultViewModel(NamedItem rootItem, IOverrideFluidSource fluidSource, IFlashFluid flashFluid, string[] names,
            CompositionalFluid pvtServicesFluid, CommonPlottingObject plotObject, Flash pvtServicesFlash, bool isLicenseValid,
            bool isHydrateLicenseValid, bool isAsphalteneLicenseValid, bool isWaxLicenseValid, double inletPressure, double inletTemperature,
            bool showFlashResults, bool canPlotPTProfileData)
            : this(rootItem, fluidSource, flashFluid, plotObject, isLicenseValid, isHydrateLicenseValid, isAsphalteneLicenseValid, isWaxLicenseValid,
                showFlashResults, canPlotPTProfileData)
        {
            Names = names;
            PvtServicesFluid = pvtServicesFluid;
            PvtServicesFlash = pvtServicesFlash;
            if (showFlashResults)
                FluidFlashResultViewModel = RegisterContent(new FluidFlashResultViewModel(inletPressure, inletTemperature));
        }

        public PhaseEnvelopeResultViewModel(NamedItem rootItem, IOverrideFluidSource fluidSource, IFlashFluid flashFluid, CommonPlottingObject plotObject,
            bool isLicenseValid, bool isHydrateLicenseValid, bool isAsphalteneLicenseValid, bool isWaxLicenseValid, bool showFlashResults, bool canPlotPTProfileData)
        {
            RootItem = rootItem;
            FluidSource = fluidSource;
            FlashFluid = flashFluid;
            PlotObject = plotObject;
            IsLicenseValid = isLicenseValid;
            IsHydrateLicenseValid = isHydrateLicenseValid;
            IsAsphalteneLicenseValid = isAsphalteneLicenseValid;
            IsWaxLicenseValid = isWaxLicenseValid;
            CanPlotPTProfileData = canPlotPTProfileData;
            PhaseDiagramChart = RegisterContent(new ChartAreaDefinition());
        }

        public NamedItem RootItem { get; }

        public IOverrideFluidSource FluidSource { get; }

        /// <summary>The durable id instance of the fluid source (of the fluid when the envelope has no source): the key of its flash conditions.</summary>
        public string FluidSourceDriodId => ((FluidSource as ModelItem) ?? (FlashFluid as ModelItem))?.DurableId.Instance;

        public IFlashFluid FlashFluid { get; }

        public string[] Names { get; }

        public CompositionalFluid PvtServicesFluid { get; }

        public Flash PvtServicesFlash { get; }

        public CommonPlottingObject PlotObject { get; }

        public bool IsLicenseValid { get; }

        public bool IsHydrateLicenseValid { get; }

        public bool IsAsphalteneLicenseValid { get; }

        public bool IsWaxLicenseValid { get; }

        public bool CanPlotPTProfileData { get; }

        /// <summary>The chart area the envelope is drawn in.</summary>
        public ChartAreaDefinition PhaseDiagramChart { get; }

        /// <summary>The flash at the inlet conditions, or null when the flash results are not shown.</summary>
        public FluidFlashResultViewModel FluidFlashResultViewModel { get; }
    }

    /// <summary>
    /// The flash of a fluid at a pressure and temperature, with the requests to show or remove
    /// the preview of tuned results that the calibration views listen to.
    /// </summary>
    public class FluidFlashResultViewModel : ViewModel
    {
        public FluidFlashResultViewModel(double pressure, double temperature)
        {
            Pressure = pressure;
            Temperature = temperature;
        }

        public event EventHandler<EventArgs> ShowTunedResultsPreview;

        public event EventHandler<EventArgs> RemoveTunedResultsPreview;

        public double Pressure { get; }

        public double Temperature { get; }

        public void RequestShowTunedResultsPreview() => ShowTunedResultsPreview?.Invoke(this, EventArgs.Empty);

        public void RequestRemoveTunedResultsPreview() => RemoveTunedResultsPreview?.Invoke(this, EventArgs.Empty);
    }
}
