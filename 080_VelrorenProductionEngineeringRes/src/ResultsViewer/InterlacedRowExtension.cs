/*
 * Flips a shading flag whenever consecutive rows change group, so groups A, A, B, A give true,
 * true, false, true.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	static internal class InterlacedRowExtension
	{
		static public void SetInterlacedRow(this IEnumerable<IInterlacedRow> rows)
		{
			bool flag = false;
			object last = null;

			foreach (var row in rows)
			{
				// Groups are compared by reference, because both sides are typed object.
				if (row.InterlacedGroup != last)
				{
					last = row.InterlacedGroup;
					flag = !flag;
				}

				row.IsInterlacedRow = flag;
			}
		}
	}
}
