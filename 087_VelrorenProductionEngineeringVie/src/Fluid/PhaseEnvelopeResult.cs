/*
 * Bundles everything needed to show a phase envelope result: the root item, the fluid source and
 * flash fluid, component names, the PVT services fluid and flash, the plot object, license flags,
 * inlet pressure and temperature, and whether a pressure–temperature profile can be plotted. The
 * constructor only copies its fourteen arguments into properties and does no checks or
 * computation. FluidSource, FlashFluid and Names have private setters and are fixed after
 * construction; every other property can be reassigned later.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.PVTServicesWrapper;
using CompositionalFluid = Velroren.Production.PVTServicesWrapper.CompositionalFluid;
namespace Velroren.Production.Engineering.Views.Fluid
{
	public class PhaseEnvelopeResult
	{
		public NamedItem RootItem { get; set; }
		public IOverrideFluidSource FluidSource { get; private set; }
		public IFlashFluid FlashFluid { get; private set; }
		/// <summary>
		/// The array is stored by reference, so later changes made by the caller to its elements
		/// show up here.
		/// </summary>
		public string[] Names { get; private set; }
		public CompositionalFluid PvtServicesFluid { get; set; }
		public CommonPlottingObject PlotObject { get; set; }
		public Flash PvtServicesFlash { get; set; }
		public bool IsLicenseValid { get; set; }
		public bool IsHydrateLicenseValid { get; set; }
		public bool IsAsphalteneLicenseValid { get; set; }
		public bool IsWaxLicenseValid { get; set; }
		public double InletPressure { get; set; }
		public double InletTemperature { get; set; }
		public bool CanPlotPTProfileData { get; set; }
		/// <summary>
		/// Arguments map one-to-one onto the properties in declaration order; nulls are stored as
		/// given.
		/// </summary>
		public PhaseEnvelopeResult(NamedItem rootItem, IOverrideFluidSource fluidSource, IFlashFluid flashFluid, string[] names, CompositionalFluid pvtServicesFluid, CommonPlottingObject plotObject, Flash pvtServicesFlash, bool isLicenseValid, bool isHydrateLicenseValid, bool isAsphalteneLicenseValid, bool isWaxLicenseValid, double inletPressure, double inletTemperature, bool canPlotPTProfileData)
		{
			RootItem = rootItem;
			FluidSource = fluidSource;
			FlashFluid = flashFluid;
			Names = names;
			PvtServicesFluid = pvtServicesFluid;
			PlotObject = plotObject;
			PvtServicesFlash = pvtServicesFlash;
			IsLicenseValid = isLicenseValid;
			IsHydrateLicenseValid = isHydrateLicenseValid;
			IsAsphalteneLicenseValid = isAsphalteneLicenseValid;
			IsWaxLicenseValid = isWaxLicenseValid;
			InletPressure = inletPressure;
			InletTemperature = inletTemperature;
			CanPlotPTProfileData = canPlotPTProfileData;
		}
	}
}
