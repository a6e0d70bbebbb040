using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using static Velroren.Production.Ofm.Common.OfmServices;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    /// <summary>
    /// Converts a Variable View Model to model Variable.
    /// </summary>
    public class VariableViewModelToVariableConverter : MarkupExtension, IValueConverter
    {
        #region Markup methods

        /// <summary>
        /// Markups the extension for binding evaluation
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns>The converter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion Markup methods

        #region Convert functions

        /// <summary>
        /// Converts the given value to destination type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Variable source yields a view model wrapping
            // WorkspaceFacade.GetNoneVariable(), so the target always receives a
            // VariableViewModel, never null. A new view model is created on every call.
            var variable = value as Variable;
            if (variable != null)
            {
                return new VariableViewModel(variable);
            }

            return new VariableViewModel(WorkspaceFacade.GetNoneVariable());
        }

        /// <summary>
        /// Converts the given value from destination type back to the source type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert and ConvertBack are not exact inverses: a null source comes back as the none
            // variable, while a non-VariableViewModel value converts back to null.
            VariableViewModel variableViewModel = value as VariableViewModel;
            if (variableViewModel != null)
            {
                return variableViewModel.Variable;
            }

            return null;
        }
        #endregion Convert functions
    }
}
