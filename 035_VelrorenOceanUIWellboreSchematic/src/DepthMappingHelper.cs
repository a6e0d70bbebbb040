using System;
using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic;

internal class DepthMappingHelper
{
	private const double ZERO_MAPPING_HEIGHT = 20.0;

	private DepthMappingHelper()
	{
	}

	/// <summary>
	/// Depths must be sorted ascending and rounded to two decimals, since constraints are found by
	/// BinarySearch on rounded values. On return desiredHeight holds the total height used inside
	/// [minDepth, maxDepth].
	/// </summary>
	internal static DepthMappingCollection CreateSchematicDepthMapping(double minDepth, double maxDepth, List<double> depths, List<DepthConstraint> constraints, ref double desiredHeight, double fixedHeight, double smallPartHeight)
	{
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
		// Constraints run first; any interval they leave at zero height is then filled below.
		ApplyConstraints(depths, constraints, fixedHeight, list, smallPartHeight);
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		for (int j = 1; j < list.Count; j++)
		{
			if (list[j].Depth >= minDepth && list[j].Depth <= maxDepth)
			{
				if (list[j].ViewDepth == 0.0)
				{
					double num4 = list[j].Depth - list[j - 1].Depth;
					num3 += smallPartHeight;
					// Intervals longer than 500 depth units get three times smallPartHeight as
					// their base height.
					if (num4 > 500.0)
					{
						num3 += smallPartHeight * 2.0;
					}
					num2 += num4;
				}
				num += list[j].ViewDepth;
			}
		}
		// Spare room is desiredHeight minus the constrained heights and the base heights, clamped
		// at zero; an infinite desiredHeight gives no spare room.
		double fill = GetFill(num3, num, desiredHeight);
		desiredHeight = 0.0;
		for (int k = 1; k < list.Count; k++)
		{
			if (list[k].Depth >= minDepth && list[k].Depth <= maxDepth)
			{
				if (list[k].ViewDepth == 0.0)
				{
					double num5 = list[k].Depth - list[k - 1].Depth;
					double num6 = smallPartHeight;
					if (num5 > 500.0)
					{
						num6 += smallPartHeight * 2.0;
					}
					// Spare room is shared in proportion to interval length, e.g. fill 100 and
					// num2 400 give a 50-unit interval 12.5 extra.
					list[k].ViewDepth = num6 + fill * (list[k].Depth - list[k - 1].Depth) / num2;
				}
				desiredHeight += list[k].ViewDepth;
			}
			else
			{
				// Intervals outside the depth window still get smallPartHeight so ViewDepth keeps
				// increasing.
				list[k].ViewDepth += smallPartHeight;
			}
		}
		// Turns per-interval heights into cumulative view depths.
		for (int l = 1; l < list.Count; l++)
		{
			list[l].ViewDepth += list[l - 1].ViewDepth;
		}
		return new DepthMappingCollection(list);
	}

	private static double GetFill(double minFill, double sum, double desiredHeight)
	{
		double num = 0.0;
		if (!double.IsInfinity(desiredHeight))
		{
			num = desiredHeight - sum - minFill;
		}
		if (num < 0.0)
		{
			num = 0.0;
		}
		return num;
	}

	private static void ApplyConstraints(List<double> depths, List<DepthConstraint> constraints, double fixedHeight, List<DepthMappingEntry> mapping, double smallPartHeight)
	{
		bool[] array = new bool[depths.Count];
		foreach (DepthConstraint constraint in constraints)
		{
			// A constraint at zero top and bottom gives the interval just below depth 0 a fixed
			// height, unless another constraint already claimed it.
			if (constraint.TopDepth == 0.0 && constraint.BottomDepth == 0.0)
			{
				int num2 = depths.BinarySearch(0.0);
				if (num2 >= 0 && num2 + 1 < array.Length)
				{
					int num3 = num2 + 1;
					if (!array[num3])
					{
						mapping[num3].ViewDepth = ZERO_MAPPING_HEIGHT;
						continue;
					}
				}
				continue;
			}
			int num4 = depths.BinarySearch(Math.Round(constraint.TopDepth, 2));
			int num5 = depths.BinarySearch(Math.Round(constraint.BottomDepth, 2));
			double num6 = ((fixedHeight == 0.0) ? constraint.DesiredHeight : fixedHeight);
			if (num4 < 0 || num5 < 0)
			{
				continue;
			}
			double num7 = 0.0;
			double num8 = 0.0;
			for (int i = num4 + 1; i <= num5; i++)
			{
				if (mapping[i].ViewDepth == 0.0)
				{
					// Each unset interval gets its share of the remaining height by depth
					// fraction, but never less than smallPartHeight.
					mapping[i].ViewDepth = Math.Max(smallPartHeight, (num6 - num8) * (mapping[i].Depth - constraint.TopDepth) / (constraint.BottomDepth - constraint.TopDepth));
				}
				num8 += mapping[i].ViewDepth;
				if (!array[i])
				{
					num7 += mapping[i].ViewDepth;
				}
				else
				{
					// Intervals already claimed keep their height, and it is taken out of this
					// constraint's budget.
					num6 -= mapping[i].ViewDepth;
				}
			}
			if (num6 > 0.0)
			{
				for (int j = num4 + 1; j <= num5; j++)
				{
					if (!array[j])
					{
						// Scales the unclaimed intervals so together they fill exactly the
						// remaining budget, then marks them claimed.
						mapping[j].ViewDepth *= num6 / num7;
						array[j] = true;
						mapping[j].IsNoBending = constraint.IsNoBending;
					}
				}
			}
			double num10 = 0.0;
			double num11 = 7.0;
			for (int k = num4 + 1; k <= num5; k++)
			{
				num10 += mapping[k].ViewDepth;
			}
			// Enforces at least 7 units or the item's MinHeight over the whole range.
			if (num10 < num11 || num10 < constraint.MinHeight)
			{
				for (int l = num4 + 1; l <= num5; l++)
				{
					mapping[l].ViewDepth *= Math.Max(num11, constraint.MinHeight) / num8;
				}
			}
		}
		foreach (DepthConstraint constraint2 in constraints)
		{
			// For a zero-length item, both intervals next to its depth are raised to its desired
			// height if they already have a nonzero height.
			if (constraint2.TopDepth > 0.0 && constraint2.TopDepth == constraint2.BottomDepth)
			{
				int num12 = depths.BinarySearch(Math.Round(constraint2.TopDepth, 2));
				if (mapping[num12].ViewDepth > 0.0 && mapping[num12].ViewDepth < constraint2.DesiredHeight)
				{
					mapping[num12].ViewDepth = constraint2.DesiredHeight;
				}
				int num13 = num12 + 1;
				if (num13 < mapping.Count && mapping[num13].ViewDepth > 0.0 && mapping[num13].ViewDepth < constraint2.DesiredHeight)
				{
					mapping[num13].ViewDepth = constraint2.DesiredHeight;
				}
			}
		}
	}

	internal static DepthMappingCollection CreateTvdDepthMapping(Trajectory trajectory)
	{
		trajectory.Update();
		List<DepthMappingEntry> list = new List<DepthMappingEntry>(trajectory.Stations.Count);
		int num = 0;
		foreach (TrajectoryStation station in trajectory.Stations)
		{
			list.Add(new DepthMappingEntry(Math.Round(station.MD, 1), Math.Round(station.TVD, 1)));
			// A TVD lower than the previous station's is clamped to it, so view depth never
			// decreases.
			if (num > 0 && list[num].ViewDepth < list[num - 1].ViewDepth)
			{
				list[num].ViewDepth = list[num - 1].ViewDepth;
			}
			num++;
		}
		return new DepthMappingCollection(list);
	}
}
