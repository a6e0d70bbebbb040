using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Formats numbers with C printf formats such as "%.2f", "%10.4e" or "%g", as the native code
    /// shows them; text around the conversion is kept.
    /// </summary>
    public static class CppFormat
    {
        private static readonly Regex Spec = new Regex(@"%([-+ 0#]*)(\d*)(?:\.(\d+))?[hlL]*([dioufFeEgGs%])");

        public static string sprintf(double value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value.ToString(CultureInfo.InvariantCulture);
            return Spec.Replace(format, m => Convert(value, m), 1);
        }

        private static string Convert(double value, Match m)
        {
            string flags = m.Groups[1].Value;
            int width = m.Groups[2].Success && m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value) : 0;
            int precision = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 6;
            char conversion = m.Groups[4].Value[0];
            string text;
            switch (conversion)
            {
                case '%':
                    return "%";
                case 'd':
                case 'i':
                case 'o':
                case 'u':
                    text = Math.Round(value).ToString("0", CultureInfo.InvariantCulture);
                    break;
                case 'f':
                case 'F':
                    text = value.ToString("F" + precision, CultureInfo.InvariantCulture);
                    break;
                case 'e':
                case 'E':
                    text = Exponential(value, precision, conversion);
                    break;
                case 'g':
                case 'G':
                    text = General(value, precision == 0 ? 1 : precision, conversion == 'G' ? 'E' : 'e', flags.Contains("#"));
                    break;
                default:
                    text = value.ToString(CultureInfo.InvariantCulture);
                    break;
            }
            if (value >= 0 && !text.StartsWith("-"))
            {
                if (flags.Contains("+"))
                    text = "+" + text;
                else if (flags.Contains(" "))
                    text = " " + text;
            }
            if (text.Length < width)
            {
                if (flags.Contains("-"))
                    text = text.PadRight(width);
                else if (flags.Contains("0") && !double.IsNaN(value) && !double.IsInfinity(value))
                {
                    int sign = text.StartsWith("-") || text.StartsWith("+") || text.StartsWith(" ") ? 1 : 0;
                    text = text.Substring(0, sign) + text.Substring(sign).PadLeft(width - sign, '0');
                }
                else
                    text = text.PadLeft(width);
            }
            return text;
        }

        /// <summary>
        /// d.ddde+XX: at least two exponent digits, as C writes them.
        /// </summary>
        private static string Exponential(double value, int precision, char e)
        {
            string text = value.ToString((e == 'E' ? "E" : "e") + precision, CultureInfo.InvariantCulture);
            int at = text.IndexOf(e);
            if (at < 0)
                return text;
            int exponent = int.Parse(text.Substring(at + 1), CultureInfo.InvariantCulture);
            return text.Substring(0, at + 1) + (exponent < 0 ? "-" : "+") + Math.Abs(exponent).ToString("00");
        }

        /// <summary>
        /// %g: exponential when the exponent is below -4 or not below the precision, else fixed;
        /// trailing zeros are dropped unless '#' is given.
        /// </summary>
        private static string General(double value, int precision, char e, bool keepZeros)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value.ToString(CultureInfo.InvariantCulture);
            int exponent = value == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(double.Parse(value.ToString("E" + (precision - 1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture))));
            string text;
            if (exponent < -4 || exponent >= precision)
            {
                text = Exponential(value, precision - 1, e);
                if (!keepZeros)
                {
                    int at = text.IndexOf(e);
                    text = TrimZeros(text.Substring(0, at)) + text.Substring(at);
                }
            }
            else
            {
                text = value.ToString("F" + Math.Max(0, precision - 1 - exponent), CultureInfo.InvariantCulture);
                if (!keepZeros)
                    text = TrimZeros(text);
            }
            return text;
        }

        private static string TrimZeros(string text)
        {
            return text.Contains(".") ? text.TrimEnd('0').TrimEnd('.') : text;
        }
    }
}
