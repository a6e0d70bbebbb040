/*
 * Orders tubular strings for drawing. Null or empty strings come first, then larger PrimaryOD
 * before smaller. Among equal ODs, non-inner strings come before inner ones, and run order settles
 * strings alike on both counts.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System.Collections.Generic;

    public class TubularStringDrawingComparer : IComparer<TubularString>
    {
        private readonly TubularStringRunOrderComparer runOrderComparer = new TubularStringRunOrderComparer();

        #region IComparer<TubularString> Members

        public int Compare(TubularString str1, TubularString str2)
        {
            if (str1 == str2)
            {
                return 0;
            }

            if ((str1 == null || str1.TubularItems.Count == 0) && (str2 == null || str2.TubularItems.Count == 0))
            {
                return 0;
            }

            if (str1 == null || str1.TubularItems.Count == 0)
            {
                return -1;
            }

            if (str2 == null || str2.TubularItems.Count == 0)
            {
                return 1;
            }

			//follow primary order .. from bigger to smaller OD
            if (str1.PrimaryOD != str2.PrimaryOD)
            {
                // The arguments are swapped to sort in descending order: 9.625 against 7 gives -1,
                // so the 9.625 string is drawn first.
                return str2.PrimaryOD.CompareTo(str1.PrimaryOD);
            }
			
            // With equal ODs, an inner string always sorts after a non-inner one.
            if (str1.IsInnerString)
            {
                if (str2.IsInnerString)
                {
                    return this.runOrderComparer.Compare(str1, str2);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (str2.IsInnerString)
                {
                    return -1;
                }
                else
                {
                    return this.runOrderComparer.Compare(str1, str2);
               }
            }
        }

        #endregion
    }
}
