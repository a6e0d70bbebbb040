namespace Velroren.Ocean.UI.WellboreSchematic
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Orders by ascending ZIndex; ties are broken by descending type, then tubing top depth, then
	/// descending OD, giving a stable drawing order.
	/// </summary>
	internal class TubularStringZOrderComparer : IComparer<TubularString>
	{
		#region IComparer<TubularString> Members

		public int Compare( TubularString str1, TubularString str2 )
		{
			if( str1 == str2 )
				return 0;

			if( str1 == null )
				return -1;

			if( str2 == null )
				return 1;

			int difference = str1.ZIndex.CompareTo( str2.ZIndex );
			if( difference != 0 )
				return difference;

			//Two matching ZIndex items need a definite drawing order
			//so if there are any discrepencies, resolve them now

			if( str1.TubularType != str2.TubularType )
				return str2.TubularType.CompareTo( str1.TubularType );

			// Tubing with equal ZIndex draws shallower top first.
			if( str1.IsTubing == true && str2.IsTubing == true )
				return str1.TopDepth.CompareTo( str2.TopDepth );

			return (str2.PrimaryOD.CompareTo( str1.PrimaryOD ));
		}

		#endregion
	}
}
