/*
 * Wraps a flow correlation entry point so a selection control can bind a checkbox to whether a
 * calibration operation includes it, and can show a license error. Nothing is stored locally for
 * selection. Reading IsSelected asks Operation. Writing it adds or deletes the correlation, keyed
 * by the plugin's storage name, the correlation's storage name and Type. Operation,
 * FlowCorrelation and Type must be set before IsSelected or validation is used.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using SDom = Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    /// <summary>
    /// Adapter class for FlowCorrelationEntryPoint which is shown in the GUI FlowCorrelationSelectControl
    /// </summary>
    public class ModelCalibrationFlowCorrelation : IDataErrorInfo
    {
        public FlowCorrelationEntryPoint FlowCorrelation { get; set; }

        #region Dependencies
        public bool IsSelected
        {
            get
            {
                return Operation.ContainsFlowCorrelation(FlowCorrelation.Plugin.StorageName, FlowCorrelation.StorageName, Type);
            }

            set
            {
                if (value)
                {
                    // True adds and false deletes, each inside a transaction on Operation; whether
                    // a repeated add or a missing delete is harmless depends on Operation.
                    TransactionHelper.InsideTransaction(Operation, transaction => Operation.AddFlowCorrelation(FlowCorrelation.Plugin.StorageName, FlowCorrelation.StorageName, Type));
                }
                else
                {
                    TransactionHelper.InsideTransaction(Operation, transaction => Operation.DeleteFlowCorrelation(FlowCorrelation.Plugin.StorageName, FlowCorrelation.StorageName, Type));
                }
            }
        }

        public string Name { get; set; }
        public FlowCorrelationEntryPointType Type { get; set; }
        /// <summary>
        /// Setter-only from outside, so callers inject the operation but cannot read it back
        /// through this adapter.
        /// </summary>
        public ModelCalibrationOperation Operation { private get; set; }
        #endregion

        public string Error
        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the IsSelected column is validated; every other column returns null,
                // meaning no error.
                if (columnName.Equals(Expressions.GetPropertyName(() => IsSelected)))
                {
                    if (!HasValidLicense())
                    {
                        return CoreResourceStrings.Validation_NoValidLicense;
                    }
                }

                return null;
            }
        }

        private bool HasValidLicense()
        {
            // An unselected correlation never reports a license error; a selected one passes if it
            // needs no license feature or the validator accepts that feature.
            return !IsSelected || string.IsNullOrEmpty(FlowCorrelation.RequiredLicenseFeature) || LicenseServiceValidator.Instance.LicenseIsValid(FlowCorrelation.RequiredLicenseFeature);
        }
    }
}
