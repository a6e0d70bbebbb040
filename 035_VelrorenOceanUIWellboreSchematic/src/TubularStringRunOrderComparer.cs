/*
 * Orders tubular strings by run sequence. Null or empty strings come first, then tubular type in
 * descending enum order, with drill pipe counted as tubing. Top depth, bottom depth and PrimaryOD
 * break ties. The animation and drawing comparers fall back on it.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
	using System.Collections.Generic;

	internal class TubularStringRunOrderComparer : IComparer<TubularString>
	{
		#region IComparer<TubularString> Members

		public int Compare( TubularString str1, TubularString str2 )
		{
			if( str1 == str2 )
				return 0;

			if( ( str1 == null || str1.TubularItems.Count == 0 ) && ( str2 == null || str2.TubularItems.Count == 0 ) )
				return 0;

			if( str1 == null || str1.TubularItems.Count == 0 )
				return -1;

			if( str2 == null || str2.TubularItems.Count == 0 )
				return 1;

			//These 2 tubular types will be treated as one type
			TubularType type1 = str1.TubularType;
			TubularType type2 = str2.TubularType;
			if( type1 == TubularType.DrillPipe )
				type1 = TubularType.Tubing;

			if( type2 == TubularType.DrillPipe )
				type2 = TubularType.Tubing;

			//order of how these types of items should run
			if( type1 != type2 )
				return type2.CompareTo( type1 );

			// Among tubing strings the deeper top comes first: tops of 1000 and 500 return -1,
			// placing the 1000 string first.
			if( str1.TopDepth.Equals( str2.TopDepth ) == false && str1.IsTubing == true && str2.IsTubing == true )
				return str2.TopDepth.CompareTo( str1.TopDepth );

			// Reached only for one drill pipe and one tubing string, whose merged types matched.
			if( str1.TubularType != str2.TubularType )
			{
				// Bottoms less than 0.5 apart, such as 3000.2 and 3000.5, count as equal, so the
				// enum order of the types decides.
				if( System.Math.Abs(str1.BottomDepth-str2.BottomDepth) < 0.5)
					return str2.TubularType.CompareTo( str1.TubularType );

				return str2.BottomDepth.CompareTo( str1.BottomDepth );
			}
			
			if( str1.PrimaryOD != str2.PrimaryOD )
				return str2.PrimaryOD.CompareTo( str1.PrimaryOD );

			return str2.BottomDepth.CompareTo( str1.BottomDepth );
		}

		#endregion
	}
}
