/*
 * Gives defaults and display labels for the two surface gas injection test parameters of a well
 * head. DefaultValue returns the target injection rate or the surface gas pressure according to
 * the key, and NaN for any other key. GetParameterNameBasedOnGLDiagnosticType switches to a target
 * label when the well head is multipointing with the matching diagnostics type, and returns null
 * for other keys.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public class GasLiftInjectionValveSystemTestParameterDefaultValueProvider : NamedItemTestParameterDefaultValueProvider<WellHead>
	{
		public override double DefaultValue
		{
			get
			{
				switch (this.PropertyKeyConstant)
				{
				case nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionRate):
					return this.WellHead.TargetInjectionRate;

				case nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionPressure):
					return this.WellHead.SurfaceGasPressure;
				}

				return double.NaN;
			}
		}

		/// <summary>
		/// For example, a multipointing well head with OptimizeInjectionFlowrate labels the rate
		/// key as the target injection rate. With FixedInjection, the rate keeps the surface label
		/// and the pressure is labelled as the target pressure.
		/// </summary>
		public string GetParameterNameBasedOnGLDiagnosticType
		{
			get
			{
				switch (this.PropertyKeyConstant)
				{
				case nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionRate):
					if (this.WellHead.IsMultiPointing && this.WellHead.DiagnosticsType == GLDiagnosticType.OptimizeInjectionFlowrate)
					{
						return CoreStrings.TargetInjectionRate;
					}
					return CoreStrings.SurfaceInjectionGasRateLabel;

				case nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionPressure):
					if (this.WellHead.IsMultiPointing && this.WellHead.DiagnosticsType == GLDiagnosticType.FixedInjection)
					{
						return CoreStrings.TargetInjectionGasPressure;
					}
					return CoreStrings.SurfaceInjectionGasPressure;
				}

				return null;
			}
		}

		public WellHead WellHead
		{
			get
			{
				return NamedItem;
			}
		}

		/// <summary>
		/// Built without arguments, so the key and named item are not carried over from this
		/// instance.
		/// </summary>
		public override Object Clone()
		{
			return new GasLiftInjectionValveSystemTestParameterDefaultValueProvider();
		}
	}
}
