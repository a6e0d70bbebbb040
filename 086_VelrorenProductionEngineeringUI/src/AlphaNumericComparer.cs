/*
 * Orders strings so that runs of digits compare by numeric value rather than character by
 * character. Compare walks both strings in step and cuts each into runs that are all digits or all
 * non-digits. It compares each pair of runs numerically when both are digits and as strings
 * otherwise, and returns the first non-zero result.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.UI
{
    public class AlphaNumericComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // A null sorts before any string, and two nulls are equal.
            if (x == null)
                return y == null ? 0 : -1;

            if (y == null)
                return 1;

            var lenX = x.Length;
            var lenY = y.Length;
            var indexX = 0;
            var indexY = 0;

            while (indexX < lenX && indexY < lenY)
            {
                var curChr = x[indexX];
                var curOtherChar = y[indexY];
                // The run buffers are sized to the whole string so any run fits, and a new pair is
                // allocated for every run.
                var temp1 = new char[lenX];
                var temp2 = new char[lenY];
                var tempindexX = 0;
                do
                {
                    temp1[tempindexX++] = curChr;
                    indexX++;
                    if (indexX >= lenX)
                        break;
                    curChr = x[indexX];
                } while (char.IsDigit(curChr) == char.IsDigit(temp1[0]));
                var tempindexY = 0;
                do
                {
                    temp2[tempindexY++] = curOtherChar;
                    indexY++;
                    if (indexY >= lenY)
                        break;
                    curOtherChar = y[indexY];
                } while (char.IsDigit(curOtherChar) == char.IsDigit(temp2[0]));
                var strPiece1 = new string(temp1);
                var strPiece2 = new string(temp2);

                int result;
                // Numeric comparison applies only when both runs are digits; a digit run against a
                // letter run compares as strings.
                if (char.IsDigit(temp1[0]) && char.IsDigit(temp2[0]))
                {
                    try
                    {
                        long xAsNum = Int64.Parse(strPiece1);
                        long yAsNum = Int64.Parse(strPiece2);
                        // Example: "12" against "9" compares 12 with 9 and returns a positive
                        // value, where a string comparison would put "12" first.
                        result = xAsNum.CompareTo(yAsNum);
                    }
                    catch (OverflowException)
                    {
                        result = strPiece1.CompareTo(strPiece2); // use lexical compare if Overflow happen
                    }
                }
                else
                {
                    result = strPiece1.CompareTo(strPiece2);
                }

                if (result != 0)
                    return result;
            }

            // Reached only when every compared run was equal, so the length difference decides;
            // e.g. "007" against "7" gives 3 - 1 = 2, putting the zero-padded form after.
            return lenX - lenY;
        }
    }
}
