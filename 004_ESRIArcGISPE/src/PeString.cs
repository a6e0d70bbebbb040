/*
 * Provides string helpers for matching names while ignoring case and punctuation, splitting lines
 * into tokens, reading configuration lines that continue across line breaks, and a C-style printf
 * family. The comparison and hashing helpers share isIgnoreable, so whitespace, '-', '_', '(' and
 * ')' are skipped and letters are compared in invariant lowercase. sprintf finds each % specifier
 * with a regular expression and picks its argument either in sequence or by an n$ position. It
 * narrows or widens the value for h or l, formats it with FormatOct, FormatHex, FormatNumber or
 * inline code, and splices the text into a StringBuilder before searching on.
 */
using System;

namespace ESRI.ArcGIS.PE
{

public partial class PeString
{
    // Returns true if the char can be ignored in an enum name
    public static bool isIgnoreable(char c)
    {
        return (Char.IsWhiteSpace(c) || 
             c == '-' || 
             c == '_' || 
             c == '(' || 
             c == ')');
    }

    // Return the number of characters in str that are not ignoreable
    public static int ignoreLength(String str)
    {
        // A null string counts as length 0, the same as one made only of ignorable characters.
        if (str == null)
            return 0;
        int le = 0;
        int len = str.Length;
        for (int i = 0; i < len; i++)
        {
            if (isIgnoreable(str[i]))
                continue;
            le++;
        }
        return le;
    }

    public static String printable(String str)
    {
        return (str == null) ? "" : str;
    }

    // Compare 2 strings ignoring case and other ,-_ etc.
    public static bool equals(String s1, String s2)
    {
        // Two nulls are equal here, but equalsLen1, equalsLen2 and equalsLen return false if
        // either string is null.
        if (s1 == null && s2 == null)
            return true;
        if (s1 == null || s2 == null)
            return false;
        // A count of -1 never reaches 0 within any real string, so the loop runs until a mismatch
        // or until both strings end together.
        return equalsLen(s1, s2, -1);
    }

    public static bool equalsLen1(String s1, String s2)
    {
        if (s1 == null || s2 == null)
            return false;
        // This is a prefix match: only as many significant characters as s1 has are compared.
        // equalsLen1("Near", "near_side") is true. If s1 has no significant characters, n is 0 and
        // the result is true.
        return equalsLen(s1, s2, ignoreLength(s1));
    }

    public static bool equalsLen2(String s1, String s2)
    {
        if (s1 == null || s2 == null)
            return false;
        return equalsLen(s1, s2, ignoreLength(s2));
    }

    public static bool equalsLen(String s1, String s2, int n)
    {
        if (s1 == null || s2 == null)
            return false;
        int i = 0, j = 0;
        int len1 = s1.Length;
        int len2 = s2.Length;

        // Each pass compares one significant character from each string. Running out of characters
        // is represented as '\0'.
        while (n-- != 0)
        {
            while (i < len1 && isIgnoreable(s1[i]))
                i++;
            while (j < len2 && isIgnoreable(s2[j]))
                j++;
            char c1 = (i < len1 ? Char.ToLowerInvariant(s1[i]) : '\0');
            char c2 = (j < len2 ? Char.ToLowerInvariant(s2[j]) : '\0');
            // Returns at the first difference, or when either string runs out. Both ending at the
            // same point gives '\0' == '\0', which is true.
            if ((c1 != c2) || (c1 == '\0') || (c2 == '\0'))  // length 
                return (c1 == c2);
            i++;
            j++;
        }
        return true;
    }

    // won't work for foreign languages
    public static int IndexOf(String str, String sub)
    {
        // An empty or null str gives -1 even when sub is empty; otherwise an empty sub matches at
        // 0.
        if (str == null || str.Length == 0)
            return -1;
        if (sub == null || sub.Length == 0)
            return 0;

        int sl = str.Length;
        int subl = sub.Length;
        int len = sl - subl;

        if (len < 0)
            return -1;
        char c = Char.ToLower(sub[0]);
        // Tries every start position up to sl - subl. Letters are lowered with the current
        // culture, not the invariant one that equals uses.
        for (int i = 0; i <= len; i++)
        {
            if (Char.ToLower(str[i]) == c)
            {
                int j = 1;
                for (; j < subl; j++)
                    if (Char.ToLower(str[i + j]) != Char.ToLower(sub[j]))
                        break;
                if (j == subl)
                    return i;
            }
        }
        return -1;
    }

    public static int getHashCode(String str)
    {
        if (str == null || str.Length == 0)
            return 0;

        // Hashes the lowercase, ignorable-free form. Strings that equals treats as equal therefore
        // get the same hash.
        System.Text.StringBuilder t = new System.Text.StringBuilder(str.Length);
        int len = str.Length;
        for (int i = 0; i < len; i++) {
            char c = Char.ToLowerInvariant(str[i]);
            if (isIgnoreable(c))
                continue;
            t.Append(c);
        }
        return t.ToString().GetHashCode();
    }

    // Split a line seperated by delims into substrings and mark
    // each one
    public static String[] parseLine(String str, String delims)
    {
        if (str == null)
            return null;
        char[] cstr = str.ToCharArray();
        return parseLine(cstr, cstr.Length, delims);
    }

    public static String[] parseLine(char[] cstr, int len, String delims)
    {
        // Null, empty, non-positive len, or input made only of whitespace all return null rather
        // than an empty array.
        if (cstr == null || cstr.Length == 0 || len <= 0)
            return null;

        if (len > cstr.Length)
            len = cstr.Length;

        int i;
        for(i = 0; i < len; i++)
        {
            if (Char.IsWhiteSpace(cstr[i]))
                continue;
            else
                break;
        }

        if(i == len) // Only whitspaces
            return null;

        // Trims trailing whitespace. The loop stops because the skip above guarantees a
        // non-whitespace character at index i.
        while(Char.IsWhiteSpace(cstr[len-1]))   
            len--;


        System.Collections.Generic.List<String> alist = new System.Collections.Generic.List<String>();

        bool useDelims = (delims != null && delims.Length > 0);

        bool inQuote = false;
        int start = i;
        for(; i < len; i++)
        {
            bool delimDone = false;

            char t = cstr[i];

            // Inside double quotes, delimiters do not split. The quote characters stay in the
            // buffer until the final Replace removes them.
            if (inQuote)
            {
                if (t == '"')
                    inQuote = false;
            }
            else
            {
                if (t == '"')
                    inQuote = true;
                else
                {
                    if (useDelims)
                    {
                        // Each delimiter character ends a token. Consecutive delimiters produce
                        // empty tokens: "a,,b" with "," gives "a", "", "b".
                        if (!inQuote && delims.IndexOf(t) >= 0)
                            delimDone = true;
                    }
                    else
                    {
                        if (!inQuote && Char.IsWhiteSpace(t))
                            delimDone = true;
                    }

                    if (delimDone)
                    {
                        alist.Add(new String(cstr, start, i - start));
                        // Whitespace after a delimiter is skipped, but whitespace before it stays
                        // in the token: "a , b" with "," gives "a " and "b".
                        for(; (i + 1 < len && Char.IsWhiteSpace(cstr[i+1])); i++) {}
                        start = i + 1;
                    }
                }
            }
        }
        // Adds the last token. With no delimiters at all, this produces a single element.
        if (i > start)
            alist.Add(new String(cstr, start, i - start));

        int n = alist.Count;
        String[] m = new String[n];

        i = 0;
        // i is reused as the output index. Every quote character is stripped from each token,
        // including quotes in the middle.
        alist.ForEach(t => m[i++] = t.Replace("\"", ""));

        return m;
    }


    public static String readMultiLine(System.IO.StreamReader rdr)
    {
        String line = "";
        while (true)
        {
            String comp = null;
            try
            {
                // Reaching end of stream, or an IOException, returns null, even if continued text
                // has already been gathered.
                comp = rdr.ReadLine();
                if (comp == null)
                    return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }

            // Blank lines and lines starting with '#' after trimming are skipped, even in the
            // middle of a continuation.
            comp = comp.Trim();
            if (comp.Length == 0)
                continue;
            if (comp[0] == '#')
                continue;
            if (line.Length > 0)
                line += " ";
            // A trailing backslash continues the line: the backslash is dropped and the next line
            // is added after one space, so "a \" then "b" gives "a b".
            if (!comp.EndsWith("\\"))
            {
                line += comp;
                break;
            }
            comp = comp.Substring(0, comp.Length - 1);
            line += comp.Trim();
        }
        return line;
    }

    #region SPRINTF LIKE
        private static bool IsNumericType(Object o)
        {
            return (o is Byte || o is SByte ||
                o is Int16 || o is UInt16 ||
                o is Int32 || o is UInt32 ||
                o is Int64 || o is UInt64 ||
                o is Single || o is Double ||
                o is Decimal);
        }
        /// <summary>
        /// Unsigned types and Char count as positive when ZeroIsPos is true or the value is above
        /// zero. Types not listed return false.
        /// </summary>
        private static bool IsPositive(Object Value, bool ZeroIsPos)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.SByte:
                    return (ZeroIsPos ? ((SByte)Value >= 0) : ((SByte)Value > (SByte)0));
                case TypeCode.Int16:
                    return (ZeroIsPos ? ((Int16)Value >= 0) : ((Int16)Value > (Int16)0));
                case TypeCode.Int32:
                    return (ZeroIsPos ? ((Int32)Value >= 0) : ((Int32)Value > (Int32)0));
                case TypeCode.Int64:
                    return (ZeroIsPos ? ((Int64)Value >= 0) : ((Int64)Value > (Int64)0));
                case TypeCode.Single:
                    return (ZeroIsPos ? ((Single)Value >= 0F) : ((Single)Value > 0F));
                case TypeCode.Double:
                    return (ZeroIsPos ? ((Double)Value >= 0D) : ((Double)Value > (Double)0));
                case TypeCode.Decimal:
                    return (ZeroIsPos ? ((Decimal)Value >= 0M) : ((Decimal)Value > (Decimal)0));
                case TypeCode.Byte:
                    return (ZeroIsPos || (Byte)Value > 0);
                case TypeCode.UInt16:
                    return (ZeroIsPos || (UInt16)Value > 0);
                case TypeCode.UInt32:
                    return (ZeroIsPos || (UInt32)Value > 0);
                case TypeCode.UInt64:
                    return (ZeroIsPos || (UInt64)Value > 0);
                case TypeCode.Char:
                    return (ZeroIsPos || Convert.ToInt32((Char)Value) > 0);
            }
            return false;
        }
        /// <summary>
        /// Signed values are reinterpreted as their unsigned type of the same width; in an
        /// unchecked context, Int32 -1 becomes 4294967295. Floating values are truncated, and
        /// non-numeric values return null.
        /// </summary>
        private static Object ToUnsigned(Object Value)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.SByte:
                    return (Byte)(SByte)Value;
                case TypeCode.Int16:
                    return (UInt16)(Int16)Value;
                case TypeCode.Int32:
                    return (UInt32)(Int32)Value;
                case TypeCode.Int64:
                    return (UInt64)(Int64)Value;
                case TypeCode.Byte:
                    return (Byte)Value;
                case TypeCode.UInt16:
                    return (UInt16)Value;
                case TypeCode.UInt32:
                    return (UInt32)Value;
                case TypeCode.UInt64:
                    return (UInt64)Value;
                case TypeCode.Single:
                    return (UInt32)(Single)Value;
                case TypeCode.Double:
                    return (UInt64)(Double)Value;
                case TypeCode.Decimal:
                    return (UInt64)(Decimal)Value;
            }
            return null;
        }
        /// <summary>
        /// Integer types come back unchanged. Single becomes Int32, Double becomes Int64, and
        /// Decimal stays Decimal. Math.Round uses round-half-to-even, so 2.5 becomes 2.
        /// </summary>
        private static Object ToInteger(Object Value, bool Round)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return Value;
                case TypeCode.Single:
                    return (Round ? (Int32)Math.Round((Double)(Single)Value) : (Int32)(Single)Value);
                case TypeCode.Double:
                    return (Round ? (Int64)Math.Round((Double)Value) : (Int64)(Double)Value);
                case TypeCode.Decimal:
                    return (Round ? Math.Round((Decimal)Value) : (Decimal)Value);
            }
            return null;
        }
        /// <summary>
        /// A UInt64 above Int64.MaxValue becomes negative through the cast, and any type not listed
        /// yields 0.
        /// </summary>
        private static long UnboxToLong(Object Value, bool Round)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.SByte:
                    return (SByte)Value;
                case TypeCode.Int16:
                    return (Int16)Value;
                case TypeCode.Int32:
                    return (Int32)Value;
                case TypeCode.Int64:
                    return (Int64)Value;
                case TypeCode.Byte:
                    return (Byte)Value;
                case TypeCode.UInt16:
                    return (UInt16)Value;
                case TypeCode.UInt32:
                    return (UInt32)Value;
                case TypeCode.UInt64:
                    return (Int64)(UInt64)Value;
                case TypeCode.Single:
                    return (Round ? (Int64)Math.Round((Double)(Single)Value) : (Int64)(Single)Value);
                case TypeCode.Double:
                    return (Round ? (Int64)Math.Round((Double)Value) : (Int64)(Double)Value);
                case TypeCode.Decimal:
                    return (Round ? (Int64)Math.Round((Decimal)Value) : (Int64)(Decimal)Value);
            }
            return 0;
        }
        private static String ReplaceMetaChars(String input)
        {
            // Replace escape sequences with single characters
            return System.Text.RegularExpressions.Regex.Replace(input, @"(\\)(\d{3}|[^\d])?",
                new System.Text.RegularExpressions.MatchEvaluator(PeString.ReplaceMetaCharsMatch));
        }
        private static String ReplaceMetaCharsMatch(System.Text.RegularExpressions.Match m)
        {
            if (m.Groups[2].Length == 3)
            {
                // \\xxx: Convert to ASCII
                return Convert.ToChar(Convert.ToByte(m.Groups[2].Value, 8)).ToString();
            }
            switch (m.Groups[2].Value)
            {
                // Replace C++ escape sequences with ASCII equivilents
                case "0": // NUL
                    return "\x00";
                case "a": // BELL
                    return "\x07";
                case "b": // BS
                    return "\x08";
                case "f": // FF
                    return "\x0C";
                case "v": // VT
                    return "\x0B";
                case "r": // CR
                    return "\x0D";
                case "n": // LF
                    return "\x0A";
                case "t": // TAB
                    return "\x09";
                default:
                    // Any other escaped character is returned without its backslash, so "\\"
                    // becomes a single backslash.
                    return m.Groups[2].Value;
            }
        }
        private static String FormatOct(String NativeFormat, Boolean Alternate, Int32 FieldLength,
            Int32 FieldPrecision, Boolean Left2Right, Char Padding, Object Value)
        {
            String str = String.Empty;
            String CompositeFormat = "{0" +
                (FieldLength != Int32.MinValue ? "," + (Left2Right ? "-" : String.Empty) + FieldLength.ToString() : String.Empty) + "}";

            if (IsNumericType(Value))
            {
                // Octal output uses Convert.ToString in base 8 on a long, after rounding any
                // floating value. A value that is not numeric, including null, leaves str empty.
                str = Convert.ToString(UnboxToLong(Value, true), 8);
                if (Left2Right || Padding == ' ')
                {
                    if (Alternate && str != "0")
                        str = "0" + str;
                    str = String.Format(CompositeFormat, str);
                }
                else
                {
                    if (FieldLength != Int32.MinValue)
                        str = str.PadLeft(FieldLength - (Alternate && str != "0" ? 1 : 0), Padding);
                    if (Alternate && str != "0")
                        str = "0" + str;
                }
            }
            return str;
        }
        private static String FormatHex(String NativeFormat, Boolean Alternate, Int32 FieldLength,
            Int32 FieldPrecision, Boolean Left2Right, Char Padding, Object Value)
        {
            String str = String.Empty;
            String CompositeFormat = "{0" +
                (FieldLength != Int32.MinValue ? "," + (Left2Right ? "-" : String.Empty) + FieldLength.ToString() : String.Empty) + "}";
            String NumberFormat = "{0:" + NativeFormat +
                (FieldPrecision != Int32.MinValue ? FieldPrecision.ToString() : String.Empty) + "}";

            if (IsNumericType(Value))
            {
                // The .NET x and X formats take the precision as a minimum digit count. They apply
                // only to integral types, and String.Format throws for a floating Value.
                str = String.Format(NumberFormat, Value);
                if (Left2Right || Padding == ' ')
                {
                    if (Alternate)
                        str = (NativeFormat == "x" ? "0x" : "0X") + str;
                    str = String.Format(CompositeFormat, str);
                }
                else
                {
                    if (FieldLength != Int32.MinValue)
                        str = str.PadLeft(FieldLength - (Alternate ? 2 : 0), Padding);
                    if (Alternate)
                        str = (NativeFormat == "x" ? "0x" : "0X") + str;
                }
            }
            return str;
        }
        private static String FormatNumber(String NativeFormat, Boolean Alternate, Int32 FieldLength,
            Int32 FieldPrecision, Boolean Left2Right, Boolean PositiveSign, Boolean PositiveSpace, Char Padding, Object Value)
        {
            String str = String.Empty;
            String CompositeFormat = "{0" +
                (FieldLength != Int32.MinValue ? "," + (Left2Right ? "-" : String.Empty) + FieldLength.ToString() : String.Empty) + "}";
            String NumberFormat = "{0:" + NativeFormat +
                (FieldPrecision != Int32.MinValue ? FieldPrecision.ToString() : "0") + "}";

            if (IsNumericType(Value))
            {
                str = String.Format(NumberFormat, Value); // toString() seems to default to some C# default format
                if (Left2Right || Padding == ' ')
                {
                    // Zero counts as positive here, so %+d of 0 prints "+0".
                    if (IsPositive(Value, true))
                        str = (PositiveSign ? "+" : (PositiveSpace ? " " : String.Empty)) + str;
                    str = String.Format(CompositeFormat, str);
                }
                else
                {
                    // Zero padding always reserves one column for the sign. For %05d of -42, "-42"
                    // becomes "42", is padded to "0042", and then becomes "-0042". Positive 42
                    // gets the padding character instead, giving "00042".
                    if (str.StartsWith("-"))
                        str = str.Substring(1); // remove -
                    if (FieldLength != Int32.MinValue)
                        str = str.PadLeft(FieldLength - 1, Padding);
                    if (IsPositive(Value, true))
                        str = (PositiveSign ? "+" : (PositiveSpace ? " " : (FieldLength != Int32.MinValue ? Padding.ToString() : String.Empty))) + str;
                    else
                        str = "-" + str;
                }
            }
            return str;
        }

        public static void printf(String Format, params object[] Parameters)
        {
            System.Console.Write(sprintf(Format, Parameters));
        }

        public static void fprintf(System.IO.TextWriter stream, String Format, params object[] Parameters)
        {
            stream.Write(sprintf(Format, Parameters));
        }

        /// <summary>
        /// Specifiers that are not understood stay in the output. An argument that is missing or
        /// non-numeric for a numeric conversion produces empty text.
        /// </summary>
        public static String sprintf(String Format, params object[] Parameters)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Text.RegularExpressions.Regex r;
            System.Text.RegularExpressions.Match m = null;
            String text = String.Empty;
            Int32 argNum = 0;
            Int32 argIndex;
            Object Value = null;
            Boolean Alternate = false;
            Boolean Left2Right = false;
            Boolean PositiveSign = false;
            Boolean PositiveSpace = false;
            Boolean Use0Padding = false;
            Boolean UseGroupSeperator = false;
            Int32 FieldLength = 0;
            Int32 FieldPrecision = 0;
            Char LengthFlag = '\0';
            Char FormatSpecifier = '\0';
            Char Padding = ' ';

            sb.Append(Format);

            // The groups are: 1 an optional n$ position, 2 the flags ' # - + and space, 3 the
            // width (a leading 0 means zero padding), 4 the precision, 5 h or l, and 6 the
            // conversion character.
            r = new System.Text.RegularExpressions.Regex(@"\%(\d*\$)?([\'\#\-\+ ]*)(\d*)(?:\.(\d+))?([hl])?([dioxXucsfeEgGpn%])");
            m = r.Match(sb.ToString());

            while (m.Success)
            {
                // find the argument to use
                argIndex = argNum;
                if (m.Groups[1] != null && m.Groups[1].Value.Length > 0)
                {
                    String t = m.Groups[1].Value.Substring(0, m.Groups[1].Value.Length - 1);
                    // Positions are 1-based. An explicit position does not reset argNum: in "%2$s
                    // %s" the second specifier still uses argument index 1.
                    argIndex = Convert.ToInt32(t) - 1;
                }

                // get format flags
                Left2Right = false;
                Alternate = false;
                PositiveSign = false;
                PositiveSpace = false;
                Use0Padding = false;
                UseGroupSeperator = false;

                if (m.Groups[2] != null && m.Groups[2].Value.Length > 0)
                {
                    String t = m.Groups[2].Value;
                    Alternate = (t.IndexOf('#') >= 0);
                    Left2Right = (t.IndexOf('-') >= 0);
                    PositiveSign = (t.IndexOf('+') >= 0);
                    PositiveSpace = (t.IndexOf(' ') >= 0);
                    UseGroupSeperator = (t.IndexOf('\'') >= 0);
                    // As in C, '+' wins over ' ', and on the lines below '-' cancels zero padding.
                    if (PositiveSign)
                        if (PositiveSpace)
                            PositiveSpace = false;
                }

                // get ZeroPadding flag and padding character
                Padding = ' ';
                FieldLength = Int32.MinValue;
                if (m.Groups[3] != null && m.Groups[3].Value.Length > 0)
                {
                    FieldLength = Convert.ToInt32(m.Groups[3].Value);
                    Use0Padding = (m.Groups[3].Value[0] == '0');
                }
                if (Use0Padding)
                    Padding = '0';
                if (Left2Right)
                    if (Use0Padding)
                    {
                        Use0Padding = false;
                        Padding = ' ';
                    }

                // get field width and precision
                FieldPrecision = Int32.MinValue;
                if (m.Groups[4] != null && m.Groups[4].Value.Length > 0)
                {
                    FieldPrecision = Convert.ToInt32(m.Groups[4].Value);
                }

                // get field length modifier
                LengthFlag = '\0';
                if (m.Groups[5] != null && m.Groups[5].Value.Length > 0)
                {
                    LengthFlag = m.Groups[5].Value[0];
                }

                // grab the format specifier
                FormatSpecifier = '\0';
                if (m.Groups[6] != null && m.Groups[6].Value.Length > 0)
                {
                    FormatSpecifier = m.Groups[6].Value[0];
                }
                // Without an explicit precision, the f, e, E, g and G conversions get 6. For s, c,
                // x, X and o the precision stays unset, and d, i, u and n pass none regardless.
                if (FieldPrecision == Int32.MinValue)
                    if (FormatSpecifier != 's' && FormatSpecifier != 'c' &&
                        Char.ToUpper(FormatSpecifier) != 'X' && FormatSpecifier != 'o')
                        FieldPrecision = 6;

                // Get value to format
                if (Parameters == null || argIndex >= Parameters.Length)
                    Value = null;
                else
                {
                    Value = Parameters[argIndex];
                    // The casts truncate: 'h' turns Int32 70000 into Int16 4464. 'l' only widens.
                    if (LengthFlag == 'h')
                    {
                        if (Value is Int32)
                            Value = (Int16)(Int32)Value;
                        else if (Value is Int64)
                            Value = (Int16)(Int64)Value;
                        else if (Value is UInt32)
                            Value = (UInt16)(UInt32)Value;
                        else if (Value is UInt64)
                            Value = (UInt16)(UInt64)Value;
                    }
                    else if (LengthFlag == 'l')
                    {
                        if (Value is Int16)
                            Value = (Int64)(Int16)Value;
                        else if (Value is Int32)
                            Value = (Int64)(Int32)Value;
                        else if (Value is UInt16)
                            Value = (UInt64)(UInt16)Value;
                        else if (Value is UInt32)
                            Value = (UInt64)(UInt32)Value;
                    }
                }

                // format the substitution string
                text = String.Empty;
                switch (FormatSpecifier)
                {
                    case '%':
                        text = "%";
                        break;
                    case 'o':
                        text = FormatOct("o", Alternate, FieldLength, Int32.MinValue, Left2Right, Padding, Value);
                        argNum++;
                        break;
                    case 'x':
                        text = FormatHex("x", Alternate, FieldLength, FieldPrecision, Left2Right, Padding, Value);
                        argNum++;
                        break;
                    case 'X':
                        text = FormatHex("X", Alternate, FieldLength, FieldPrecision, Left2Right, Padding, Value);
                        argNum++;
                        break;
                    case 'c':
                        if (IsNumericType(Value))
                            text = Convert.ToChar(Value).ToString();
                        else if (Value is Char)
                            text = ((Char)Value).ToString();
                        else if (Value is String)
                            if (((String)Value).Length > 0)
                                text = (((String)Value))[0].ToString();
                        argNum++;
                        break;
                    case 's':
                        String FinalFormat = "{0" +
                            (FieldLength != Int32.MinValue ? "," + (Left2Right ? "-" : String.Empty) + FieldLength.ToString() : String.Empty) + ":s}";
                        text = (Value == null ? String.Empty : Value.ToString()); // FinalFormat does not work that well
                        // The precision truncates strings, and the width pads them with the
                        // padding character, so zero padding also applies to %s.
                        if (FieldPrecision >= 0 && FieldPrecision < text.Length)
                            text = text.Substring(0, FieldPrecision);
                        if (FieldLength != Int32.MinValue)
                        {
                            if (Left2Right)
                                text = text.PadRight(FieldLength, Padding);
                            else
                                text = text.PadLeft(FieldLength, Padding);
                        }
                        argNum++;
                        break;
                    case 'd':
                    case 'i':
                        text = FormatNumber(UseGroupSeperator ? "n" : "d", Alternate, FieldLength, Int32.MinValue, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'u':
                        text = FormatNumber(UseGroupSeperator ? "n" : "d", Alternate, FieldLength, Int32.MinValue, Left2Right, false, false, Padding, ToUnsigned(Value));
                        argNum++;
                        break;
                    case 'f':
                        text = FormatNumber(UseGroupSeperator ? "n" : "f", Alternate, FieldLength, FieldPrecision, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'e':
                        text = FormatNumber("e", Alternate, FieldLength, FieldPrecision, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'E':
                        text = FormatNumber("E", Alternate, FieldLength, FieldPrecision, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'g':
                        text = FormatNumber("g", Alternate, FieldLength, FieldPrecision, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'G':
                        text = FormatNumber("G", Alternate, FieldLength, FieldPrecision, Left2Right, PositiveSign, PositiveSpace, Padding, Value);
                        argNum++;
                        break;
                    case 'n':
                        // %n does not store a count as in C. It writes the current match position,
                        // which is the number of output characters before it, and it consumes no
                        // argument.
                        text = FormatNumber("d", Alternate, FieldLength, Int32.MinValue, Left2Right, PositiveSign, PositiveSpace, Padding, (Int32)m.Index);
                        break;
                    // The 'p' conversion lands here: it produces empty text but still uses up an
                    // argument.
                    default:
                        text = String.Empty;
                        argNum++;
                        break;
                }

                // replace the substitution string with the formatted value
                sb.Remove(m.Index, m.Length);
                sb.Insert(m.Index, text);
                // Matching resumes after the inserted text, so substituted text is never parsed
                // again. "%%d" becomes "%d" and stays that way.
                m = r.Match(sb.ToString(), m.Index + text.Length);
            }
            return sb.ToString();
        }
    #endregion
    }
}
