/*
 * Writes a calibrated fluid ratio back onto a fluid source as an override, and reads the currently
 * selected gas or water ratio from a fluid as a default value. Assign opens a transaction and
 * locks the source. The first time overrides are switched on, it seeds them from the source's
 * associated fluid, then records the new ratio together with its type selector. GetDefaultValue
 * instead asks the ratios provider for the fluid's ratios and returns the value of the ratio
 * selected in the matching family, or NaN. The two paths use different fields, each filled by a
 * different constructor.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	/// <summary>
	/// Each constructor fills only one of its two dependencies. Assign therefore works only on an
	/// instance built from an IOverrideFluidSource, and GetDefaultValue only on one built from a
	/// ratios provider.
	/// </summary>
	public class FluidRatioTestDefaultValueProvider : IWellCalibrationAssignValueFromResult
	{
		/// <summary>
		/// Compared against the values of the gas and water ratio maps in GetDefaultValue to decide
		/// which ratio family to read.
		/// </summary>
		protected string _propertyKeyConstant;

		protected readonly IWellCalibrationFluidRatiosProvider _fluidRatiosProvider;

		private readonly IOverrideFluidSource _overrideFluidSource;

		public FluidRatioTestDefaultValueProvider(IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider)
		{
			this._fluidRatiosProvider = wellCalibrationFluidRatiosProvider;
		}

		public FluidRatioTestDefaultValueProvider(IOverrideFluidSource fluidSource)
		{
			this._overrideFluidSource = fluidSource;
		}

		public void Assign(double value, string propertyKey)
		{
			using (var trans = NuDataManager.NewTransaction())
			{
				trans.Lock(this._overrideFluidSource);
				// Seeding happens only while overrides are off, so an override set that is already
				// in use is not overwritten by the associated fluid's values.
				if (!this._overrideFluidSource.UseFluidOverrides)
				{
					UseAssociatedFluid();
				}
				this._overrideFluidSource.UseFluidOverrides = true;
				// An unmatched key changes no ratio, but overrides stay switched on and the
				// transaction is still committed.
				switch (propertyKey)
				{
				// Each case sets only its own family's selector and value. For example,
				// Assign(0.3, "Watercut") selects WaterCut and stores 0.3, and the gas selector
				// keeps whatever seeding or earlier calls left.
				case "GOR":
					((IFluidRatios)this._overrideFluidSource).UseGasRatio = GasOilRatioType.GOR;
					((IFluidRatios)this._overrideFluidSource).GOR = value;
					break;
				case "GLR":
					((IFluidRatios)this._overrideFluidSource).UseGasRatio = GasOilRatioType.GLR;
					((IFluidRatios)this._overrideFluidSource).GLR = value;
					break;
				case "LGR":
					((IFluidRatios)this._overrideFluidSource).UseGasRatio = GasOilRatioType.LGR;
					((IFluidRatios)this._overrideFluidSource).LGR = value;
					break;
				case "OGR":
					((IFluidRatios)this._overrideFluidSource).UseGasRatio = GasOilRatioType.OGR;
					((IFluidRatios)this._overrideFluidSource).OGR = value;
					break;
				case "Watercut":
					((IFluidRatios)this._overrideFluidSource).UseWaterRatio = GasWaterRatioType.WaterCut;
					((IFluidRatios)this._overrideFluidSource).WaterCut = value;
					break;
				case "WGR":
					((IFluidRatios)this._overrideFluidSource).UseWaterRatio = GasWaterRatioType.WGR;
					((IFluidRatios)this._overrideFluidSource).WGR = value;
					break;
				case "GWR":
					((IFluidRatios)this._overrideFluidSource).UseWaterRatio = GasWaterRatioType.GWR;
					((IFluidRatios)this._overrideFluidSource).GWR = value;
					break;
				}
				// Commit is the last step in the using block, so the lock, the seeding and the
				// ratio write are committed together.
				trans.Commit();
			}
		}

		/// <summary>
		/// Copies ratios from the current model's associated fluid. If that fluid does not expose
		/// IFluidRatios, it is treated as an IFlashFluid and flashed into a new
		/// WellCalibrationFlashFluid, whose selectors and values are then copied.
		/// </summary>
		private void UseAssociatedFluid()
		{

			IFluidRatios associatedFluidRatios = this._overrideFluidSource.GetAssociatedFluid(Model.GetCurrentModel()) as IFluidRatios;
			if (associatedFluidRatios != null)
			{
				this._overrideFluidSource.UseFluidOverrides = true;
				UpdateFluidRatios(associatedFluidRatios);
			}
			else
			{
				Model model = Model.GetCurrentModel();
				var associatedFlashFluid = this._overrideFluidSource.GetAssociatedFluid(model) as IFlashFluid;
				var wellCalibrationFlashFluid = new WellCalibrationFlashFluid();
				wellCalibrationFlashFluid.Flash(associatedFlashFluid);

				((IFluidRatios)this._overrideFluidSource).UseGasRatio = wellCalibrationFlashFluid.UseGasRatio;
				((IFluidRatios)this._overrideFluidSource).UseWaterRatio = wellCalibrationFlashFluid.UseWaterRatio;
				UpdateFluidRatios(wellCalibrationFlashFluid);
			}
		}

		/// <summary>
		/// Copies both selectors, then only the one gas value and the one water value they point
		/// to. For example, a source on GOR and WGR copies just GOR and WGR, leaving GLR, LGR, OGR,
		/// WaterCut and GWR as they were.
		/// </summary>
		private void UpdateFluidRatios(IFluidRatios fluidRatios)
		{
			((IFluidRatios)this._overrideFluidSource).UseGasRatio = fluidRatios.UseGasRatio;
			((IFluidRatios)this._overrideFluidSource).UseWaterRatio = fluidRatios.UseWaterRatio;
			switch (((IFluidRatios)this._overrideFluidSource).UseGasRatio)
			{
			case GasOilRatioType.GLR:
				((IFluidRatios)this._overrideFluidSource).GLR = fluidRatios.GLR;
				break;
			case GasOilRatioType.GOR:
				((IFluidRatios)this._overrideFluidSource).GOR = fluidRatios.GOR;
				break;
			case GasOilRatioType.LGR:
				((IFluidRatios)this._overrideFluidSource).LGR = fluidRatios.LGR;
				break;
			case GasOilRatioType.OGR:
				((IFluidRatios)this._overrideFluidSource).OGR = fluidRatios.OGR;
				break;
			}
			switch (((IFluidRatios)this._overrideFluidSource).UseWaterRatio)
			{
			case GasWaterRatioType.WaterCut:
				((IFluidRatios)this._overrideFluidSource).WaterCut = fluidRatios.WaterCut;
				break;
			case GasWaterRatioType.GWR:
				((IFluidRatios)this._overrideFluidSource).GWR = fluidRatios.GWR;
				break;
			case GasWaterRatioType.WGR:
				((IFluidRatios)this._overrideFluidSource).WGR = fluidRatios.WGR;
				break;
			}
		}

		/// <summary>
		/// Returns NaN when the provider gives no ratios or when the key belongs to neither map.
		/// Otherwise it returns the ratio the fluid currently selects in that family, so key "GLR"
		/// on a fluid set to GOR yields the GOR value.
		/// </summary>
		public double GetDefaultValue(IOverrideFluidSource fluidSource)
		{
			var fluidRatios = this._fluidRatiosProvider.GetFluidRatios(fluidSource);
			if (fluidRatios == null)
			{
				return double.NaN;
			}
			// The gas map is checked first, so a key found in both maps is read as a gas ratio.
			if (CompletionParameterProperty.gasRatioMap.Values.Contains(this._propertyKeyConstant))
			{
				switch (fluidRatios.UseGasRatio)
				{
				case GasOilRatioType.GLR:
					return fluidRatios.GLR;
				case GasOilRatioType.GOR:
					return fluidRatios.GOR;
				case GasOilRatioType.LGR:
					return fluidRatios.LGR;
				case GasOilRatioType.OGR:
					return fluidRatios.OGR;
				default:
					return double.NaN;
				}
			}
			else
			{
				if (!CompletionParameterProperty.waterRatioMap.Values.Contains(this._propertyKeyConstant))
				{
					return double.NaN;
				}
				switch (fluidRatios.UseWaterRatio)
				{
				case GasWaterRatioType.GWR:
					return fluidRatios.GWR;
				case GasWaterRatioType.WGR:
					return fluidRatios.WGR;
				case GasWaterRatioType.WaterCut:
					return fluidRatios.WaterCut;
				default:
					return double.NaN;
				}
			}
		}
	}
}
