/*
 * Exposes a single-phase flow correlation to the settings UI. The selected correlation name
 * decides which one of five model fields the generic SinglePhaseFactor reads and writes, which
 * label it shows and which default applies. The getters and setter match names case-insensitively,
 * while validation maps names with an exact switch. Errors are shown only when the parent
 * flow-correlation view model is the default or has its correlation overridden. Changing
 * Correlation raises change notices for every property derived from it, so bound controls refresh
 * together.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;


namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    public class SinglePhaseFlowCorrelationViewModel<T> : DomainObjectPropertyBagViewModel<SinglePhaseFlowCorrelation>
        where T : NamedItem
    {
        /// <summary>
        /// Read only in GetPropertyError to decide whether validation errors surface; may be null.
        /// </summary>
        readonly FlowCorrelationViewModel<T> _parentVM;

        public SinglePhaseFlowCorrelationViewModel(SinglePhaseFlowCorrelation correlation, FlowCorrelationViewModel<T> parentVM)
            : base(correlation)
        {
            _parentVM = parentVM;
        }

        public IList<string> Correlations
        {
            // Builds a new list from the data source's correlations on every read.
            get { return new List<string>(DataSource.GetCorrelations()); }
        }

        public string Correlation
        {
            get { return DataSource.Correlation; }
            set
            {
                // When the value is unchanged, both the write and all notifications are skipped.
                if (DataSource.Correlation != value)
                {
                    // SetValue performs the assignment under the property name. The notices that
                    // follow cover the properties computed from Correlation, since bindings would
                    // otherwise keep showing the old correlation's factor, label and default.
                    SetValue("Correlation", () => DataSource.Correlation = value);
                    OnPropertyChanged("SinglePhaseFactorDefaultValue");
                    OnPropertyChanged("SinglePhaseFactorName");
                    OnPropertyChanged("SinglePhaseFactor");
                    OnPropertyChanged("Correlations");
                    OnPropertyChanged("Correlation");
                }
            }
        }

        /// <summary>
        /// Returns the localized coefficient label for the current correlation, or an empty string
        /// for any name outside the five known ones.
        /// </summary>
        public string SinglePhaseFactorName
        {
            get
            {
                string rValue = string.Empty;

                string correlation = Correlation;
                if (string.Compare(correlation, "AGA", StringComparison.OrdinalIgnoreCase) == 0
                    )
                    rValue = CoreStrings.AGA_SinglePhaseCoeffText;

                else if (string.Compare(correlation, "Panhandle 'A'", StringComparison.OrdinalIgnoreCase) == 0)
                    rValue = CoreStrings.PanhandleA_SinglePhaseCoeffText;

                else if (string.Compare(correlation, "Panhandle 'B'", StringComparison.OrdinalIgnoreCase) == 0)
                    rValue = CoreStrings.PanhandleB_SinglePhaseCoeffText;

                else if (string.Compare(correlation, "Hazen - Williams", StringComparison.OrdinalIgnoreCase) == 0)
                    rValue = CoreStrings.Hazenwilliams_SinglePhaseCoeffText;

                else if (string.Compare(correlation, "Weymouth", StringComparison.OrdinalIgnoreCase) == 0)
                    rValue = CoreStrings.Weymouth_SinglePhaseCoeffText;

                return rValue;
            }
        }

        public double SinglePhaseFactor
        {
            get
            {
                // NaN stands for no factor: it is returned when there is no data source or the
                // correlation name is not recognized.
                double factor = Double.NaN;


                // Each branch reads a different model field. For example, "Hazen - Williams"
                // returns CFactor, and "panhandle 'a'" returns PanHandleAEfficiency because the
                // comparison ignores case.
                var correlation = DataSource;
                if (correlation != null)
                {
                    if (
                        string.Compare(correlation.Correlation, "AGA", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = correlation.AGADragFactor;
                    else if (string.Compare(correlation.Correlation, "Panhandle 'A'", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = correlation.PanHandleAEfficiency;
                    else if (string.Compare(correlation.Correlation, "Panhandle 'B'", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = correlation.PanHandleBEfficiency;
                    else if (string.Compare(correlation.Correlation, "Hazen - Williams", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = correlation.CFactor;
                    else if (string.Compare(correlation.Correlation, "Weymouth", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = correlation.WeymouthEfficiency;
                }

                return factor;
            }

            set
            {
                // The correlation is checked inside the lambda when SetValue runs it, and only the
                // field for that correlation is written; an unknown name writes nothing.
                var correlation = DataSource;
                if (correlation != null)
                {
                    SetValue("SinglePhaseFactor", () =>
                    {
                        if (
                                 string.Compare(correlation.Correlation, "AGA", StringComparison.OrdinalIgnoreCase) == 0)
                            DataSource.AGADragFactor = value;
                        else if (string.Compare(correlation.Correlation, "Panhandle 'A'", StringComparison.OrdinalIgnoreCase) == 0)
                            DataSource.PanHandleAEfficiency = value;
                        else if (string.Compare(correlation.Correlation, "Panhandle 'B'", StringComparison.OrdinalIgnoreCase) == 0)
                            DataSource.PanHandleBEfficiency = value;
                        else if (string.Compare(correlation.Correlation, "Hazen - Williams", StringComparison.OrdinalIgnoreCase) == 0)
                            DataSource.CFactor = value;
                        else if (string.Compare(correlation.Correlation, "Weymouth", StringComparison.OrdinalIgnoreCase) == 0)
                            DataSource.WeymouthEfficiency = value;
                    });
                }
            }
        }

        /// <summary>
        /// Default for the active factor: 100 for Hazen - Williams and 1 for the other four known
        /// correlations. It is NaN when there is no data source or the name is unknown.
        /// </summary>
        public double SinglePhaseFactorDefaultValue
        {
            get
            {
                double factor = Double.NaN;

                var correlation = DataSource;
                if (correlation != null)
                {
                    if (
                           string.Compare(correlation.Correlation, "AGA", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = 1d;
                    else if (string.Compare(correlation.Correlation, "Panhandle 'A'", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = 1d;
                    else if (string.Compare(correlation.Correlation, "Panhandle 'B'", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = 1d;
                    else if (string.Compare(correlation.Correlation, "Hazen - Williams", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = 100;
                    else if (string.Compare(correlation.Correlation, "Weymouth", StringComparison.OrdinalIgnoreCase) == 0)
                        factor = 1d;
                }

                return factor;
            }
        }


        /// <summary>
        /// Suppresses validation messages unless the parent is the default or overrides the flow
        /// correlation; with no parent, no messages are shown.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (_parentVM == null)
            {
                return string.Empty;
            }

            var showErrors = false;
            if (_parentVM.IsDefault)
            {
                showErrors = true;
            }
            else if (_parentVM.FlowCorrelationIsOveridden)
            {
                showErrors = true;
            }

            if (!showErrors)
            {
                return string.Empty;
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Translates a view-model property name into the model property that validation knows, and
        /// reports the data source as the owner of every property. Only SinglePhaseFactor is
        /// renamed; other names pass through unchanged.
        /// </summary>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(
          string propertyName, out ModelItem propertyOwner)
        {
            propertyOwner = DataSource;
            var validationPropertyName = propertyName;
            validationPropertyName = propertyName;
            if (propertyName.Equals("SinglePhaseFactor"))
            {
                // Matches the correlation exactly and case-sensitively. For example, "Weymouth"
                // maps to WeymouthEfficiency, and both "Hazen - Williams" and "CFactor" map to
                // CFactor; any other value gives an empty name.
                switch (Correlation)
                {
                    case "AGA":
                        {
                            validationPropertyName = "AGADragFactor";
                            break;
                        }
                    case "Panhandle 'A'":
                        {
                            validationPropertyName = "PanHandleAEfficiency";
                            break;
                        }
                    case "Panhandle 'B'":
                        {
                            validationPropertyName = "PanHandleBEfficiency";
                            break;
                        }
                    case "CFactor":
                        {
                            validationPropertyName = "CFactor";
                            break;
                        }
                    case "Weymouth":
                        {
                            validationPropertyName = "WeymouthEfficiency";
                            break;
                        }
                    case "Hazen - Williams":
                        {
                            validationPropertyName = "CFactor";
                            break;
                        }
                    default:
                        {
                            validationPropertyName = string.Empty;
                            break;
                        }
                }

            }

            return validationPropertyName;
        }
    }
}
