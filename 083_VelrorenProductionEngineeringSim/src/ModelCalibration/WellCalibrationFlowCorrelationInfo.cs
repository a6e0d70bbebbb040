/*
 * Describes a flow correlation for well calibration and reports, through IDataErrorInfo, a license
 * error when the correlation needs a license feature that the validator rejects.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class WellCalibrationFlowCorrelationInfo : IDataErrorInfo
    {
        #region Dependencies

        public FlowCorrelationEntryPointType Type { get; set; }
        public string Name { get; set; }
        public FlowCorrelationEntryPoint FlowCorrelation { get; set; }

        #endregion
        
        public string Error
        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get
            {
                // The column name is ignored: every property gets the same license check, with no
                // selection condition.
                if (!HasValidLicense())
                {
                    return CoreResourceStrings.Validation_NoValidLicense;
                }

                return null;
            }
        }

        private bool HasValidLicense()
        {
            // FlowCorrelation must be set before validation runs; a null or empty feature means no
            // license is needed.
            return string.IsNullOrEmpty(FlowCorrelation.RequiredLicenseFeature) || LicenseServiceValidator.Instance.LicenseIsValid(FlowCorrelation.RequiredLicenseFeature);
        }
    }
}
