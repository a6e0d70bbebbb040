namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.CodeDom.Compiler;
    using System.Resources;
    
    
    public partial class CoreResourceStrings
    {
        public static string WellOptimizerDrawdownTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerDrawdownTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerEfficiency
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEfficiency", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerEfficiencyTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEfficiencyTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerEVRMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEVRMax", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerEVRMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerEVRMaxTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerFrequency
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerFrequency", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerFrequencyTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerFrequencyTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerGasliftRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGasliftRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerGasliftRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGasliftRateTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerGORMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGORMax", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerGORMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerGORMaxTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerH2SMax
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerH2SMax", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerH2SMaxTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerH2SMaxTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerLiquidRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerLiquidRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerLiquidRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerLiquidRateTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerOilRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerOilRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerOilRateTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerPercentGasRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentGasRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerPercentOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentOilRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerPercentWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPercentWaterRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerPower
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPower", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerPowerTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerPowerTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerSpeed
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerSpeed", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerSpeedTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerSpeedTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerTHP
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTHP", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerTHPTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTHPTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerTotalGasInjected
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasInjected", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerTotalGasRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerTotalGasRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalGasRateTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerTotalOilRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalOilRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerTotalPowerUsed
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalPowerUsed", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerTotalWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerTotalWaterRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerWaterRate
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWaterRate", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerWaterRateTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWaterRateTooltip", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerWellIsShutOff
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWellIsShutOff", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerWellIsShutOffTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWellIsShutOffTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WellOptimizerWHT
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWHT", uhp59whgk_4xvh5);
            }
        }
        
        public static string WellOptimizerWHTTooltip
        {
            get
            {
                return ResourceManager.GetString("WellOptimizerWHTTooltip", uhp59whgk_4xvh5);
            }
        }

        public static string WriteInputError
        {
            get
            {
                return ResourceManager.GetString("WriteInputError", uhp59whgk_4xvh5);
            }
        }
        
        public static string XAxisSensitivity
        {
            get
            {
                return ResourceManager.GetString("XAxisSensitivity", uhp59whgk_4xvh5);
            }
        }
    }
}
