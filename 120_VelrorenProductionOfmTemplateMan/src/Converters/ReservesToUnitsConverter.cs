using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.TemplateManager.Converters
{
    /// <summary>
    /// Unit label for the reserves input. values[0] is the ReservesType; UltOnly uses the variable
    /// named in values[1], every other type uses values[2]. Any bad input, an unknown variable or a
    /// None unit gives an empty string.
    /// </summary>
    public class ReservesToUnitsConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return string.Empty;
            if (values.Length < 3)
                return string.Empty;
            if (!(values[0] is ReservesType))
                return string.Empty;
            if (!(values[1] is string))
                return string.Empty;
            if (!(values[2] is string))
                return string.Empty;

            var reservesType = (ReservesType)values[0];
            var variableName = reservesType == ReservesType.Variable ? (string)values[1] : (string)values[2];

            var variable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(variableName);
            if (variable == null)
                return string.Empty;
            // The unit includes the variable's output multiplier, so it can differ from the plain
            // display unit.
            var unit = TemplateManagerAnalysis.WorkspaceService.DisplayUnitsWithMultiplierName(variable, variable.OutputMultiplier);
            if (unit == null)
                return string.Empty;
            if (VariableHelper.IsNone(unit))
                return string.Empty;
            return unit;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
