/*
 * Turns a fluid model's package and correlation choices into one space-separated line of engine
 * keys. Each enum kind has a fixed lookup table, read through a private ToEngineKey overload that
 * funnels into GetValue, which throws on any value missing from its table. ExportCharacterization
 * first activates the PVT toolbox for the model's fluid package and returns null if that fails. It
 * then builds the characterization under the toolbox's shared lock and appends keys in a fixed
 * order. The Model overload only wraps its input and delegates to the
 * CompositionalFluidDescription overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JetBrains.Annotations;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class FluidExportExtensions
    {
        /// <summary>
        /// Built once when the type initialises and never modified. A FluidPackageType not listed
        /// here makes the export throw rather than return a line.
        /// </summary>
        private static readonly IDictionary<FluidPackageType, string> packageMap = new Dictionary<FluidPackageType, string>
        {
            { FluidPackageType.DBR_2PHASE, Constants.VELROREN_PVT_TOOLBOX },
            { FluidPackageType.GERG, Constants.GERG_2008 },
            { FluidPackageType.REFPROP, Constants.REFPROP_PVT_TOOLBOX },
            { FluidPackageType.E300, Constants.E300_PVT_TOOLBOX },
            { FluidPackageType.MULTIFLASH, Constants.MULTIFLASH_PVT_TOOLBOX },
            { FluidPackageType.SYMMETRY, Constants.SYMMETRY_PVT_TOOLBOX }
        };

        /// <summary>
        /// Every table maps some entry to MULTIFLASH_PVT_TOOLBOX, and several share
        /// SYMMETRY_PVT_TOOLBOX, so the mapping is one-way: a key string alone does not tell which
        /// table or enum value produced it.
        /// </summary>
        private static readonly IDictionary<pvtEnumFlash, string> flashMap = new Dictionary<pvtEnumFlash, string>
        {
            { pvtEnumFlash.F_PT, Constants.MULTIFLASH_PVT_TOOLBOX },
            { pvtEnumFlash.F_PVT, Constants.PVT_FLASH_ENGINEERING },
            { pvtEnumFlash.F_TVD, Constants.TVD_FLASH_ENGINEERING },
            { pvtEnumFlash.F_GERG_NOBLESSE, Constants.SYMMETRY_PVT_TOOLBOX }
        };

        /// <summary>
        /// DEFAULT here, in critMap and in bicsMap goes to CommonConstants.DEFAULT_GROUP_NAME,
        /// whereas the DEFAULT entries of eosMap and thermalCoeffMap go to SYMMETRY_PVT_TOOLBOX.
        /// </summary>
        private static readonly IDictionary<pvtEnumAcfCorrelation, string> acfMap = new Dictionary<pvtEnumAcfCorrelation, string>
        {
            { pvtEnumAcfCorrelation.DEFAULT, CommonConstants.DEFAULT_GROUP_NAME },
            { pvtEnumAcfCorrelation.REFPROP, Constants.REFPROP_PVT_TOOLBOX },
            { pvtEnumAcfCorrelation.GERG, Constants.GERG_2008 },
            { pvtEnumAcfCorrelation.BENDER, Constants.BENDER_ACF },
            { pvtEnumAcfCorrelation.EZ_ACF, Constants.IPSEN_ACF },
            { pvtEnumAcfCorrelation.MULTIFLASH, Constants.MULTIFLASH_PVT_TOOLBOX }
        };

        private static readonly IDictionary<pvtEnumCriticalPropertiesCorrelation, string> critMap = new Dictionary<pvtEnumCriticalPropertiesCorrelation, string>
        {
            { pvtEnumCriticalPropertiesCorrelation.DEFAULT, CommonConstants.DEFAULT_GROUP_NAME },
            { pvtEnumCriticalPropertiesCorrelation.REFPROP, Constants.REFPROP_PVT_TOOLBOX },
            { pvtEnumCriticalPropertiesCorrelation.KATZ, Constants.KATZ_KELLER },
            { pvtEnumCriticalPropertiesCorrelation.REIDETAL, Constants.REID_ET_AL },
            { pvtEnumCriticalPropertiesCorrelation.GERG, Constants.GERG_2008 },
            { pvtEnumCriticalPropertiesCorrelation.MULTIFLASH, Constants.MULTIFLASH_PVT_TOOLBOX }
        };

        private static readonly IDictionary<pvtEnumEoSVolumeShiftCorrelation, string> eosMap = new Dictionary<pvtEnumEoSVolumeShiftCorrelation, string>
        {
            { pvtEnumEoSVolumeShiftCorrelation.Multiflash, Constants.MULTIFLASH_PVT_TOOLBOX },
            { pvtEnumEoSVolumeShiftCorrelation.Pedersen, Constants.PEDERSEN },
            { pvtEnumEoSVolumeShiftCorrelation.JhaduBrinkac, Constants.JHADU_BRINKAC },
            { pvtEnumEoSVolumeShiftCorrelation.DEFAULT, Constants.SYMMETRY_PVT_TOOLBOX }
        };

        private static readonly IDictionary<pvtEnumThermalCoefficientsCorrelation, string> thermalCoeffMap = new Dictionary<pvtEnumThermalCoefficientsCorrelation, string>
        {
            { pvtEnumThermalCoefficientsCorrelation.Propweightcorr, Constants.PW90 },
            { pvtEnumThermalCoefficientsCorrelation.Cpprop, Constants.CP_PROP },
            { pvtEnumThermalCoefficientsCorrelation.Clb, Constants.MULTIFLASH_PVT_TOOLBOX },
            { pvtEnumThermalCoefficientsCorrelation.DEFAULT, Constants.SYMMETRY_PVT_TOOLBOX }
        };

        private static readonly IDictionary<pvtEnumBICsCorrelation, string> bicsMap = new Dictionary<pvtEnumBICsCorrelation, string>
        {
            { pvtEnumBICsCorrelation.Multiflash, Constants.MULTIFLASH_PVT_TOOLBOX },
            { pvtEnumBICsCorrelation.JhaduBrinkac, Constants.JHADU_BRINKAC },
            { pvtEnumBICsCorrelation.RefProp, Constants.REFPROP_PVT_TOOLBOX },
            { pvtEnumBICsCorrelation.IpsenA, Constants.IPSEN_BIC_A },
            { pvtEnumBICsCorrelation.IpsenB, Constants.IPSEN_BIC_B },
            { pvtEnumBICsCorrelation.Default, CommonConstants.DEFAULT_GROUP_NAME }
        };

        /// <summary>
        /// The seven overloads differ only by parameter type. The static type of the enum picks the
        /// overload and so the table, so a new enum kind needs both a table and an overload. The
        /// NotNull promise holds only as long as the table values are non-null.
        /// </summary>
        [NotNull]
        private static string ToEngineKey(this FluidPackageType package)
        {
            return GetValue(packageMap, package);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumFlash system)
        {
            return GetValue(flashMap, system);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumAcfCorrelation acf)
        {
            return GetValue(acfMap, acf);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumCriticalPropertiesCorrelation crit)
        {
            return GetValue(critMap, crit);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumEoSVolumeShiftCorrelation eos)
        {
            return GetValue(eosMap, eos);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumThermalCoefficientsCorrelation thermalCoeff)
        {
            return GetValue(thermalCoeffMap, thermalCoeff);
        }

        [NotNull]
        private static string ToEngineKey(this pvtEnumBICsCorrelation bics)
        {
            return GetValue(bicsMap, bics);
        }

        /// <summary>
        /// Membership is checked before indexing so that a missing key surfaces as a plain
        /// Exception whose message ends with the value's ToString text. For an enum that is its
        /// name, or its number if the value is undefined, rather than a KeyNotFoundException.
        /// </summary>
        private static string GetValue<T>(IDictionary<T, string> dictionary, T val) 
        {
            if (dictionary.ContainsKey(val))
                return dictionary[val];

            throw new Exception(@"Unsupported value type " + val);
        }

        public static string ExportCharacterization(this Model model)
        {
            // Only wraps the model and delegates; the overload below does all the work.
            var compositionalModel = new CompositionalFluidDescription(model);
            return ExportCharacterization(compositionalModel);
        }

        public static string ExportCharacterization([NotNull] this CompositionalFluidDescription model)
        {
            var result = new StringBuilder();

            // Activation comes before the lock and the characterization. A failed activation
            // yields null, not an empty string, so callers must check for null.
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(model.FluidPackage, null))
            {
                return null;
            }

            // ToPVTCharacterization and every key lookup run while holding PVTToolBoxLock. An
            // exception from GetValue still releases the lock, because lock expands to
            // try/finally.
            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                var c = model.ToPVTCharacterization();

                // The leading "1 " and the package key are always written. Later tokens follow in
                // fixed positions, each prefixed by one space.
                result.Append(@"1 " + model.FluidPackage.ToEngineKey());

                // A GERG export is only "1 " followed by Constants.GERG_2008. Every other package
                // adds five correlation keys and, depending on the BICs setting, a sixth.
                if (model.FluidPackage != FluidPackageType.GERG)
                {
                    result.Append(@" " + c.CharacterisationSystem.ToEngineKey());
                    result.Append(@" " + c.EoSVolumeShiftCorrelation.ToEngineKey());
                    result.Append(@" " + c.AcfCorrelation.ToEngineKey());
                    result.Append(@" " + c.ThermalCoefficientsCorrelation.ToEngineKey());
                    result.Append(@" " + c.CriticalPropertiesCorrelation.ToEngineKey());
                    // When BICs are user-defined, the line ends after the critical-properties key:
                    // five keys after the package instead of six.
                    if (!model.UserDefinedBICs)
                    {
                        result.Append(@" " + c.BICsCorrelation.ToEngineKey());
                    }
                }

                // Returning from inside the lock block still releases the lock on exit.
                return result.ToString();
            }
        }
    }
}
