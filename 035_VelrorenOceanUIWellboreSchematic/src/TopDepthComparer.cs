/*
 * Orders wellbore items by ascending TopDepth. A pair that is the same reference compares equal,
 * and null sorts before any item.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	class TopDepthComparer<T> : IComparer<T>
		where T : BaseWellboreItem
	{
		#region IComparer<T> メンバ

		public int Compare( T x, T y )
		{
			if( (Object)x == (Object)y )
				return 0;
			if( (Object)x == null )
				return -1;
			if( (Object)y == null )
				return 1;
			return x.TopDepth.CompareTo( y.TopDepth );
		}

		#endregion
	}
}
