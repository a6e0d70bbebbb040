/*
 * Exposes well-optimizer labels and tooltips, an input-write error message and an x-axis
 * sensitivity label as static string properties. Every getter passes a key literal and the shared
 * resourceCulture value to ResourceManager.GetString. Nothing is stored in these properties, so
 * each read does a fresh lookup and uses whatever culture is set at that moment. Most labels have
 * a matching Tooltip key that is read the same way, and call order does not matter.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.CodeDom.Compiler;
    using System.Resources;
    
    
    public partial class CoreResourceStrings
    {
        /// <summary>
        /// The key literal, not the property name, decides which resource entry is read. Renaming
        /// the property leaves the lookup unchanged, but changing the literal without the resource
        /// entry makes the getter return null.
        /// </summary>
        public static string WellOptimizerDrawdownTooltip
        {
            get
            {
                // When resourceCulture is null, GetString uses the calling thread's current UI
                // culture and then falls back along the parent-culture chain to the neutral
                // resources.
                return ResourceManager.GetString("WellOptimizerDrawdownTooltip", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for efficiency; the following property reads the same key with a Tooltip
        /// suffix.
        /// </summary>
        public static string WellOptimizerEfficiency
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEfficiency", resourceCulture);
            }
        }

        public static string WellOptimizerEfficiencyTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEfficiencyTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the uppercase EVR segment exactly as written, and resource lookups are
        /// case-sensitive by default.
        /// </summary>
        public static string WellOptimizerEVRMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEVRMax", resourceCulture);
            }
        }

        public static string WellOptimizerEVRMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEVRMaxTooltip", resourceCulture);
            }
        }

        /// <summary>
        /// Frequency and Speed, further down, are separate keys with separate tooltips, so changing
        /// the text of one does not affect the other.
        /// </summary>
        public static string WellOptimizerFrequency
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerFrequency", resourceCulture);
            }
        }

        public static string WellOptimizerFrequencyTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerFrequencyTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gaslift is one word in both this key and its tooltip key, so the resource entries must
        /// use that spelling.
        /// </summary>
        public static string WellOptimizerGasliftRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGasliftRate", resourceCulture);
            }
        }

        public static string WellOptimizerGasliftRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGasliftRateTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a localized resource set lacks this key or its Tooltip key, GetString falls back to
        /// the neutral text for that key alone.
        /// </summary>
        public static string WellOptimizerGORMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGORMax", resourceCulture);
            }
        }

        public static string WellOptimizerGORMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGORMaxTooltip", resourceCulture);
            }
        }

        /// <summary>
        /// The H2S segment, digit included, is passed through unchanged with no normalization of
        /// the key.
        /// </summary>
        public static string WellOptimizerH2SMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerH2SMax", resourceCulture);
            }
        }

        public static string WellOptimizerH2SMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerH2SMaxTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The liquid, oil and water rate labels each have a Tooltip property beside them.
        /// </summary>
        public static string WellOptimizerLiquidRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerLiquidRate", resourceCulture);
            }
        }

        public static string WellOptimizerLiquidRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerLiquidRateTooltip", resourceCulture);
            }
        }
        
        public static string WellOptimizerOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerOilRate", resourceCulture);
            }
        }

        public static string WellOptimizerOilRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerOilRateTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the per-well rate entries above, the three Percent entries have no matching
        /// Tooltip property.
        /// </summary>
        public static string WellOptimizerPercentGasRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentGasRate", resourceCulture);
            }
        }
        
        public static string WellOptimizerPercentOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentOilRate", resourceCulture);
            }
        }
        
        public static string WellOptimizerPercentWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Power has a tooltip, while TotalPowerUsed further down is label-only.
        /// </summary>
        public static string WellOptimizerPower
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPower", resourceCulture);
            }
        }

        public static string WellOptimizerPowerTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPowerTooltip", resourceCulture);
            }
        }
        
        public static string WellOptimizerSpeed
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerSpeed", resourceCulture);
            }
        }

        public static string WellOptimizerSpeedTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerSpeedTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// THP and WHT, further down, stay as uppercase segments in their keys.
        /// </summary>
        public static string WellOptimizerTHP
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTHP", resourceCulture);
            }
        }

        public static string WellOptimizerTHPTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTHPTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Total entries read only a label key, except TotalGasRate, which has its own tooltip
        /// property after it.
        /// </summary>
        public static string WellOptimizerTotalGasInjected
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasInjected", resourceCulture);
            }
        }
        
        public static string WellOptimizerTotalGasRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasRate", resourceCulture);
            }
        }

        public static string WellOptimizerTotalGasRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasRateTooltip", resourceCulture);
            }
        }

        public static string WellOptimizerTotalOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalOilRate", resourceCulture);
            }
        }

        public static string WellOptimizerTotalPowerUsed
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalPowerUsed", resourceCulture);
            }
        }
        
        public static string WellOptimizerTotalWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalWaterRate", resourceCulture);
            }
        }

        public static string WellOptimizerWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWaterRate", resourceCulture);
            }
        }

        public static string WellOptimizerWaterRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWaterRateTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shut-off label and its tooltip use the same culture value, so both come from the
        /// same language when both entries exist.
        /// </summary>
        public static string WellOptimizerWellIsShutOff
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWellIsShutOff", resourceCulture);
            }
        }

        public static string WellOptimizerWellIsShutOffTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWellIsShutOffTooltip", resourceCulture);
            }
        }

        public static string WellOptimizerWHT
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWHT", resourceCulture);
            }
        }
        
        public static string WellOptimizerWHTTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWHTTooltip", resourceCulture);
            }
        }

        /// <summary>
        /// A general input-write error message; it returns null if no entry named WriteInputError
        /// exists in any fallback culture.
        /// </summary>
        public static string WriteInputError
        {
            get
            {
                return ResourceManager.GetString("WriteInputError", resourceCulture);
            }
        }
        
        /// <summary>
        /// Follows the same key-equals-name pattern, so a new string needs both a resource entry
        /// and a getter of this shape.
        /// </summary>
        public static string XAxisSensitivity
        {
            get
            {
                return ResourceManager.GetString("XAxisSensitivity", resourceCulture);
            }
        }
    }
}
