/*
 * Builds the seven gas and water ratio calibration parameters for one calibration operation, each
 * tied to the test parameter of the same key and to a provider of its allowed range. The body is
 * an iterator, so all seven wrappers are created on the first MoveNext, before the first is
 * yielded. A fresh set is built on each enumeration, yielded in the order GOR, OGR, GLR, LGR,
 * Watercut, WGR, GWR.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public static class GasAndWaterRatioCalibrationParameters
	{
		public static IEnumerable<ParameterWrapper> AllParameters(WellCalibrationOperation operation)
		{
			// GOR, GLR and GWR share the gas-to-liquid validation rule, the scf/stb unit and
			// identical range arguments. OGR, LGR and WGR share the liquid-to-gas rule, the
			// stb/scf unit and their own identical range arguments.
			ParameterWrapper gorParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("GOR", CoreStrings.WellCalibrationParameter_GOR, "scf/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new CalibrationParameterFromTestParameter(operation, "GOR"), new MinMaxWithThresholdValueProvider(0.1, 8.014842, 0d, 8.90538, 5));
			ParameterWrapper ogrParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("OGR", CoreStrings.WellCalibrationParameter_OGR, "stb/scf", WellCalibrationValidationRules.LiquidToGasRatio(), new CalibrationParameterFromTestParameter(operation, "OGR"), new MinMaxWithThresholdValueProvider(0.1, 2.245833e-05, 0d, 2.807292e-05, 8));
			ParameterWrapper glrParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("GLR", CoreStrings.WellCalibrationParameter_GLR, "scf/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new CalibrationParameterFromTestParameter(operation, "GLR"), new MinMaxWithThresholdValueProvider(0.1, 8.014842, 0d, 8.90538, 5));
			ParameterWrapper lgrParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("LGR", CoreStrings.WellCalibrationParameter_LGR, "stb/scf", WellCalibrationValidationRules.LiquidToGasRatio(), new CalibrationParameterFromTestParameter(operation, "LGR"), new MinMaxWithThresholdValueProvider(0.1, 2.245833e-05, 0d, 2.807292e-05, 8));
			// Watercut is the only parameter whose range comes from
			// MinMaxForWaterCutValueProvider, which takes no arguments and widens the initial
			// value by fixed steps clamped to 0 and 1.
			ParameterWrapper watercutParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("Watercut", CoreStrings.WellCalibrationParameter_Watercut, "scf/stb", WellCalibrationValidationRules.Watercut(), new CalibrationParameterFromTestParameter(operation, "Watercut"), new MinMaxForWaterCutValueProvider());
			ParameterWrapper wgrParamterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("WGR", CoreStrings.WellCalibrationParameter_WGR, "stb/scf", WellCalibrationValidationRules.LiquidToGasRatio(), new CalibrationParameterFromTestParameter(operation, "WGR"), new MinMaxWithThresholdValueProvider(0.1, 2.245833e-05, 0d, 2.807292e-05, 8));
			ParameterWrapper gwrParameterWrapper = ParameterWrapper.NewCalibrationParameterWrapper("GWR", CoreStrings.WellCalibrationParameter_GWR, "scf/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new CalibrationParameterFromTestParameter(operation, "GWR"), new MinMaxWithThresholdValueProvider(0.1, 8.014842, 0d, 8.90538, 5));

			// FluidRatioTestDefaultValueProvider.Assign matches these exact key strings, including
			// the casing of "Watercut". Renaming one here stops Assign from writing that ratio.
			yield return gorParameterWrapper;
			yield return ogrParameterWrapper;
			yield return glrParameterWrapper;
			yield return lgrParameterWrapper;
			yield return watercutParameterWrapper;
			yield return wgrParamterWrapper;
			yield return gwrParameterWrapper;
		}
    }
}
