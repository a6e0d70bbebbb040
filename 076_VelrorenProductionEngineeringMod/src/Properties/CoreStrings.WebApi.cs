// The texts of the calibrated flow-correlation results, as the web API's variables (088) name
// them, and of the decimal symbol warning of the web API host (091).
namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string DecimalSymbolMessage {
            get {
                return ResourceManager.GetString("DecimalSymbolMessage", resourceCulture);
            }
        }

        public static string CalibratedVerticalFrictionFactor {
            get {
                return ResourceManager.GetString("CalibratedVerticalFrictionFactor", resourceCulture);
            }
        }

        public static string CalibratedVerticalHoldupFactor {
            get {
                return ResourceManager.GetString("CalibratedVerticalHoldupFactor", resourceCulture);
            }
        }

        public static string CalibratedHorizontalFrictionFactor {
            get {
                return ResourceManager.GetString("CalibratedHorizontalFrictionFactor", resourceCulture);
            }
        }

        public static string CalibratedHorizontalHoldupFactor {
            get {
                return ResourceManager.GetString("CalibratedHorizontalHoldupFactor", resourceCulture);
            }
        }

        public static string CalibratedUValueMultiplier {
            get {
                return ResourceManager.GetString("CalibratedUValueMultiplier", resourceCulture);
            }
        }

        public static string CalibratedPressureRMS {
            get {
                return ResourceManager.GetString("CalibratedPressureRMS", resourceCulture);
            }
        }

        public static string CalibratedTemperatureRMS {
            get {
                return ResourceManager.GetString("CalibratedTemperatureRMS", resourceCulture);
            }
        }

        public static string CalibratedHoldupRMS {
            get {
                return ResourceManager.GetString("CalibratedHoldupRMS", resourceCulture);
            }
        }

        public static string CalibratedTotalRMS {
            get {
                return ResourceManager.GetString("CalibratedTotalRMS", resourceCulture);
            }
        }
    }
}
