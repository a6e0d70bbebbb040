/*
 * Orders tubular strings for animation. Null or empty strings come first, then strings whose
 * AnimationOrderIndex is -1, then the rest by ascending index. Run order breaks any remaining tie.
 */
using System.Collections.Generic;

 namespace Velroren.Ocean.UI.WellboreSchematic
{

	internal class TubularStringAnimationOrderComparer : IComparer<TubularString>
	{
		readonly TubularStringRunOrderComparer runOrderComparer = new TubularStringRunOrderComparer();
		#region IComparer<TubularString> Members

		public int Compare(TubularString str1, TubularString str2)
		{
			if (str1 == str2)
				return 0;

			// A null or empty string sorts before any other, and two null or empty strings
			// compare equal.
			bool empty1 = str1 == null || str1.TubularItems.Count == 0;
			bool empty2 = str2 == null || str2.TubularItems.Count == 0;
			if (empty1 && empty2)
				return 0;

			if (empty1)
				return -1;

			if (empty2)
				return 1;

			// An index of -1 puts a string ahead of every indexed string whatever the index
			// values, so -1 against 0 or 5 returns -1.
			if (str1.AnimationOrderIndex == -1 && str2.AnimationOrderIndex != -1)
				return -1;

			if (str1.AnimationOrderIndex != -1 && str2.AnimationOrderIndex == -1)
				return 1;

			if (str1.AnimationOrderIndex == -1 && str2.AnimationOrderIndex == -1)
				return runOrderComparer.Compare(str1, str2);

			int difference = str1.AnimationOrderIndex.CompareTo(str2.AnimationOrderIndex);
			if (difference != 0)
				return difference;
			return runOrderComparer.Compare(str1, str2);
		}

		#endregion
	}
}
