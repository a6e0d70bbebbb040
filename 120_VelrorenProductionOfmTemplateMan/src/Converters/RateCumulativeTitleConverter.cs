using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.TemplateManager.Converters
{
    /// <summary>
    /// Builds the cumulative axis title from a phase and a variable name. values[0] is the phase,
    /// values[1] the variable name; bad input gives the plain "Cumulative".
    /// </summary>
    public class PhaseToCumulativeTitle : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return "Cumulative";
            if (values.Length != 2)
                return "Cumulative";
            if (!(values[0] is ForecastPhase forecastPhase))
                return "Cumulative";
            if (!(values[1] is string))
                return "Cumulative";

            var variableName = (string)values[1];
            // The variable is only used for its unit, so a name the workspace cannot resolve still
            // yields a title without units.
            var variable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(variableName);

            if (forecastPhase.Name == "OIL")
            {
                return "Oil Cum" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "GAS")
            {
                return "Gas Cum" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "WATER")
            {
                return "Water Cum" + GetVariableUnit(variable);
            }
            // Ratio and cut phases plot against oil cumulative, so GOR, WOR, WCUT and OCUT all
            // share the "Oil Cum" title.
            if (forecastPhase.Name == "GOR")
            {
                return "Oil Cum" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "WOR")
            {
                return "Oil Cum" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "WCUT")
            {
                return "Oil Cum" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "OCUT")
            {
                return "Oil Cum" + GetVariableUnit(variable);
            }
            // Unknown phases fall back to the phase name; the space before the unit gives e.g.
            // "LPG Cum , bbl".
            return forecastPhase.Name + " Cum " + GetVariableUnit(variable);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns ", unit" or an empty string, so titles stay clean when there is no unit or it is
        /// a None unit. Example: "bbl" gives "Oil Cum, bbl".
        /// </summary>
        private string GetVariableUnit(Variable variable)
        {
            if (variable?.DisplayUnitsWithMultiplierName == null)
                return string.Empty;
            if (VariableHelper.IsNone(variable.DisplayUnitsWithMultiplierName))
                return string.Empty;
            return ", " + variable.DisplayUnitsWithMultiplierName;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    /// <summary>
    /// Builds the rate axis title for a phase, using the same fallback rules as
    /// PhaseToCumulativeTitle, with "Variable" as the fallback title.
    /// </summary>
    public class PhaseToVariableTitle : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return "Variable";
            if (values.Length != 2)
                return "Variable";
            if (!(values[0] is ForecastPhase forecastPhase))
                return "Variable";
            if (!(values[1] is string))
                return "Variable";

            var variableName = (string)values[1];
            var variable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(variableName);

            if (forecastPhase.Name == "OIL")
            {
                return "Oil Rate" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "GAS")
            {
                return "Gas Rate" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "WATER")
            {
                return "Water Rate" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "GOR")
            {
                return "GOR" + GetVariableUnit(variable);
            }
            if (forecastPhase.Name == "WOR")
            {
                return "WOR" + GetVariableUnit(variable);
            }
            // Cut phases always show percent and ignore the variable's units.
            if (forecastPhase.Name == "WCUT")
            {
                return "Water Cut, %";
            }
            if (forecastPhase.Name == "OCUT")
            {
                return "Oil Cut, %";
            }
            return forecastPhase.Name + " " + GetVariableUnit(variable);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same as PhaseToCumulativeTitle.GetVariableUnit; keep the two in step.
        /// </summary>
        private string GetVariableUnit(Variable variable)
        {
            if (variable?.DisplayUnitsWithMultiplierName == null)
                return string.Empty;
            if (VariableHelper.IsNone(variable.DisplayUnitsWithMultiplierName))
                return string.Empty;
            return ", " + variable.DisplayUnitsWithMultiplierName;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    /// <summary>
    /// Shows Arps-only inputs: visible only for the ArpsType method on a non-gas phase. values[0]
    /// is the phase, values[1] the forecast method.
    /// </summary>
    public class PhaseAndTypeToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Visibility.Collapsed;
            if (values.Length != 2)
                return Visibility.Collapsed;

            if (!(values[0] is ForecastPhase))
                return Visibility.Collapsed;

            if (!(values[1] is ForecastTypeOptions))
                return Visibility.Collapsed;

            if ((ForecastTypeOptions)values[1] != ForecastTypeOptions.Arps)
                return Visibility.Collapsed;

            var forecastPhase = (ForecastPhase)values[0];
            if (forecastPhase == null)
                return Visibility.Collapsed;

            if (forecastPhase.PhaseType == PhaseType.Gas)
                return Visibility.Collapsed;

            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
