/*
 * Turns well depths into vertical view positions. CreateSchematicDepthMapping makes one entry per
 * sorted depth and lets ApplyConstraints size the intervals covered by item constraints. It gives
 * the remaining intervals small parts plus a proportional share of the spare height from GetFill,
 * then sums the heights into view depths. CreateTvdDepthMapping maps each station's MD to its TVD.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic;

internal class DepthMappingHelper
{
	private const double ZERO_MAPPING_HEIGHT = 20.0;

	private DepthMappingHelper()
	{
	}

	internal static DepthMappingCollection CreateSchematicDepthMapping(double minDepth, double maxDepth, List<double> depths, List<DepthConstraint> constraints, ref double desiredHeight, double fixedHeight, double smallPartHeight)
	{
		// Each entry's ViewDepth holds its interval height until the final running sum.
		if (depths.Count < 2)
		{
			throw new ArgumentException("Needs at least two depths", "depths");
		}
		minDepth = Math.Round(minDepth, 2);
		maxDepth = Math.Round(maxDepth, 2);
		List<DepthMappingEntry> list = new List<DepthMappingEntry>(depths.Count);
		list.Add(new DepthMappingEntry(depths[0], 0.0));
		for (int i = 1; i < depths.Count; i++)
		{
			list.Add(new DepthMappingEntry(depths[i], 0.0));
		}
		ApplyConstraints(depths, constraints, fixedHeight, list, smallPartHeight);
		double constrainedHeight = 0.0;
		double unsetDepthLength = 0.0;
		double minimumFill = 0.0;
		// Only intervals whose lower depth lies in [minDepth, maxDepth] count, and a zero height
		// means no constraint sized the interval.
		for (int j = 1; j < list.Count; j++)
		{
			if (list[j].Depth >= minDepth && list[j].Depth <= maxDepth)
			{
				if (list[j].ViewDepth == 0.0)
				{
					double interval = list[j].Depth - list[j - 1].Depth;
					minimumFill += smallPartHeight;
					// Intervals longer than 500 reserve three small parts instead of one.
					if (interval > 500.0)
					{
						minimumFill += smallPartHeight * 2.0;
					}
					unsetDepthLength += interval;
				}
				constrainedHeight += list[j].ViewDepth;
			}
		}
		double fill = GetFill(minimumFill, constrainedHeight, desiredHeight);
		// desiredHeight is handed back as the total height actually given to in-range intervals.
		desiredHeight = 0.0;
		for (int k = 1; k < list.Count; k++)
		{
			if (list[k].Depth >= minDepth && list[k].Depth <= maxDepth)
			{
				if (list[k].ViewDepth == 0.0)
				{
					double interval = list[k].Depth - list[k - 1].Depth;
					double baseHeight = smallPartHeight;
					if (interval > 500.0)
					{
						baseHeight += smallPartHeight * 2.0;
					}
					// Spare room is shared in proportion to interval length, e.g. fill 100 and
					// unsetDepthLength 400 give a 50-unit interval 12.5 extra.
					list[k].ViewDepth = baseHeight + fill * (list[k].Depth - list[k - 1].Depth) / unsetDepthLength;
				}
				desiredHeight += list[k].ViewDepth;
			}
			else
			{
				list[k].ViewDepth += smallPartHeight;
			}
		}
		// A running sum turns interval heights 20, 30 and 10 after entry 0 into view depths 20, 50
		// and 60, while entry 0 stays at zero.
		for (int l = 1; l < list.Count; l++)
		{
			list[l].ViewDepth += list[l - 1].ViewDepth;
		}
		return new DepthMappingCollection(list);
	}

	private static double GetFill(double minFill, double sum, double desiredHeight)
	{
		// An infinite desired height gives no spare height; otherwise, for example, 300 - 120 - 60
		// gives 120, and a negative result is clamped to zero.
		double fill = 0.0;
		if (!double.IsInfinity(desiredHeight))
		{
			fill = desiredHeight - sum - minFill;
		}
		if (fill < 0.0)
		{
			fill = 0.0;
		}
		return fill;
	}

	private static void ApplyConstraints(List<double> depths, List<DepthConstraint> constraints, double fixedHeight, List<DepthMappingEntry> mapping, double smallPartHeight)
	{
		bool[] claimed = new bool[depths.Count];
		foreach (DepthConstraint constraint in constraints)
		{
			// A zero-to-zero constraint fixes the height of the interval just below depth 0 unless
			// that interval is claimed, and it claims nothing itself.
			if (constraint.TopDepth == 0.0 && constraint.BottomDepth == 0.0)
			{
				int zeroIndex = depths.BinarySearch(0.0);
				if (zeroIndex >= 0 && zeroIndex + 1 < claimed.Length)
				{
					int belowZeroIndex = zeroIndex + 1;
					if (!claimed[belowZeroIndex])
					{
						mapping[belowZeroIndex].ViewDepth = ZERO_MAPPING_HEIGHT;
						continue;
					}
				}
				continue;
			}
			// Both ends must match a sorted depth after rounding to two places, or else the
			// constraint is skipped.
			int topIndex = depths.BinarySearch(Math.Round(constraint.TopDepth, 2));
			int bottomIndex = depths.BinarySearch(Math.Round(constraint.BottomDepth, 2));
			double budget = ((fixedHeight == 0.0) ? constraint.DesiredHeight : fixedHeight);
			if (topIndex < 0 || bottomIndex < 0)
			{
				continue;
			}
			double unclaimedHeight = 0.0;
			double rangeHeight = 0.0;
			for (int i = topIndex + 1; i <= bottomIndex; i++)
			{
				// Unsized intervals take a depth-fraction share of the remaining budget, at least
				// smallPartHeight, while intervals claimed earlier reduce the budget.
				if (mapping[i].ViewDepth == 0.0)
				{
					mapping[i].ViewDepth = Math.Max(smallPartHeight, (budget - rangeHeight) * (mapping[i].Depth - constraint.TopDepth) / (constraint.BottomDepth - constraint.TopDepth));
				}
				rangeHeight += mapping[i].ViewDepth;
				if (!claimed[i])
				{
					unclaimedHeight += mapping[i].ViewDepth;
				}
				else
				{
					budget -= mapping[i].ViewDepth;
				}
			}
			// For example, a budget of 100 over unclaimed heights 30 and 20 scales both by 2 to 60
			// and 40, and then claims them.
			if (budget > 0.0)
			{
				for (int j = topIndex + 1; j <= bottomIndex; j++)
				{
					if (!claimed[j])
					{
						mapping[j].ViewDepth *= budget / unclaimedHeight;
						claimed[j] = true;
						mapping[j].IsNoBending = constraint.IsNoBending;
					}
				}
			}
			double totalHeight = 0.0;
			double minimumRangeHeight = 7.0;
			for (int k = topIndex + 1; k <= bottomIndex; k++)
			{
				totalHeight += mapping[k].ViewDepth;
			}
			// A range under 7 units or under MinHeight is scaled by max(7, MinHeight) over
			// rangeHeight.
			if (totalHeight < minimumRangeHeight || totalHeight < constraint.MinHeight)
			{
				for (int l = topIndex + 1; l <= bottomIndex; l++)
				{
					mapping[l].ViewDepth *= Math.Max(minimumRangeHeight, constraint.MinHeight) / rangeHeight;
				}
			}
		}
		foreach (DepthConstraint constraint in constraints)
		{
			// Point constraints raise the already-sized intervals ending at and just below that
			// depth to DesiredHeight.
			if (constraint.TopDepth > 0.0 && constraint.TopDepth == constraint.BottomDepth)
			{
				int index = depths.BinarySearch(Math.Round(constraint.TopDepth, 2));
				if (mapping[index].ViewDepth > 0.0 && mapping[index].ViewDepth < constraint.DesiredHeight)
				{
					mapping[index].ViewDepth = constraint.DesiredHeight;
				}
				int nextIndex = index + 1;
				if (nextIndex < mapping.Count && mapping[nextIndex].ViewDepth > 0.0 && mapping[nextIndex].ViewDepth < constraint.DesiredHeight)
				{
					mapping[nextIndex].ViewDepth = constraint.DesiredHeight;
				}
			}
		}
	}

	internal static DepthMappingCollection CreateTvdDepthMapping(Trajectory trajectory)
	{
		trajectory.Update();
		List<DepthMappingEntry> list = new List<DepthMappingEntry>(trajectory.Stations.Count);
		int index = 0;
		foreach (TrajectoryStation station in trajectory.Stations)
		{
			// Rounds both values to one decimal and holds TVD at the previous station's value, so
			// view depth never falls.
			list.Add(new DepthMappingEntry(Math.Round(station.MD, 1), Math.Round(station.TVD, 1)));
			if (index > 0 && list[index].ViewDepth < list[index - 1].ViewDepth)
			{
				list[index].ViewDepth = list[index - 1].ViewDepth;
			}
			index++;
		}
		return new DepthMappingCollection(list);
	}
}
