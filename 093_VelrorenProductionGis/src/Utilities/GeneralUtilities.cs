/*
 * Static helpers for file checks, embedded-resource extraction, string and hex conversion, color
 * parsing and formatting, random colors and bitmap resizing. The color methods are built on the
 * hex ones: HexToColor parses two-character pairs with HexToInt, while ColorToHex and
 * AlphaColorToHex format each channel with IntToHex padded to two digits. The only shared state is
 * one Random created in the static constructor and reused by GetRandomColor, so the other calls
 * can be made in any order.
 */
using System;
using Velroren.Production.Gis;
using System.IO;
using System.Drawing;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Class with Common methods
    /// </summary>
    public class GeneralUtilities
    {
        /// <summary>
        /// One generator for the whole process, created once so that quick successive calls to
        /// GetRandomColor draw from the same sequence.
        /// </summary>
        private static System.Random _randomColor;
        static GeneralUtilities()
        {
            _randomColor = new System.Random();
        }
        /// <summary>
        /// Checks to see if the file name in parameter exists
        /// </summary>
        /// <param name="file2Check">Input string</param>
        /// <returns>True/False indicating file's validity</returns>
        public static bool DoesFileExist(string file2Check)
        {
            // A null name and any path that FileInfo rejects both give false instead of throwing.
            if (file2Check == null)
                return false;
            FileInfo fi;
            try
            {
                fi = new FileInfo(file2Check);
            }
            catch (Exception) { return false; }
            // FileInfo.Exists is false for a directory, so only an existing file counts.
            return fi.Exists ? true : false;
        }
        public static string CapitalizeWords(string value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.Length == 0)
            {
                return value;
            }
            // The first character is raised to upper case; after that, a character is raised if it
            // follows whitespace and lowered otherwise, e.g. "hELLO world" becomes "Hello World".
            System.Text.StringBuilder result = new System.Text.StringBuilder(value);
            result[0] = char.ToUpper(result[0]);
            for (int i = 1; i < result.Length; ++i)
            {
                if (char.IsWhiteSpace(result[i - 1]))
                {
                    result[i] = char.ToUpper(result[i]);
                }
                else
                {
                    result[i] = char.ToLower(result[i]);
                }
            }
            return result.ToString();
        }
        /// <summary>
        /// Returns an embedded file from an assembly
        /// </summary>
        /// <param name="obj">Object that is requesting the file</param>
        /// <param name="assemblyName">Assembly name</param>
        /// <param name="fileName">File requested</param>
        /// <returns>Stream with file content</returns>
        public static Stream GetEmbeddedFile(object obj, string assemblyName, string fileName)
        {
            try
            {
                // The resource is looked up in the assembly that defines obj's runtime type, under
                // the name assemblyName + "." + fileName.
                Stream stream = obj.GetType().Assembly.GetManifestResourceStream(assemblyName + "." + fileName);
                if (stream == null)
                {
                    throw new Exception("Could not locate embedded resource '" + fileName + "' in assembly '" + assemblyName + "'");
                }
                return stream;
            }
            catch (Exception ex)
            {
                // Both a missing resource and any other failure surface as one Exception whose
                // message is prefixed with the assembly name, e.g. "Asm: Could not locate embedded
                // resource ...".
                throw new Exception(assemblyName + ": " + ex.Message);
            }
        }
        /// <summary>
        /// Creates a temporary file
        /// </summary>
        /// <param name="ext">Extension to apply to file</param>
        /// <returns>GUID tmp file</returns>
        public static string GetTemporaryFile(string ext)
        {
            // GetTempFileName creates an empty ".tmp" file on disk; every ".tmp" in that path is
            // then replaced by a new GUID plus ext, so the returned path names a file that has not
            // been created.
            string file = Path.GetTempFileName().Replace(".tmp", Guid.NewGuid().ToString() + ext);
            return file;
        }
        /// <summary>
        /// Creates a file from an embedded resource
        /// </summary>
        /// <param name="myClass">Object requesting creation</param>
        /// <param name="inputResourceName">Resource name</param>
        /// <param name="outputFileName">Output file name</param>
        /// <returns></returns>
        public static bool CreateLocalFileFromEmbeddedFile(object myClass, string inputResourceName, string outputFileName)
        {
            bool bResult = true;
            try
            {
                // Unlike GetEmbeddedFile, the resource name is used exactly as given, and a
                // missing resource returns false instead of throwing.
                Stream strmIn = myClass.GetType().Assembly.GetManifestResourceStream(inputResourceName);
                if (strmIn == null)
                {
                    return false;
                }
                // CreateNew throws if the output file already exists; the catch below turns that
                // into a false result.
                FileStream fsOut = new FileStream(outputFileName, FileMode.CreateNew);
                const int BUFFER_SIZE = 4096;
                Byte[] buffer = new Byte[BUFFER_SIZE];
                int nRead = 1;
                // Copies in 4096-byte chunks until Read returns 0, which marks the end of the
                // resource stream.
                while (nRead > 0)
                {
                    nRead = (int)strmIn.Read(buffer, 0, BUFFER_SIZE);
                    if (nRead > 0)
                        fsOut.Write(buffer, 0, nRead);
                }
                fsOut.Flush();
                fsOut.Close();
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Lists the fields and values of a given shape record, usage for debugging
        /// </summary>
        /// <param name="message">Debug message to add to the list</param>
        /// <param name="shapeRecord">ShapeRecord</param>
        public static void ListShapeRecord(string message, Data.ShapeRecord shapeRecord)
        {
            // The record's fields are walked through its IEnumerator, reset first so the walk
            // starts at the first field.
            Data.Record record = shapeRecord;
            System.Collections.IEnumerator enumerator = record;
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Data.Field field = enumerator.Current as Data.Field;
                object value = shapeRecord.GetValue(field);
                string obj = "Null";
                if (value != null)
                {
                    obj = value.ToString();
                    // Points are shown as "[X=..,Y=..]", and a polyline as the same form for each
                    // of its points, joined with spaces.
                    if (value is Shape.Point)
                    {
                        Shape.Point point = value as Shape.Point;
                        obj = "[X=" + point.X + ",Y=" + point.Y + "]";
                    }
                    else if (value is Shape.PolyLine)
                    {
                        Shape.PolyLine po = value as Shape.PolyLine;
                        Shape.IPointCollection collec = po.GetPoints();
                        collec.Reset();
                        obj = "";
                        foreach (Shape.IPoint point in collec)
                        {
                            obj += "[X=" + point.X + ",Y=" + point.Y + "] ";
                        }
                    }
                }
            }
        }
        public static bool IsANumber(string strString)
        {
            bool blnReturn = false;
            blnReturn = true;
            if (!GeneralUtilities.IsNumber(strString))
                blnReturn = false;
            return blnReturn;
        }
        public static bool IsNumber(String str)
        {
            // Only the digits and '.' are allowed, with no count on the dots, so "1.2.3" passes
            // and "-1" fails; an empty string passes because the loop never runs.
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsDigit(str[i]) && (str[i] != '.'))
                {
                    return false;
                }
            }

            return true;
        }
        public static object Run(string assembly, string methodnamespace, string method, object[] args)
        {
            object returnValue = null;
            // The result of DynamicLoad.InvokeMethod is handed back unchanged.
            object results = DynamicLoad.InvokeMethod(assembly,methodnamespace, method, args);
            returnValue = results;
            return returnValue;
        }
        public static string GetTempDirectory()
        {
            return Path.GetTempPath();
        }        
        public static string ReverseString(string inStr)
        {
            string outStr = "";
            // Builds the result one character at a time from the end, so "abc" gives "cba".
            for (int i = inStr.Length - 1; i >= 0; i--)
            {
                outStr = outStr + inStr[i];
            }
            return outStr;
        }
        public static int HexToInt(string hexstr)
        {
            int longint;
            int i;
            int ntmpval = 0;
            // Upper-casing first lets lower-case digits such as "ff" be read the same as "FF".
            hexstr = hexstr.ToUpper();
            char[] tmchar = hexstr.ToCharArray();
            // Digits are weighted from the rightmost (16^0) leftwards, e.g. "1F" gives 15*1 + 1*16
            // = 31.
            for (i = tmchar.Length - 1; i >= 0; i--)
            {
                if ((tmchar[i] >= '0') && (tmchar[i] <= '9'))
                {
                    ntmpval = ntmpval
                              +
                              ((tmchar[i] - '0')
                               * (int)(Math.Pow(16.00, (tmchar.Length - 1.00 - i))));
                }
                else
                {
                    if ((tmchar[i] >= 'A') && (tmchar[i] <= 'F'))
                    {
                        ntmpval = ntmpval
                                  +
                                  ((tmchar[i] - '7')
                                   * (int)(Math.Pow(16.00, (tmchar.Length - 1.00 - i))));
                    }
                    else
                    {
                        // Any character that is not a hex digit makes the whole result 0.
                        ntmpval = 0;
                        break;
                    }
                }
            }
            longint = ntmpval;
            return longint;
        }
        public static string IntToHex(int hexint)
        {
            int a = 1;
            int hexFig;
            string hexstr = "";
            // Each pass takes the next hex digit from the lowest place up; e.g. 255 yields 15
            // ('F'), leaves 240, then 15 again, and stops once 0 + 15 is not above 256, giving
            // "FF". Zero still yields "0" because 15 > 1 on the first pass.
            for (; (hexint + 15) > (Math.Pow(16.00, (a - 1.00))); a++)
            {
                hexFig = (int)(hexint % Math.Pow(16.00, (a + 0.00)));
                hexFig = (int)((hexFig) / Math.Pow(16.00, (a - 1.00)));
                if (hexFig <= 9)
                {
                    // Adds 48 for '0'..'9' and 55 for 'A'..'F', the same offsets HexToInt removes.
                    hexstr = hexstr + (char)(hexFig + 48);
                }
                else
                {
                    hexstr = hexstr + (char)(hexFig + 55);
                }
                hexint = hexint - hexFig;
            }
            // Digits were collected lowest first, so reversing puts the most significant digit
            // first: 16 builds "01" and returns "10".
            return GeneralUtilities.ReverseString(hexstr);
        }
        public static string IntToHex(int hexint, int length)
        {
            string hex = IntToHex(hexint);
            string prefix = "";
            // Pads with leading zeros up to length, e.g. 10 with length 2 gives "0A"; a longer
            // result is returned as is, not cut.
            if (hex.Length < length)
            {
                for (int i = 0; i < (length - hex.Length); i++)
                {
                    prefix += "0";
                }
            }
            return prefix + hex;
        }
        public static Color HexToColor(string hexString, string order)
        {
            Color col;
            int nAlpha = 255;
            int nRed = 0;
            int nGreen = 0;
            int nBlue = 0;
            // The "#RRGGBB" form gives an opaque color; e.g. "#FF8000" with order "rgb" gives
            // R=255, G=128, B=0.
            if ((hexString.StartsWith("#")) && (hexString.Length == 7))
            {
                if ((order == null) || (order == "rgb"))
                {
                    nRed = GeneralUtilities.HexToInt(hexString.Substring(1, 2));
                    nGreen = GeneralUtilities.HexToInt(hexString.Substring(3, 2));
                    nBlue = GeneralUtilities.HexToInt(hexString.Substring(5, 2));
                }
                else
                {
                    // Any order other than null or "rgb" swaps red and blue, so the string is read
                    // as blue, green, red.
                    nBlue = GeneralUtilities.HexToInt(hexString.Substring(1, 2));
                    nGreen = GeneralUtilities.HexToInt(hexString.Substring(3, 2));
                    nRed = GeneralUtilities.HexToInt(hexString.Substring(5, 2));
                }
                col = Color.FromArgb(nRed, nGreen, nBlue);
            }
            else
            {
                // The eight-character form has no '#' and starts with alpha, as "AARRGGBB" (or
                // "AABBGGRR" for other orders).
                if ((!hexString.StartsWith("#")) && (hexString.Length == 8))
                {
                    if ((order == null) || (order == "rgb"))
                    {
                        nAlpha = GeneralUtilities.HexToInt(hexString.Substring(0, 2));
                        nRed = GeneralUtilities.HexToInt(hexString.Substring(2, 2));
                        nGreen = GeneralUtilities.HexToInt(hexString.Substring(4, 2));
                        nBlue = GeneralUtilities.HexToInt(hexString.Substring(6, 2));
                    }
                    else
                    {
                        nAlpha = GeneralUtilities.HexToInt(hexString.Substring(0, 2));
                        nBlue = GeneralUtilities.HexToInt(hexString.Substring(2, 2));
                        nGreen = GeneralUtilities.HexToInt(hexString.Substring(4, 2));
                        nRed = GeneralUtilities.HexToInt(hexString.Substring(6, 2));
                    }
                    col = Color.FromArgb(nAlpha, nRed, nGreen, nBlue);
                }
                else
                {
                    // Any other length or prefix gives white.
                    col = Color.White;
                }
            }
            return col;
        }
        public static string ColorToHex(Color actColor, string order)
        {
            if ((order == null) || (order == "rgb"))
            {
                // The result has no leading '#', while the six-digit form HexToColor reads needs
                // one.
                return GeneralUtilities.IntToHex(actColor.R, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2) +
                       GeneralUtilities.IntToHex(actColor.B, 2);
            }
            else
            {
                return GeneralUtilities.IntToHex(actColor.B, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2)
                       + GeneralUtilities.IntToHex(actColor.R, 2);
            }
        }
        public static string AlphaColorToHex(Color actColor, string order)
        {
            if ((order == null) || (order == "rgb"))
            {
                // Alpha always comes first; order only swaps the positions of red and blue.
                return GeneralUtilities.IntToHex(actColor.A, 2) +
                       GeneralUtilities.IntToHex(actColor.R, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2) +
                       GeneralUtilities.IntToHex(actColor.B, 2);
            }
            else
            {
                return GeneralUtilities.IntToHex(actColor.A, 2) +
                       GeneralUtilities.IntToHex(actColor.B, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2) +
                       GeneralUtilities.IntToHex(actColor.R, 2);
            }
        }
        public static string AlphaColorToHex(Color actColor, string order, double transparency)
        {
            // Transparency is a percentage turned into alpha: 25 gives 255 * 0.75 = 191.25,
            // truncated to 191 ("BF"); 0 gives 255 ("FF").
            Double alphaValue = (255.00 * ((100.00 - transparency) / 100.00));
            int alpha = (int)alphaValue;
            if ((order == null) || (order == "rgb"))
            {
                return GeneralUtilities.IntToHex(alpha, 2) +
                       GeneralUtilities.IntToHex(actColor.R, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2) +
                       GeneralUtilities.IntToHex(actColor.B, 2);
            }
            else
            {
                return GeneralUtilities.IntToHex(alpha, 2) +
                       GeneralUtilities.IntToHex(actColor.B, 2) +
                       GeneralUtilities.IntToHex(actColor.G, 2) +
                       GeneralUtilities.IntToHex(actColor.R, 2);
            }
        }
     
        public static Color GetRandomColor()
        {
          // Next(0, 255) excludes its upper bound, so each channel ranges over 0..254 and the
          // alpha is fully opaque.
          Color col =  Color.FromArgb(_randomColor.Next(0, 255), _randomColor.Next(0, 255), _randomColor.Next(0, 255));
          return col;
        }
        public static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            // The source is stretched onto a new bitmap of the given size and is left unchanged;
            // the caller owns the returned bitmap.
            Bitmap result = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage((Image)result))
                g.DrawImage(b, 0, 0, nWidth, nHeight);
            return result;
        }
    }
}
