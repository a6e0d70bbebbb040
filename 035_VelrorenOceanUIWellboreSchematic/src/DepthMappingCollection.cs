/*
 * Holds depth-to-view-depth mapping entries in order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.UI.WellboreSchematic;

public class DepthMappingCollection : Collection<DepthMappingEntry>
{
	internal bool IsValid
	{
		get
		{
			// Valid only if both Depth and ViewDepth rise strictly from each entry to the next; an
			// empty or single-entry collection is valid.
			for (int i = 0; i < base.Count - 1; i++)
			{
				if (base[i].Depth >= base[i + 1].Depth || base[i].ViewDepth >= base[i + 1].ViewDepth)
				{
					return false;
				}
			}
			return true;
		}
	}

	public DepthMappingCollection()
	{
	}

	public DepthMappingCollection(IList<DepthMappingEntry> list)
		: base(list)
	{
	}
}
