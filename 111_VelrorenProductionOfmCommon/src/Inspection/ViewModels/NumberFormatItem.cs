/*
 * Offers a number format type and a digit count as two combo box choices, with options taken from
 * the names of StringFormatType and StringFormatDecimal. Each choice is saved through its own
 * action, and the item is editable only when both SaveType and SaveDigits are set.
 * BuildFormatString turns a chosen pair into a .NET numeric format string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class NumberFormatItem : BaseItem
    {
        private string selectedFormatValue;
        private string selectedDigitValue;

        public NumberFormatItem(string propertyName, string formatType, string formatDigits) : base(propertyName)
        {
            // These are assigned before any save action exists, so the initial values are stored
            // without saving.
            SelectedFormatValue = formatType;
            SelectedDigitValue = formatDigits;

            this.PresentationStyle = PresentationStyle.ComboBox;

            FormatValues = Enum.GetNames(typeof(StringFormatType)).ToList();
            DigitValues = Enum.GetNames(typeof(StringFormatDecimal)).ToList();
        }

        public IList<string> FormatValues { get; }

        public IList<string> DigitValues { get; }

        public string SelectedFormatValue
        {
            get
            {
                return this.selectedFormatValue;
            }

            set
            {
                // Re-selecting the current format neither saves nor notifies. SelectedDigitValue
                // behaves the same way.
                if (value == this.selectedFormatValue)
                {
                    return;
                }

                // The choice is stored and announced even when no save actions are attached.
                if (this.IsEditable)
                {
                    this.SaveType((value));
                }

                this.selectedFormatValue = value;
                this.OnPropertyChanged("SelectedFormatValue");
            }
        }

        public string SelectedDigitValue
        {
            get
            {
                return this.selectedDigitValue;
            }

            set
            {
                if (value == this.selectedDigitValue)
                {
                    return;
                }

                if (this.IsEditable)
                {
                    this.SaveDigits((value));
                }

                this.selectedDigitValue = value;
                this.OnPropertyChanged("SelectedDigitValue");
            }
        }

        public PresentationStyle PresentationStyle { get; }

        public bool IsEditable
        {
            get
            {
                return this.SaveType != null && this.SaveDigits != null;
            }
        }

        public Action<string> SaveType { get; set; }

        public Action<string> SaveDigits { get; set; }

        public static string BuildFormatString(string format, string digits)
        {
            // A null, empty or whitespace format gives an empty string, as does any unlisted name.
            if (string.IsNullOrWhiteSpace(format))
            {
                return String.Empty;
            }

            string result;
            switch (format)
            {
                case "Currency":
                    result = "C";
                    break;
                case "Decimal":
                    result = "D";
                    break;
                // Builds a custom exponent pattern instead of a single letter. Digits "D3" give
                // "0.000E+0", while "D0" or an unparsable count gives "0.#E+0".
                case "Exponential":
                    {
                        Int32.TryParse(GetDigits(digits), out var digitsNo);
                        var exponentialString = new StringBuilder();
                        exponentialString.Append("0.");
                        if (digitsNo == 0)
                        {
                            exponentialString.Append("#");
                        }
                        for (var i = 0; i < digitsNo; i++)
                        {
                            exponentialString.Append("0");
                        }
                        exponentialString.Append("E+0");
                        return exponentialString.ToString();
                    }
                case "FixedPoint":
                    result = "F";
                    break;
                case "General":
                    result = "G";
                    break;
                case "Number":
                    result = "N";
                    break;
                case "Percent":
                    result = "P";
                    break;
                default:
                    return string.Empty;
            }

            // A standard specifier followed by the precision; for example, format "Number" with
            // digits "D2" gives "N2".
            result += GetDigits(digits);

            return result;
        }

        private static string GetDigits(string formatDigits)
        {
            // A digits string not starting with "D" falls back to "3", so "Currency" with "X"
            // gives "C3". Otherwise everything after the "D" is used.
            return !formatDigits.StartsWith("D") ? "3" : formatDigits.Substring(1, formatDigits.Length - 1);
        }
    }
}
